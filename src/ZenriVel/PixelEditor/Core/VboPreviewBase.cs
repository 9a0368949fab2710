using System;
using System.Drawing;

using OpenTK.Graphics.OpenGL;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// The bulbs of a preview in two vertex buffers: positions (x, y in device units) and colours
    /// (RGBA bytes). Every bulb has the same number of vertices, drawn as triangles. Colours are
    /// written into the client-side array by SetBulbColor and uploaded once a frame by
    /// SendColorData; a bulb not written keeps its last colour (at first transparent).
    /// </summary>
    public abstract class VboPreviewBase
    {
        private readonly int m_verticesPerBulb;
        private float[] m_vertices = new float[0];
        private byte[] m_colors = new byte[0];
        private int m_vertexBuffer;
        private int m_colorBuffer;
        private bool m_verticesChanged;

        protected VboPreviewBase(int verticesPerBulb)
        {
            m_verticesPerBulb = verticesPerBulb;
        }

        public int BulbCount
        {
            get { return m_colors.Length / (4 * m_verticesPerBulb); }
        }

        /// <summary>
        /// Makes room for bulbCount bulbs; their geometry and colours start empty. The GL buffers
        /// are kept and filled anew.
        /// </summary>
        public void SetBulbCount(int bulbCount)
        {
            m_vertices = new float[bulbCount * m_verticesPerBulb * 2];
            m_colors = new byte[bulbCount * m_verticesPerBulb * 4];
            m_verticesChanged = true;
        }

        /// <summary>Sets a bulb's vertices from xy (x, y pairs; verticesPerBulb of them).</summary>
        protected void SetBulbVertices(int bulbIdx, float[] xy)
        {
            Array.Copy(xy, 0, m_vertices, bulbIdx * m_verticesPerBulb * 2, m_verticesPerBulb * 2);
            m_verticesChanged = true;
        }

        /// <summary>Sets the colour of one bulb, with opacity as its alpha (255 opaque).</summary>
        public void SetBulbColor(int bulbIdx, Color c, byte opacity)
        {
            int start = bulbIdx * m_verticesPerBulb * 4;
            int end = start + m_verticesPerBulb * 4;
            for (int i = start; i < end; i += 4)
            {
                m_colors[i] = c.R;
                m_colors[i + 1] = c.G;
                m_colors[i + 2] = c.B;
                m_colors[i + 3] = opacity;
            }
        }

        /// <summary>
        /// Uploads the colours (and the geometry, when it changed or the current context has not
        /// got the buffers yet). Needs the view's context current.
        /// </summary>
        public void SendColorData()
        {
            if (m_vertexBuffer == 0 || !GL.IsBuffer(m_vertexBuffer) || !GL.IsBuffer(m_colorBuffer))
            {
                m_vertexBuffer = GL.GenBuffer();
                m_colorBuffer = GL.GenBuffer();
                m_verticesChanged = true;
            }

            if (m_verticesChanged)
            {
                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vertexBuffer);
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(m_vertices.Length * sizeof(float)), m_vertices,
                              BufferUsageHint.StaticDraw);
                m_verticesChanged = false;
            }

            GL.BindBuffer(BufferTarget.ArrayBuffer, m_colorBuffer);
            GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)m_colors.Length, m_colors, BufferUsageHint.StreamDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        /// <summary>Draws every bulb with the colours last sent, blended by their opacity.</summary>
        public void PaintBuffers()
        {
            if (m_vertexBuffer == 0 || BulbCount == 0)
                return;

            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.EnableClientState(ArrayCap.VertexArray);
            GL.EnableClientState(ArrayCap.ColorArray);

            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vertexBuffer);
            GL.VertexPointer(2, VertexPointerType.Float, 0, IntPtr.Zero);
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_colorBuffer);
            GL.ColorPointer(4, ColorPointerType.UnsignedByte, 0, IntPtr.Zero);
            GL.DrawArrays(PrimitiveType.Triangles, 0, BulbCount * m_verticesPerBulb);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.VertexArray);
            GL.Disable(EnableCap.Blend);
        }
    }
}
