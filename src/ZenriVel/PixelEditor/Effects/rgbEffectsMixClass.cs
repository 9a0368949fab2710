using System;
using System.Collections.Generic;
using System.Drawing;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Plays one effect string on a prop or group: it renders the effect frame by frame into the
    /// prop's effect buffer (BufferWi x BufferHt) and hands out its cells. The mix has a single
    /// layer, the intensity mix, which every MixChannel reads; with no effect it is empty (IsNone).
    /// </summary>
    public class rgbEffectsMixClass : IPropPlayback
    {
        EffectBaseClass m_Intensity;
        IPropOrGroup m_PropOrGroup;
        Color[,] m_Buffer = new Color[0, 0];
        long m_Start;
        long m_Duration;
        int m_NextFrame;

        public rgbEffectsMixClass(IPropOrGroup propOrGroup)
        {
            m_PropOrGroup = propOrGroup;
        }

        public IPropOrGroup PropOrGroup
        {
            get { return m_PropOrGroup; }
            set
            {
                lock (this)
                {
                    m_PropOrGroup = value;
                }
            }
        }

        /// <summary>The effect's length in ticks, as given to String2Parms.</summary>
        public long expectedTicks
        {
            get { return m_Duration; }
        }

        public int RecommendedThumbnailFrame
        {
            get { return m_Intensity == null ? 0 : m_Intensity.RecommendedThumbnailFrame; }
        }

        /// <summary>The effect being played, or null.</summary>
        public EffectBaseClass Effect
        {
            get { return m_Intensity; }
        }

        /// <summary>
        /// Loads an effect string that starts at tick <paramref name="start"/> and lasts
        /// <paramref name="durationTicks"/> ticks, and goes back to its first frame. An empty
        /// string, or an effect that is not known, leaves no effect.
        /// </summary>
        public void String2Parms(string effect, long start, long durationTicks)
        {
            EffectBaseClass newEffect = rgbEffectsClass.ParseEffect(effect);
            lock (this)
            {
                m_Intensity = newEffect;
                m_Start = start;
                m_Duration = durationTicks;
                m_NextFrame = 0;
            }
        }

        /// <summary>The effect string, or empty when there is no effect.</summary>
        public string Parms2String()
        {
            lock (this)
            {
                return m_Intensity == null ? string.Empty : m_Intensity.ToString();
            }
        }

        public string ShortName()
        {
            return m_Intensity == null ? "None" : m_Intensity.Name;
        }

        public void Restart()
        {
            lock (this)
            {
                m_NextFrame = 0;
            }
        }

        public bool IsNone()
        {
            return m_Intensity == null;
        }

        /// <summary>
        /// Renders the frame of sequence tick <paramref name="tick"/> (frame = tick - start); -1
        /// renders the next frame after the last one instead.
        /// </summary>
        public void DoTick(int tick)
        {
            lock (this)
            {
                int frame = tick < 0 ? m_NextFrame : (int)Math.Max(0, tick - m_Start);
                m_NextFrame = frame + 1;
                int wi = 0, ht = 0;
                if (m_PropOrGroup is PropClass)
                {
                    wi = ((PropClass)m_PropOrGroup).BufferWi;
                    ht = ((PropClass)m_PropOrGroup).BufferHt;
                }
                else if (m_PropOrGroup is PropGroup)
                {
                    wi = ((PropGroup)m_PropOrGroup).BufferWi;
                    ht = ((PropGroup)m_PropOrGroup).BufferHt;
                }
                if (m_Buffer.GetLength(0) != wi || m_Buffer.GetLength(1) != ht)
                {
                    m_Buffer = new Color[Math.Max(0, wi), Math.Max(0, ht)];
                }
                if (m_Intensity != null)
                {
                    m_Intensity.Render(m_Buffer, frame, m_Duration);
                }
                else
                {
                    Array.Clear(m_Buffer, 0, m_Buffer.Length);
                }
            }
        }

        /// <summary>Cell (x, y) of the last rendered frame, y up from the bottom; black outside the buffer.</summary>
        public Color GetMixedColor(MixChannel channel, int x, int y)
        {
            lock (this)
            {
                if (x < 0 || y < 0 || x >= m_Buffer.GetLength(0) || y >= m_Buffer.GetLength(1)) return Color.Black;
                Color c = m_Buffer[x, y];
                return c.IsEmpty ? Color.Black : c;
            }
        }

        /// <summary>
        /// Loads a legacy xLights 3 cell: field 0 and 1 name effect 1 and 2, field 2 says which of
        /// them shows ("Effect 2" shows effect 2; every other layer method, effect 1), and the
        /// other fields are "E1_/E2_ + control type + name=value" settings. The effect imports as
        /// the known effect of the same name (spaces dropped), its settings by name and its checked
        /// palette buttons as its colours; an effect with no counterpart here imports as none.
        /// </summary>
        public void LoadXlights3Parms(string[] fields)
        {
            bool second = fields.Length > 2 && fields[2].Trim() == "Effect 2";
            string xName = fields.Length > 1 ? fields[second ? 1 : 0].Trim() : string.Empty;
            string prefix = second ? "E2_" : "E1_";
            EffectBaseClass effect = rgbEffectsClass.CreateEffect(xName.Replace(" ", string.Empty));
            if (effect != null)
            {
                SortedDictionary<int, string> palette = new SortedDictionary<int, string>();
                HashSet<int> uncheckedPalette = new HashSet<int>();
                List<string> settings = new List<string>();
                foreach (string field in fields)
                {
                    int eq = field.IndexOf('=');
                    if (eq <= 0 || !field.StartsWith(prefix, StringComparison.Ordinal)) continue;
                    string key = field.Substring(prefix.Length, eq - prefix.Length);
                    string val = field.Substring(eq + 1).Trim();
                    // drop the control type (SLIDER_, CHOICE_, ...) and the effect name prefix
                    int us = key.IndexOf('_');
                    string control = us < 0 ? string.Empty : key.Substring(0, us);
                    key = key.Substring(us + 1);
                    if (key.StartsWith(xName + "_", StringComparison.OrdinalIgnoreCase)) key = key.Substring(xName.Length + 1);
                    int num;
                    if (key.StartsWith("Palette") && int.TryParse(key.Substring(7), out num))
                    {
                        if (control == "BUTTON") palette[num] = val;
                        else if (control == "CHECKBOX" && val == "0") uncheckedPalette.Add(num);
                        continue;
                    }
                    int idx = effect.ParmIndex(key);
                    if (idx < 0) continue;
                    string[] choices = effect.Parms[idx].Choices;
                    int choice = choices == null ? -1 : Array.FindIndex(choices, ch => string.Equals(ch, val, StringComparison.OrdinalIgnoreCase));
                    if (choice >= 0) settings.Add(key + "=" + choice);
                    else if (choices == null || choices.Length == 0) settings.Add(key + "=" + val);
                }
                int cn = 0;
                foreach (KeyValuePair<int, string> kv in palette)
                {
                    if (!uncheckedPalette.Contains(kv.Key)) settings.Add("C" + (++cn) + "=" + kv.Value);
                }
                effect.LoadFields(settings.ToArray(), 0);
            }
            lock (this)
            {
                m_Intensity = effect;
                m_NextFrame = 0;
            }
        }
    }
}
