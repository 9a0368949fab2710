/*
 * Defines four paste options, numbered 0 to 3 in declaration order.
 */
using System.Windows.Forms;
using ZenriVel.PixelEditor.Controls;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor
{
    public enum PasteMode
    {
        PasteByCell, PasteByTime, StretchToFit, RepeatToFit
    }
}
