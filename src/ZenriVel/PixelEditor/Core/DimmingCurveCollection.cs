using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// The dimming curves in the settings folder: each file NAME.dim holds 256 output levels, one a
    /// line (lines starting with # are comments), for the input levels 0..255. A prop names its
    /// curve; an unknown or empty name leaves levels as they are.
    /// </summary>
    public static class DimmingCurveCollection
    {
        public const string FileExtension = ".dim";
        private static readonly Dictionary<string, byte[]> m_curves = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The loaded curves' names, for choosing one.</summary>
        public static List<string> Names
        {
            get
            {
                lock (m_curves)
                {
                    return m_curves.Keys.OrderBy(n => n).ToList();
                }
            }
        }

        /// <summary>Writes the standard curves: Linear, Square and Gamma 2.2.</summary>
        public static void WriteDefaultCurveFiles(string settingsFolder)
        {
            WriteCurve(settingsFolder, "Linear", i => i);
            WriteCurve(settingsFolder, "Square", i => i * i / 255.0);
            WriteCurve(settingsFolder, "Gamma 2.2", i => 255 * Math.Pow(i / 255.0, 2.2));
        }

        private static void WriteCurve(string folder, string name, Func<int, double> f)
        {
            var lines = new List<string> { "# dimming curve " + name + ": output level for input 0..255" };
            for (int i = 0; i < 256; i++)
            {
                lines.Add(((int)Math.Round(f(i))).ToString(CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(Path.Combine(folder, name + FileExtension), lines);
        }

        /// <summary>Replaces the loaded curves with the folder's; a file without 256 levels is skipped.</summary>
        public static void LoadCurves(string settingsFolder)
        {
            var curves = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists(settingsFolder))
            {
                foreach (string file in Directory.GetFiles(settingsFolder, "*" + FileExtension))
                {
                    byte[] levels = ReadCurve(file);
                    if (levels != null)
                    {
                        curves[Path.GetFileNameWithoutExtension(file)] = levels;
                    }
                }
            }
            lock (m_curves)
            {
                m_curves.Clear();
                foreach (var kv in curves)
                {
                    m_curves.Add(kv.Key, kv.Value);
                }
            }
        }

        private static byte[] ReadCurve(string file)
        {
            var levels = new List<byte>();
            foreach (string line in File.ReadAllLines(file))
            {
                string t = line.Trim();
                if (t.Length == 0 || t.StartsWith("#"))
                {
                    continue;
                }
                byte b;
                if (!byte.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out b))
                {
                    return null;
                }
                levels.Add(b);
            }
            return levels.Count == 256 ? levels.ToArray() : null;
        }

        /// <summary>The output level of the named curve for the input level.</summary>
        public static byte Apply(string curveName, byte level)
        {
            if (string.IsNullOrEmpty(curveName))
            {
                return level;
            }
            byte[] curve;
            lock (m_curves)
            {
                if (!m_curves.TryGetValue(curveName, out curve))
                {
                    return level;
                }
            }
            return curve[level];
        }
    }
}
