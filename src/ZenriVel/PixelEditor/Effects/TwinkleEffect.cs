using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Each light fades up and down in its colour on its own 16-tick cycle, starting at a phase
    /// fixed by its position, so the same frame always looks the same.
    /// </summary>
    public class TwinkleEffect : EffectBaseClass
    {
        const int Cycle = 16;

        public override string Name
        {
            get { return "Twinkle"; }
        }

        public override void Render(Color[,] buffer, int frame, long durationTicks)
        {
            Color c = Colors[0];
            for (int x = 0; x < buffer.GetLength(0); x++)
            {
                for (int y = 0; y < buffer.GetLength(1); y++)
                {
                    int phase = ((x * 73856093) ^ (y * 19349663)) & (Cycle - 1);
                    float level = Math.Abs((frame + phase) % Cycle - Cycle / 2) / (float)(Cycle / 2);
                    buffer[x, y] = Color.FromArgb((int)(c.R * level), (int)(c.G * level), (int)(c.B * level));
                }
            }
        }
    }
}
