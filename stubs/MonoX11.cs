// Part of the OpenTK.GLControl stand-in (see GLControl.cs): what a GL control needs from Mono's X11
// Windows Forms. Mono keeps its X display, screen and root window in private static fields of
// System.Windows.Forms.XplatUIX11, and creates a control's window with the visual and colormap in
// its CustomVisual and CustomColormap fields when they are set.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenGLControl
{
    /// <summary>An X visual (with its colormap) that OpenGL contexts of one GraphicsMode can use.</summary>
    public sealed class GLVisual
    {
        internal GLVisual(IntPtr visualInfo, IntPtr visual, IntPtr colormap)
        {
            VisualInfo = visualInfo;
            Visual = visual;
            Colormap = colormap;
        }

        /// <summary>The XVisualInfo pointer, as OpenTK's X11 window info takes it.</summary>
        public IntPtr VisualInfo { get; private set; }
        public IntPtr Visual { get; private set; }
        public IntPtr Colormap { get; private set; }
    }

    /// <summary>Mono's X11 connection, as the GL controls see it.</summary>
    public sealed class MonoX11
    {
        const BindingFlags StaticField = BindingFlags.NonPublic | BindingFlags.Static;
        static readonly Type s_xplatui = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
        static MonoX11 s_instance;

        readonly Dictionary<GraphicsMode, GLVisual> m_visuals = new Dictionary<GraphicsMode, GLVisual>();

        MonoX11()
        {
            if (s_xplatui == null)
                throw new PlatformNotSupportedException("Windows Forms is not running on Mono's X11 driver.");
            Display = (IntPtr)s_xplatui.GetField("DisplayHandle", StaticField).GetValue(null);
            Screen = (int)s_xplatui.GetField("ScreenNo", StaticField).GetValue(null);
            RootWindow = (IntPtr)s_xplatui.GetField("RootWindow", StaticField).GetValue(null);
            if (Display == IntPtr.Zero)
                throw new InvalidOperationException("Mono's X11 display is not open yet.");
        }

        public IntPtr Display { get; private set; }
        public int Screen { get; private set; }
        public IntPtr RootWindow { get; private set; }

        /// <summary>Mono's X11 state; read once Windows Forms has opened its display.</summary>
        public static MonoX11 Get()
        {
            if (s_instance == null)
                s_instance = new MonoX11();
            return s_instance;
        }

        /// <summary>
        /// The visual of the next window Mono creates; null gives Mono's default visual again.
        /// </summary>
        public static GLVisual CustomVisual
        {
            set
            {
                s_xplatui.GetField("CustomVisual", StaticField).SetValue(null, value == null ? IntPtr.Zero : value.Visual);
                s_xplatui.GetField("CustomColormap", StaticField).SetValue(null, value == null ? IntPtr.Zero : value.Colormap);
            }
        }

        /// <summary>
        /// The visual OpenTK chooses for contexts of this mode. OpenTK picks it when a context is
        /// made, so a context made once for the root window tells which one (its mode's Index is
        /// the visual id).
        /// </summary>
        public GLVisual VisualFor(GraphicsMode mode)
        {
            GLVisual found;
            if (m_visuals.TryGetValue(mode, out found))
                return found;

            IntPtr visualId;
            using (IWindowInfo root = Utilities.CreateX11WindowInfo(Display, Screen, RootWindow, RootWindow, IntPtr.Zero))
            using (var probe = new GraphicsContext(mode, root))
            {
                visualId = probe.GraphicsMode.Index.Value;
            }

            var template = new XVisualInfo { VisualID = visualId, Screen = Screen };
            int count;
            IntPtr info = XGetVisualInfo(Display, VisualIDMask | VisualScreenMask, ref template, out count);
            if (info == IntPtr.Zero)
                throw new GraphicsModeException("X11 has no visual " + visualId + " for " + mode + ".");
            var vi = (XVisualInfo)Marshal.PtrToStructure(info, typeof(XVisualInfo));
            IntPtr colormap = XCreateColormap(Display, RootWindow, vi.Visual, 0);
            found = new GLVisual(info, vi.Visual, colormap);
            m_visuals[mode] = found;
            return found;
        }

        const long VisualIDMask = 0x1;
        const long VisualScreenMask = 0x2;

        [StructLayout(LayoutKind.Sequential)]
        struct XVisualInfo
        {
            public IntPtr Visual;
            public IntPtr VisualID;
            public int Screen;
            public int Depth;
            public int Class;
            public IntPtr RedMask;
            public IntPtr GreenMask;
            public IntPtr BlueMask;
            public int ColormapSize;
            public int BitsPerRgb;
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XGetVisualInfo(IntPtr display, long vinfoMask, ref XVisualInfo template, out int count);

        [DllImport("libX11.so.6")]
        static extern IntPtr XCreateColormap(IntPtr display, IntPtr window, IntPtr visual, int alloc);
    }
}
