/*
 * Fills a read-only text box with getting-started steps and the data, settings, sequence, music
 * and effect plug-in folders resolved through LORPath. The close button is also the form's
 * CancelButton, so Escape dismisses the form too.
 */
using System;
using System.Windows.Forms;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Help > Welcome, also shown once when no settings file was found: how to get started and
    /// where the program keeps its files.
    /// </summary>
    public partial class FormWelcome : Form
    {
        public FormWelcome()
        {
            InitializeComponent();
            // Lines are joined with CR LF, the break a multiline TextBox displays. The folder
            // paths are looked up each time the form is built, so they match the current settings.
            textBoxWelcome.Text = string.Join("\r\n", new string[]
            {
                "Welcome to " + Application.ProductName + ".",
                "",
                "Getting started:",
                "1. Tools > Manage Previews: create a preview and lay out your props in it.",
                "2. File > New: start an animation sequence, or a musical sequence from a media file.",
                "3. Drag an effect from the thumbnails onto the grid, or make one with Tools > Effect Generator.",
                "",
                "Your files are kept here:",
                "Data: " + LORPath.GetDirectory(LORPath.enumPEPathID.LORDataDirectory),
                "Settings: " + LORPath.GetDirectory(LORPath.enumPEPathID.SettingsDirectory),
                "Sequences: " + LORPath.GetDirectory(LORPath.enumLORPathID.SequenceLocation),
                "Music: " + LORPath.GetDirectory(LORPath.enumLORPathID.MusicLocation),
                "Effect plug-ins: " + LORPath.GetDirectory(LORPath.enumPEPathID.EffectPluginDirectory),
            });
            // Places the caret at the start with no text selected.
            textBoxWelcome.Select(0, 0);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
