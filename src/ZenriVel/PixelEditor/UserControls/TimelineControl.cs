using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenriVel.DotNetShared.Files;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.UserControls
{
    /// <summary>
    /// The time ruler above the sequence grid, with the music's waveform under it. It owns the
    /// horizontal view of the grid: which centisecond is at the left edge and how many
    /// centiseconds one pixel spans. ViewChanged tells the owner to follow a scroll or zoom.
    /// </summary>
    public class TimelineControl : UserControl
    {
        private const int RulerHeight = 22;
        private const double MinCsPerPixel = 0.05;
        private const double DefaultCsPerPixel = 1;

        /// <summary>Waveform area heights in pixels for Sequence > Waveform: hide, small, medium, large.</summary>
        private static readonly int[] WaveformPixels = { 0, 32, 64, 112 };

        /// <summary>Label spacings to choose from, in centiseconds.</summary>
        private static readonly int[] LabelSteps = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 1500, 3000, 6000, 12000, 30000, 60000 };

        private int m_TotalCentiseconds = 1;
        private double m_StartCs;
        private double m_CsPerPixel = DefaultCsPerPixel;
        private int m_WaveformHeight;
        private int m_MarkerX = -1;

        /// <summary>Loudest sample of each centisecond of the music, 0..1; null while none is loaded.</summary>
        private volatile float[] m_Peaks;

        public event EventHandler ViewChanged;

        public TimelineControl()
        {
            DoubleBuffered = true;
            BackColor = Color.FromArgb(40, 40, 40);
            ForeColor = Color.White;
            Height = RulerHeight;
        }

        /// <summary>The sequence length; the view can't scroll past it. Setting it resets the zoom.</summary>
        public int TotalCentiseconds
        {
            get { return m_TotalCentiseconds; }
            set
            {
                m_TotalCentiseconds = Math.Max(1, value);
                m_StartCs = 0;
                m_CsPerPixel = DefaultCsPerPixel;
                ClampView();
                Invalidate();
            }
        }

        /// <summary>The left edge as a fraction of the sequence length.</summary>
        public double StartPct
        {
            get { return m_StartCs / m_TotalCentiseconds; }
            set
            {
                m_StartCs = value * m_TotalCentiseconds;
                ViewMoved();
            }
        }

        /// <summary>The visible span as a fraction of the sequence length (at most 1).</summary>
        public double VisiblePct
        {
            get { return Math.Min(1.0, Math.Max(1, Width) * m_CsPerPixel / m_TotalCentiseconds); }
        }

        /// <summary>0 hides the waveform, 1..3 show it small, medium or large.</summary>
        public int WaveformHeight
        {
            get { return m_WaveformHeight; }
            set
            {
                m_WaveformHeight = Math.Max(0, Math.Min(WaveformPixels.Length - 1, value));
                Height = RulerHeight + WaveformPixels[m_WaveformHeight];
                Invalidate();
            }
        }

        /// <summary>Reads the music's waveform in the background (null or an unreadable file: none).</summary>
        public void LoadMedia(string mediaFile)
        {
            m_Peaks = null;
            if (string.IsNullOrEmpty(mediaFile))
            {
                return;
            }
            Task.Run(() => WaveformFile.ReadPeaks(mediaFile, 100)).ContinueWith(t =>
            {
                if (t.Status != TaskStatus.RanToCompletion || IsDisposed)
                {
                    return;
                }
                m_Peaks = t.Result;
                if (IsHandleCreated)
                {
                    BeginInvoke((Action)Invalidate);
                }
            });
        }

        public int Centisecond2Pixel(int csec)
        {
            return (int)Math.Round((csec - m_StartCs) / m_CsPerPixel);
        }

        public int Pixel2Centisecond(int x)
        {
            return (int)Math.Round(m_StartCs + x * m_CsPerPixel);
        }

        /// <summary>Scrolls so that csec is on screen; true when the view moved.</summary>
        public bool MakeVisible(int csec)
        {
            double span = Width * m_CsPerPixel;
            if (csec >= m_StartCs && csec <= m_StartCs + span)
            {
                return false;
            }
            double oldStart = m_StartCs;
            m_StartCs = csec < m_StartCs ? csec - span * 0.9 : csec - span * 0.1;
            ViewMoved();
            return m_StartCs != oldStart;
        }

        /// <summary>Scrolls by a fraction of the sequence length (negative: to the left).</summary>
        public void MovePercent(double fraction)
        {
            m_StartCs += fraction * m_TotalCentiseconds;
            ViewMoved();
        }

        /// <summary>The timer ticks at the left and right edges of the view.</summary>
        public void VisibleTickRange(out int startTick, out int endTick)
        {
            startTick = (int)(m_StartCs / EffectBaseClass.TimerCSec);
            endTick = (int)(Math.Min(m_TotalCentiseconds, m_StartCs + Width * m_CsPerPixel) / EffectBaseClass.TimerCSec);
        }

        /// <summary>Narrows the visible span to numerator/denominator of what it was.</summary>
        public void ZoomIn(int numerator, int denominator)
        {
            Zoom(numerator, denominator);
        }

        /// <summary>Widens the visible span to numerator/denominator of what it was.</summary>
        public void ZoomOut(int numerator, int denominator)
        {
            Zoom(numerator, denominator);
        }

        /// <summary>Draws the mouse position marker at x (the grid's and this control's x agree).</summary>
        public void ShowMarker(int x)
        {
            if (m_MarkerX != x)
            {
                m_MarkerX = x;
                Invalidate();
            }
        }

        public void HideMarker()
        {
            ShowMarker(-1);
        }

        private void Zoom(int numerator, int denominator)
        {
            double center = m_StartCs + Width * m_CsPerPixel / 2;
            m_CsPerPixel = m_CsPerPixel * numerator / denominator;
            ClampView();
            m_StartCs = center - Width * m_CsPerPixel / 2;
            ViewMoved();
        }

        private void ViewMoved()
        {
            ClampView();
            Invalidate();
            if (ViewChanged != null)
            {
                ViewChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Keeps the zoom between MinCsPerPixel and the whole sequence, and the view inside it.</summary>
        private void ClampView()
        {
            int width = Math.Max(1, Width);
            m_CsPerPixel = Math.Max(MinCsPerPixel, Math.Min(m_CsPerPixel, (double)m_TotalCentiseconds / width));
            m_StartCs = Math.Max(0, Math.Min(m_StartCs, m_TotalCentiseconds - width * m_CsPerPixel));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ViewMoved();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int endX = Centisecond2Pixel(m_TotalCentiseconds);
            if (endX < Width)
            {
                using (var past = new SolidBrush(Color.FromArgb(20, 20, 20)))
                {
                    g.FillRectangle(past, endX, 0, Width - endX, Height);
                }
            }
            PaintRuler(g);
            PaintWaveform(g, Math.Min(endX, Width));
            if (m_MarkerX >= 0)
            {
                g.DrawLine(Pens.Red, m_MarkerX, 0, m_MarkerX, Height);
            }
        }

        private void PaintRuler(Graphics g)
        {
            // labels at least 70 pixels apart, minor ticks at a fifth of that
            int step = LabelSteps[LabelSteps.Length - 1];
            foreach (int s in LabelSteps)
            {
                if (s / m_CsPerPixel >= 70)
                {
                    step = s;
                    break;
                }
            }
            int minor = Math.Max(1, step / 5);
            int first = Pixel2Centisecond(0) / minor * minor;
            int last = Math.Min(m_TotalCentiseconds, Pixel2Centisecond(Width));
            using (var pen = new Pen(Color.Silver))
            using (var brush = new SolidBrush(ForeColor))
            {
                g.DrawLine(pen, 0, RulerHeight - 1, Width, RulerHeight - 1);
                for (int cs = first; cs <= last; cs += minor)
                {
                    int x = Centisecond2Pixel(cs);
                    bool major = cs % step == 0;
                    g.DrawLine(pen, x, major ? RulerHeight - 10 : RulerHeight - 4, x, RulerHeight - 1);
                    if (major)
                    {
                        g.DrawString(FormatTime(cs, step < 100), Font, brush, x + 2, 0);
                    }
                }
            }
        }

        private void PaintWaveform(Graphics g, int endX)
        {
            float[] peaks = m_Peaks;
            int height = Height - RulerHeight;
            if (peaks == null || height <= 0)
            {
                return;
            }
            float mid = RulerHeight + height / 2f;
            float half = height / 2f - 1;
            using (var pen = new Pen(Color.MediumSeaGreen))
            {
                for (int x = 0; x < endX; x++)
                {
                    int from = Math.Max(0, Pixel2Centisecond(x));
                    int to = Math.Min(peaks.Length, Math.Max(from + 1, Pixel2Centisecond(x + 1)));
                    float peak = 0;
                    for (int cs = from; cs < to; cs++)
                    {
                        peak = Math.Max(peak, peaks[cs]);
                    }
                    g.DrawLine(pen, x, mid - peak * half, x, mid + peak * half);
                }
            }
        }

        /// <summary>m:ss, with hundredths when the labels are closer than a second.</summary>
        internal static string FormatTime(int cs, bool hundredths)
        {
            string text = (cs / 6000) + ":" + (cs / 100 % 60).ToString("00");
            return hundredths ? text + "." + (cs % 100).ToString("00") : text;
        }
    }
}
