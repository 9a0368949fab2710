using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Bands of the palette colours that move across the prop. The palette is repeated BarCount
    /// times over the buffer; Speed is tenths of a buffer cell per tick.
    /// </summary>
    public class BarsEffect : EffectBaseClass
    {
        static readonly EffectParm[] s_Parms = new EffectParm[]
        {
            new EffectParm("Speed", 0, 50, 10),
            new EffectParm("BarCount", 1, 10, 1),
            new EffectParm("Direction", 0, 3, 0, "up", "down", "left", "right"),
        };

        public override string Name
        {
            get { return "Bars"; }
        }

        public override EffectParm[] Parms
        {
            get { return s_Parms; }
        }

        public override int MaxColors
        {
            get { return 6; }
        }

        protected override Color[] DefaultColors
        {
            get { return new Color[] { Color.Red, Color.Lime, Color.Blue }; }
        }

        public override void Render(Color[,] buffer, int frame, long durationTicks)
        {
            int wi = buffer.GetLength(0);
            int ht = buffer.GetLength(1);
            int direction = GetValue("Direction");
            bool vertical = direction < 2;
            int length = vertical ? ht : wi;
            int colorCount = Colors.Count;
            float barLength = (float)length / (GetValue("BarCount") * colorCount);
            // Up and right move towards higher coordinates: a cell shows the colour the cell
            // "shift" behind it had at frame 0.
            float shift = frame * GetValue("Speed") / 10f;
            if (direction == 0 || direction == 3) shift = -shift;
            for (int x = 0; x < wi; x++)
            {
                for (int y = 0; y < ht; y++)
                {
                    float pos = (vertical ? y : x) + shift;
                    int band = (int)Math.Floor(pos / barLength);
                    buffer[x, y] = Colors[((band % colorCount) + colorCount) % colorCount];
                }
            }
        }
    }
}
