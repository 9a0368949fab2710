/*
 * Edits the effects in a sequence grid, handles keyboard and menu commands, moves effects through
 * the clipboard as text, and drives preview playback. Each edit first gets an ordered selection
 * from OrderSelectionParms. It then calls each SeqEventCollectionPE row inside an m_seq
 * transaction, redraws the grid and calls BackgroundCalcIntensities. DoTick adds pending ticks to
 * m_TickIncrement with Interlocked, and UpdatePlayState takes them back out with
 * Interlocked.Exchange during painting. UpdatePlayState then advances m_CurrentTick, either from
 * the music player's time or from the tick count. The PlayState setter keeps the music player in
 * step with the play state and clears playback when it becomes Stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;
using ZenriVel.DotNetShared;
using ZenriVel.DotNetShared.Files;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using ZenriVel.PixelEditor.Tabs;
using ZenriVel.DotNetShared.Controls;
using WMPLib;
using ZenriVel.PixelEditor.Effects;
using System.IO.Ports;
using System.Diagnostics.Eventing;


namespace ZenriVel.PixelEditor
{
    public partial class PE_SequenceTab_Control : UserControl
    {


        #region Find and Modify

        void FindThenModifyEffects()
        {    //Search the selected region for existing effects based on the effect in the dialog box
            //Replace all found effects
            //if none are found, add a new one over the selection
            string effectstr = null;
            // Measured in timer ticks, not centiseconds, because it becomes the effect's length in
            // the dialog.
            int effectDuration = 0;
            int startTime, endTime, startRowIdx, endRowIdx;

            // Orders the selection so that startTime <= endTime and startRowIdx <= endRowIdx,
            // whichever way it was dragged.
            OrderSelectionParms(out startTime, out endTime, out startRowIdx, out endRowIdx);
            // A negative row index means nothing is selected, so there is no prop to offer the
            // dialog.
            if (startRowIdx < 0) return;
            SeqEventCollectionPE row = ListBoxProps.Items[startRowIdx] as SeqEventCollectionPE;
            if (row == null) return;

            // On success this fills effectstr and effectDuration from an existing effect;
            // otherwise effectstr stays null and the dialog opens with no effect.
            bool foundeffect = FindFirstSelectedEffect(ref effectstr, ref effectDuration);
            // Converts the selection span to ticks. For example, a 100–500 cs selection with a
            // TimerCSec of 2 gives 400 / 2 = 200 ticks.
            if (!foundeffect) effectDuration = (endTime - startTime) / EffectBaseClass.TimerCSec;

            // The dialog is seeded with the prop of the first selected row only, even when several
            // rows are selected.
            SetCurrentEffect(row.PropOrGroup, effectstr, effectDuration);
            // Returns false when there is no preview or the user cancels, and in either case
            // nothing is changed.
            if (!ShowEffectDialog()) return;

            // Replaces found effects in place; when none were found, the selection gets a new
            // full-intensity effect.
            if (foundeffect) ModifyEffects();
            else AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity);
        }

        void ModifyEffects()
        {
            int j;
            // Checks run in this order: a timing grid is chosen, the sequence is loaded, a
            // selection exists, and an effect has been chosen; the first failure stops the method.
            if (toolStripComboBoxTimingGrid.SelectedIndex < 0) return;
            if (m_seq == null || !m_seq.IsLoaded) return;
            if (!SelectionIsValid())
            {
                MessageBox.Show("Select one or more cells on the grid first.", "Error");
                return;
            }
            if (string.IsNullOrEmpty(m_CurrentEffectString))
            {
                MessageBox.Show("You must choose an effect first by clicking on the Effect button.", "Error");
                return;
            }
            int startTime, endTime, startRowIdx, endRowIdx;
            OrderSelectionParms(out startTime, out endTime, out startRowIdx, out endRowIdx);

            int numModified = 0;
            // Every row's change happens inside this one transaction, which closes when the using
            // block ends.
            using (m_seq.StartTransaction(""))
            {
                for (j = startRowIdx; j <= endRowIdx; j++)
                {
                    SeqEventCollectionPE item = ListBoxProps.Items[j] as SeqEventCollectionPE;
                    // Rows that are not SeqEventCollectionPE are skipped, and Modify returns how
                    // many of that row's effects it changed.
                    if (item != null) numModified += item.Modify(startTime, endTime, m_CurrentEffectString);
                }
            }
            // Intensities are recalculated only if something changed, but the grid is redrawn
            // either way.
            if (numModified == 0) MessageBox.Show("No effects were changed.\nEffects to be changed must be completely contained within the selection box.", "Warning");
            else BackgroundCalcIntensities();
            glControlGrid.Invalidate();
        }

        /// <summary>
        /// startIntensity and endIntensity set the effect's ramp: equal maximum values mean on, 0
        /// to maximum is a fade up, maximum to 0 is a fade down, and (0, 0) means off.
        /// </summary>
        void AddEffect(int startIntensity, int endIntensity)
        {
            int j;

            if (toolStripComboBoxTimingGrid.SelectedIndex < 0) return;
            if (m_seq == null || !m_seq.IsLoaded) return;
            if (!SelectionIsValid())
            {
                MessageBox.Show("Select one or more cells on the grid first.", "Error");
                return;
            }
            string newEffectStr = m_CurrentEffectString;
            // Turning cells off with (0, 0) needs no chosen effect, so Delete works even when
            // m_CurrentEffectString is null or empty.
            if (startIntensity != 0 || endIntensity != 0)
            {
                if (string.IsNullOrEmpty(newEffectStr))
                {
                    MessageBox.Show("You must choose an effect first by clicking on the Effect button.", "Error");
                    return;
                }
            }

            int startTime, endTime, startRowIdx, endRowIdx;
            OrderSelectionParms(out startTime, out endTime, out startRowIdx, out endRowIdx);
            using (m_seq.StartTransaction(""))
            {
                // Every selected row gets the same time range and ramp; rows that are not
                // SeqEventCollectionPE are left alone.
                for (j = startRowIdx; j <= endRowIdx; j++)
                {
                    SeqEventCollectionPE item = ListBoxProps.Items[j] as SeqEventCollectionPE;
                    if (item != null) item.Add(startTime, endTime, startIntensity, endIntensity, newEffectStr);
                }
            }
            // The grid redraw is queued before the intensities are recalculated in the background.
            glControlGrid.Invalidate();
            BackgroundCalcIntensities();
        }

        #endregion Find and Modify

        #region Cut, Copy, Paste, Select

        /// <summary>
        /// Stretches the selection over every prop row while keeping its time range and direction.
        /// </summary>
        void SelectColumn()
        {
            int lastIdx = PropCount() - 1;
            if (!SelectionIsValid() || lastIdx < 0) return;
            // When row 0 is sequenced by the editor, lastIdx moves back past trailing rows that
            // are not. For example, with 5 rows whose last two are groups, lastIdx goes from 4 to
            // 2. The loop ends because row 0 meets the test.
            if (m_GridProps[0].SequencedByPixelEditor)
            {    //0 is not a group.
                while (!m_GridProps[lastIdx].SequencedByPixelEditor) lastIdx--;    //don't include groups
            }
            // Keeps the selection's direction: a top-down selection becomes 0..lastIdx and a
            // bottom-up one becomes lastIdx..0.
            if (m_selectStartPropIdx <= m_selectEndPropIdx)
            {
                m_selectStartPropIdx = 0;
                m_selectEndPropIdx = lastIdx;
            }
            else
            {
                m_selectStartPropIdx = lastIdx;
                m_selectEndPropIdx = 0;
            }
            glControlGrid.Invalidate();
        }

        /// <summary>
        /// Stretches the selection over the whole sequence in time, keeping its rows and its
        /// direction.
        /// </summary>
        void SelectRow()
        {
            if (!SelectionIsValid()) return;
            if (m_selectStartTime <= m_selectEndTime)
            {
                m_selectStartTime = 0;
                m_selectEndTime = m_seq.TotalCentiseconds;
            }
            else
            {
                m_selectStartTime = m_seq.TotalCentiseconds;
                m_selectEndTime = 0;
            }
            glControlGrid.Invalidate();
        }

        /// <summary>
        /// Returns false for any key with no case below, so the key is marked unhandled.
        /// </summary>
        public bool ProcessKey(Keys keyData)
        {
            bool handled = true;
            // Each case matches a key with exactly its modifiers, so C alone selects a column
            // while Ctrl+C copies.
            switch (keyData)
            {
                // Shift cases pass false as the first argument, and the help text says Shift
                // expands the selection; the plain arrow cases pass true. Home and End pass true
                // as the second argument.
                case Keys.Left | Keys.Shift:
                    MoveSelectionLeft(false, false); break;
                case Keys.Right | Keys.Shift:
                    MoveSelectionRight(false, false); break;
                case Keys.Up | Keys.Shift:
                    MoveSelectionUp(false); break;
                case Keys.Down | Keys.Shift:
                    MoveSelectionDown(false); break;
                case Keys.Home | Keys.Shift:
                    MoveSelectionLeft(false, true); break;
                case Keys.End | Keys.Shift:
                    MoveSelectionRight(false, true); break;

                // Shift+U opens the effect dialog first and adds a fade up only if the dialog
                // returns true.
                case Keys.U | Keys.Shift:
                    if (ShowEffectDialog()) AddEffect(0, SequenceClass.MaxIntensity); break;
                // Select-all is the column selection followed by the row selection.
                case Keys.A | Keys.Control:
                    SelectColumn();
                    SelectRow(); break;
                case Keys.S | Keys.Control:
                    SaveFile(""); break;
                case Keys.X | Keys.Control:
                    ClipboardCut(); break;
                case Keys.C | Keys.Control:
                    ClipboardCopy(); break;
                case Keys.V | Keys.Control:
                    ClipBoardPaste(); break;
                case Keys.Y | Keys.Control:
                    redo(); break;
                case Keys.Z | Keys.Control:
                    undo(); break;

                case Keys.Left:
                    MoveSelectionLeft(true, false); break;
                case Keys.Right:
                    MoveSelectionRight(true, false); break;
                case Keys.Up:
                    MoveSelectionUp(true); break;
                case Keys.Down:
                    MoveSelectionDown(true); break;
                case Keys.Home:
                    MoveSelectionLeft(true, true); break;
                case Keys.End:
                    MoveSelectionRight(true, true); break;
                case Keys.C:
                    SelectColumn(); break;
                case Keys.R:
                    SelectRow(); break;
                case Keys.P:
                    ShowDesignView(); break;
                case Keys.E:
                    ShowEffectDialog(); break;
                case Keys.N:
                    // N applies m_CurrentEffectString at full intensity without opening the
                    // dialog, so AddEffect rejects it if no effect has been chosen.
                    AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity); break;
                case Keys.N | Keys.Shift:
                    if (ShowEffectDialog()) AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity); break;
                case Keys.U:
                    AddEffect(0, SequenceClass.MaxIntensity); break;
                case Keys.D:
                    AddEffect(SequenceClass.MaxIntensity, 0); break;
                case Keys.D | Keys.Shift:
                    if (ShowEffectDialog()) AddEffect(SequenceClass.MaxIntensity, 0); break;
                case Keys.M:
                    ModifyEffects(); break;
                case Keys.M | Keys.Shift:
                    FindThenModifyEffects(); break;
                case Keys.Delete:
                    AddEffect(0, 0); break;    //turn off
                default:
                    handled = false;
                    break;
            }
            return handled;
        }
        /// <summary>
        /// Does nothing when the sequence has no undo steps; otherwise redraws and recalculates
        /// intensities. undo and redo use m_seq without checking it for null.
        /// </summary>
        void undo()
        {
            if (m_seq.HasUndoOperations)
            {
                m_seq.Undo();
                glControlGrid.Invalidate();
                BackgroundCalcIntensities();
            }
        }
        void redo()
        {
            if (m_seq.HasRedoOperations)
            {
                m_seq.Redo();
                glControlGrid.Invalidate();
                BackgroundCalcIntensities();
            }
        }
        /// <summary>
        /// Copies before turning cells off, so the clipboard holds the effects as they were.
        /// AddEffect opens its own transaction inside this one.
        /// </summary>
        public void ClipboardCut()
        {
            ClipboardCopy();
            using (m_seq.StartTransaction(""))
            {
                AddEffect(0, 0);    //turn effects off
            }
        }
        /// <summary>
        /// Writes the selection as text: one line per row joined by "\n", with "\t" between pieces
        /// inside a row. Each piece is Events2String over a time range.
        /// </summary>
        public void ClipboardCopy()
        {
            int startTime, endTime, startRowIdx, endRowIdx;
            if (!SelectionIsValid()) return;
            OrderSelectionParms(out startTime, out endTime, out startRowIdx, out endRowIdx);
            if (endTime <= startTime) return;   // a point selection (Ctrl+click) holds nothing to copy
            bool pasteByCell = CurrentPasteMode() == PasteMode.PasteByCell;
            int cellIdx;
            int timingIdx = toolStripComboBoxTimingGrid.SelectedIndex;
            bool onTiming;
            // Finds cellIdx, the timing-grid cell at startTime, which is where cell-by-cell
            // splitting starts.
            m_seq.FindTimingIndex(timingIdx, startTime, out cellIdx, out onTiming);
            List<string> allLines = new List<string>();
            for (int row = startRowIdx; row <= endRowIdx; row++)
            {
                List<string> lineCopyStrings = new List<string>();
                // A direct cast, so a row item that is not a SeqEventCollectionBase throws
                // InvalidCastException.
                SeqEventCollectionBase prop = (SeqEventCollectionBase)ListBoxProps.Items[row];
                if (pasteByCell)
                {
                    int cpTime = startTime, tIdx = cellIdx, tTimingcs;
                    // tIdx is incremented first, so StartCentisecond gives the start of the next
                    // cell, which ends the current piece; Math.Min cuts the last piece at endTime.
                    // For example, with cells starting at 100, 200 and 300 and a selection of
                    // 100–350, the pieces are 100–200, 200–300 and 300–350.
                    while (cpTime < endTime)
                    {
                        tIdx++;
                        tTimingcs = Math.Min(endTime, m_seq.StartCentisecond(
                                                        timingIdx, tIdx));
                        lineCopyStrings.Add(prop.Events2String(cpTime, tTimingcs));
                        cpTime = tTimingcs;
                    }
                }
                else
                {
                    // In every other paste mode the whole row range is copied as one piece.
                    lineCopyStrings.Add(prop.Events2String(startTime, endTime));
                }
                allLines.Add(string.Join("\t", lineCopyStrings));
            }
            Clipboard.SetText(string.Join("\n", allLines));
        }

        public bool HasCurrentEffect
        {
            get
            {
                return !string.IsNullOrEmpty(m_CurrentEffectString);
            }
        }

        /// <summary>
        /// Null or empty effects leave the clipboard unchanged; otherwise the clipboard text is the
        /// effect string with a fixed "00^" prefix in front.
        /// </summary>
        public void ClipboardCopyEffect(string effect)
        {
            if (!string.IsNullOrEmpty(effect))
            {
                Clipboard.SetText("00^" + effect);
            }
        }

        public void ClipboardCopyCurrentEffect()
        {
            if (HasCurrentEffect)
            {
                ClipboardCopyEffect(m_CurrentEffectString);
            }
        }

        /// <summary>
        /// Pastes the clipboard lines into the rows from startRowIdx down, in the current paste
        /// mode, and then plays the selection.
        /// </summary>
        public void ClipBoardPaste()
        {
            int startTime, endTime, startRowIdx, endRowIdx;
            if (!SelectionIsValid()) return;
            OrderSelectionParms(out startTime, out endTime, out startRowIdx, out endRowIdx);
            if (!Clipboard.ContainsText()) return;
            int cellIdx, newTime, maxRow;
            bool onTiming;
            int timingIdx = toolStripComboBoxTimingGrid.SelectedIndex;
            m_seq.FindTimingIndex(timingIdx, startTime, out cellIdx, out onTiming);
            // A clipboard text that ends in "\n" leaves an empty last element, and the loop below
            // stops when it reaches it.
            string[] clipBoardEvents = Clipboard.GetText().Split('\n');
            int clipIdx = 0, propIdx = startRowIdx, lastChangeTime = -1;
            // Covers whichever is taller, the selection or the clipboard, but never goes past the
            // last prop. For example, rows 2–3 with 4 clipboard lines and 10 props give min(9,
            // max(3, 5)) = 5.
            maxRow = Math.Min(PropCount() - 1, Math.Max(endRowIdx, startRowIdx + clipBoardEvents.Length - 1));
            int timingCount = m_seq.TimingCount(timingIdx);
            PasteMode mode = CurrentPasteMode();
            using (m_seq.StartTransaction(""))
            {
                // Stops at the first empty clipboard line or after maxRow. An empty first line
                // means nothing is pasted.
                while (clipBoardEvents[clipIdx].Length > 0 && propIdx <= maxRow)
                {
                    SeqEventCollectionPE prop = ListBoxProps.Items[propIdx] as SeqEventCollectionPE;
                    if (prop != null)
                    {
                        String[] clipBoardVals = clipBoardEvents[clipIdx].Split('\t');
                        switch (mode)
                        {
                            case PasteMode.PasteByCell:
                                int i = 0, pasted = 0, cpTime = startTime;
                                int tIdx = cellIdx;
                                int tTimingcs;
                                // The loop runs until the selection end is reached and every
                                // copied cell has been pasted once, so a paste can run past the
                                // selection, but never past the last timing cell. Example: 3 copied
                                // cells over a 5-cell selection paste a,b,c,a,b; over a 1-cell
                                // selection they paste 3 cells, or 1 when it is the last cell.
                                while ((cpTime < endTime || pasted < clipBoardVals.Length) && tIdx < timingCount)
                                {
                                    // tIdx moves on before the read, so tTimingcs is where the
                                    // current cell ends and the next one starts.
                                    tIdx++;
                                    tTimingcs = m_seq.StartCentisecond(timingIdx, tIdx);
                                    prop.PasteCell(cpTime, tTimingcs, clipBoardVals[i], false);
                                    cpTime = tTimingcs;
                                    i = (i + 1) % clipBoardVals.Length;
                                    pasted++;
                                }
                                // Records where this row's paste ended; the last row that pasted
                                // sets the value used to resize the selection.
                                if (pasted > 0) lastChangeTime = cpTime;
                                break;
                            case PasteMode.PasteByTime:
                                if (clipBoardVals.Length > 0)
                                    prop.PasteCell(startTime, endTime, clipBoardVals[0], true);
                                break;
                            case PasteMode.StretchToFit:
                                if (clipBoardVals.Length > 0)
                                    prop.PasteCell(startTime, endTime, clipBoardVals[0], false);
                                break;
                            case PasteMode.RepeatToFit:
                                if (clipBoardVals.Length > 0)
                                    prop.PasteCellRepeat(startTime, endTime, clipBoardVals[0]);
                                break;
                        }
                    }
                    clipIdx = (clipIdx + 1) % clipBoardEvents.Length;
                    propIdx++;
                }
            }
            // Only cell-by-cell pastes set lastChangeTime; then the selection grows to the last
            // pasted cell and row, and propIdx - 1 is the last row processed.
            if (lastChangeTime > 0)
            {
                m_selectEndTime = lastChangeTime;
                m_selectEndPropIdx = propIdx - 1;
            }
            glControlGrid.Invalidate();
            BackgroundCalcIntensities();
            PlaySelection();
        }

        /// <summary>
        /// Returns true only when a preview exists and the user confirms; the current effect
        /// changes only on confirmation.
        /// </summary>
        bool ShowEffectDialog()
        {
            if (!m_seq.HasPreview)
            {
                MessageBox.Show(this, "You must assign a preview first.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            m_EffectDialog.LoadPreviews(new string[] { m_seq.Preview.Name });
            m_EffectDialog.ShowCancel = true;
            IPropOrGroup curProp = m_CurrentEffect.PropOrGroup;
            if (SelectionIsValid())
            {
                int startTime, endTime, startRowIdx, endRowIdx;
                OrderSelectionParms(out startTime, out endTime, out startRowIdx, out endRowIdx);
                // Uses the prop of the bottom selected row when that row is a
                // SeqEventCollectionPE, and otherwise the current effect's prop.
                SeqEventCollectionPE item = ListBoxProps.Items[endRowIdx] as SeqEventCollectionPE;
                if (item != null) curProp = item.PropOrGroup;
            }
            if (curProp != null) m_EffectDialog.PropName = curProp.Name;
            // The current effect's tick length goes into the dialog and comes back unchanged in
            // SetCurrentEffect.
            long effectTick = m_CurrentEffect.expectedTicks;
            m_EffectDialog.LoadEffect(m_CurrentEffectString, effectTick);
            if (m_EffectDialog.ShowDialog(this) == DialogResult.Cancel) return false;
            SetCurrentEffect(m_EffectDialog.PropOrGroup,
                m_EffectDialog.GetEffectString(), effectTick);
            return true;
        }

        #endregion Cut, Copy, Paste, Select

        #region Events

        private void buttonEffect_Click(object sender, EventArgs e)
        {
            ShowEffectDialog();
        }

        private void ListBoxProps_MouseMove(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns a negative value over empty space, so only a real item is
            // selected as the pointer hovers.
            int idx = ListBoxProps.IndexFromPoint(e.Location);
            if (idx >= 0) ListBoxProps.SelectedIndex = idx;
        }

        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            ClipboardCut();
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        private void toolStripButtonUndo_Click(object sender, EventArgs e)
        {
            undo();
        }

        private void toolStripButtonRedo_Click(object sender, EventArgs e)
        {
            redo();
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // The key list here is written separately from ProcessKey, so each must be changed
            // along with the other.
            MessageBox.Show(
@"Shortcut keys:

Arrow keys: move selection
Home: move to first column
End: move to last column
Shift+arrow/home/end keys: expand selection
C: select column
R: select row
Ctrl+A: select all

N: set selected cells to 100%
DEL: set selected cells to 0%
U: set selected cells to fade up
D: set selected cells to fade down
M: modify selected cells
Shift+N/U/D/M: choose effect before applying

E: open effect generator
P: open preview design

Ctrl+S: save
Ctrl+Z: undo
Ctrl+Y: redo
Ctrl+X: cut
Ctrl+C: copy
Ctrl+V: paste",
"Help");
        }

        /// <summary>
        /// The menu items give AddEffect the same intensity pairs as the D, U, N and Delete keys.
        /// </summary>
        private void toolStripMenuItemFadeDown_Click(object sender, EventArgs e)
        {
            AddEffect(SequenceClass.MaxIntensity, 0);
        }

        private void toolStripMenuItemFadeUp_Click(object sender, EventArgs e)
        {
            AddEffect(0, SequenceClass.MaxIntensity);
        }

        private void toolStripMenuItemOn_Click(object sender, EventArgs e)
        {
            AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity);
        }

        private void toolStripMenuItemOff_Click(object sender, EventArgs e)
        {
            AddEffect(0, 0);
        }

        private void toolStripMenuItemUndo_Click(object sender, EventArgs e)
        {
            undo();
        }

        private void toolStripMenuItemRedo_Click(object sender, EventArgs e)
        {
            redo();
        }

        private void toolStripMenuItemCut_Click(object sender, EventArgs e)
        {
            ClipboardCut();
        }

        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        private void toolStripMenuItemPaste_Click(object sender, EventArgs e)
        {
            ClipBoardPaste();
        }

        private void toolStripMenuItemSelectEffect_Click(object sender, EventArgs e)
        {
            SelectEffect();
        }

        private void toolStripMenuItemSelectRow_Click(object sender, EventArgs e)
        {
            SelectRow();
        }
        private void toolStripMenuItemSelectCol_Click(object sender, EventArgs e)
        {
            SelectColumn();
        }

        private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            SelectColumn();
            SelectRow();
        }

        /// <summary>
        /// Checks the menu items in a fixed order and falls back to PasteByCell when none of the
        /// other three is checked.
        /// </summary>
        private PasteMode CurrentPasteMode()
        {
            if (toolStripMenuItemPasteByTime.Checked) return PasteMode.PasteByTime;
            if (toolStripMenuItemStretchToFit.Checked) return PasteMode.StretchToFit;
            if (toolStripMenuItemRepeatToFit.Checked) return PasteMode.RepeatToFit;
            return PasteMode.PasteByCell;
        }

        /// <summary>
        /// Unchecking the other three mode items leaves at most the clicked one checked, so
        /// CurrentPasteMode can resolve only one mode.
        /// </summary>
        private void toolStripMenuItemPasteByCell_Click(object sender, EventArgs e)
        {
            toolStripMenuItemPasteByTime.Checked = false;
            toolStripMenuItemStretchToFit.Checked = false;
            toolStripMenuItemRepeatToFit.Checked = false;
        }

        private void toolStripMenuItemPasteByTime_Click(object sender, EventArgs e)
        {
            toolStripMenuItemPasteByCell.Checked = false;
            toolStripMenuItemStretchToFit.Checked = false;
            toolStripMenuItemRepeatToFit.Checked = false;
        }

        private void toolStripMenuItemStretchToFit_Click(object sender, EventArgs e)
        {
            toolStripMenuItemPasteByTime.Checked = false;
            toolStripMenuItemPasteByCell.Checked = false;
            toolStripMenuItemRepeatToFit.Checked = false;
        }

        private void toolStripMenuItemRepeatToFit_Click(object sender, EventArgs e)
        {
            toolStripMenuItemPasteByTime.Checked = false;
            toolStripMenuItemStretchToFit.Checked = false;
            toolStripMenuItemPasteByCell.Checked = false;
        }

        private void toolStripSplitButtonPaste_ButtonClick(object sender, EventArgs e)
        {
            ClipBoardPaste();
        }
        #endregion Events

        #region Playback

        public IPropPlayback PlayItem { get; set; }

        /// <summary>
        /// True only while playing a SequencePropPE, the case in which DoTick drives the prop
        /// itself.
        /// </summary>
        public bool IsPropPlaying()
        {
            return PlayState == PlayStateEnum.Playing && PlayItem != null
                && PlayItem is SequencePropPE;
        }

        /// <summary>
        /// Redraws the preview wherever playback is shown; any other playback location draws
        /// nothing.
        /// </summary>
        void InvalidatePreview()
        {
            switch (SharedOutput.PlaybackLocation)
            {
                case PlaybackLocationEnum.MainWindow:
                    m_glLeft.Invalidate();
                    break;
                case PlaybackLocationEnum.SeparateWindow:
                    m_PlaybackDialog.glInvalidate(this);
                    break;
            }
        }

        /// <summary>
        /// Branches are tested in order: a prop playing directly, sequence playback, a stopped prop
        /// preview, and a prop preview that has just been cleared. The last two redraw only when
        /// the previous call's state differs.
        /// </summary>
        internal void DoTick(int TickIncrement)
        {
            // Added atomically because UpdatePlayState takes and resets the total with
            // Interlocked.Exchange, so no increment is lost between the two.
            Interlocked.Add(ref m_TickIncrement, TickIncrement);
            if (IsPropPlaying())
            {    //Prop Direct Preview
                // Ticks outside 0..TotalTicks-1 are not passed on, but the views are still
                // redrawn.
                if (m_CurrentTick >= 0 && m_CurrentTick < m_seq.TotalTicks)
                    PlayItem.DoTick(m_CurrentTick);
                m_glRight.Invalidate();
                InvalidatePreview();
            }
            else if (PlayState == PlayStateEnum.Playing ||
                m_LastPlayState != PlayStateEnum.Stopped)
            {
                InvalidatePreview();
            }
            else if (PlayItem != null)
            {    //Prop Sequence Preview
                PlayItem.DoTick(-1);    //don't calcintensity until changes persisted
                m_glRight.Invalidate();
                // The left view is redrawn only when the prop shown has changed.
                if (m_LastPlayItem != PlayItem) m_glLeft.Invalidate();
            }
            else if (m_LastPlayItem != null)
            {    //stopped
                m_glLeft.Invalidate();
                m_glRight.Invalidate();
            }
            // Saved for the next call, whose branches compare against these values.
            m_LastPlayItem = PlayItem;
            m_LastPlayState = PlayState;
        }

        /// <summary>
        /// The main window shows the preview while playback is running or paused there; otherwise
        /// it shows the effect selection.
        /// </summary>
        internal void PaintLeftWindow(PlaybackLocationEnum PlaybackLocation)
        {
            if (PlayState != PlayStateEnum.Stopped && PlaybackLocation == PlaybackLocationEnum.MainWindow)
                PaintPreview(m_glLeft);
            else PaintEffectsSelection(m_glLeft.Size);
        }

        internal void PaintPreview(GLControl glControl)
        {
            // Painting is what moves playback forward: this call takes the pending ticks and may
            // stop playback, so the check after it comes second.
            UpdatePlayState();
            if (PlayState != PlayStateEnum.Stopped)
                SharedOutput.PaintPreview(m_seq, m_CurrentTick,
                    glControl.Size, ZenriVel.DotNetShared.CommClient.Enabled);
        }

        /// <summary>
        /// Draws nothing unless there is a play item with a prop or group.
        /// </summary>
        internal void PaintRightWindow(GLControl glControl)
        {
            if (PlayItem != null && PlayItem.PropOrGroup != null)
            {
                RectangleF pb_rect = SharedOutput.SetScaleForEffectPlayback(
                    PlayItem.PropOrGroup, glControl.Size);
                SharedOutput.PaintMix(PlayItem, MixChannel.CustomColor1,
                    pb_rect, PlayState == PlayStateEnum.Stopped
                    && CommClient.Enabled);
            }
        }

        /// <summary>
        /// Seconds to milliseconds to ticks, rounded by Convert.ToInt32. For example, 1.5 s with a
        /// TimerMilliseconds of 50 gives 1500 / 50 = 30.
        /// </summary>
        int Seconds2Tick(double seconds)
        {
            return Convert.ToInt32(seconds * 1000 / EffectBaseClass.TimerMilliseconds);
        }

        internal void UpdateBrightness(float newValue)
        {
            m_seq.PlaybackBrightness = newValue;
        }

        PlayStateEnum PlayState
        {
            get
            {
                return _playState;
            }
            set
            {
                // Setting the same state does nothing, so the stop cleanup below runs only on the
                // change to Stopped.
                if (_playState == value) return;
                // The music player is resumed or paused before the new state is stored, so audio
                // and sequence change together.
                if (m_seq.HasMusicFile)
                {
                    if (m_PlaybackDialog.PlayerState == WMPPlayState.wmppsPaused
                        && value == PlayStateEnum.Playing) m_PlaybackDialog.UnpausePlayback();
                    if (m_PlaybackDialog.PlayerState == WMPPlayState.wmppsPlaying
                        && value == PlayStateEnum.Paused) m_PlaybackDialog.PausePlayback();
                }
                _playState = value;
                // Stopping clears PlayItem and the marker, redraws the grid and timeline, and
                // turns the lights off when the client is enabled.
                if (_playState == PlayStateEnum.Stopped)
                {
                    if (m_seq.HasMusicFile) m_PlaybackDialog.StopPlayback();
                    PlayItem = null;
                    ErasePlaybackMarker();
                    glControlGrid.Invalidate();
                    timelineControl.Invalidate();
                    if (CommClient.Enabled) CommClient.LightsOff();
                }
                toolStripButtonPause.Enabled = (_playState != PlayStateEnum.Stopped);
            }
        }

        private void UpdatePlayState()
        {
            // Takes and resets the pending ticks in one step. Paints that come with no new ticks
            // return here without moving.
            int tickIncrement = Interlocked.Exchange(ref m_TickIncrement, 0);
            if (PlayState == PlayStateEnum.Stopped || tickIncrement == 0) return;
            int tick;
            bool hasFocus;
            bool isMusic = m_seq.HasMusicFile;
            WMPPlayState wmpState = m_PlaybackDialog.PlayerState;
            lock (playstateLock)
            {
                if (isMusic)
                {
                    // Once the music has stopped or ended, the sequence goes on by tick count so
                    // it can run past the audio's end.
                    if (wmpState == WMPPlayState.wmppsStopped ||
                        wmpState == WMPPlayState.wmppsMediaEnded)
                    {
                        if (PlayState != PlayStateEnum.Paused) m_CurrentTick += tickIncrement;
                    }
                    else if (wmpState == WMPPlayState.wmppsPlaying)
                    {
                        // While music plays, the player's time leads, but m_CurrentTick only moves
                        // forward and never jumps back. Other player states leave it unchanged.
                        tick = Seconds2Tick(m_PlaybackDialog.PlayerTime);
                        if (tick >= m_CurrentTick) m_CurrentTick = tick;
                    }
                }
                else
                {
                    if (PlayState != PlayStateEnum.Paused) m_CurrentTick += tickIncrement;
                }
                // Stops at the end of the sequence or past m_EndTick; the setter runs while the
                // lock is held.
                if (m_CurrentTick >= m_seq.TotalTicks || m_CurrentTick > m_EndTick)
                    PlayState = PlayStateEnum.Stopped;
            }
            if (PlayState != PlayStateEnum.Stopped)
            {
                int pixel = timelineControl.Centisecond2Pixel(m_CurrentTick *
                    EffectBaseClass.TimerCSec);
                hasFocus = (ParentForm.Handle == GetForegroundWindow());
                // If the marker would be off the timeline, fast markers are off, or the window is
                // not in the foreground, the whole grid is redrawn instead.
                if (pixel >= timelineControl.Width
                    || !SharedOutput.FastPlaybackMarker || !hasFocus)
                {
                    glControlGrid.Invalidate();
                    return;
                }
                // The reversible line is drawn by inversion, so the old marker must be erased
                // before the new one is drawn, or both would stay on screen.
                ErasePlaybackMarker();
                // The marker runs from the top of the timeline to the bottom of the grid, in
                // scaled screen coordinates.
                int height = timelineControl.Height + glControlGrid.ClientSize.Height;
                m_PlaybackMarkerStart = ScaledScreenPoint(
                    timelineControl.PointToScreen(new Point(pixel, 0)));
                m_PlaybackMarkerEnd = ScaledScreenPoint(
                    timelineControl.PointToScreen(new Point(pixel, height)));
                ControlPaint.DrawReversibleLine(m_PlaybackMarkerStart, m_PlaybackMarkerEnd,
                    PlaybackMarkerColor);
            }
        }
        #endregion Playback

    }
}
