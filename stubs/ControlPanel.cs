// Stand-in for the suite's control panel, the host program that owns the light controllers and
// takes channel levels from the editors (ZenriVel.DotNetShared.CommClient). These machines lack
// it. It listens on loopback only, at the port it is given (CommClient finds it through the
// environment variable PIXELEDITOR_CONTROLPANEL_PORT), reads CommClient's line messages (HELLO,
// BLOCK, OFF, MEASURE) and keeps the level each channel got, in place of driving controllers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    public class ControlPanel : IDisposable
    {
        private readonly TcpListener m_Listener;
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();
        private readonly Dictionary<string, byte> m_Levels = new Dictionary<string, byte>();
        private int m_BlocksReceived;

        /// <summary>Starts listening on 127.0.0.1 at port (0 takes any free port).</summary>
        public ControlPanel(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
        }

        /// <summary>The identity the last editor announced.</summary>
        public string ClientIdentity { get; private set; }

        /// <summary>The last lag-measurement setup received ("port baud dev net unit circuit").</summary>
        public string MeasurementSetup { get; private set; }

        /// <summary>How many blocks (and lights-off commands) have been applied.</summary>
        public int BlocksReceived
        {
            get { return Volatile.Read(ref m_BlocksReceived); }
        }

        /// <summary>The channel's current level, or -1 when it never got one.</summary>
        public int GetLevel(int deviceType, int network, byte unit, short circuit)
        {
            byte level;
            lock (m_Levels)
            {
                return m_Levels.TryGetValue(Key(deviceType, network, unit, circuit), out level) ? level : -1;
            }
        }

        public void Dispose()
        {
            m_Listener.Stop();
            lock (m_Clients)
            {
                foreach (TcpClient client in m_Clients)
                {
                    client.Close();
                }
                m_Clients.Clear();
            }
        }

        private static string Key(int deviceType, int network, int unit, int circuit)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", deviceType, network, unit, circuit);
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    lock (m_Clients)
                    {
                        m_Clients.Add(client);
                    }
                    Thread reader = new Thread(() => ReadLoop(client));
                    reader.IsBackground = true;
                    reader.Start();
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void ReadLoop(TcpClient client)
        {
            try
            {
                using (StreamReader reader = new StreamReader(client.GetStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Apply(line);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        private void Apply(string line)
        {
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? string.Empty : line.Substring(space + 1);

            switch (command)
            {
                case "HELLO":
                    ClientIdentity = rest;
                    break;

                case "MEASURE":
                    MeasurementSetup = rest;
                    break;

                case "BLOCK":
                    lock (m_Levels)
                    {
                        foreach (string entry in rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] parts = entry.Split('=');
                            m_Levels[parts[0]] = byte.Parse(parts[1], CultureInfo.InvariantCulture);
                        }
                    }
                    Interlocked.Increment(ref m_BlocksReceived);
                    break;

                case "OFF":
                    lock (m_Levels)
                    {
                        foreach (string key in new List<string>(m_Levels.Keys))
                        {
                            m_Levels[key] = 0;
                        }
                    }
                    Interlocked.Increment(ref m_BlocksReceived);
                    break;
            }
        }
    }
}
