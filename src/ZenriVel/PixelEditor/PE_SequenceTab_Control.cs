/*
 * Draws the sequencing grid with OpenGL and handles the mouse and the public MoveSelection methods
 * that edit a rectangular selection on it. The paint handler draws one row for each visible
 * ListBoxProps item, starting at its TopIndex, with shapes whose height follows intensity. On top
 * of the rows it draws the vertical marks of the timing grid chosen in the toolbar combo box, the
 * playback marker and the selection outline. The selection lives in four fields: start and end
 * prop index, and start and end centisecond. Mouse handlers, the drag timer and the MoveSelection
 * methods change those fields, usually snapping times to timing marks through m_seq, and then
 * invalidate the control so it repaints. Timing marks are hit-tested by reading back the pixel
 * under the cursor, and can be dragged to a new time; on mouse up the checked toolbar tool decides
 * whether the selection gets an effect or is played.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Xml.Linq;


using OpenTK.Graphics.OpenGL;
using OpenGLControl;
using ZenriVel.DotNetShared;

using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;
using ZenriVel.PixelEditor.Components;

using ZenriVel.PixelEditor.UserControls;

namespace ZenriVel.PixelEditor
{
    public partial class PE_SequenceTab_Control : UserControl
    {
	    /// <summary>
	    /// Does nothing until glControlGrid_Load has set glLoaded. Every pass redraws the whole
	    /// grid from nothing and finishes with SwapBuffers.
	    /// </summary>
	    private void glControlGrid_Paint(object sender, PaintEventArgs e)
	    {
		    if (!glLoaded)
		    {
			    return;
		    }
		    // GL calls go to the current context, so this control's context must be made current
		    // before any drawing, as IsOnMovableTimingMark also does before it reads pixels.
		    glControlGrid.MakeCurrent();

		    GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
		    GL.MatrixMode(MatrixMode.Modelview);
		    // Resetting the modelview matrix on each pass keeps the Ortho call below from
		    // multiplying onto the previous pass's matrix.
		    GL.LoadIdentity();

		    var screenWidth = glControlGrid.Width;
		    var screenHeight = glControlGrid.Height;
		    // Bottom and top are swapped, so y = 0 is the top edge and GL coordinates match the
		    // control's mouse coordinates.
		    GL.Ortho(0, screenWidth, screenHeight, 0, -1, 1);

		    // Line width is reset on every pass because the selection outline at the end leaves it
		    // at 3.
		    GL.LineWidth(1);

		    // Index 0 and index 1 are the two alternating fills used by rows that are not
		    // SeqEventCollectionSE.
		    var shading = new[] { Color.White, Color.LightGray };

		    ErasePlaybackMarker();
		    if (timelineControl != null)
		    {
			    // -1 marks playback as stopped. While playing, m_CurrentTick times TimerCSec gives
			    // the position in centiseconds, and the grid scrolls so that position stays on
			    // screen.
			    int csec = PlayState == PlayStateEnum.Stopped ? -1 : m_CurrentTick * EffectBaseClass.TimerCSec;
			    if (csec >= 0)
			    {
				    MakeTimeVisible(csec);
			    }

			    int rowHeight = ListBoxProps.ItemHeight;
			    // Counts the items from TopIndex to the end; the loop also stops once a separator
			    // would fall below the control.
			    int visibleProps = ListBoxProps.Items.Count - ListBoxProps.TopIndex;

			    // The separator under row propIdx sits at (propIdx + 1) * rowHeight + 1. With
			    // rowHeight 20, row 0's line is at y 21 and row 1's at y 41.
			    for (int propIdx = 0, linePosY = rowHeight + 1; linePosY < screenHeight && propIdx < visibleProps; linePosY += rowHeight, ++propIdx)
			    {
				    var propOrGroup = (SeqEventCollectionBase)ListBoxProps.Items[ListBoxProps.TopIndex + propIdx];
				    //draw a line
				    GL.Color3(Color.Gray);

				    // model strings sequenced by PE get a dashed line
				    if (propOrGroup.SequencedByPixelEditor && !string.IsNullOrEmpty(propOrGroup.GridDisplayName))
				    {
					    GL.LineStipple(1, 0x0F0F);
					    GL.Enable(EnableCap.LineStipple);
					    GL.Begin(PrimitiveType.Lines);
					    GL.Vertex2(0, linePosY);
					    GL.Vertex2(screenWidth, linePosY);
					    GL.End();
					    GL.Disable(EnableCap.LineStipple);
				    }
				    else
				    {
					    GL.Begin(PrimitiveType.Lines);
					    GL.Vertex2(0, linePosY);
					    GL.Vertex2(screenWidth, linePosY);
					    GL.End();
					}

				    // Full intensity raises a shape rowHeight - 1 pixels above the row bottom, so
				    // it never covers the separator line.
				    int maxYoffset = (rowHeight - 1);
				    if (propOrGroup is SeqEventCollectionSE)
				    {
					    // draw fade effects!
					    var prop = ((SeqEventCollectionSE)propOrGroup).LORchannel;
					    // Fills the row band from linePosY - rowHeight to linePosY - 1 with dark
					    // gray, so SE rows show their effects on a gray background.
					    GL.Color3(Color.DarkGray);
					    GL.Begin(PrimitiveType.Quads);
					    GL.Vertex2(screenWidth, linePosY - 1);
					    GL.Vertex2(0, linePosY - 1);
					    GL.Vertex2(0, linePosY - rowHeight);
					    GL.Vertex2(screenWidth, linePosY - rowHeight);
					    GL.End();

					    for (int eventIdx = 0; eventIdx < propOrGroup.EventCount; eventIdx++)
					    {
						    var effect = prop.EffectEvent(eventIdx);

						    int screenStart = timelineControl.Centisecond2Pixel(effect.startCentisecond);
						    int screenEnd = timelineControl.Centisecond2Pixel(effect.endCentisecond);

						    // screenBottom equals (propIdx + 1) * rowHeight. With rowHeight 20,
						    // MaxIntensity puts the top at 60 - 19 = 41 for row 2, and zero
						    // intensity keeps it at 60.
						    int screenBottom = propIdx * ListBoxProps.ItemHeight + rowHeight;
						    // The left and right heights are computed separately, so a fade draws
						    // as a sloped trapezoid from its start intensity to its end intensity.
						    int screenStartTop = screenBottom - ((maxYoffset * effect.StartIntensityPercent) / SequenceClass.MaxIntensity);
						    int screenEndTop = screenBottom - ((maxYoffset * effect.EndIntensityPercent) / SequenceClass.MaxIntensity);
						    GL.Color3(prop.ColorRed, prop.ColorGreen, prop.ColorBlue);
						    // Shimmer and twinkle draw the same trapezoid as every other type but
						    // through a polygon stipple pattern from OpenGLUtils; the stipple is
						    // disabled again so later fills stay solid.
						    switch (effect.EffectType)
						    {
							    case BelmeVan.enumEffectType.EFFECT_TYPE_SHIMMER:
								    GL.PolygonStipple(OpenGLUtils.StippleShimmer);
								    GL.Enable(EnableCap.PolygonStipple);
								    GL.Begin(PrimitiveType.Quads);
								    GL.Vertex2(screenStart, screenStartTop);
								    GL.Vertex2(screenEnd, screenEndTop);
								    GL.Vertex2(screenEnd, screenBottom);
								    GL.Vertex2(screenStart, screenBottom);
								    GL.End();
								    GL.Disable(EnableCap.PolygonStipple);
								    break;
							    case BelmeVan.enumEffectType.EFFECT_TYPE_TWINKLE:
								    GL.PolygonStipple(OpenGLUtils.StippleTwinkle);
								    GL.Enable(EnableCap.PolygonStipple);
								    GL.Begin(PrimitiveType.Quads);
								    GL.Vertex2(screenStart, screenStartTop);
								    GL.Vertex2(screenEnd, screenEndTop);
								    GL.Vertex2(screenEnd, screenBottom);
								    GL.Vertex2(screenStart, screenBottom);
								    GL.End();
								    GL.Disable(EnableCap.PolygonStipple);
								   break;
							    default:
								    GL.Begin(PrimitiveType.Quads);
								    GL.Vertex2(screenStart, screenStartTop);
								    GL.Vertex2(screenEnd, screenEndTop);
								    GL.Vertex2(screenEnd, screenBottom);
								    GL.Vertex2(screenStart, screenBottom);
								    GL.End();
								    break;
						    }
					    }
				    }
				    else
				    {
					    // Starting from an empty priorEffect and index 1, the first event with a
					    // non-empty effect string switches to index 0 (white). Strings A, A, B
					    // therefore draw white, white, light gray, so neighbouring runs of the
					    // same effect stay distinguishable.
					    string priorEffect = string.Empty;
					    int color = 1;	// off-white
					    // All events of the row go into one Quads batch. Setting the colour
					    // between quads is allowed inside Begin/End.
					    GL.Begin(PrimitiveType.Quads);
					    for (int eventIdx = 0; eventIdx < propOrGroup.EventCount; eventIdx++)
					    {
						    int startCentisecond, endCentisecond;
						    int startIntensity, endIntensity;
						    string effectString;
						    propOrGroup.GetEvent(eventIdx,
							    out startCentisecond, out endCentisecond,
							    out startIntensity, out endIntensity,
							    out effectString);

						    int screenStart = timelineControl.Centisecond2Pixel(startCentisecond);
						    int screenEnd = timelineControl.Centisecond2Pixel(endCentisecond);

						    int screenBottom = propIdx * ListBoxProps.ItemHeight + rowHeight;
						    int screenStartTop = screenBottom - ((maxYoffset * startIntensity) / SequenceClass.MaxIntensity);
						    int screenEndTop = screenBottom - ((maxYoffset * endIntensity) / SequenceClass.MaxIntensity);
						    if (effectString != priorEffect)
						    {
							    priorEffect = effectString;
							    color = 1 - color;
						    }
						    GL.Color3(shading[color]);
						    GL.Vertex2(screenStart, screenStartTop);
						    GL.Vertex2(screenEnd, screenEndTop);
						    GL.Vertex2(screenEnd, screenBottom);
						    GL.Vertex2(screenStart, screenBottom);
					    }
					    GL.End();
				    }
			    }

			    // Timing marks, the playback marker and the selection outline are drawn only when
			    // a timing grid is chosen in the toolbar and the sequence is loaded.
			    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;

			    if (toolbarSel >= 0)
			    {
				    if (m_seq != null && m_seq.IsLoaded)
				    {
					    int timingMarkCount = m_seq.TimingCount(toolbarSel);
					    // show timing marks
					    GL.Color3(TimingMarkColor);
					    GL.Begin(PrimitiveType.Lines);
					    for (int markIdx = 0; markIdx < timingMarkCount; markIdx++)
					    {
						    // Each mark is drawn at its EndCentisecond. Marks that map to a
						    // negative pixel are skipped.
						    int screenMark = timelineControl.Centisecond2Pixel(m_seq.EndCentisecond(toolbarSel, markIdx));
						    if (screenMark >= 0)
						    {
							    GL.Vertex2(screenMark, 0);
							    GL.Vertex2(screenMark, screenHeight);
						    }
					    }

					    // inFocus is true when the parent form's handle is the one
					    // GetForegroundWindow returns.
					    bool inFocus = (ParentForm.Handle == GetForegroundWindow());
					    if (csec >= 0)
					    {
						    // show playback marker - unless the fast marker is used and the UI is focused
						    if (!SharedOutput.FastPlaybackMarker || !inFocus)
						    {
							    // Drawn inside the same Lines batch as the timing marks, after
							    // switching to the marker colour, so GL.End below closes both.
							    int screenPlayback = timelineControl.Centisecond2Pixel(csec);
							    GL.Color3(PlaybackMarkerColor);
							    GL.Vertex2(screenPlayback, 0);
							    GL.Vertex2(screenPlayback, screenHeight);
						    }
					    }
					    GL.End();
					
					    if (SelectionIsValid())
					    {
						    GL.Color3(Color.Yellow);
						    GL.LineWidth(3);
						    GL.LineStipple(1, 0x0F0F);
						    GL.Enable(EnableCap.LineStipple);
						    int startCentisecond, endCentisecond, startPropIdx, endPropIdx;
						    // Takes the selection bounds from OrderSelectionParms, rather than the
						    // raw fields, for the outline.
						    OrderSelectionParms(out startCentisecond, out endCentisecond, out startPropIdx, out endPropIdx);

						    int screenStartPos = timelineControl.Centisecond2Pixel(startCentisecond);
						    int screenEndPos = timelineControl.Centisecond2Pixel(endCentisecond);
						    // Rows are offset by TopIndex. With TopIndex 3, rows 4 to 5 and
						    // ItemHeight 20, the outline runs from y 21 to y 61, on the separators
						    // around those rows.
						    int screenTop = (startPropIdx - ListBoxProps.TopIndex)* ListBoxProps.ItemHeight + 1;
						    int screenBottom = (endPropIdx - ListBoxProps.TopIndex + 1) * ListBoxProps.ItemHeight + 1;

						    GL.Begin(PrimitiveType.LineLoop);
						    GL.Vertex2(screenStartPos, screenTop);
						    GL.Vertex2(screenEndPos, screenTop);
						    GL.Vertex2(screenEndPos, screenBottom);
						    GL.Vertex2(screenStartPos, screenBottom);
						    GL.End();
						    GL.Disable(EnableCap.LineStipple);
					    }
				    }
			    }
		    }
		    glControlGrid.SwapBuffers();
	    }
	    /// <summary>
	    /// Sets all four selection fields to -1. MouseUp calls this after a timing mark moves, so
	    /// no selection drawn against the old marks remains.
	    /// </summary>
	    private void ClearSelection()
	    {
		    m_selectStartPropIdx = -1;
		    m_selectEndPropIdx = -1;
		    m_selectStartTime = -1;
		    m_selectEndTime = -1;
	    }
	    private void MakeTimeVisible(int csec)
	    {
		    // MakeVisible's return value decides whether the scrollbar is updated. Example: with
		    // Maximum 999 and StartPct 0.25 the value becomes 250, truncated by the int cast.
		    if (timelineControl.MakeVisible(csec))
		    {
			    double maxScroll = hScrollBar1.Maximum + 1;
			    hScrollBar1.Value = (int)(maxScroll * timelineControl.StartPct);
		    }
	    }
	    /// <summary>
	    /// When changeStart is set, the selection collapses onto the new end row as a single timing
	    /// cell next to the end. Otherwise only the end row, already changed by the caller, is kept
	    /// and the grid repaints.
	    /// </summary>
	    private void MoveFinish(bool changeStart)
	    {
		    if (changeStart)
		    {
			    m_selectStartPropIdx = m_selectEndPropIdx;
			    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;
			    int startBase;
			    bool exactMatchS;
			    m_seq.FindTimingIndex(toolbarSel, m_selectStartTime, out startBase, out exactMatchS);
			    int endBase;
			    bool exactMatchE;
			    m_seq.FindTimingIndex(toolbarSel, m_selectEndTime, out endBase, out exactMatchE);

			    // If the end is not exactly on a mark and both times fall in the same index, the
			    // end moves one index up. Otherwise the start goes one index toward the old start.
			    // Example: exact indices 3 and 5 become start 4 and end 5.
			    if (!exactMatchE && startBase == endBase)
			    {
				    endBase++;
			    }
			    else if (endBase > startBase)
			    {
				    startBase = endBase - 1;
			    }
			    else
			    {
				    startBase = endBase + 1;
			    }
			    m_selectStartTime = m_seq.StartCentisecond(toolbarSel, startBase);
			    m_selectEndTime = m_seq.StartCentisecond(toolbarSel, endBase);
			    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
			    SetVScrollPosition();
			    MakeTimeVisible(m_selectEndTime);
		    }
		    glControlGrid.Invalidate();
	    }

	    public void MoveSelectionLeft(bool changeStart, bool allTheWay = false)
	    {
		    if (!SelectionIsValid())	// must have one and only one row
		    {
			    return;
		    }

		    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;

		    int startBase;
		    bool exactMatchS;
		    m_seq.FindTimingIndex(toolbarSel, m_selectStartTime, out startBase, out exactMatchS);
		    int endBase;
		    bool exactMatchE;
		    m_seq.FindTimingIndex(toolbarSel, m_selectEndTime, out endBase, out exactMatchE);
		    // When both times are exactly on marks one index apart with the end on the right,
		    // start and end swap. The single cell then keeps its span but its end faces left, the
		    // direction of travel.
		    if (exactMatchS && exactMatchE)
		    {
			    if (endBase == startBase + 1)
			    {
				    endBase = startBase;
				    startBase = endBase + 1;
				    m_selectStartTime = m_selectEndTime;
			    }
		    }
		    // allTheWay jumps to index 0. An exact end steps one index left, clamped at 0. A loose
		    // end steps left of the lower index only when changeStart is set; otherwise it keeps
		    // its index and only snaps to that index's StartCentisecond.
		    if (allTheWay)
		    {
			    endBase = 0;
		    }
		    else if (exactMatchE)
		    {
			    endBase = Math.Max(0, endBase - 1);
		    }
		    else if (changeStart)
		    {
			    endBase = Math.Max(0, Math.Min(startBase, endBase) - 1);
		    }

		    if (changeStart)
		    {
			    m_selectStartPropIdx = m_selectEndPropIdx;
			    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
			    SetVScrollPosition();

			    // With changeStart the selection becomes the one cell just right of the new end.
			    // Example: from exact start 4 and end 5, the swap gives end 4, the step gives 3,
			    // and the start becomes 4.
			    startBase = endBase + 1;
			    m_selectStartTime = m_seq.StartCentisecond(toolbarSel, startBase);
		    }
		    m_selectEndTime = m_seq.StartCentisecond(toolbarSel, endBase);
		    MakeTimeVisible(m_selectEndTime);
		    glControlGrid.Invalidate();
	    }

	    public void MoveSelectionRight(bool changeStart, bool allTheWay = false)
	    {
		    if (!SelectionIsValid())	// must have one and only one row
		    {
			    return;
		    }

		    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;
		    // lastMark caps how far the end index may go; it is the TimingCount of the chosen
		    // grid.
		    int lastMark = m_seq.TimingCount(toolbarSel);

		    int startBase;
		    bool exactMatchS;
		    m_seq.FindTimingIndex(toolbarSel, m_selectStartTime, out startBase, out exactMatchS);
		    int endBase;
		    bool exactMatchE;
		    m_seq.FindTimingIndex(toolbarSel, m_selectEndTime, out endBase, out exactMatchE);
		    // Mirror of the swap in MoveSelectionLeft: a one-cell selection whose end faces left
		    // is turned so its end faces right.
		    if (exactMatchS && exactMatchE)
		    {
			    if (startBase == endBase + 1)
			    {
				    startBase = endBase;
				    endBase = startBase + 1;
				    m_selectStartTime = m_selectEndTime;
			    }
		    }
		    if (allTheWay)
		    {
			    endBase = lastMark;
		    }
		    else if (changeStart)
		    {
			    // changeStart steps past the higher of the two indices. Example: start 5 and end 3
			    // give min(lastMark, 6).
			    endBase = Math.Min(lastMark, Math.Max(startBase, endBase) + 1);
		    }
		    else
		    {
			    endBase = Math.Min(lastMark, endBase + 1);
		    }

		    if (changeStart)
		    {
			    m_selectStartPropIdx = m_selectEndPropIdx;
			    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
			    SetVScrollPosition();

			    // Puts the start one index before the end, clamped at 0, so a changeStart move
			    // leaves a single cell.
			    startBase = Math.Max(0, endBase - 1);
			    m_selectStartTime = m_seq.StartCentisecond(toolbarSel, startBase);
		    }
		    m_selectEndTime = m_seq.StartCentisecond(toolbarSel, endBase);
		    MakeTimeVisible(m_selectEndTime);
		    glControlGrid.Invalidate();
	    }
	    public void MoveSelectionUp(bool changeStart)
	    {
		    if (!SelectionIsValid())	// must have one and only one row
		    {
			    return;
		    }

		    // At row 0 the row stays put, but MoveFinish still runs and may still collapse the
		    // selection.
		    if (m_selectEndPropIdx > 0)
		    {
			    m_selectEndPropIdx--;
			    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
			    SetVScrollPosition();
		    }
		    MoveFinish(changeStart);
	    }
	    public void MoveSelectionDown(bool changeStart)
	    {
		    if (!SelectionIsValid())	// must have one and only one row
		    {
			    return;
		    }

		    // PropCount() - 1 is the last row index; at that row the end row does not move.
		    int lastProp = PropCount() - 1;
		    if (m_selectEndPropIdx < lastProp)
		    {
			    m_selectEndPropIdx++;
			    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
			    SetVScrollPosition();
		    }
		    MoveFinish(changeStart);
	    }

	    private bool DraggingSelection
	    {
		    get { return _draggingSelection; }
		    // Ignores a set to the value already held. Otherwise it switches timerDrag on and off
		    // with the flag, so auto-scrolling runs only while a selection drag is active.
		    set
		    {
			    if (_draggingSelection == value) {
				    return;
			    }
			    _draggingSelection = value;
			    this.timerDrag.Enabled = _draggingSelection;
		    }
	    }
	    /// <summary>
	    /// Set by MouseDown over a movable mark, and cleared on mouse up or on leaving the control.
	    /// </summary>
	    private bool DraggingTimingMark
	    {
		    get;
		    set;
	    }
	    private void glControlGrid_Resize(object sender, EventArgs e)
	    {
		    if (!glLoaded)
		    {
			    return;
		    }
		    // Skipped before Load has run, since the viewport cannot be set up before then.
		    OpenGLUtils.SetupViewport(glControlGrid);
		    glControlGrid.Invalidate();
	    }
	    private void glControlGrid_Load(object sender, EventArgs e)
	    {
		    glLoaded = true;	// more robust; Resize seems to occur before Load, then it can't be initialized properly
		    OpenGLUtils.SetupViewport(glControlGrid);
		    GL.ClearColor(Color.Black);
	    }

	    /// <summary>
	    /// DrawReversibleLine inverts the screen pixels, so drawing the same x a second time erases
	    /// the line. MouseMove relies on this to move the drag line.
	    /// </summary>
	    public void DrawVerticalLine(int x)
	    {
		    ControlPaint.DrawReversibleLine(
			    ScaledScreenPoint(glControlGrid.PointToScreen(new Point(x, 0))),
			    ScaledScreenPoint(glControlGrid.PointToScreen(new Point(x, glControlGrid.Height))),
			    Color.LightGray);
	    }
	    private bool IsOnMovableTimingMark(MouseEventArgs e)
	    {
		    // Locked marks are never movable, whatever is under the cursor.
		    if (m_seq != null && m_seq.TimingMarksLocked)
		    {
			    return false;
		    }

		    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;

		    if (toolbarSel < 0 || m_seq == null || !m_seq.IsLoaded)
		    {
			    return false;
		    }

		    if (!m_seq.TimingGrid(toolbarSel).CanDragTiming)
		    {
			    return false;	// MAPPED timing grids don't allow this
		    }

		    // The hit test reads the colour of the one pixel under the cursor from the front
		    // buffer. It returns true only when that colour equals TimingMarkColor exactly.
		    int[] viewport = new int[4];
		    byte[] checkColor = new byte[3];

		    glControlGrid.MakeCurrent();
		    GL.GetInteger(GetPName.Viewport, viewport);
		    GL.ReadBuffer(ReadBufferMode.Front);
		    // GL's window y runs bottom-up, so the mouse y is flipped with the viewport height,
		    // viewport[3].
		    GL.ReadPixels(e.X, viewport[3] - e.Y, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, checkColor);

		    return checkColor[0] == TimingMarkColor.R &&
			    checkColor[1] == TimingMarkColor.G &&
			    checkColor[2] == TimingMarkColor.B;
	    }

	    private void glControlGrid_MouseDown(object sender, MouseEventArgs e)
	    {
		    HideTooltip();
		    // Under Mono the focus does not come back by itself after a dialog: a click gives it.
		    glControlGrid.Focus();
		    if (timelineControl == null)
		    {
			    return;
		    }

		    if (e.Button != MouseButtons.Left)
		    {
			    // Only the location is recorded for other buttons; no drag or selection starts.
			    mousePos = e.Location;
			    return;	// nothing special for any button but left
		    }

		    // timing mark under cursor?
		    if (IsOnMovableTimingMark(e))
		    {
			    m_TimingMarkDragStart = timelineControl.Pixel2Centisecond(e.X);
			    // Marks at 0 or 1 centisecond are not dragged.
			    if (m_TimingMarkDragStart <= 1)	// skip the 0-csec line
			    {
				    return;
			    }
			    DraggingTimingMark = true;
			    // (-1, -1) tells MouseMove that no drag line has been drawn yet, so there is
			    // nothing to erase.
			    mousePos = new Point(-1, -1);
		    }
		    else
		    {
			    DraggingSelection = true;
			    // may only work on one timing grid
			    m_selectFreeform = ModifierKeys.HasFlag(Keys.Control);
			    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;
			    m_selectEndTime = timelineControl.Pixel2Centisecond(e.X);
			    // Without Control, the end snaps to the EndCentisecond and the start to the
			    // StartCentisecond of the mark index found for the click, so a click selects a
			    // whole cell. With Control both take the raw time.
			    int snappingIdx = m_seq.FindTimingIndex(toolbarSel, m_selectEndTime);
			    if (!m_selectFreeform)
			    {
				    m_selectEndTime = m_seq.EndCentisecond(toolbarSel, snappingIdx);
			    }
			    m_selectEndPropIdx = ListBoxProps.SelectedIndex;
			    // With Shift held, only the end moves, so the selection extends from the previous
			    // start.
			    if (ModifierKeys.HasFlag(Keys.Shift))
			    {
				    return;		// leave start alone
			    }
			    m_selectStartTime = m_selectFreeform ? m_selectEndTime : m_seq.StartCentisecond(toolbarSel, snappingIdx);
			    m_selectStartPropIdx = m_selectEndPropIdx;
		    }
	    }
	    private void UpdateSelectedProp()
	    {
		    Point mousePos = this.glControlGrid.PointToClient(Cursor.Position);
		    // Rows are ItemHeight pixels tall and counted from TopIndex. Example: y 45 with
		    // ItemHeight 20 and TopIndex 10 selects item 12.
		    int curSel = mousePos.Y / ListBoxProps.ItemHeight;
		    int visibleRows = VisiblePropCount();
		    if (curSel >= 0 && curSel < visibleRows)
		    {
			    curSel += ListBoxProps.TopIndex;
			    if (curSel < ListBoxProps.Items.Count)
			    {
				    if (ListBoxProps.SelectedIndex != curSel)
				    {
					    ListBoxProps.SelectedIndex = curSel;
				    }
			    }
			    else
			    {
				    // A row past the last item, or a point outside the visible rows, clears the
				    // list selection, which also stops drag updates in MouseMove.
				    ListBoxProps.SelectedIndex = -1;
			    }
		    }
		    else
		    {
			    ListBoxProps.SelectedIndex = -1;
		    }
	    }
	    private void glControlGrid_MouseMove(object sender, MouseEventArgs e)
	    {
		    // Keeps the tooltip counter at zero while the mouse moves.
		    m_TooltipsCount = 0;	// keep this active
		    if (timelineControl == null)
		    {
			    return;
		    }

		    glControlGrid.Cursor = (DraggingTimingMark || IsOnMovableTimingMark(e)) ? Cursors.SizeWE : Cursors.Default;
		    if (DraggingTimingMark)
		    {
			    // Draws the line at the new x and then erases the old one by drawing it again.
			    DrawVerticalLine(e.X);
			    if (mousePos.X != -1)
			    {
				    DrawVerticalLine(mousePos.X);
			    }
			    mousePos = e.Location;
		    }

		    // highlight row under cursor
		    UpdateSelectedProp();

		    // The grid repaints only when the drag end actually moved in time or row.
		    if ((ListBoxProps.SelectedIndex >= 0) && DraggingSelection && CalcNewDragPosition(e.X))
		    {
			    glControlGrid.Invalidate();
		    }
	    }
	    private bool CalcNewDragPosition(int x)
	    {
		    // Negative times are clamped to 0.
		    int csec = Math.Max(0, timelineControl.Pixel2Centisecond(x));
		    if (!m_selectFreeform)
		    {
			    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;
			    int timingIdx = m_seq.FindTimingIndex(toolbarSel, csec);
			    // When snapping, a point left of the start snaps to its cell's StartCentisecond
			    // and anything else to its EndCentisecond, so the cell under the cursor is always
			    // inside the selection.
			    if (csec < m_selectStartTime)
			    {
				    csec = m_seq.StartCentisecond(toolbarSel, timingIdx);
			    }
			    else
			    {
				    csec = m_seq.EndCentisecond(toolbarSel, timingIdx);
			    }
		    }
		    int propIdx = ListBoxProps.SelectedIndex;
		    // Returns whether the end time or end row changed, after storing both.
		    bool dragChanged = (m_selectEndTime != csec) || (m_selectEndPropIdx != propIdx);
			m_selectEndTime = csec;
		    m_selectEndPropIdx = propIdx;
		    return dragChanged;
	    }
	    private void timerDrag_Tick(object sender, EventArgs e)
	    {
		    Point mousePos = this.glControlGrid.PointToClient(Cursor.Position);
		    // Runs while a selection drag is active. Within 15 pixels of the left or right edge
		    // the timeline shifts by 0.015 through MovePercent and the drag end is recomputed.
		    // Convert.ToInt32 rounds the scroll value, where MakeTimeVisible truncates.
		    if (mousePos.X >= 0 && mousePos.X < 15)
		    {
			    timelineControl.MovePercent(-0.015);
			    double maxScroll = hScrollBar1.Maximum + 1;
			    hScrollBar1.Value = Convert.ToInt32(maxScroll * timelineControl.StartPct);
			    CalcNewDragPosition(mousePos.X);
			    glControlGrid.Invalidate();
		    }
		    else if (mousePos.X > glControlGrid.Width - 15 && mousePos.X < glControlGrid.Width)
		    {
			    timelineControl.MovePercent(0.015);
			    double maxScroll = hScrollBar1.Maximum + 1;
			    hScrollBar1.Value = Convert.ToInt32(maxScroll * timelineControl.StartPct);
			    CalcNewDragPosition(mousePos.X);
			    glControlGrid.Invalidate();
		    }
		    else if (mousePos.Y >= 0 && mousePos.Y < 15)
		    {
			    if (m_selectEndPropIdx > 0)
			    {
				    m_selectEndPropIdx--;
				    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
				    SetVScrollPosition();
				    glControlGrid.Invalidate();
			    }
		    }
		    else if (mousePos.Y > glControlGrid.Height - 15 && mousePos.Y < glControlGrid.Height)
		    {
			    int lastProp = PropCount() - 1;
			    if (m_selectEndPropIdx < lastProp)
			    {
				    m_selectEndPropIdx++;
				    ListBoxProps.SelectedIndex = m_selectEndPropIdx;
				    SetVScrollPosition();
				    glControlGrid.Invalidate();
			    }
		    }
	    }

	    private void glControlGrid_MouseEnter(object sender, EventArgs e)
	    {
		    // The counter is reset only when the tooltip is not showing.
		    if (!m_TooltipForm.Visible)
		    {
			    m_TooltipsCount = 0;	// otherwise tooltip might already be active
		    }
		    if (!this.timerGridTip.Enabled)
		    {
			    this.timerGridTip.Enabled = true;
		    }
	    }
	    private void glControlGrid_MouseLeave(object sender, EventArgs e)
	    {
		    // Leave counts as a real exit only when the pointer is outside the client rectangle.
		    // Otherwise the timeline marker, the tip timer and the row highlight stay.
		    bool contains = this.glControlGrid.ClientRectangle.Contains(this.glControlGrid.PointToClient(MousePosition));

		    if (!contains)
		    {
			    HideTimelineMarker();
			    timerGridTip.Enabled = false;
		    }
		    if (m_TooltipsEnabled)
		    {
			    // The tooltip closes on any Leave when close-on-mouseover is set, and otherwise
			    // only on a real exit.
			    if (m_TooltipsCloseOnMouseover || !contains)
			    {
				    HideTooltip();
			    }
		    }
		    if (!contains)
		    {
			    this.ListBoxProps.SelectedIndex = -1;
		    }
		    // Any drag in progress is cancelled on Leave, even when the pointer is still inside.
		    if (DraggingSelection || DraggingTimingMark)
		    {
			    DraggingSelection = false;
			    DraggingTimingMark = false;
			    this.glControlGrid.Invalidate();
		    }
	    }
	    private void glControlGrid_MouseUp(object sender, MouseEventArgs e)
	    {
		    // Ends selection dragging, and with it the scroll timer, for every button.
		    DraggingSelection = false;
		    if (e.Button != MouseButtons.Left)
		    {
			    return;	// the right button opens the grid's menu; only a left press picks cells
		    }
		    if (DraggingTimingMark)
		    {
			    DraggingTimingMark = false;
			    int mouseToCSec = timelineControl.Pixel2Centisecond(e.X);
			    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;

			    if (toolbarSel < 0 || m_seq == null || !m_seq.IsLoaded)
			    {
				    return;
			    }

			    var timing = m_seq.TimingGrid(toolbarSel);
			    // Finds the mark nearest the time where the drag started, then asks m_seq to move
			    // it to the drop time. If the grid or sequence is unavailable, the method returns
			    // before the repaint below.
			    int timingIdx = timing.FindClosestTimingIndex(m_TimingMarkDragStart, m_seq.TotalCentiseconds);

			    // MoveTimingMark returning false leads to the warning below, and the selection is
			    // left unchanged.
			    if (m_seq.MoveTimingMark(toolbarSel, timingIdx, mouseToCSec))
			    {
				    ClearSelection();
			    }
			    else
			    {
				    MessageBox.Show(this, "Cannot move one timing mark over another one", "Timing Mark Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			    }
		    }
		    else if (toolStripRadioButtonOff.Checked)
		    {
			    // Each intensity tool passes a start and an end intensity, as the fades show:
			    // FadeUp passes 0 then MaxIntensity.
			    AddEffect(0, 0);
		    }
		    else if (toolStripRadioButtonOn.Checked)
		    {
			    AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity);
		    }
		    else if (toolStripRadioButtonFadeUp.Checked)
		    {
			    AddEffect(0, SequenceClass.MaxIntensity);
		    }
		    else if (toolStripRadioButtonFadeDown.Checked)
		    {
			    AddEffect(SequenceClass.MaxIntensity, 0);
		    }
		    else if (toolStripRadioButtonSelect.Checked)
		    {
			    PlaySelection();
		    }
		    this.glControlGrid.Invalidate();
	    }

	    private void PlaySelection()
	    {
		    // Playback is stopped before a new play item is set.
		    StopPlayback();
		    string effectString;
		    int startCentisecond;
		    int endCentisecond;
		    int startPropIdx;
		    int endPropIdx;
		    OrderSelectionParms(out startCentisecond, out endCentisecond, out startPropIdx, out endPropIdx);

		    if (startPropIdx < 0 || (startPropIdx != endPropIdx))	// multiple prop moves not currently endorsed
		    {
			    return;
		    }
		    // Only SeqEventCollectionPE rows can be played.
		    var propsGroup = ListBoxProps.Items[startPropIdx] as SeqEventCollectionPE;
		    if (propsGroup == null)
		    {
			    return;
		    }
		    int computedCSec;
		    int computedEndCSec;
		    if (propsGroup.GetEffectBoundary(startCentisecond, endCentisecond, out effectString, out computedCSec, out computedEndCSec))
		    {
			    // The duration is in timer ticks. Example: a 500-centisecond effect boundary with
			    // a TimerCSec of 5 gives 100.
			    SetCurrentEffect(propsGroup.PropOrGroup, effectString, (computedEndCSec - computedCSec) / EffectBaseClass.TimerCSec);
			    PlayItem = m_CurrentEffect;
			    // Clearing m_LastPlayItem and setting PlayItem to m_CurrentEffect hands the
			    // selected effect over to playback.
			    m_LastPlayItem = null;
		    }
	    }
	    public void UpdateCurrentEffect(string effectString, long newDuration)
	    {
		    m_CurrentEffectString = effectString;
		    // The parameters are parsed even for an empty string, before the label is updated.
		    m_CurrentEffect.String2Parms(effectString, 0, newDuration);

			if (string.IsNullOrEmpty(effectString))
		    {
			    this.toolStripLabelEffectDescription.Text = "No Effect Selected";
			    return;
		    }
		    string propString = m_CurrentEffect.PropOrGroup == null ? string.Empty : " on " + m_CurrentEffect.PropOrGroup.Name;
		    string favName = m_EffectDialog.GetFavName(effectString);
		    // A favourite name, when GetFavName returns one, is shown instead of the effect's
		    // ShortName. " on " and the prop name follow when a prop is set.
		    string effectName = string.IsNullOrEmpty(favName) ? m_CurrentEffect.ShortName() : "Fav: " + favName;
		    this.toolStripLabelEffectDescription.Text = effectName + propString;
		    // Restart runs only for a non-empty effect string.
		    m_CurrentEffect.Restart();
	    }
	    public void SetCurrentEffect(IPropOrGroup prop, string effectString, long newDuration)
	    {
		    // The prop must be assigned first, because UpdateCurrentEffect reads it for the label.
		    m_CurrentEffect.PropOrGroup = prop;
		    UpdateCurrentEffect(effectString, newDuration);
	    }
	    private bool FindFirstSelectedEffect(ref string effect, ref int duration)
	    {
		    int toolbarSel = toolStripComboBoxTimingGrid.SelectedIndex;
		    if (toolbarSel < 0 || m_seq == null || !m_seq.IsLoaded)
		    {
			    return false;
		    }

		    if (!SelectionIsValid())    // must have one and only one row
		    {
			    return false;
		    }
		    int startCentisecond;
		    int endCentisecond;
		    int startPropIdx;
		    int endPropIdx;
		    OrderSelectionParms(out startCentisecond, out endCentisecond, out startPropIdx, out endPropIdx);

		    bool foundEffect = false;
		    // Rows are scanned from startPropIdx to endPropIdx and the scan stops at the first row
		    // whose FindFirstEffect reports an effect. Rows that are not SeqEventCollectionPE are
		    // skipped.
		    for (int idx = startPropIdx; idx <= endPropIdx && !foundEffect; ++idx)
		    {
			    var propsGroup = ListBoxProps.Items[idx] as SeqEventCollectionPE;
			    if (propsGroup != null)
			    {
				    foundEffect = propsGroup.FindFirstEffect(startCentisecond, endCentisecond, ref effect, ref duration);
			    }
		    }
		    return foundEffect;
	    }
	}
}
