using System;
using System.Drawing;

namespace ZenriVel.DotNetShared
{
    public static class ColorUtils
    {
        /// <summary>
        /// Scales the colour's red, green and blue by brightness (0 gives black, 1 the colour
        /// itself); alpha stays.
        /// </summary>
        public static Color Darken(Color color, float brightness)
        {
            float b = Math.Max(0.0f, Math.Min(1.0f, brightness));
            return Color.FromArgb(color.A, (int)(color.R * b + 0.5f), (int)(color.G * b + 0.5f), (int)(color.B * b + 0.5f));
        }

        /// <summary>
        /// How bright a light of the fixed colour tradColor should be to show effectColor: the
        /// share of tradColor that effectColor holds (its projection onto tradColor), from 0 (none,
        /// or a black light) to 1. A red light is full for red, white or yellow, half for dark red
        /// and off for blue.
        /// </summary>
        public static float ApplyEffectColorToTradLight(Color effectColor, Color tradColor)
        {
            float tradSquared = tradColor.R * tradColor.R + tradColor.G * tradColor.G + tradColor.B * tradColor.B;
            if (tradSquared == 0)
            {
                return 0.0f;
            }

            float dot = effectColor.R * tradColor.R + effectColor.G * tradColor.G + effectColor.B * tradColor.B;
            return Math.Min(1.0f, dot / tradSquared);
        }
    }
}
