/*
 * Handles the sequence tab's drag-and-drop, brightness, zoom and info-dialog events. When string
 * data is dropped on the grid, the drop point picks a prop row and the timing block under the
 * cursor, and an effect is added over that block at full intensity. DragEnter must accept the drag
 * as a copy first, or DragDrop is never raised. The selection fields m_selectStartTime,
 * m_selectEndTime and the prop indices are set before AddEffect is called. Menu items set playback
 * brightness in tenths, and two helpers open modal dialogs for file references and preview
 * information.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Media;

using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Controls;

namespace ZenriVel.PixelEditor
{
    public partial class PE_SequenceTab_Control : UserControl
    {
        void assignPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangePreview();
        }

        /// <summary>
        /// The row comes from dividing the client Y by the list's item height, then adding TopIndex
        /// to reach the list item. For example, Y=45 with ItemHeight=15 gives visible row 3, and
        /// TopIndex 10 makes it item 13. A drop below the last visible row or past the item count
        /// is ignored.
        /// </summary>
        void glControlGrid_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to the grid's client
            // space before rows or times are derived.
            Point p = this.glControlGrid.PointToClient(new Point(e.X, e.Y));

            int index = p.Y / this.ListBoxProps.ItemHeight;
            int nProps = VisiblePropCount();

            if (index >= 0 && index < nProps)
            {
                index += this.ListBoxProps.TopIndex;
                if (index < this.ListBoxProps.Items.Count)
                {
                    int timingSlot = this.toolStripComboBoxTimingGrid.SelectedIndex;


                    // find the timing slot which is closest to the x value of the
                    // cursor and then select over the whole range of the timing slot.
                    // (select 1 effect only)

                    int pixelTime = this.timelineControl.Pixel2Centisecond(p.X);

                    // get the index of the timing block containing the given time
                    int timingIdx = m_seq.FindTimingIndex(timingSlot, pixelTime);

                    // get the c.sec of the end of this timing block
                    m_selectEndTime = m_seq.EndCentisecond(timingSlot, timingIdx);

                    // get the c.sec of the start of this timing block
                    m_selectStartTime = m_seq.StartCentisecond(timingSlot, timingIdx);

                    // Start and end prop indices are the same, so the selection covers one row
                    // across exactly one timing block.
                    m_selectStartPropIdx = m_selectEndPropIdx = index;

                    AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity);

                    // Repaints the grid so the new effect appears at once.
                    this.glControlGrid.Invalidate();
                }
            }
        }

        /// <summary>
        /// Only a copy of string data is accepted. Any other drag leaves Effect unchanged, so no
        /// drop happens.
        /// </summary>
        void glControlGrid_DragEnter(object sender, DragEventArgs e)
        {
            if ((e.AllowedEffect & DragDropEffects.Copy) != 0 && e.Data.GetDataPresent(typeof(string)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Each of the ten brightness items sets a fixed fraction, from 0.1 up to 1.0.
        /// </summary>
        void toolStripMenuItem10Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.1F;
        }

        void toolStripMenuItem20Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.2F;
        }

        void toolStripMenuItem30Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.3F;
        }

        void toolStripMenuItem40Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.4F;
        }

        void toolStripMenuItem50Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.5F;
        }

        void toolStripMenuItem60Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.6F;
        }

        void toolStripMenuItem70Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.7F;
        }

        void toolStripMenuItem80Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.8F;
        }

        void toolStripMenuItem90Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.9F;
        }

        void toolStripMenuItem100Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 1.0F;
        }

        /// <summary>
        /// ZoomOut and ZoomIn take the same pair of numbers in opposite order.
        /// </summary>
        void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            this.timelineControl.ZoomOut(10, 9);
        }

        void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            this.timelineControl.ZoomIn(9, 10);
        }

        /// <summary>
        /// The dialog is modal, owned by this control, and disposed when it closes.
        /// </summary>
        internal void ShowFileReferences()
        {
            using (FormFileReferences fr = new FormFileReferences())
            {
                fr.Sequence = m_seq;
                fr.ShowDialog(this);
            }
        }

        /// <summary>
        /// The dialog opens only when the sequence has a preview. Otherwise an error message box is
        /// shown instead.
        /// </summary>
        internal void ShowPreviewInfo()
        {
            if (m_seq.HasPreview)
            {
                using (FormPreviewInfo fr = new FormPreviewInfo())
                {
                    fr.SetInfo(this.m_seq.Preview);
                    fr.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, "No preview has been assigned to this sequence.", "Error");
            }
        }

        void previewInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPreviewInfo();
        }

        void fileReferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowFileReferences();
        }
    }
}
