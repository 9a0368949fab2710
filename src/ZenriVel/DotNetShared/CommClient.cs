using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// Drives the real lights through the suite's control panel, which owns the controllers. The
    /// control panel listens on this machine (loopback) at the TCP port named by the environment
    /// variable PIXELEDITOR_CONTROLPANEL_PORT (default 52800). Each message is one line:
    ///   HELLO appIdentity
    ///   BLOCK dev,net,unit,circuit=level ...   (one frame's levels, applied together)
    ///   OFF                                    (all channels to 0)
    ///   MEASURE port baud dev net unit circuit (the serial port used for lag measurement)
    /// A control panel that cannot be reached, or stops answering, raises ConnectionFailure and
    /// turns Enabled off.
    /// </summary>
    public static class CommClient
    {
        private const string PortVariable = "PIXELEDITOR_CONTROLPANEL_PORT";
        private const int DefaultPort = 52800;

        private static readonly object m_Lock = new object();
        private static BlockingCollection<string> m_Outbox;
        private static StringBuilder m_Block;
        private static string m_MeasurementSetup;

        public static string AppIdentity { get; set; }

        /// <summary>Raised, possibly off the UI thread, when the control panel cannot be reached.</summary>
        public static event EventHandler ConnectionFailure;

        /// <summary>
        /// Setting it connects to the control panel (raising ConnectionFailure and staying off
        /// when that fails); clearing it sends what is still queued and closes the connection.
        /// </summary>
        public static bool Enabled
        {
            get
            {
                lock (m_Lock)
                {
                    return m_Outbox != null;
                }
            }
            set
            {
                if (value)
                {
                    Connect();
                }
                else
                {
                    lock (m_Lock)
                    {
                        if (m_Outbox != null)
                        {
                            m_Outbox.CompleteAdding();
                            m_Outbox = null;
                        }
                        m_Block = null;
                    }
                }
            }
        }

        /// <summary>Opens a batch of channel levels that SendBlock sends as one frame.</summary>
        public static void StartBlock()
        {
            lock (m_Lock)
            {
                m_Block = m_Outbox == null ? null : new StringBuilder("BLOCK");
            }
        }

        /// <summary>
        /// Sets one channel's level in the open block; without an open block it is sent at once.
        /// </summary>
        public static void SetChannel(int deviceType, int network, byte unit, short circuit, byte intensity)
        {
            lock (m_Lock)
            {
                if (m_Outbox == null)
                {
                    return;
                }

                string entry = string.Format(CultureInfo.InvariantCulture, " {0},{1},{2},{3}={4}",
                    deviceType, network, unit, circuit, intensity);
                if (m_Block != null)
                {
                    m_Block.Append(entry);
                }
                else
                {
                    m_Outbox.Add("BLOCK" + entry);
                }
            }
        }

        public static void SendBlock()
        {
            lock (m_Lock)
            {
                if (m_Outbox != null && m_Block != null)
                {
                    m_Outbox.Add(m_Block.ToString());
                }
                m_Block = null;
            }
        }

        /// <summary>Turns every channel the control panel drives off.</summary>
        public static void LightsOff()
        {
            lock (m_Lock)
            {
                if (m_Outbox != null)
                {
                    m_Outbox.Add("OFF");
                }
            }
        }

        /// <summary>
        /// Tells the control panel which serial port, and which first channel on it, the lag
        /// measurement uses; sent now when connected, else when the connection opens.
        /// </summary>
        public static void OpenMeasurementPort(string port, int baudRate, int deviceType, int network, byte unit, short firstCircuit)
        {
            lock (m_Lock)
            {
                m_MeasurementSetup = string.Format(CultureInfo.InvariantCulture, "MEASURE {0} {1} {2} {3} {4} {5}",
                    port, baudRate, deviceType, network, unit, firstCircuit);
                if (m_Outbox != null)
                {
                    m_Outbox.Add(m_MeasurementSetup);
                }
            }
        }

        private static void Connect()
        {
            lock (m_Lock)
            {
                if (m_Outbox != null)
                {
                    return;
                }
            }

            TcpClient client = new TcpClient();
            try
            {
                client.Connect(IPAddress.Loopback, ControlPanelPort);
            }
            catch (SocketException)
            {
                client.Close();
                OnConnectionFailure();
                return;
            }

            BlockingCollection<string> outbox = new BlockingCollection<string>();
            lock (m_Lock)
            {
                outbox.Add("HELLO " + AppIdentity);
                if (m_MeasurementSetup != null)
                {
                    outbox.Add(m_MeasurementSetup);
                }
                m_Outbox = outbox;
            }

            Thread sender = new Thread(() => SendLoop(client, outbox));
            sender.IsBackground = true;
            sender.Name = "CommClient";
            sender.Start();
        }

        private static int ControlPanelPort
        {
            get
            {
                int port;
                string setting = Environment.GetEnvironmentVariable(PortVariable);
                return int.TryParse(setting, NumberStyles.Integer, CultureInfo.InvariantCulture, out port) ? port : DefaultPort;
            }
        }

        private static void SendLoop(TcpClient client, BlockingCollection<string> outbox)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)))
                {
                    writer.NewLine = "\n";
                    foreach (string message in outbox.GetConsumingEnumerable())
                    {
                        writer.WriteLine(message);
                        writer.Flush();
                    }
                }
            }
            catch (IOException)
            {
                bool wasCurrent;
                lock (m_Lock)
                {
                    wasCurrent = m_Outbox == outbox;
                    if (wasCurrent)
                    {
                        m_Outbox = null;
                        m_Block = null;
                    }
                }
                // A connection already given up by clearing Enabled fails silently.
                if (wasCurrent)
                {
                    OnConnectionFailure();
                }
            }
            finally
            {
                client.Close();
            }
        }

        private static void OnConnectionFailure()
        {
            EventHandler handler = ConnectionFailure;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }
    }
}
