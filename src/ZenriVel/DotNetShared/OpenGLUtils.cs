using System;
using System.Drawing;
using System.Drawing.Imaging;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using GLPixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// OpenGL helpers shared by the program's views. Every view draws in device units: -1..1 on
    /// both axes with Y up, over the whole control.
    /// </summary>
    public static class OpenGLUtils
    {
        /// <summary>Shimmer bars: every other pixel of every row, shifted by one on odd rows (a fine checkerboard).</summary>
        public static readonly byte[] StippleShimmer = MakeStipple(row => (row & 1) == 0 ? (byte)0xAA : (byte)0x55);

        /// <summary>Twinkle bars: sparse dots, one pixel in four on every other row, staggered.</summary>
        public static readonly byte[] StippleTwinkle = MakeStipple(row => (row & 1) == 1 ? (byte)0x00 : (row & 2) == 0 ? (byte)0x88 : (byte)0x22);

        /// <summary>A 32x32 GL.PolygonStipple mask (4 bytes a row, bottom row first) from one byte pattern per row.</summary>
        static byte[] MakeStipple(Func<int, byte> rowPattern)
        {
            byte[] mask = new byte[32 * 4];
            for (int row = 0; row < 32; ++row)
            {
                for (int col = 0; col < 4; ++col)
                {
                    mask[row * 4 + col] = rowPattern(row);
                }
            }
            return mask;
        }

        /// <summary>
        /// Makes the control's context current and maps device units onto its whole client area.
        /// Does nothing before the control has its context (Resize comes before Load).
        /// </summary>
        public static void SetupViewport(GLControl gl)
        {
            if (gl.Context == null)
                return;

            gl.MakeCurrent();
            GL.Viewport(0, 0, gl.ClientSize.Width, gl.ClientSize.Height);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
        }

        /// <summary>
        /// Loads an image file into a new texture of the current context and returns its name.
        /// Throws if the file is missing or is not an image.
        /// </summary>
        public static int LoadTexture(string filename)
        {
            using (Bitmap bitmap = new Bitmap(filename))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                                  ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                int texture = GL.GenTexture();
                try
                {
                    GL.BindTexture(TextureTarget.Texture2D, texture);
                    GL.PixelStore(PixelStoreParameter.UnpackAlignment, 4);
                    GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0,
                                  GLPixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
                    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
                    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
                    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
                    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);
                    GL.BindTexture(TextureTarget.Texture2D, 0);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                return texture;
            }
        }

        /// <summary>
        /// Draws the texture over the whole view, darkened by brightness (0 black .. 1 as is).
        /// Must be called outside GL.Begin/GL.End.
        /// </summary>
        public static void PaintBackgroundTexture(int texture, float brightness)
        {
            float b = Math.Max(0f, Math.Min(1f, brightness));

            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, texture);
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)TextureEnvMode.Modulate);
            GL.Color4(b, b, b, 1f);
            // The image's first row is its top, so texture row 0 goes to the top edge.
            GL.Begin(PrimitiveType.Quads);
            GL.TexCoord2(0f, 1f); GL.Vertex2(-1f, -1f);
            GL.TexCoord2(1f, 1f); GL.Vertex2(1f, -1f);
            GL.TexCoord2(1f, 0f); GL.Vertex2(1f, 1f);
            GL.TexCoord2(0f, 0f); GL.Vertex2(-1f, 1f);
            GL.End();
            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.Disable(EnableCap.Texture2D);

            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
        }
    }
}
