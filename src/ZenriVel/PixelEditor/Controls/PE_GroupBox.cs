/*
 * A group box that paints its own frame in a settable colour, with the caption drawn over a gap in
 * the top edge.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Controls
{
    /// <summary>A GroupBox whose frame is drawn in BorderColor.</summary>
    public class PE_GroupBox : GroupBox
    {
        private Color m_borderColor = SystemColors.ControlDark;

        [DefaultValue(typeof(Color), "ControlDark")]
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                m_borderColor = value;
                // Repaints so a new colour shows at once.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
            // The frame's top edge sits at half the caption height, so the line runs through the
            // middle of the text.
            int top = textSize.Height / 2;
            // The base paint is not called, so the whole area is cleared and drawn here.
            e.Graphics.Clear(BackColor);
            using (var pen = new Pen(m_borderColor))
            {
                // One is subtracted because DrawRectangle also draws the pixel at x + width, which
                // would fall outside the control.
                e.Graphics.DrawRectangle(pen, 0, top, Width - 1, Height - top - 1);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                var textRect = new Rectangle(6, 0, textSize.Width, textSize.Height);
                using (var brush = new SolidBrush(BackColor))
                {
                    // Filling behind the caption erases the frame line under the text.
                    e.Graphics.FillRectangle(brush, textRect);
                }
                // Uses gray text when the control is disabled.
                TextRenderer.DrawText(e.Graphics, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText);
            }
        }
    }
}
