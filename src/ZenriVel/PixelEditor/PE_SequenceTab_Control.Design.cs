namespace ZenriVel.PixelEditor
{
    using System.Windows.Forms;
    using ZenriVel.PixelEditor.Core;

    public partial class PE_SequenceTab_Control : UserControl
    {
        /// <summary>
        /// Opens the preview design window on the sequence's preview. Save closes it with OK and the
        /// settings are then written; the grid and the views of the preview are refreshed either way.
        /// </summary>
        public void ShowDesignView()
        {
            if (!m_seq.HasPreview)
            {
                MessageBox.Show(this, "No preview has been assigned to this sequence.", "Error");
                return;
            }
            bool saved;
            using (FormPreviewDesign design = new FormPreviewDesign())
            {
                // The window paints from its preview, so it is set before the window is shown.
                design.SetPreview(m_seq.Preview);
                design.StartPosition = FormStartPosition.CenterParent;
                saved = design.ShowDialog(this) == DialogResult.OK;
            }
            if (saved)
            {
                SharedObjects.Save();
            }
            // Props added or deleted in the window have already rebuilt the sequence's props, with
            // or without Save: the grid takes their rows again, and the selection, which may name
            // rows that are gone, is cleared.
            ClearSelection();
            LoadGridProps();
            m_glLeft.Invalidate();
            m_glRight.Invalidate();
        }
    }
}
