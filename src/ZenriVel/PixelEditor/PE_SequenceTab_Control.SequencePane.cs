//
// Sequence pane handling
//
namespace ZenriVel.PixelEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using ZenriVel.DotNetShared;
    using ZenriVel.PixelEditor.Controls;
    using ZenriVel.PixelEditor.Core;
    using ZenriVel.PixelEditor.Effects;
    using OpenTK;
    using OpenTK.Graphics;
    using OpenTK.Graphics.OpenGL;
    
    public partial class PE_SequenceTab_Control : UserControl
    {
        internal void PaintEffectsSelection(Size ctrlSize)
        {
            IPropOrGroup prop = m_CurrentEffect.PropOrGroup;
            // Thumbnails are drawn only for props whose sequence method is AutoCalc, and only when
            // the control is at least 20 pixels each way. Below that the later division by
            // ctrlSize.Width / 20 would leave no room for even one column.
            if (prop == null || prop.SequenceMethod != PropSequenceMethod.AutoCalc || ctrlSize.Width < 20 || ctrlSize.Height < 20)
            {
                return;
            }
            
            // More prep work out of the loop
            List<string> effects = m_seq.GetEffectsRelatedToProp(prop).ToList();
            // Each thumbnail cell is the prop's bounding box plus 5% padding. For example, a prop
            // 10 units wide gets a cell 10.5 wide, and fixAdjust.X is 0.25, which centres the prop
            // in its cell.
            float addto = 5f / 100;
            float left = prop.propBoundaryLeft;
            float bottom = prop.propBoundaryBottom;
            float wid = prop.propBoundaryRight - left;
            float hei = prop.propBoundaryTop - bottom;
            // The 0.01 floor keeps a cell from being zero-sized for a flat prop. The grid-line
            // loops below step by fixWidth and fixHeight and would never end on zero. The row and
            // column counts below also divide by these values.
            float fixWidth = Math.Max(0.01f, wid) * (1f + addto);
            float fixHeight = Math.Max(0.01f, hei) * (1f + addto);
            PointF fixAdjust = new PointF((fixWidth - wid) / 2, (fixHeight - hei) / 2);
            RectangleF thumbSize = new RectangleF();
            thumbSize.Height = 0;
            // aspect of opengl target area does not match the control. Which one is preserved
            // is based on the Model/String ratio
            if (fixHeight > fixWidth)
            {
                // The longer side of the prop sets the layout. For example, with the control 600
                // pixels high, fixHeight/fixWidth = 2 and preview aspect 1: 600 / 2 / 75 = 4, plus
                // 1 gives 5 rows. The +1 keeps at least one row.
                int preferHeight = (int)((double)ctrlSize.Height / (fixHeight / fixWidth) / 75 * m_seq.Preview.AspectRatio) + 1;   // bulb height should be 1/75 the screen height
                // GL heights here are negative: Y starts at the prop's top and runs downward, so
                // Bottom = Top + Height lies below Top.
                thumbSize.Height = -fixHeight * preferHeight;
                // The width is the smaller of two values. One is room for Width/20 cells. The
                // other is the width that keeps the same units-per-pixel as the height, corrected
                // by the preview aspect ratio.
                thumbSize.Width = Math.Min((fixWidth * ctrlSize.Width / 20), (-(thumbSize.Height * ctrlSize.Width / ctrlSize.Height) / (float)m_seq.Preview.AspectRatio));
            }
            else
            {
                int prefereWidth = (int)((double)ctrlSize.Width / (fixWidth / fixHeight) / 75 / m_seq.Preview.AspectRatio) + 1;   // bulb width should be 1/75 the screen width
                thumbSize.Width = fixWidth * prefereWidth;
                // This mirrors the tall-prop branch for wide props. The height is capped at
                // Height/20 cells and kept negative as there.
                thumbSize.Height = -Math.Min((fixHeight * ctrlSize.Height / 20), (thumbSize.Width * ctrlSize.Height / ctrlSize.Width) * (float)m_seq.Preview.AspectRatio);
            }
            // The view origin sits at the prop's left and top boundary. Cell offsets (newpos)
            // therefore start at zero and are added onto the prop's own coordinates.
            thumbSize.X = left;
            thumbSize.Y = prop.propBoundaryTop;
            
            GL.LineWidth(1f);

            // This is the actual drawing area we'll be using
            GL.Ortho(thumbSize.Left, thumbSize.Right, thumbSize.Bottom, thumbSize.Top, -1, 1);
            // The hit-test list is rebuilt on every paint, so FindThumbnail only ever matches
            // cells from the most recent draw.
            visualEffectsMenu.Clear();
            rgbEffectsMixClass rgbframe = new rgbEffectsMixClass(prop);
            // Commit this, here is the area a single bulb thumbnail will use...
            RectangleF newpos = new RectangleF();
            RectangleF selectedThumbRect = new RectangleF();
            newpos.Y = 0;
            // thumbSize / ctrlSize is GL units per pixel. The bulb size is scaled by it and
            // halved.
            newpos.Width = thumbSize.Width / ctrlSize.Width * prop.EffectBulbSize * 0.5f;
            newpos.Height = -thumbSize.Height / ctrlSize.Height * prop.EffectBulbSize * 0.5f;
            // Allow the drawing to loop through all effects
            int ef = 0;
            int efNum = effects.Count();
            // A row continues only while the next cell fits whole. For example, with
            // thumbSize.Width = 5.2 cells, cells start at 0 to 4 cell widths and the sixth (5 >
            // 4.2) wraps to the next row.
            float lastCellX = thumbSize.Width - fixWidth;
            // This is the pixel size of one cell, used by VisualEffectsMenuItem hit-testing. The
            // height divides by a negative thumbSize.Height, hence Abs.
            int thumbWidth = (int)((ctrlSize.Width * fixWidth) / thumbSize.Width);
            int thumbHeight = Math.Abs((int)((ctrlSize.Height * fixHeight) / thumbSize.Height));
            // Rows go downward from 0 until the row start passes the negative thumbSize.Height.
            // The ef < efNum check here also guarantees the first pass of the inner do-while
            // indexes a real effect; with no effects nothing is drawn.
            while (newpos.Y >= thumbSize.Height && ef < efNum)
            {
                newpos.X = 0;
                do
                {
                    // One mix object is reused for every effect. Each effect's parameters are
                    // reloaded into it before ticking.
                    rgbframe.String2Parms(effects[ef], 0L, 100L);
                    // advance to the frame that best represents the effect
                    int frameCount = rgbframe.RecommendedThumbnailFrame;
                    // The loop uses <=, so it runs frameCount + 1 ticks; even a recommended frame
                    // of 0 gets one tick.
                    for (int frame = 0; frame <= frameCount; frame++)
                    {
                        rgbframe.DoTick(-1);
                    }
                    // Now reposition onto the visible area
                    RectangleF newLoc = newpos;
                    newLoc.X += fixAdjust.X;
                    // Y is subtracted because offsets grow downward in negative Y.
                    newLoc.Y -= fixAdjust.Y;
                    SharedOutput.PaintMix(rgbframe, MixChannel.Intensity, newLoc, false);
                    // The highlight needs both the same effect string and the current effect being
                    // the play item (a reference comparison). If the same string appears more than
                    // once, the last matching cell wins.
                    if (effects[ef] == m_CurrentEffectString && PlayItem == m_CurrentEffect)
                    {
                        // this is the guy
                        selectedThumbRect.X = thumbSize.Left + newpos.X;
                        selectedThumbRect.Y = thumbSize.Top + newpos.Y;
                        // The selection outline below is drawn when Width > 0. fixWidth is never
                        // below the 0.01 floor, so a match always sets it.
                        selectedThumbRect.Width = fixWidth;
                        selectedThumbRect.Height = -fixHeight;
                    }
                    // Pixel origin of the cell for hit-testing. For example, newpos.X = 2 cells
                    // with thumbSize.Width = 10 cells on a 500-pixel control gives cellX = 100 and
                    // thumbWidth = 50.
                    int cellX = (int)((newpos.X * ctrlSize.Width) / thumbSize.Width);
                    int cellY = Math.Abs((int)((newpos.Y * ctrlSize.Height) / thumbSize.Height));
                    visualEffectsMenu.Add(new VisualEffectsMenuItem(effects[ef], cellX, cellY, thumbWidth, thumbHeight));
                    ef++;
                    newpos.X += fixWidth;
                } while (newpos.X < lastCellX && ef < efNum);                
                newpos.Y -= fixHeight;
            }
            
            GL.Begin(PrimitiveType.Lines);
            GL.Color3(Color.Gray);
            // Grid lines cover the whole drawing area, not just the filled cells. Horizontal lines
            // start one row below the top and vertical ones one column right of the left edge.
            newpos.Y = thumbSize.Top - fixHeight;
            while (newpos.Y >= thumbSize.Bottom)
            {
                GL.Vertex2(thumbSize.Left, newpos.Y);
                GL.Vertex2(thumbSize.Right, newpos.Y);
                newpos.Y -= fixHeight;
            }
            newpos.X = thumbSize.Left + fixWidth;
            while (newpos.X < thumbSize.Right)
            {
                GL.Vertex2(newpos.X, thumbSize.Bottom);
                GL.Vertex2(newpos.X, thumbSize.Top);
                newpos.X += fixWidth;
            }
            GL.End();
            // if the selection is displayed, show it.
            if (selectedThumbRect.Width > 0)
            {
                GL.Color3(Color.Yellow);
                GL.LineWidth(3);
                GL.LineStipple(1, 0x0F0F);
                // Stipple is turned off again after the outline so later lines draw solid.
                GL.Enable(EnableCap.LineStipple);
                GL.Begin(PrimitiveType.LineLoop);   // (left top),(right, top),(right,bottom)
                GL.Vertex2(selectedThumbRect.Left, selectedThumbRect.Top);
                GL.Vertex2(selectedThumbRect.Right, selectedThumbRect.Top);
                GL.Vertex2(selectedThumbRect.Right, selectedThumbRect.Bottom);
                GL.Vertex2(selectedThumbRect.Left, selectedThumbRect.Bottom);
                GL.End();
                GL.Disable(EnableCap.LineStipple);
            }
        }


        /// <summary>
        /// Returns an empty string when the point is over no cell. The first cell in draw order
        /// that contains the point wins.
        /// </summary>
        internal string FindThumbnail(MouseEventArgs e)
        {
            string thumbnail = string.Empty;
            foreach (VisualEffectsMenuItem vem in visualEffectsMenu)
            {
                if (vem.Contains(e.X, e.Y))
                {
                    thumbnail = vem.Effect;
                    break;
                }
            }
            return thumbnail;
        }

        [SuppressMessage("Microsoft.Security", "CA2002:DoNotLockOnObjectsWithWeakIdentity")]
        internal void PlayEffect(string effect)
        {
            UpdateCurrentEffect(effect, 0L);
            PlayItem = m_CurrentEffect;
        }

        public Color PlaybackMarkerColor { get; set; }

        private void ErasePlaybackMarker()
        {
            // error check.
            if (!SharedOutput.FastPlaybackMarker)
            {
                return;
            }
            // DrawReversibleLine draws by XOR, so drawing the same line again removes it. Marking
            // the marker invalid stops a second erase call from drawing it back.
            if (m_PlaybackMarkerStart.Equals(InvalidPlaybackMarker))
            {
                return;
            }
            // Calling this twice with the same parameters will get it to erase.
            // Note that the last parameter is actually the color to xor with.
            ControlPaint.DrawReversibleLine(m_PlaybackMarkerStart, m_PlaybackMarkerEnd, PlaybackMarkerColor);
            m_PlaybackMarkerStart = InvalidPlaybackMarker;
        }

        [SuppressMessage("Microsoft.Security", "CA2002:DoNotLockOnObjectsWithWeakIdentity")]
        internal void StopPlayback()
        {
            // The lights are switched off only when the comm client is enabled.
            PlayState = PlayStateEnum.Stopped;
            PlayItem = null;

            if (CommClient.Enabled)
            {
                CommClient.LightsOff();
            }
        }

        private void PlayPreview(PlaybackRange range)
        {
            // Playback does not start unless the intensity calculation finishes.
            if (!CalcIntensitiesWithWait())
            {
                return;
            }
            int startTick;
            int endTick;
            timelineControl.VisibleTickRange(out startTick, out endTick);
            switch (range)
            {
                // ToHere plays from the start of the sequence to the right edge of the visible
                // range. FromHere plays from the left edge to the end.
                case PlaybackRange.ToHere:
                    m_CurrentTick = 0;
                    m_EndTick = endTick;
                    break;
                case PlaybackRange.FromHere:
                    m_CurrentTick = startTick;
                    m_EndTick = m_seq.TotalTicks;
                    break;
                case PlaybackRange.Visible:
                    m_CurrentTick = startTick;
                    m_EndTick = endTick;
                    break;
                default:    // Full
                    m_CurrentTick = 0;
                    m_EndTick = m_seq.TotalTicks;
                    break;
            }
            // The sequence is reset to the chosen start tick before the background and music are
            // started from it.
            m_seq.ResetTicks(m_CurrentTick);

            // Start background and then music

            if (m_seq.Preview != null)
            {
                if (SharedOutput.PlaybackLocation == PlaybackLocationEnum.SeparateWindow)
                {
                    m_PlaybackDialog.Show();
                    if (SharedOutput.PlaybackAlwaysOnTop)
                    {
                        m_PlaybackDialog.Focus();
                    }
                    m_PlaybackDialog.BackgroundBrightness = m_seq.PlaybackBrightness;
                }
                SharedOutput.SetBackground(m_seq.Preview.BackgroundFile);
            }

            if (m_seq.HasMusicFile)
            {
                // Ticks are converted to seconds. For example, tick 200 with TimerMilliseconds 50
                // starts the music at 10.0 s.
                double playbackStart = m_CurrentTick * EffectBaseClass.TimerMilliseconds / 1000.0;
                // playbackStart is set to skip past (approximately) what's played before the first tick
                m_PlaybackDialog.StartPlayback(m_seq.MusicFilename, playbackStart);
            }

            // After the background is started, it is safe to start ticking, because the device doesn't care what
            // the state of the ticking is when we call set intensity next time.

            // at this point we're starting to tick the sequence (that will start calls to SetIntensity)
            Interlocked.Exchange(ref m_TickIncrement, 0);

            // Playing is set only after the background and music are started, so ticking never
            // runs ahead of them.
            PlayState = PlayStateEnum.Playing;
            glControlGrid.Invalidate();
        }

        private void PlayProp(PlaybackRange range)
        {
            if (ListBoxProps.SelectedIndex < 0)
            {
                return;
            }
            SeqEventCollectionPE collection = ListBoxProps.Items[ListBoxProps.SelectedIndex] as SeqEventCollectionPE;
            if (collection == null)
            {
                return;
            }
            PlayPreview(range);
            // PlayItem is set after PlayPreview has started the sequence, so this call narrows
            // playback to the selected prop.
            PlayItem = collection.SeqProp;
        }

        private void SelectEffect()
        {
            // Any playback is stopped before the selection changes the current effect.
            StopPlayback();
            if (!SelectionIsValid())
            {
                return;
            }
            if (ListBoxProps.SelectedIndex < 0)
            {
                return;
            }
            int startCentisecond, endCentisecond, startPropIdx, endPropIdx;
            
            OrderSelectionParms(out startCentisecond, out endCentisecond, out startPropIdx, out endPropIdx);
            
            // Load the parameters to the selected effect
            SeqEventCollectionPE collection = ListBoxProps.Items[ListBoxProps.SelectedIndex] as SeqEventCollectionPE;
            if (collection == null)
            {
                return;
            }
            
            // Find the selected effect on the selected prop
            int effStartCs;
            int effEndCs;
            string effectString;
            if (collection.GetEffectBoundary(startCentisecond, endCentisecond, out effectString, out effStartCs, out effEndCs))
            {
                // Found one, so use it.
                SetCurrentEffect(collection.PropOrGroup, effectString, (effEndCs - effStartCs) / EffectBaseClass.TimerCSec);
                PlayItem = m_CurrentEffect;
                m_selectStartTime = effStartCs;
                m_selectEndTime = effEndCs;
                glControlGrid.Invalidate();
            }
            else
            {
                // With no effect under the selection, the current effect is cleared to this prop
                // with no effect string.
                SetCurrentEffect(collection.PropOrGroup, null, 0L);
            }
        }

        private void glControlGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click selects and edits an effect only in select mode.
            if (!toolStripRadioButtonSelect.Checked)
            {
                return;
            }
            // The second press started a selection drag; it ends here, or its timer would go on
            // moving the selection while the effect dialog is open.
            DraggingSelection = false;
            SelectEffect();

            // now that we've selected an effect, launch the effect dialog box
            FindThenModifyEffects();
        }

        private void playVisibleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayProp(PlaybackRange.Visible);
        }

        private void playFullToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayProp(PlaybackRange.Full);
        }

        private void playToHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayProp(PlaybackRange.ToHere);
        }

        private void playToEndToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayProp(PlaybackRange.FromHere);
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopPlayback();
        }

        private void viewPropDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ListBoxProps.SelectedIndex < 0)
            {
                return;
            }
            SeqEventCollectionPE collection = ListBoxProps.Items[ListBoxProps.SelectedIndex] as SeqEventCollectionPE;
            if (collection == null)
            {
                return;
            }

            PropClass prop = collection.PropOrGroup as PropClass;
            PropGroup group = collection.PropOrGroup as PropGroup;
            if (prop != null)
            {
                using (FormPropDialog pf = new FormPropDialog())
                {
                    pf.Object2Form(prop);
                    pf.MakeReadonly();
                    pf.ShowDialog(this);
                }
            }
            else if (group != null)
            {
                using (FormPropGroup fpg = new FormPropGroup())
                {
                    fpg.Object2Form(group);
                    // Only groupable members are listed in the read-only group view.
                    foreach (PropClass groupMember in group.GetPropList()) 
                    {
                        if (groupMember.IsGroupable)
                        {
                            fpg.AddItem(groupMember, true);
                        }
                    }
                    fpg.MakeReadonly();
                    fpg.ShowDialog(this);
                }
            }
        }

        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindThenModifyEffects();
        }

        private void ConvertXlights3Effect(SequencePropPE seqprop, string xlightsEffectString, double startTime, double endTime)
        {
            if ((string.IsNullOrEmpty(xlightsEffectString)) || (seqprop.EventTrackCount == 0))
            {
                return;
            }
            string[] parms = xlightsEffectString.Split(',');
            // An xLights effect string needs at least 24 comma-separated fields; shorter strings
            // are dropped.
            if (parms.Length < 24)
            {
                return; // not a valid effect
            }
            
            // deal with meta-effects
            rgbEffectsMixClass frame = new rgbEffectsMixClass(null);
            frame.LoadXlights3Parms(parms);
            if (frame.IsNone())
            {
                // The mix (intensity) is null, so this effect is completely blank, so don't do anything
                return;
            }
            string PEParms = frame.Parms2String();

            // this is in centiseconds
            int startTCount = Convert.ToInt32(startTime * 100); // startTime is seconds
            int endTCount = Convert.ToInt32(endTime * 100);     // so is endTime

            // put it in the table
            SeqEventCollectionPE etable = seqprop.GetEventTrackPE(0);
            // Imported effects always go on event track 0 at full intensity at both ends.
            etable.Add(startTCount, endTCount, SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, PEParms);
        }

        // This version operates with the legacy xLights file format
        public void ImportXlightsFile()
        {
            FormXlightsImport importbox = new FormXlightsImport();
            importbox.Preview = m_seq.Preview;
            importbox.StartPosition = FormStartPosition.CenterParent;
            if (importbox.ShowDialog(this) != DialogResult.OK)
            {
                importbox.Dispose();
                return; // cancelled out
            }
            var mapping = importbox.GetMapping();
            // Notes on Mapping:
            // Key is the xml table index, for that channel within the played sequence
            // Value is a propName, paree-ed down to just the PropClass.Name
            if (mapping.Keys.Count == 0)
            {
                importbox.Dispose();
                MessageBox.Show("No props were mapped, so nothing was imported.", "Warning", MessageBoxButtons.OK);
                return;
            }
            // get the proptrackgroup so we can find the names. At this point it isn't possible for there to be more than one PropTrackGroup
            // convert the name, index pair to propName, proptrackgroup
            // Nomenclature: PTGD is PropTrackGroup Dictionary
            Dictionary<string, SequencePropPE> PTGD = new Dictionary<string, SequencePropPE>();
            foreach (SequencePropPE _sp in m_seq.SeqPropList.Where((sp) => sp is SequencePropPE))
            {
                // Prop names must be unique here, because Dictionary.Add throws on a duplicate
                // key.
                PTGD.Add(_sp.PropName, _sp);
            }
            // convert to an indexed, proptrackgroup table.
            Dictionary<int, SequencePropPE> XPTGD = new Dictionary<int, SequencePropPE>();
            foreach (KeyValuePair<int, string> KVP in mapping)
            {
                // Every mapped name must match a prop in the list, or the indexer throws.
                XPTGD.Add(KVP.Key, PTGD[KVP.Value]);
            }

            var xelements = importbox.xLightsXML.Root.Elements("tr");          // row group of effects and timings
            foreach (int index in XPTGD.Keys)
            {
                // start with empty, because the following 'for loop' does delayed processing
                string effect = string.Empty;
                double startTime = 0;
                // get an enumerable for timing and effects for this index/XLight Channel
                SequencePropPE SeqProp =  XPTGD[index];

                // Start at 1, which is the first row of actual time and effect data
                for (int rcount = 1; rcount < xelements.Count(); rcount++)
                {
                    XElement row = xelements.ElementAt(rcount);
                    double thisTime = Convert.ToDouble(row.Element("td").Value); // a double representing seconds from start of sequence.
                    string thisEffect = row.Elements("td").ElementAt(index).Value.Trim(); // xlight's effect parameter string.
                    // Process Time and Effect 
                    if (!string.IsNullOrEmpty(thisEffect))
                    {
                        ConvertXlights3Effect(SeqProp, effect, startTime, thisTime);
                        effect = thisEffect;
                        startTime = thisTime;
                    }
                }
                // The last effect runs to the end of the sequence.
                ConvertXlights3Effect(SeqProp, effect, startTime, SeqProp.Sequence.TotalCentiseconds / 100.0);
            }
            importbox.Dispose();
            MessageBox.Show("Import completed successfully.", "xLights Import");
        }

        private void toolStripMenuItemTimingMarkAdd_Click(object sender, EventArgs e)
        {
            int gridNum = toolStripComboBoxTimingGrid.SelectedIndex;
            if ((gridNum < 0) || (m_seq == null) || !m_seq.IsLoaded)
            {
                return;
            }
            // The mark is placed at the time under the last mouse position, not the current one.
            int cs = timelineControl.Pixel2Centisecond(mousePos.X);
            if (!m_seq.CanInsertTiming(gridNum))
            {
                MessageBox.Show(this, 
                    "Cannot add marks to this timing grid", 
                    "Timing Mark Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!m_seq.AddTimingMark(gridNum, cs))
            {
                MessageBox.Show(this, 
                    "Did not add new mark because it would be too close to another one", 
                    "Timing Mark Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.glControlGrid.Invalidate();
        }

        private void toolStripMenuItemTimingMarkDelete_Click(object sender, EventArgs e)
        {
            int gridNum = toolStripComboBoxTimingGrid.SelectedIndex;
            if ((gridNum < 0) || (m_seq == null) || !m_seq.IsLoaded)
            {
                return;
            }
            int cs = timelineControl.Pixel2Centisecond(mousePos.X);
            if (!m_seq.CanDeleteTiming(gridNum))
            {
                MessageBox.Show(this,
                    "Cannot delete marks from this timing grid",
                    "Timing Mark Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!m_seq.DeleteTimingMark(gridNum, cs))
            {
                MessageBox.Show(this,
                    "No marks to delete",
                    "Timing Mark Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.glControlGrid.Invalidate();

        }

        private void timingMarkToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Add and delete are disabled while timing marks are locked.
            bool canmod = !this.TimingMarksLocked;
            addToolStripMenuItem.Enabled = canmod;
            deleteToolStripMenuItem.Enabled = canmod;
            lockTimingsToolStripMenuItem.Checked = this.TimingMarksLocked;
            dragEventsWithTimingsToolStripMenuItem.Checked = this.DragEventsWithTimings;
        }

        private void lockTimingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool newValue = !lockTimingsToolStripMenuItem.Checked;
            lockTimingsToolStripMenuItem.Checked = newValue;
            TimingMarksLocked = newValue;
        }

        private void dragEventsWithTimingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool newValue = !dragEventsWithTimingsToolStripMenuItem.Checked;
            dragEventsWithTimingsToolStripMenuItem.Checked = newValue;
            DragEventsWithTimings = newValue;
        }
        #region Prop Views
        public void AddPropView()
        {
            // Error checking first
            if (PropCount() == 0)
            {
                MessageBox.Show("Prop views must have at least one prop", "Error");
                return;
            }
            // Input user name for new view. Loop until a valid name
            string viewname;
            string optionalmsg = string.Empty;
            DialogResult success;
            // The prompt repeats until the name is non-empty and unused, or the user cancels. A
            // non-empty optionalmsg means the last entry was rejected, and it prefixes the next
            // prompt. The default view's name is reserved.
            do
            {
                success = InputBox.ShowDialog("Prop View", optionalmsg + "Enter name for new prop view:", out viewname);
                // Check if the name is valid
                if (string.IsNullOrEmpty(viewname))
                {
                    optionalmsg = "Invalid entry. ";
                }
                else if (m_seq.PropViews.HasName(viewname) || (viewname == DefaultPropViewName))
                {
                    optionalmsg = "That name is already in use. ";
                }
                else
                {
                    optionalmsg = string.Empty;
                }
            } while (success == DialogResult.OK && !string.IsNullOrEmpty(optionalmsg));
            if (success != DialogResult.OK)
            {
                // user chickened out
                return;
            }
            // add new viewname to prop view collection
            PopulatePropView(viewname);
            // add new viewname to the tool menu list and select it
            int tindex = toolStripComboBoxPropView.Items.Add(viewname);
            toolStripComboBoxPropView.SelectedIndex = tindex;
        }

        public void UpdatePropView()
        {
            // Error checking first
            if (PropCount() == 0)
            {
                MessageBox.Show("Prop views must have at least one prop", "Error");
                return;
            }
            if (toolStripComboBoxPropView.SelectedIndex < 0)
            {
                MessageBox.Show("No prop view selected", "Error");
                return;
            }
            string viewname = toolStripComboBoxPropView.SelectedItem.ToString();
            // confirm that the view is not the default view
            if (viewname == DefaultPropViewName)
            {
                MessageBox.Show("Cannot update the default prop view", "Error");
                return;
            }
            // update the view 
            PopulatePropView(viewname);
        }

        private  void PopulatePropView(string viewName)
        {
            // get the dictionary of properties for the target property view
            Dictionary<string, int> dict  = m_seq.PropViews.GetView(viewName);
            // The view is cleared and refilled in place with the ranks currently shown. Props with
            // rank 0 are left out, and only the first prop with a given ViewId is kept.
            dict.Clear();
            // need to look at all props in the sequence, because some
            // maybe hidden by other views used on the last grid draw
            foreach (SequencePropBase sp in m_seq.SeqPropList)
            {
                string key = sp.ViewId;
                if ((sp.Rank > 0) && !dict.ContainsKey(key))
                {
                    dict.Add(key, sp.Rank);
                }
            }
            m_seq.MarkUnsaved();
        }

        public void DeletePropView()
        {
            // Error checking first
            if (toolStripComboBoxPropView.SelectedIndex < 0)
            {
                MessageBox.Show("No prop view selected", "Error");
                return;
            }
            string viewname = toolStripComboBoxPropView.SelectedItem.ToString();
            // confirm that the view is not the default view
            if (viewname == DefaultPropViewName)
            {
                MessageBox.Show("Cannot delete the default prop view", "Error");
                return;
            }
            // delete it from collection
            m_seq.PropViews.DeleteView(viewname);
            m_seq.MarkUnsaved();
            // remove it from the tools list; the default view is shown first, because removing the
            // selected item would leave the view combo with no selection
            int deleted = toolStripComboBoxPropView.SelectedIndex;
            toolStripComboBoxPropView.SelectedIndex = 0;
            toolStripComboBoxPropView.Items.RemoveAt(deleted);
        }

        private void comboBoxPropViews_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Deselect everything
            ClearSelection();
            string viewname = toolStripComboBoxPropView.SelectedItem.ToString();
            if (viewname == DefaultPropViewName)
            {
                // every prop again, in the sequence's own order
                int order = 0;
                foreach (SequencePropBase sp in m_seq.SeqPropList)
                {
                    sp.Rank = ++order;
                }
                LoadGridProps();
                return;
            }
            // update the current viewstatus of the sequence props
            Dictionary<string, int> dict = m_seq.PropViews.GetView(viewname);
            foreach (SequencePropBase sp in m_seq.SeqPropList)
            {
                int rank;
                // Props missing from the view get rank 0, which keeps them out of the view.
                // LoadGridProps rebuilds the grid after all ranks are set.
                if (dict.TryGetValue(sp.ViewId, out rank))
                {
                    sp.Rank = rank; // restore the rank
                }
                else
                {
                    sp.Rank = 0;    // This prop is not in the view
                }
            }
            LoadGridProps();
        }
        #endregion

        public void ImportFromSequenceEditor()
        {
            // Playback is stopped before migration changes sequence data.
            StopPlayback();
            List<SequencePropPE> SEChannels;
            using (FormSEChannelMigration fsem = new FormSEChannelMigration())
            {
                fsem.StartPosition = FormStartPosition.CenterParent;
                fsem.SetSequence(m_seq);
                if (fsem.ShowDialog(this) != DialogResult.OK)
                {
                    return; // user cancelled
                }
                SEChannels = fsem.GetCheckedSeqProps();
            }
            string errLog;
            DialogResult resWait;
            // Run the process with a wait
            using (FormCalcIntensityWait fciw = new FormCalcIntensityWait())
            {
                fciw.StartPosition = FormStartPosition.CenterParent;
                fciw.MigrationList = SEChannels;
                resWait = fciw.ShowDialog(this);
                errLog = fciw.LastErrorMessage;
            }
            // Now, regenerate all the intensities; the new tracks become rows of the grid
            BackgroundCalcIntensities();
            LoadGridProps();
            // Show the user what occured.
            const string caption = "Migrate From Sequence Editor";
            if (resWait == DialogResult.OK)
            {
                // The count is the number of props the user checked.
                int count = SEChannels.Count;
                MessageBox.Show(count + " prop" + (count == 1 ? "" : "s" ) + " migrated successfully", caption);
            }
            else
            {
                MessageBox.Show(errLog, caption);
            }
        }

        public void RemoveChannelsFromSequenceEditor()
        {
            StopPlayback();
            List<SequencePropPE> SEChannels;
            using (FormSEChannelDelete fsed = new FormSEChannelDelete())
            {
                fsed.StartPosition = FormStartPosition.CenterParent;
                fsed.SetSequence(m_seq);
                if (fsed.ShowDialog(this) != DialogResult.OK)
                {
                    return; // user cancelled
                }
                SEChannels = fsed.GetCheckedSeqProps();
            }
            // Save a backup copy before wiping out the Sequence editor events
            string backupFile = string.Empty;
            string bupErrorMessage = string.Empty;
            try
            {
                backupFile = m_seq.SaveSEBackup();
            }
            catch (Exception ex)
            {
                bupErrorMessage = ex.ToString();
            }
            // A successful backup is reported. If the backup failed, OK goes on without one and
            // Cancel aborts; backupFile is then still empty in the message.
            if (string.IsNullOrEmpty(bupErrorMessage))
            {
                MessageBox.Show(this, "Original sequence saved to:\n\n" + backupFile, "Sequence Editor Channel Data Removal");
            }
            else if (MessageBox.Show(this, "An error occurred while saving a backup copy to:\n\n" + backupFile + "\n\n" + bupErrorMessage, "Sequence Editor Channel Data Removal", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            DialogResult resWait;
            string errLog;
            // Run the process with a wait
            using (FormCalcIntensityWait fciw = new FormCalcIntensityWait())
            {
                fciw.StartPosition = FormStartPosition.CenterParent;
                fciw.RemovalList = SEChannels;
                resWait = fciw.ShowDialog(this);
                errLog = fciw.LastErrorMessage;
            }
            glControlGrid.Invalidate();
            // Show the user what occured.
            const string caption = "Remove Channel Data From Sequence Editor";
            if (resWait == DialogResult.OK)
            {
                int count = SEChannels.Count;
                MessageBox.Show("Data for " + count + " prop" + (count == 1 ? "" : "s") + " removed successfully", caption);
            }
            else
            {
                MessageBox.Show(errLog, caption);
            }
        }
        internal void CancelCalculations()
        {
            if (m_seq != null)
            {
                m_seq.CancelCalculations();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // controls are touched only from Dispose(), never from the finalizer's thread
            if (disposing && timelineControl != null)
            {
                timelineControl.Dispose();
            }
            timelineControl = null;

            if (m_seq != null)
            {
                // Calculations are cancelled before the sequence is disposed, so no background
                // work runs on a disposed sequence.
                CancelCalculations();
                m_seq.Dispose();
            }
            m_seq = null;

            if (disposing && ListBoxProps != null)
            {
                // Release the list's references to the sequence data
                ListBoxProps.DataSource = null;
                ListBoxProps.Items.Clear();
            }
            ListBoxProps = null;
            m_EffectDialog = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// This second menu mirrors the timing lock and drag settings. Each menu syncs its check
        /// marks when it opens.
        /// </summary>
        private void lockTimingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool newValue = !lockTimingsToolStripMenuItem1.Checked;
            lockTimingsToolStripMenuItem1.Checked = newValue;
            TimingMarksLocked = newValue;
        }

        private void dragEventsWithTimingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool newValue = !dragEventsWithTimingsToolStripMenuItem1.Checked;
            dragEventsWithTimingsToolStripMenuItem1.Checked = newValue;
            DragEventsWithTimings = newValue;
        }

        private void addViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddPropView();
        }

        private void updateViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdatePropView();
        }

        private void deleteViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePropView();
        }

        private void toolStripSplitButtonTimingGrid_DropDownOpening(object sender, EventArgs e)
        {
            lockTimingsToolStripMenuItem1.Checked = this.TimingMarksLocked;
            dragEventsWithTimingsToolStripMenuItem1.Checked = this.DragEventsWithTimings;
        }

        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            // Any state other than Paused, including Stopped, goes to Paused.
            PlayState = PlayState == PlayStateEnum.Paused ? PlayStateEnum.Playing : PlayStateEnum.Paused;
        }

        private void toolStripButtonPlayAll_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.Full);
        }

        private void toolStripButtonPlayFromHere_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.FromHere);
        }

        private void toolStripButtonPlayToHere_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.ToHere);
        }

        private void toolStripButtonPlayVisible_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.Visible);
        }

        private void previewDesignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDesignView();
        }
        
    }
}
