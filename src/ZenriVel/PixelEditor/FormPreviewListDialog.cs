/*
 * Manages the shared collection in SharedObjects.previews, whose names the list box mirrors. Each
 * button changes the collection, then calls LoadList to rebuild the list and reselect the affected
 * name. New and Edit go through the modal design window and then MakeNameUnique; Copy and Delete
 * work by name. Edit, Copy and Delete are enabled only while an item is selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Tools > Manage Previews: the saved previews, to create, edit (in the preview design
    /// window), copy and delete. The caller saves the settings when it closes.
    /// </summary>
    public partial class FormPreviewListDialog : Form
    {
        public FormPreviewListDialog()
        {
            InitializeComponent();
            LoadList(null);
        }

        /// <summary>
        /// After Clear nothing is selected, and passing null keeps it that way. The list box is
        /// sorted, so the rows follow name order rather than collection order.
        /// </summary>
        private void LoadList(string selectName)
        {
            listBoxPreviews.Items.Clear();
            listBoxPreviews.Items.AddRange(SharedObjects.previews.NameList().ToArray());
            listBoxPreviews.SelectedItem = selectName;
            EnableButtons();
        }

        /// <summary>
        /// Null when nothing is selected; every caller checks for that.
        /// </summary>
        private string SelectedName
        {
            get { return listBoxPreviews.SelectedItem as string; }
        }

        private void EnableButtons()
        {
            bool selected = listBoxPreviews.SelectedIndex >= 0;
            buttonEdit.Enabled = selected;
            buttonCopy.Enabled = selected;
            buttonDelete.Enabled = selected;
        }

        /// <summary>
        /// Opens the preview design window on the preview; true when it was saved there.
        /// </summary>
        private bool Design(PreviewClass preview)
        {
            using (FormPreviewDesign dlg = new FormPreviewDesign())
            {
                dlg.SetPreview(preview);
                return dlg.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// A name given in the design window may be taken by another preview: a number is added.
        /// </summary>
        private static void MakeNameUnique(PreviewClass preview)
        {
            // Suffixes are always built from the original name. If one other preview is already
            // named "New Preview", the name becomes "New Preview (2)", and if that is also taken,
            // "New Preview (3)". The preview itself is skipped, so it also works before the
            // preview is added.
            string baseName = preview.Name;
            for (int n = 2; SharedObjects.previews.ObjectList().Any(p => p != preview && p.Name == preview.Name); n++)
            {
                preview.Name = baseName + " (" + n + ")";
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            PreviewClass preview = new PreviewClass();
            preview.Name = "New Preview";
            // Runs before the design window so the default name is distinct, and again after OK
            // because the name may have been changed to one already taken.
            MakeNameUnique(preview);
            if (Design(preview))
            {
                MakeNameUnique(preview);
                SharedObjects.previews.Add(preview);
                LoadList(preview.Name);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            PreviewClass preview = SharedObjects.previews.FindByName(SelectedName);
            if (preview != null)
            {
                // The result of Design is not checked. The name check and the reload run in every
                // case, reselecting the preview under its possibly new name.
                Design(preview);
                MakeNameUnique(preview);
                LoadList(preview.Name);
            }
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            string source = SelectedName;
            string newName;
            if (source == null
                || InputBox.ShowDialog("Copy Preview", "Name of the copy of \"" + source + "\":", out newName) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The trimmed name is used both to create the copy and to reselect it. Anything
                // CopyName throws is shown as a warning, and the list is left unchanged.
                SharedObjects.previews.CopyName(source, newName.Trim());
                LoadList(newName.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Copy Preview", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string name = SelectedName;
            if (name == null
                || MessageBox.Show(this, "Delete the preview \"" + name + "\"?", "Delete Preview",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Runs only after Yes. The reload leaves nothing selected, which disables the
            // selection buttons.
            SharedObjects.previews.RemoveName(name);
            LoadList(null);
        }

        private void listBoxPreviews_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void listBoxPreviews_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected does nothing; otherwise it acts as Edit.
            if (listBoxPreviews.SelectedIndex >= 0)
            {
                buttonEdit_Click(sender, e);
            }
        }
    }
}
