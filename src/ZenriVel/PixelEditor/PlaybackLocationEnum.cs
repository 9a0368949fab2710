/*
 * Defines three playback locations, with hidden as the zero default.
 */
namespace ZenriVel.PixelEditor
{
    internal enum PlaybackLocationEnum
    {
        hidden, MainWindow, SeparateWindow
    }
}
