// Stand-in for OpenTK.GLControl (the separate OpenTK.GLControl package, which is not served here):
// a UserControl that owns an OpenTK 2.0 GraphicsContext on its own window. Under Mono's X11
// Windows Forms the window is created with the visual OpenTK picks for the context; on Windows the
// window's handle is used as is. Double-buffered: SwapBuffers shows the frame, after which the
// front buffer holds it for GL.ReadPixels.
using System;
using System.Drawing;
using System.Windows.Forms;

using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;

using OpenGLControl;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        readonly GraphicsMode m_mode;
        IGraphicsContext m_context;
        IWindowInfo m_windowInfo;
        bool m_vsync;
        bool m_copyToFront;

        public GLControl()
        {
            m_mode = GraphicsMode.Default;
            // GL paints every pixel itself: no background erase and no Windows Forms back buffer,
            // which would be copied over the GL frame.
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false);
            DoubleBuffered = false;
        }

        /// <summary>This control's context; null until its window exists.</summary>
        public IGraphicsContext Context
        {
            get { return m_context; }
        }

        /// <summary>Waits for the screen's vertical retrace on SwapBuffers (swap interval 1).</summary>
        public bool VSync
        {
            get { return m_vsync; }
            set
            {
                m_vsync = value;
                if (m_context != null)
                {
                    MakeCurrent();
                    m_context.SwapInterval = value ? 1 : 0;
                }
            }
        }

        /// <summary>Makes this control's context current on the calling thread.</summary>
        public void MakeCurrent()
        {
            if (m_context == null)
                throw new InvalidOperationException("The GLControl has no OpenGL context yet.");
            m_context.MakeCurrent(m_windowInfo);
        }

        /// <summary>
        /// Shows the back buffer just drawn. The frame is copied into the front buffer, so that the
        /// front buffer holds what is on screen and GL.ReadPixels can read it back (Mesa's software
        /// drivers keep no readable front buffer after a native swap). GL before 3.0 has no copy
        /// between the window's buffers and swaps natively.
        /// </summary>
        public void SwapBuffers()
        {
            if (m_context == null)
                throw new InvalidOperationException("The GLControl has no OpenGL context yet.");
            if (!m_context.IsCurrent)
                MakeCurrent();
            if (!m_copyToFront)
            {
                m_context.SwapBuffers();
                return;
            }
            int width = ClientSize.Width;
            int height = ClientSize.Height;
            GL.ReadBuffer(ReadBufferMode.Back);
            GL.DrawBuffer(DrawBufferMode.Front);
            GL.BlitFramebuffer(0, 0, width, height, 0, 0, width, height, ClearBufferMask.ColorBufferBit,
                               BlitFramebufferFilter.Nearest);
            GL.DrawBuffer(DrawBufferMode.Back);
            GL.Flush();
        }

        protected override void CreateHandle()
        {
            if (DesignMode || Configuration.RunningOnWindows)
            {
                base.CreateHandle();
                return;
            }

            // The X window must be created with a visual that fits the context, so Mono is told
            // which visual and colormap to use for this one window.
            MonoX11 x11 = MonoX11.Get();
            MonoX11.CustomVisual = x11.VisualFor(m_mode);
            try
            {
                base.CreateHandle();
            }
            finally
            {
                MonoX11.CustomVisual = null;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (!DesignMode)
            {
                if (Configuration.RunningOnWindows)
                {
                    m_windowInfo = Utilities.CreateWindowsWindowInfo(Handle);
                }
                else
                {
                    MonoX11 x11 = MonoX11.Get();
                    m_windowInfo = Utilities.CreateX11WindowInfo(x11.Display, x11.Screen, Handle, x11.RootWindow,
                                                                 x11.VisualFor(m_mode).VisualInfo);
                }
                var context = new GraphicsContext(m_mode, m_windowInfo);
                m_context = context;
                MakeCurrent();
                context.LoadAll();
                m_copyToFront = GL.GetInteger(GetPName.MajorVersion) >= 3;
                m_context.SwapInterval = m_vsync ? 1 : 0;
            }
            // Load (raised later from OnCreateControl) then finds the context ready.
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_context != null)
            {
                if (m_context.IsCurrent)
                    m_context.MakeCurrent(null);
                m_context.Dispose();
                m_context = null;
            }
            if (m_windowInfo != null)
            {
                m_windowInfo.Dispose();
                m_windowInfo = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (m_context != null)
            {
                m_context.Update(m_windowInfo);
                // Mesa's software drivers read the window's size again only after a native swap:
                // without one the next frame is drawn at the old size (at first the 1x1 window
                // the context was made on) and is lost.
                MakeCurrent();
                m_context.SwapBuffers();
            }
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (DesignMode)
                e.Graphics.Clear(BackColor);
            base.OnPaint(e);
        }
    }
}
