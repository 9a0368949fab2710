using System;
using System.Windows.Forms;

namespace ZenriVel.DotNetShared.Controls
{
    /// <summary>
    /// A checkable tool strip button that behaves as one of a radio group: the radio buttons of
    /// one tool strip form the group, checking one unchecks the others, and clicking the checked
    /// one leaves it checked.
    /// </summary>
    public class ToolStripRadioButton : ToolStripButton
    {
        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked)
            {
                ToolStrip strip = Owner ?? Parent;
                if (strip != null)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        var other = item as ToolStripRadioButton;
                        if (other != null && other != this)
                        {
                            other.Checked = false;
                        }
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }
}
