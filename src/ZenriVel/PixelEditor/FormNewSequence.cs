using System;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Settings of a new sequence: its preview, author, length (animations only, a musical
    /// sequence takes the media's length) and timing grids.
    /// </summary>
    public partial class FormNewSequence : Form
    {
        private string m_mediaFile = null;

        public FormNewSequence()
        {
            InitializeComponent();
            comboBoxPreview.Items.AddRange(SharedObjects.previews.NameList().ToArray());
            if (comboBoxPreview.Items.Count == 1)
            {
                comboBoxPreview.SelectedIndex = 0;
            }
            labelMediaFile.Text = "(none: animation sequence)";
        }

        /// <summary>
        /// Shows the media file of a musical sequence; its length then comes from the media.
        /// </summary>
        public void SetMediaFile(string fileNameOnly)
        {
            m_mediaFile = fileNameOnly;
            labelMediaFile.Text = fileNameOnly;
            groupBoxLength.Enabled = false;
            Text = "New Musical Sequence";
        }

        public string Author
        {
            get { return textBoxAuthor.Text; }
            set { textBoxAuthor.Text = value; }
        }

        public string SelectedPreview
        {
            get { return comboBoxPreview.SelectedItem as string; }
        }

        public bool CreateFreeformTimingGrid
        {
            get { return checkBoxFreeform.Checked; }
        }

        /// <summary>
        /// Length of an animation sequence in centiseconds.
        /// </summary>
        public int AnimationLengthCSec()
        {
            return (int)(numericUpDownMinutes.Value * 6000 + Math.Round(numericUpDownSeconds.Value * 100));
        }

        /// <summary>
        /// Interval of the fixed timing grid in centiseconds.
        /// </summary>
        public int FixedTimingCSec()
        {
            return (int)Math.Round(numericUpDownTiming.Value * 100);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string error = null;
            if (SelectedPreview == null)
            {
                error = comboBoxPreview.Items.Count == 0
                    ? "There are no previews yet. Create one with Tools > Manage Previews."
                    : "Please choose a preview for the sequence.";
            }
            else if (m_mediaFile == null && AnimationLengthCSec() <= 0)
            {
                error = "The length of the sequence must be more than zero.";
            }
            if (error != null)
            {
                MessageBox.Show(this, error, "New Sequence", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // buttonOK carries DialogResult.OK; None keeps the window open.
                DialogResult = DialogResult.None;
            }
        }
    }
}
