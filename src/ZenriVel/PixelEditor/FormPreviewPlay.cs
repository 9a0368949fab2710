using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using WMPLib;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// The separate playback window: one instance for the program's life. Its GL view shows the
    /// playing sequence's preview, and its media player plays the sequence's music.
    /// </summary>
    public partial class FormPreviewPlay : FormBase
    {
        private readonly WindowsMediaPlayer m_player = new WindowsMediaPlayer();
        private bool m_glLoaded = false;
        /// <summary>
        /// The tab whose preview is shown; set from the timer thread by glInvalidate.
        /// </summary>
        private volatile PE_SequenceTab_Control m_tab = null;

        public FormPreviewPlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Repaints the preview of the tab that is playing.
        /// </summary>
        public void glInvalidate(PE_SequenceTab_Control tab)
        {
            m_tab = tab;
            if (Visible)
            {
                glControl1.Invalidate();
            }
        }

        /// <summary>
        /// Background brightness of the playing sequence (0.1 to 1.0), shown on the trackbar.
        /// </summary>
        public float BackgroundBrightness
        {
            get { return trackBarBrightness.Value / 10F; }
            set
            {
                int v = (int)Math.Round(value * 10);
                trackBarBrightness.Value = Math.Max(trackBarBrightness.Minimum, Math.Min(trackBarBrightness.Maximum, v));
            }
        }

        public WMPPlayState PlayerState
        {
            get { return m_player.playState; }
        }

        /// <summary>
        /// Music position in seconds.
        /// </summary>
        public double PlayerTime
        {
            get { return m_player.controls.currentPosition; }
        }

        public void StartPlayback(string musicFile, double startSeconds)
        {
            m_player.URL = musicFile;
            m_player.controls.currentPosition = startSeconds;
            m_player.controls.play();
        }

        public void PausePlayback()
        {
            m_player.controls.pause();
        }

        public void UnpausePlayback()
        {
            m_player.controls.play();
        }

        public void StopPlayback()
        {
            m_player.controls.stop();
        }

        /// <summary>
        /// Length of a media file in centiseconds, found by opening and playing it; 0 or less
        /// when it can't be played.
        /// </summary>
        public int GetMusicFileCentisecondsViaPlay(string mediaFile)
        {
            WindowsMediaPlayer player = new WindowsMediaPlayer();
            player.URL = mediaFile;
            player.controls.play();
            if (player.playState != WMPPlayState.wmppsPlaying)
            {
                return 0;
            }
            double seconds = player.currentMedia.duration;
            player.controls.stop();
            return (int)Math.Round(seconds * 100);
        }

        private void ApplyTopMost()
        {
            TopMost = SharedOutput.PlaybackAlwaysOnTop;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                ApplyTopMost();
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            ApplyTopMost();
        }

        /// <summary>
        /// The window lives as long as the program: closing it by hand only hides it, and the
        /// music stops.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            StopPlayback();
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void glControl1_Load(object sender, EventArgs e)
        {
            glControl1.MakeCurrent();
            GL.ClearColor(Color.Black);
            OpenGLUtils.SetupViewport(glControl1);
            m_glLoaded = true;
        }

        private void glControl1_Resize(object sender, EventArgs e)
        {
            if (!m_glLoaded)
            {
                return;
            }
            OpenGLUtils.SetupViewport(glControl1);
            glControl1.Invalidate();
        }

        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            if (!m_glLoaded)
            {
                return;
            }
            // MakeCurrent can throw while the control is being created or destroyed.
            try
            {
                glControl1.MakeCurrent();
            }
            catch (Exception)
            {
                return;
            }
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            PE_SequenceTab_Control tab = m_tab;
            if (tab != null && !tab.IsDisposed)
            {
                tab.PaintPreview(glControl1);
            }

            glControl1.SwapBuffers();
        }

        private void trackBarBrightness_Scroll(object sender, EventArgs e)
        {
            PE_SequenceTab_Control tab = m_tab;
            if (tab != null && !tab.IsDisposed)
            {
                tab.UpdateBrightness(BackgroundBrightness);
            }
            glControl1.Invalidate();
        }
    }
}
