using System;
using System.Drawing;

using OpenTK.Graphics.OpenGL;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Preview bulbs in their own shapes (a 16-sided oval, a square or a five-pointed star). The
    /// same triangles are drawn one bulb at a time by DrawBulbShape, for the design and effect views.
    /// </summary>
    public class VboPreviewHiRes : VboPreviewBase
    {
        const int OvalSegments = 16;
        const int StarPoints = 5;

        /// <summary>The most triangles a shape needs (the oval); smaller shapes are padded with empty ones.</summary>
        const int TrianglesPerBulb = OvalSegments;

        public VboPreviewHiRes()
            : base(TrianglesPerBulb * 3)
        {
        }

        /// <summary>Places bulb bulbIdx at (x, y) with its shape; size is half its width and height.</summary>
        public void SetBulb(int bulbIdx, float x, float y, SizeF size, PropBulbShapes shape)
        {
            float[] xy = new float[TrianglesPerBulb * 3 * 2];
            int count = ShapeTriangles(x, y, size, shape, xy);
            for (int i = count * 6; i < xy.Length; i += 2)
            {
                xy[i] = x;
                xy[i + 1] = y;
            }
            SetBulbVertices(bulbIdx, xy);
        }

        /// <summary>
        /// Emits one bulb's triangles in immediate mode; the caller has GL.Begin(Triangles) open.
        /// size is half the bulb's width and height, opacity its alpha. Returns the triangle count.
        /// </summary>
        public static int DrawBulbShape(float x, float y, SizeF size, PropBulbShapes shape, Color c, byte opacity)
        {
            float[] xy = new float[TrianglesPerBulb * 3 * 2];
            int count = ShapeTriangles(x, y, size, shape, xy);
            GL.Color4(c.R, c.G, c.B, opacity);
            for (int i = 0; i < count * 6; i += 2)
            {
                GL.Vertex2(xy[i], xy[i + 1]);
            }
            return count;
        }

        /// <summary>Writes the shape's triangles (x, y per vertex) into xy and returns how many there are.</summary>
        static int ShapeTriangles(float x, float y, SizeF size, PropBulbShapes shape, float[] xy)
        {
            float w = size.Width;
            float h = size.Height;
            switch (shape)
            {
                case PropBulbShapes.Square:
                    Put(xy, 0, x - w, y - h, x + w, y - h, x + w, y + h);
                    Put(xy, 1, x - w, y - h, x + w, y + h, x - w, y + h);
                    return 2;

                case PropBulbShapes.Star:
                    {
                        // Ten rim points, alternately the tips and the inner corners, fanned from the
                        // centre; the first tip points up.
                        int rim = StarPoints * 2;
                        for (int i = 0; i < rim; ++i)
                        {
                            float r1 = (i % 2 == 0) ? 1f : 0.4f;
                            float r2 = (i % 2 == 0) ? 0.4f : 1f;
                            double a1 = Math.PI / 2 + i * 2 * Math.PI / rim;
                            double a2 = Math.PI / 2 + (i + 1) * 2 * Math.PI / rim;
                            Put(xy, i, x, y,
                                x + (float)Math.Cos(a1) * w * r1, y + (float)Math.Sin(a1) * h * r1,
                                x + (float)Math.Cos(a2) * w * r2, y + (float)Math.Sin(a2) * h * r2);
                        }
                        return rim;
                    }

                default:
                    for (int i = 0; i < OvalSegments; ++i)
                    {
                        double a1 = i * 2 * Math.PI / OvalSegments;
                        double a2 = (i + 1) * 2 * Math.PI / OvalSegments;
                        Put(xy, i, x, y,
                            x + (float)Math.Cos(a1) * w, y + (float)Math.Sin(a1) * h,
                            x + (float)Math.Cos(a2) * w, y + (float)Math.Sin(a2) * h);
                    }
                    return OvalSegments;
            }
        }

        static void Put(float[] xy, int triangle, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            int i = triangle * 6;
            xy[i] = x1;
            xy[i + 1] = y1;
            xy[i + 2] = x2;
            xy[i + 3] = y2;
            xy[i + 4] = x3;
            xy[i + 5] = y3;
        }
    }
}
