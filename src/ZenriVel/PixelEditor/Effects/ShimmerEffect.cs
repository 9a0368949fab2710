/*
 * Fills every cell of the buffer with one colour, alternating each frame between the first colour
 * and black.
 */
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>All lights in one colour, flashing on and off every tick.</summary>
    public class ShimmerEffect : EffectBaseClass
    {
        public override string Name
        {
            get { return "Shimmer"; }
        }

        public override void Render(Color[,] buffer, int frame, long durationTicks)
        {
            // Even frames are lit and odd frames dark: frame 4 shows Colors[0], frame 5 black.
            // Colors needs at least one entry.
            Color c = frame % 2 == 0 ? Colors[0] : Color.Black;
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
