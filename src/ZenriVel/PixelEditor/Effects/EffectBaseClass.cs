using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>One whole-number setting of an effect. With Choices, the value is an index into them.</summary>
    public class EffectParm
    {
        public EffectParm(string name, int min, int max, int defaultValue, params string[] choices)
        {
            Name = name;
            Min = min;
            Max = max;
            Default = defaultValue;
            Choices = choices;
        }

        public string Name { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public int Default { get; private set; }
        public string[] Choices { get; private set; }
    }

    /// <summary>
    /// The base of every effect, built in or loaded from a plug-in assembly. An effect renders one
    /// frame at a time into a colour buffer, buffer[x, y] with y counted up from the bottom.
    /// An effect is written as "Name,Parm=value,...,C1=RRGGBB,...": the name, its settings in
    /// declared order and its colours. Names and setting names are letters and digits only.
    /// </summary>
    public abstract class EffectBaseClass
    {
        /// <summary>The period of the main timer: one tick, one effect frame.</summary>
        public const int TimerMilliseconds = 50;

        /// <summary>Centiseconds per tick.</summary>
        public const int TimerCSec = TimerMilliseconds / 10;

        int[] m_Values;
        List<Color> m_Colors;

        protected EffectBaseClass()
        {
            Reset();
        }

        /// <summary>The name the effect is written under.</summary>
        public abstract string Name { get; }

        /// <summary>The settings, in the order they are written.</summary>
        public virtual EffectParm[] Parms
        {
            get { return new EffectParm[0]; }
        }

        /// <summary>The most colours the effect uses (at least 1).</summary>
        public virtual int MaxColors
        {
            get { return 1; }
        }

        protected virtual Color[] DefaultColors
        {
            get { return new Color[] { Color.Red }; }
        }

        /// <summary>The frame that best shows the effect in a thumbnail.</summary>
        public virtual int RecommendedThumbnailFrame
        {
            get { return 0; }
        }

        /// <summary>Draws one frame. frame 0 is the effect's first tick; durationTicks may be 0 (unknown).</summary>
        public abstract void Render(Color[,] buffer, int frame, long durationTicks);

        public int GetValue(int parmIdx)
        {
            return m_Values[parmIdx];
        }

        public void SetValue(int parmIdx, int value)
        {
            EffectParm p = Parms[parmIdx];
            m_Values[parmIdx] = Math.Max(p.Min, Math.Min(p.Max, value));
        }

        public int GetValue(string parmName)
        {
            int idx = ParmIndex(parmName);
            return idx < 0 ? 0 : m_Values[idx];
        }

        public int ParmIndex(string parmName)
        {
            EffectParm[] parms = Parms;
            for (int i = 0; i < parms.Length; i++)
            {
                if (string.Equals(parms[i].Name, parmName, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        /// <summary>The colours in use, 1..MaxColors of them.</summary>
        public List<Color> Colors
        {
            get { return m_Colors; }
        }

        public void SetColors(IEnumerable<Color> colors)
        {
            List<Color> list = new List<Color>();
            foreach (Color c in colors)
            {
                if (list.Count < MaxColors) list.Add(Color.FromArgb(c.R, c.G, c.B));
            }
            if (list.Count > 0) m_Colors = list;
        }

        /// <summary>Back to the default settings and colours.</summary>
        public void Reset()
        {
            EffectParm[] parms = Parms;
            m_Values = new int[parms.Length];
            for (int i = 0; i < parms.Length; i++) m_Values[i] = parms[i].Default;
            m_Colors = new List<Color>(DefaultColors);
        }

        /// <summary>Reads the "key=value" fields after the name; missing keys keep their defaults.</summary>
        internal void LoadFields(string[] fields, int first)
        {
            Reset();
            SortedDictionary<int, Color> colors = new SortedDictionary<int, Color>();
            for (int i = first; i < fields.Length; i++)
            {
                int eq = fields[i].IndexOf('=');
                if (eq <= 0) continue;
                string key = fields[i].Substring(0, eq).Trim();
                string val = fields[i].Substring(eq + 1).Trim();
                int num;
                if (key.Length > 1 && (key[0] == 'C' || key[0] == 'c') && int.TryParse(key.Substring(1), out num))
                {
                    Color c;
                    if (TryParseColor(val, out c)) colors[num] = c;
                    continue;
                }
                int idx = ParmIndex(key);
                if (idx >= 0 && int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out num))
                {
                    SetValue(idx, num);
                }
            }
            SetColors(colors.Values);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(Name);
            EffectParm[] parms = Parms;
            for (int i = 0; i < parms.Length; i++)
            {
                sb.Append(',').Append(parms[i].Name).Append('=').Append(m_Values[i].ToString(CultureInfo.InvariantCulture));
            }
            for (int i = 0; i < m_Colors.Count; i++)
            {
                sb.Append(",C").Append(i + 1).Append('=').Append(ColorToHex(m_Colors[i]));
            }
            return sb.ToString();
        }

        internal static string ColorToHex(Color c)
        {
            return c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        /// <summary>Reads "RRGGBB", with or without a leading '#'.</summary>
        internal static bool TryParseColor(string text, out Color c)
        {
            c = Color.Black;
            string hex = text.TrimStart('#');
            int rgb;
            if (hex.Length != 6 || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb)) return false;
            c = Color.FromArgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
            return true;
        }
    }
}
