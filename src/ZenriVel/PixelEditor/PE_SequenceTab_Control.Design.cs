namespace ZenriVel.PixelEditor
{
    using System.Windows.Forms;
    using ZenriVel.PixelEditor.Core;

    public partial class PE_SequenceTab_Control : UserControl
    {
        /// <summary>
        /// Opens the preview design window on the sequence's preview. Save closes it with OK; the
        /// settings are then written and whatever shows the preview is refreshed.
        /// </summary>
        public void ShowDesignView()
        {
            if (!m_seq.HasPreview)
            {
                MessageBox.Show(this, "No preview has been assigned to this sequence.", "Error");
                return;
            }
            using (FormPreviewDesign design = new FormPreviewDesign())
            {
                // The window paints from its preview, so it is set before the window is shown.
                design.SetPreview(m_seq.Preview);
                design.StartPosition = FormStartPosition.CenterParent;
                if (design.ShowDialog(this) != DialogResult.OK)
                {
                    // Props added or deleted in the window have already rebuilt the sequence's props,
                    // so the grid takes their rows again.
                    ClearSelection();
                    LoadGridProps();
                    return;
                }
            }
            SharedObjects.Save();
            // The selection may name rows of props that were deleted.
            ClearSelection();
            LoadGridProps();
            m_glLeft.Invalidate();
            m_glRight.Invalidate();
        }
    }
}
