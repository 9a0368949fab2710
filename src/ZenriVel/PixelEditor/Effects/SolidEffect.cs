/*
 * Fills every cell of the buffer with the first colour on every frame.
 */
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>Every light in one colour; it does not change over time.</summary>
    public class SolidEffect : EffectBaseClass
    {
        public override string Name
        {
            get { return "Solid"; }
        }

        public override void Render(Color[,] buffer, int frame, long durationTicks)
        {
            // Frame and duration are ignored, so every call gives the same picture; Colors needs
            // at least one entry.
            Color c = Colors[0];
            for (int x = 0; x < buffer.GetLength(0); x++)
            {
                for (int y = 0; y < buffer.GetLength(1); y++)
                {
                    buffer[x, y] = c;
                }
            }
        }
    }
}
