/*
 * Keeps window places in a dictionary keyed by save id and persists them in the registry as
 * comma-separated strings. Remember adds or replaces an entry. TryGetPlace looks in memory first
 * and only then parses the registry value. Save writes every remembered entry back. Every access
 * to the dictionary happens under its own lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZenriVel.PixelEditor;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// The window places of the FormBase forms. A closing form's place is remembered here, and
    /// Save writes every remembered place to the registry (PE_Registry's window-location key), one
    /// value per SaveLocationID: "left,top,width,height,state".
    /// </summary>
    public static class FormLocations
    {
        /// <summary>
        /// One window's bounds together with its normal, minimized or maximized state.
        /// </summary>
        internal struct Place
        {
            public Rectangle Bounds;
            public FormWindowState State;
        }

        /// <summary>
        /// Lives for the whole process; entries are only added or replaced, never removed.
        /// </summary>
        private static readonly Dictionary<string, Place> m_Remembered = new Dictionary<string, Place>();

        internal static void Remember(string id, Rectangle bounds, FormWindowState state)
        {
            lock (m_Remembered)
            {
                // The indexer replaces an earlier place stored under the same id.
                m_Remembered[id] = new Place { Bounds = bounds, State = state };
            }
        }

        /// <summary>
        /// A place remembered in this run wins over the one saved by an earlier run.
        /// </summary>
        internal static bool TryGetPlace(string id, out Place place)
        {
            lock (m_Remembered)
            {
                if (m_Remembered.TryGetValue(id, out place))
                {
                    return true;
                }
            }

            // A null key (nothing saved yet) gives a null value, which TryParse rejects.
            using (Microsoft.Win32.RegistryKey key = PE_Registry.WindowLocationKeyForReading)
            {
                // A registry value that is not a string is treated as missing.
                string saved = key == null ? null : key.GetValue(id) as string;
                return TryParse(saved, out place);
            }
        }

        /// <summary>
        /// Writes the remembered places of all windows.
        /// </summary>
        public static void Save()
        {
            lock (m_Remembered)
            {
                // With nothing remembered, the registry key is never opened.
                if (m_Remembered.Count == 0)
                {
                    return;
                }

                using (Microsoft.Win32.RegistryKey key = PE_Registry.WindowLocationKeyForWriting)
                {
                    foreach (KeyValuePair<string, Place> kv in m_Remembered)
                    {
                        Rectangle r = kv.Value.Bounds;
                        // Invariant culture keeps the digits and separators fixed across locales,
                        // and the state is written by name, as "10,20,800,600,Maximized".
                        key.SetValue(kv.Key, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}",
                            r.Left, r.Top, r.Width, r.Height, kv.Value.State));
                    }
                }
            }
        }

        private static bool TryParse(string saved, out Place place)
        {
            // Sets place first so the out value is defined on every failure path.
            place = new Place();
            if (string.IsNullOrEmpty(saved))
            {
                return false;
            }

            string[] parts = saved.Split(',');
            int left, top, width, height;
            // Exactly five parts are needed. Integer style allows a leading sign, so negative
            // coordinates round-trip.
            if (parts.Length != 5
                || !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out left)
                || !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out top)
                || !int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                || !int.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out height)
                || !Enum.TryParse(parts[4], out place.State))
            {
                return false;
            }

            place.Bounds = new Rectangle(left, top, width, height);
            return true;
        }
    }
}
