// Stand-in for the Windows Media Player control's interop library (WMPLib), which these machines
// lack. There is no sound device here, so it plays nothing: the media's length is read from the
// file itself (MP3 through NLayer, WAV from its header), and while "playing" the position follows
// the clock from the start offset; pause holds it, and it ends at the media's length.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8
    }

    /// <summary>
    /// The media opened by WindowsMediaPlayer.URL.
    /// </summary>
    public class WMPMedia
    {
        internal WMPMedia(string url)
        {
            duration = ReadDurationSeconds(url);
        }

        /// <summary>
        /// Length in seconds; 0 when the file can't be read.
        /// </summary>
        public double duration { get; private set; }

        private static double ReadDurationSeconds(string file)
        {
            try
            {
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    return 0;
                }
                double seconds = ReadWavSeconds(file);
                if (seconds >= 0)
                {
                    return seconds;
                }
                using (NLayer.MpegFile mp3 = new NLayer.MpegFile(file))
                {
                    return mp3.Duration.TotalSeconds;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Seconds of a RIFF/WAVE file (data chunk size / byte rate), or -1 when it is not one.
        /// </summary>
        private static double ReadWavSeconds(string file)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                if (r.BaseStream.Length < 12 || Encoding.ASCII.GetString(r.ReadBytes(4)) != "RIFF")
                {
                    return -1;
                }
                r.ReadInt32();
                if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "WAVE")
                {
                    return -1;
                }
                int byteRate = 0;
                while (r.BaseStream.Length - r.BaseStream.Position >= 8)
                {
                    string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                    long size = r.ReadUInt32();
                    long next = r.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        r.ReadBytes(8); // format tag, channels, sample rate
                        byteRate = r.ReadInt32();
                    }
                    else if (id == "data")
                    {
                        // a data chunk cut short by the end of the file holds only what is there
                        size = Math.Min(size, r.BaseStream.Length - r.BaseStream.Position);
                        return byteRate > 0 ? (double)size / byteRate : 0;
                    }
                    r.BaseStream.Position = next;
                }
                return 0;
            }
        }
    }

    /// <summary>
    /// Transport of the player: play, pause, stop and the position in seconds.
    /// </summary>
    public class WMPControls
    {
        private readonly WindowsMediaPlayer m_player;

        internal WMPControls(WindowsMediaPlayer player)
        {
            m_player = player;
        }

        public double currentPosition
        {
            get { return m_player.Position; }
            set { m_player.Seek(value); }
        }

        public void play()
        {
            m_player.Play();
        }

        public void pause()
        {
            m_player.Pause();
        }

        public void stop()
        {
            m_player.Stop();
        }
    }

    public class WindowsMediaPlayer
    {
        private readonly object m_lock = new object();
        private readonly Stopwatch m_clock = new Stopwatch();
        private string m_url = string.Empty;
        private WMPMedia m_media = new WMPMedia(null);
        private WMPPlayState m_state = WMPPlayState.wmppsStopped;
        // position when the clock was last started or stopped
        private double m_offset;

        public WindowsMediaPlayer()
        {
            controls = new WMPControls(this);
        }

        public WMPControls controls { get; private set; }

        public WMPMedia currentMedia
        {
            get { return m_media; }
        }

        /// <summary>
        /// Opens the media file; the player stops at its start.
        /// </summary>
        public string URL
        {
            get { return m_url; }
            set
            {
                lock (m_lock)
                {
                    m_clock.Reset();
                    m_offset = 0;
                    m_state = WMPPlayState.wmppsStopped;
                    m_url = value ?? string.Empty;
                    m_media = new WMPMedia(m_url);
                }
            }
        }

        public WMPPlayState playState
        {
            get
            {
                lock (m_lock)
                {
                    CheckEnd();
                    return m_state;
                }
            }
        }

        internal double Position
        {
            get
            {
                lock (m_lock)
                {
                    CheckEnd();
                    return Math.Min(m_offset + m_clock.Elapsed.TotalSeconds, m_media.duration);
                }
            }
        }

        internal void Seek(double seconds)
        {
            lock (m_lock)
            {
                m_offset = Math.Max(0, seconds);
                if (m_clock.IsRunning)
                {
                    m_clock.Restart();
                }
                else
                {
                    m_clock.Reset();
                }
            }
        }

        internal void Play()
        {
            lock (m_lock)
            {
                // media that can't be read has nothing to play
                if (m_media.duration <= 0 || m_state == WMPPlayState.wmppsPlaying)
                {
                    return;
                }
                if (m_state == WMPPlayState.wmppsMediaEnded)
                {
                    m_offset = 0;
                    m_clock.Reset();
                }
                m_state = WMPPlayState.wmppsPlaying;
                m_clock.Start();
                CheckEnd();
            }
        }

        internal void Pause()
        {
            lock (m_lock)
            {
                CheckEnd();
                if (m_state == WMPPlayState.wmppsPlaying)
                {
                    m_clock.Stop();
                    m_state = WMPPlayState.wmppsPaused;
                }
            }
        }

        internal void Stop()
        {
            lock (m_lock)
            {
                m_clock.Reset();
                m_offset = 0;
                m_state = WMPPlayState.wmppsStopped;
            }
        }

        /// <summary>
        /// Playing ends when the clock reaches the media's length.
        /// </summary>
        private void CheckEnd()
        {
            if (m_state == WMPPlayState.wmppsPlaying && m_offset + m_clock.Elapsed.TotalSeconds >= m_media.duration)
            {
                m_clock.Stop();
                m_clock.Reset();
                m_offset = m_media.duration;
                m_state = WMPPlayState.wmppsMediaEnded;
            }
        }
    }
}
