using System;
using System.Threading;

namespace ZenriVel.DotNetShared
{
    public delegate void MultimediaElapsedEventHandler(object source, MultimediaElapsedEventArgs e);

    public class MultimediaElapsedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A periodic timer that raises Elapsed once per period on a thread-pool thread, never on the
    /// UI thread. A handler that runs longer than a period does not hold the next tick back, so
    /// ticks may overlap; the handler guards against that itself (Form1.dispatchTimer_Elapsed).
    /// </summary>
    public class MultimediaTimer : IDisposable
    {
        private readonly int m_PeriodMilliseconds;
        private Timer m_Timer;

        public event MultimediaElapsedEventHandler Elapsed;

        public MultimediaTimer(int periodMilliseconds)
        {
            m_PeriodMilliseconds = periodMilliseconds;
            m_Timer = new Timer(OnTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Start()
        {
            m_Timer.Change(m_PeriodMilliseconds, m_PeriodMilliseconds);
        }

        public void Stop()
        {
            m_Timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>Stops the timer for good and frees it.</summary>
        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
        }

        private void OnTick(object state)
        {
            MultimediaElapsedEventHandler handler = Elapsed;
            if (handler != null)
            {
                handler(this, new MultimediaElapsedEventArgs());
            }
        }
    }
}
