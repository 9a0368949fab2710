/*
 * Lists the names of all saved previews and hands the chosen one back through SelectedName once
 * the dialog closes with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Picks one of the saved previews for a sequence.
    /// </summary>
    public partial class FormSelectPreview : Form
    {
        public FormSelectPreview()
        {
            InitializeComponent();
            listBoxPreviews.Items.AddRange(SharedObjects.previews.NameList().ToArray());
            // OK starts disabled; the selection handler enables it once a row is selected.
            buttonOK.Enabled = false;
        }

        public string SelectedName
        {
            // Null when no row is selected.
            get { return listBoxPreviews.SelectedItem as string; }
        }

        private void listBoxPreviews_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listBoxPreviews.SelectedIndex >= 0;
        }

        private void listBoxPreviews_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxPreviews.SelectedIndex >= 0)
            {
                // Setting DialogResult closes a modal form, so a double-click on a row confirms it
                // just as OK does.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
