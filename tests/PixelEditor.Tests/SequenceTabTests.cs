/*
 * Drives the sequence tab through the main window with xUnit, reaching private fields, handlers
 * and properties by reflection. The constructor points PIXELEDITOR_DATA at a fresh temporary
 * folder, creates the form, puts one preview with three props into SharedObjects and opens a new
 * sequence. The tests then act through mouse handlers, ProcessKey and tool strip clicks. They read
 * results back through the helpers below. Dispose closes the form, empties SharedObjects and
 * restores the variable. Each test therefore starts from the same fresh sequence.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using Xunit;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.UserControls;

namespace PixelEditor.Tests
{
    /// <summary>
    /// The sequence tab's jobs, on a new animation sequence (one minute, 0.10 s fixed grid and a
    /// freeform grid, preview "Yard" with three props) opened by the main window's File > New.
    /// </summary>
    [Collection("SharedObjects")]
    public class SequenceTabTests : IDisposable
    {
        /// <summary>
        /// Field, method and property lookups take public and non-public instance members alike,
        /// because most of the tab's state and handlers are private.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Temporary data folder for this test instance; Dispose deletes it recursively, so
        /// anything a test saves there, such as Views.las, goes with it.
        /// </summary>
        private readonly string m_data;
        /// <summary>
        /// The variable's value before the test, possibly null, which Dispose writes back so one
        /// test's folder does not leak into the next.
        /// </summary>
        private readonly string m_oldData;
        private readonly Form1 m_form;
        private readonly PE_SequenceTab_Control m_tab;

        public SequenceTabTests()
        {
            // Captured before the set below so Dispose can put it back.
            m_oldData = Environment.GetEnvironmentVariable("PIXELEDITOR_DATA");
            m_data = Path.Combine(Path.GetTempPath(), "pe-tab-" + Guid.NewGuid().ToString("N"));
            // Set before Form1 is constructed so the form takes its data from the empty temporary
            // folder.
            Environment.SetEnvironmentVariable("PIXELEDITOR_DATA", m_data);
            m_form = new Form1();
            m_form.Show();
            Ui.Pump();
            Ui.HideOpenForms(m_form);
            // Cleared so only the "Yard" preview built below is on offer when the new sequence is
            // made.
            SharedObjects.previews.Clear();
            var yard = new PreviewClass { Name = "Yard" };
            foreach (string name in new[] { "Arch", "Tree", "Roof" })
            {
                yard.props.Add(new PropClass { Name = name });
            }
            SharedObjects.previews.Add(yard);
            // The reply function ticks checkBoxFreeform in the new-sequence dialog before
            // answering OK; that gives the sequence its second, freeform timing grid at index 1
            // next to the fixed 0.10 s grid at index 0.
            Ui.Answer(() => Call(m_form, "newAnimationSequenceToolStripMenuItem_Click", null, EventArgs.Empty), (Func<Form, string>)(f =>
            {
                ((CheckBox)f.Controls.Find("checkBoxFreeform", true)[0]).Checked = true;
                return "OK";
            }));
            // Read only after File > New, since that is where the form creates the sequence tab
            // control.
            m_tab = Get<PE_SequenceTab_Control>(m_form, "CurrentSeqTabCtl");
            Ui.Pump(200);
        }

        public void Dispose()
        {
            // The close is answered "No", so closing does not leave the test waiting on a prompt.
            Ui.Answer(() => m_form.Close(), "No");
            m_form.Dispose();
            SharedObjects.previews.Clear();
            Environment.SetEnvironmentVariable("PIXELEDITOR_DATA", m_oldData);
            // Deleted last, after the form is disposed and the variable restored.
            Directory.Delete(m_data, true);
        }

        /// <summary>
        /// Reads a field by name; a wrong name makes GetField return null and the call throws
        /// NullReferenceException rather than giving a default.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Invokes the first method with that name and parameter count, so overloads are told apart
        /// by count alone; with no match, First throws. Passing null and EventArgs.Empty fills a
        /// handler's sender and e slots.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        /// <summary>
        /// Shorthand for reading a field of the sequence tab control.
        /// </summary>
        private T C<T>(string name)
        {
            return Get<T>(m_tab, name);
        }

        private SequenceClass Seq
        {
            // The tab's sequence, fetched anew on each read so a replaced sequence is always seen.
            get { return C<SequenceClass>("m_seq"); }
        }

        private ListBox Rows
        {
            // The prop list; its items are the rows' event collections and its ItemHeight maps a
            // row to a y position in the grid.
            get { return C<ListBox>("ListBoxProps"); }
        }

        private string PlayState
        {
            // Read through ToString, so tests compare the play state as "Playing", "Paused" or
            // "Stopped".
            get { return m_tab.GetType().GetProperty("PlayState", Any).GetValue(m_tab).ToString(); }
        }

        /// <summary>The selection as "start..end rows first..last", ordered.</summary>
        private string Selection
        {
            get
            {
                // Passed as the whole params array, so the method's four out values are copied
                // back into it by reflection and read from args afterwards.
                var args = new object[4];
                Call(m_tab, "OrderSelectionParms", args);
                return args[0] + ".." + args[1] + " rows " + args[2] + ".." + args[3];
            }
        }

        /// <summary>
        /// Calls a grid mouse handler directly at x and five pixels into the given row. The real
        /// cursor is placed on the same point and the row is selected in the list first, so they
        /// agree with the event. At one pixel a centisecond, x 55 falls in the 50..60 cell.
        /// </summary>
        private void Mouse(string handler, MouseButtons button, int x, int row)
        {
            Control grid = C<Control>("glControlGrid");
            // For row 1 with an ItemHeight of 20 the point is y 25, well inside the row rather
            // than on its border.
            var pt = new Point(x, row * Rows.ItemHeight + 5);
            Cursor.Position = grid.PointToScreen(pt);
            Rows.SelectedIndex = row;
            Call(m_tab, handler, grid, new MouseEventArgs(button, 1, pt.X, pt.Y, 0));
        }

        /// <summary>Presses the left button at x on a row, drags to x2 on row2 and lets go.</summary>
        private void Drag(int x, int row, int x2, int row2)
        {
            // Down, move and up use the same button; a Drag with x equal to x2 and row equal to
            // row2 is a plain click on one cell.
            Mouse("glControlGrid_MouseDown", MouseButtons.Left, x, row);
            Mouse("glControlGrid_MouseMove", MouseButtons.Left, x2, row2);
            Mouse("glControlGrid_MouseUp", MouseButtons.Left, x2, row2);
        }

        private void Click(string item)
        {
            // PerformClick runs the item's click handling, including any mode grouping tied to it.
            C<ToolStripItem>(item).PerformClick();
        }

        /// <summary>The event of a row that covers the centisecond, as "start-end si-ei effect".</summary>
        private string EventAt(int row, int cs)
        {
            // Each row item is the event collection of one prop.
            var events = (SeqEventCollectionBase)Rows.Items[row];
            for (int i = 0; i < events.EventCount; i++)
            {
                int s, e, si, ei;
                string effect;
                events.GetEvent(i, out s, out e, out si, out ei, out effect);
                // The centisecond must lie in the half-open range from s to e, and events with
                // both intensities 0 are skipped. So a cell turned Off reads as null, like an
                // empty cell.
                if (s <= cs && cs < e && (si > 0 || ei > 0))
                {
                    return s + "-" + e + " " + si + "-" + ei + " " + effect;
                }
            }
            return null;
        }

        /// <summary>How many pixels of the main window's left view show red.</summary>
        private int RedInLeftView()
        {
            // The main window's OpenGL view, which shows the current prop's effect thumbnails.
            var gl = Get<OpenTK.GLControl>(m_form, "glControl1");
            gl.MakeCurrent();
            // Reads the front buffer, which holds what was last shown on screen, not a half-drawn
            // back buffer.
            GL.ReadBuffer(ReadBufferMode.Front);
            // With pack alignment 1 each row is exactly Width * 3 bytes, matching the array below;
            // the default alignment of 4 could pad rows and overrun it.
            GL.PixelStore(PixelStoreParameter.PackAlignment, 1);
            var rgb = new byte[gl.Width * gl.Height * 3];
            GL.ReadPixels(0, 0, gl.Width, gl.Height, OpenTK.Graphics.OpenGL.PixelFormat.Rgb, PixelType.UnsignedByte, rgb);
            // A pixel counts as red when R > 200 and G and B are both below 60, so shading and
            // antialiasing still count.
            return Enumerable.Range(0, rgb.Length / 3).Count(i => rgb[3 * i] > 200 && rgb[3 * i + 1] < 60 && rgb[3 * i + 2] < 60);
        }

        private void WaitForIntensities()
        {
            // Polls up to 100 times with 50 ms pumps, about five seconds, for the intensity data
            // to be built; playback tests need it.
            for (int i = 0; i < 100 && Seq.IntensityDataState != IntensityDataStateEnum.Good; i++)
            {
                Ui.Pump(50);
            }
            Assert.Equal(IntensityDataStateEnum.Good, Seq.IntensityDataState);
        }

        [Fact]
        public void NewAnimationShowsItsPropsTimingGridsAndTimeline()
        {
            Assert.Equal(new[] { "Arch", "Tree", "Roof" }, Rows.Items.Cast<object>().Select(r => r.ToString()));
            var grids = C<ToolStripComboBox>("toolStripComboBoxTimingGrid");
            Assert.Equal(2, grids.Items.Count);
            Assert.Equal(0, grids.SelectedIndex);
            // One minute is 6000 centiseconds; at 10 cs a mark the fixed grid has 6000 / 10 = 600
            // marks.
            Assert.Equal(600, Seq.TimingCount(0));
            var timeline = C<TimelineControl>("timelineControl");
            Assert.Equal(6000, timeline.TotalCentiseconds);
            // At the starting zoom one centisecond is one pixel; the mouse x values in the tests
            // rely on this.
            Assert.Equal(100, timeline.Centisecond2Pixel(100));

            // Sequence > Waveform > Medium: the timeline grows and the prop list keeps in line
            Call(m_form, "mediumToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Pump();
            // Medium is waveform size 2, the third of hide, small, medium and large checked below.
            Assert.Equal(2, m_tab.WaveformHeight);
            Assert.True(timeline.Height > 22);
            // The props header and the list panel are resized to match the timeline and grid, so
            // list rows stay level with grid rows.
            Assert.Equal(timeline.Height, C<Panel>("panelPropsHeader").Height);
            Assert.Equal(C<Control>("glControlGrid").Height, C<Panel>("panelList").Height);
            // The drop-down opening handler sets the check marks from the current size, so it must
            // run before they are read.
            Call(m_form, "sizeWaveformToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
            Assert.Equal(new[] { false, false, true, false },
                new[] { "hide", "small", "medium", "large" }.Select(n => Get<ToolStripMenuItem>(m_form, n + "ToolStripMenuItem").Checked));
            // Waveform > Hide: back to the ruler alone
            Call(m_form, "hideToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Pump();
            Assert.Equal(22, timeline.Height);
            Assert.Equal(22, C<Panel>("panelPropsHeader").Height);
        }

        [Fact]
        public void MouseAndKeysSelectCells()
        {
            // a press selects the cell under it, a drag snaps the end to the cells it reaches
            Drag(55, 0, 205, 1);
            Assert.Equal("50..210 rows 0..1", Selection);

            // Home goes to the first cell, 0..10, keeping row 1 only.
            m_tab.ProcessKey(Keys.Home);
            Assert.Equal("0..10 rows 1..1", Selection);
            m_tab.ProcessKey(Keys.Right);
            Assert.Equal("10..20 rows 1..1", Selection);
            m_tab.ProcessKey(Keys.Right | Keys.Shift);
            Assert.Equal("10..30 rows 1..1", Selection);
            // Up keeps only the last cell, 20..30, and moves to row 0.
            m_tab.ProcessKey(Keys.Up);
            Assert.Equal("20..30 rows 0..0", Selection);
            // R widens the selection to the whole row, 0..6000; C below widens it to all three
            // rows.
            m_tab.ProcessKey(Keys.R);
            Assert.Equal("0..6000 rows 0..0", Selection);
            m_tab.ProcessKey(Keys.C);
            Assert.Equal("0..6000 rows 0..2", Selection);
            // ProcessKey returns false for a key it does not handle.
            Assert.False(m_tab.ProcessKey(Keys.Q));
        }

        [Fact]
        public void ModeButtonsAreOneGroupAndSetTheCellsTheyRelease()
        {
            // Sets the current effect directly, bypassing the effect dialog.
            Call(m_tab, "PlayEffect", "Solid,C1=FF0000");
            Click("toolStripRadioButtonOn");
            // Clicking On leaves it the only checked one of the five mode buttons.
            Assert.Equal(new[] { false, true, false, false, false },
                new[] { "Off", "On", "FadeUp", "FadeDown", "Select" }.Select(n => C<ToolStripButton>("toolStripRadioButton" + n).Checked));
            Drag(5, 0, 5, 0);
            // On sets the released cell 0..10 to full intensity at both ends.
            Assert.Equal("0-10 100-100 Solid,C1=FF0000", EventAt(0, 5));

            Click("toolStripRadioButtonFadeUp");
            Drag(15, 0, 15, 0);
            // Fade up runs from 0 to 100 over cell 10..20; fade down below runs from 100 to 0 over
            // 20..30.
            Assert.Equal("10-20 0-100 Solid,C1=FF0000", EventAt(0, 15));
            Click("toolStripRadioButtonFadeDown");
            Drag(25, 0, 25, 0);
            Assert.Equal("20-30 100-0 Solid,C1=FF0000", EventAt(0, 25));
            Click("toolStripRadioButtonOff");
            Drag(5, 0, 5, 0);
            // Off writes zero intensity, which EventAt reads as no event.
            Assert.Null(EventAt(0, 5));
            Assert.False(C<ToolStripButton>("toolStripRadioButtonOn").Checked);

            // a right-click opens the grid's menu and leaves the selection's cells alone
            Click("toolStripRadioButtonOn");
            Drag(5, 0, 5, 0);
            Click("toolStripRadioButtonOff");
            // Off is checked, yet the right-click on row 2 does not clear cell 0..10 on row 0.
            Mouse("glControlGrid_MouseDown", MouseButtons.Right, 305, 2);
            Mouse("glControlGrid_MouseUp", MouseButtons.Right, 305, 2);
            Assert.Equal("0-10 100-100 Solid,C1=FF0000", EventAt(0, 5));

            // without an effect, On refuses
            Call(m_tab, "UpdateCurrentEffect", "", 0L);
            Click("toolStripRadioButtonOn");
            // The message box is answered OK; the texts shown are returned and checked, and the
            // cell stays empty.
            var shown = Ui.Answer(() => Drag(45, 1, 45, 1), "OK");
            Assert.Contains("You must choose an effect first by clicking on the Effect button.", shown);
            Assert.Null(EventAt(1, 45));
        }

        [Fact]
        public void LeftViewShowsTheCurrentPropsEffectsToCopy()
        {
            // Effect... OK picks Solid red on Arch: the left view has no thumbnail yet
            Ui.Answer(() => Click("buttonEffect"), "OK");
            Ui.Pump();
            Assert.Equal(0, RedInLeftView());
            // On and a drag over Arch's cells from 0:01 to 0:03 add its thumbnail
            Click("toolStripRadioButtonOn");
            // The drag from 105 to 295 covers cells 100..300 of Arch, one to three seconds.
            Drag(105, 0, 295, 0);
            // Pumped so the left view redraws before its pixels are read.
            Ui.Pump(300);
            Assert.True(RedInLeftView() > 0);

            // right-click on the thumbnail > Copy
            Call(m_form, "glControl1_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Get<ContextMenuStrip>(m_form, "contextMenuStrip1").Close();
            Call(m_form, "copyToolStripMenuItem1_Click", null, EventArgs.Empty);
            // The thumbnail's copy is the effect string with a prefix.
            Assert.Equal("00^Solid,C1=FF0000", Clipboard.GetText());
        }

        [Fact]
        public void CutCopyAndPasteGoThroughTheClipboard()
        {
            Call(m_tab, "PlayEffect", "Solid,C1=00FF00");
            Drag(5, 0, 5, 0);
            // N sets the selected cell on, as the pasted 100-100 below shows, and Ctrl+C copies
            // it.
            m_tab.ProcessKey(Keys.N);
            Drag(5, 0, 5, 0);
            m_tab.ProcessKey(Keys.C | Keys.Control);
            Drag(35, 2, 35, 2);
            // The one-cell clip pastes to where the selection now starts, 30..40 on row 2.
            m_tab.ProcessKey(Keys.V | Keys.Control);
            Assert.Equal("30-40 100-100 Solid,C1=00FF00", EventAt(2, 35));

            Drag(5, 0, 5, 0);
            Click("cutToolStripButton");
            Assert.Null(EventAt(0, 5));
            Drag(55, 1, 55, 1);
            // The split button's own part pastes in the current mode, like Ctrl+V.
            C<ToolStripSplitButton>("toolStripSplitButtonPaste").PerformButtonClick();
            Assert.Equal("50-60 100-100 Solid,C1=00FF00", EventAt(1, 55));

            // the paste modes exclude each other
            Click("toolStripMenuItemRepeatToFit");
            Assert.Equal(new[] { false, false, false, true },
                new[] { "PasteByCell", "PasteByTime", "StretchToFit", "RepeatToFit" }.Select(n => C<ToolStripMenuItem>("toolStripMenuItem" + n).Checked));
            // The drag from 5 to 45 selects 0..50; repeat-to-fit fills it with the one-cell clip,
            // so the first and last cells both hold events.
            Drag(5, 0, 45, 0);
            m_tab.ProcessKey(Keys.V | Keys.Control);
            Assert.NotNull(EventAt(0, 5));
            Assert.NotNull(EventAt(0, 45));

            // a point selection, as Ctrl+click makes it, holds nothing to copy
            string copied = Clipboard.GetText();
            foreach (string end in new[] { "m_selectStartTime", "m_selectEndTime" })
            {
                // Start and end both 25 give an empty selection with no cell in it.
                m_tab.GetType().GetField(end, Any).SetValue(m_tab, 25);
            }
            m_tab.ProcessKey(Keys.C | Keys.Control);
            // Copying it leaves the clipboard text as it was.
            Assert.Equal(copied, Clipboard.GetText());
        }

        [Fact]
        public void UndoAndRedoRevertAndRepeatAnEdit()
        {
            const string FadeUp = "10-20 0-100 Solid,C1=0000FF";
            Call(m_tab, "PlayEffect", "Solid,C1=0000FF");
            // Selects cell 10..20 on rows 0 and 1; U fades both rows up.
            Drag(15, 0, 15, 1);
            m_tab.ProcessKey(Keys.U);
            Assert.Equal(FadeUp, EventAt(1, 15));
            m_tab.ProcessKey(Keys.Z | Keys.Control);
            Assert.Null(EventAt(1, 15));
            Click("toolStripButtonRedo");
            Assert.Equal(FadeUp, EventAt(1, 15));

            // a cut of two rows is one step; a new edit drops the steps left to redo
            Click("cutToolStripButton");
            Assert.Null(EventAt(0, 15));
            Click("toolStripButtonUndo");
            Assert.Equal(new[] { FadeUp, FadeUp }, new[] { EventAt(0, 15), EventAt(1, 15) });
            Drag(55, 2, 55, 2);
            // A new edit on row 2 drops the redo steps, so the redo after it does not repeat the
            // cut.
            m_tab.ProcessKey(Keys.N);
            Click("toolStripButtonRedo");
            Assert.Equal(new[] { FadeUp, FadeUp }, new[] { EventAt(0, 15), EventAt(1, 15) });
        }

        [Fact]
        public void PlayAndPauseMoveThePlaybackMarker()
        {
            WaitForIntensities();
            Click("toolStripButtonPlayAll");
            Assert.Equal("Playing", PlayState);
            Assert.True(C<ToolStripButton>("toolStripButtonPause").Enabled);
            // Half a second of pumping lets the play timer advance the tick.
            Ui.Pump(500);
            int tick = C<int>("m_CurrentTick");
            Assert.True(tick > 0);

            Click("toolStripButtonPause");
            Assert.Equal("Paused", PlayState);
            tick = C<int>("m_CurrentTick");
            Ui.Pump(300);
            // While paused the tick stays put across 300 ms.
            Assert.Equal(tick, C<int>("m_CurrentTick"));

            // The same button resumes play.
            Click("toolStripButtonPause");
            Ui.Pump(300);
            Assert.True(C<int>("m_CurrentTick") > tick);

            Click("stopToolStripMenuItem");
            Assert.Equal("Stopped", PlayState);
            // Stopping disables Pause again.
            Assert.False(C<ToolStripButton>("toolStripButtonPause").Enabled);
        }

        [Fact]
        public void TimingMarksAreAddedDeletedLockedAndDragged()
        {
            var grids = C<ToolStripComboBox>("toolStripComboBoxTimingGrid");
            // Index 1 is the freeform grid that the new-sequence dialog added.
            grids.SelectedIndex = 1;
            int marks = Seq.TimingCount(1);

            // A right press at 300 marks where the context menu's Add puts the new mark.
            Mouse("glControlGrid_MouseDown", MouseButtons.Right, 300, 0);
            Click("addToolStripMenuItem");
            Assert.Equal(marks + 1, Seq.TimingCount(1));
            // 350 falls in the span of mark 1, which starts at 300, so the new mark comes right
            // after mark 0.
            Assert.Equal(1, Seq.FindTimingIndex(1, 350));
            Assert.Equal(300, Seq.StartCentisecond(1, 1));

            // drag the mark from 300 to 400 (GL draws the line at x 300 on pixel 299)
            Ui.Pump(200);
            // Pumped first so the grid has drawn the mark before the press looks for it at pixel
            // 299.
            Mouse("glControlGrid_MouseDown", MouseButtons.Left, 299, 0);
            Mouse("glControlGrid_MouseUp", MouseButtons.Left, 400, 0);
            Assert.Equal(400, Seq.StartCentisecond(1, 1));

            // locked marks can't be added, deleted or dragged
            Click("lockTimingsToolStripMenuItem");
            Assert.True(m_tab.TimingMarksLocked);
            Call(m_tab, "timingMarkToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
            Assert.False(C<ToolStripMenuItem>("addToolStripMenuItem").Enabled);
            Assert.False(C<ToolStripMenuItem>("deleteToolStripMenuItem").Enabled);
            Ui.Pump(200);
            // Locked, the same drag from the mark's line leaves it at 400.
            Mouse("glControlGrid_MouseDown", MouseButtons.Left, 399, 0);
            Mouse("glControlGrid_MouseUp", MouseButtons.Left, 500, 0);
            Assert.Equal(400, Seq.StartCentisecond(1, 1));

            // The grid button's drop-down handler runs first so the second lock item's state is
            // current when clicked.
            Call(m_tab, "toolStripSplitButtonTimingGrid_DropDownOpening", null, EventArgs.Empty);
            Click("lockTimingsToolStripMenuItem1");
            Assert.False(m_tab.TimingMarksLocked);
            // The right press on the mark at 400 picks it for Delete, bringing the count back.
            Mouse("glControlGrid_MouseDown", MouseButtons.Right, 400, 0);
            Call(m_tab, "timingMarkToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
            Click("deleteToolStripMenuItem");
            Assert.Equal(marks, Seq.TimingCount(1));
        }

        [Fact]
        public void PropViewsKeepAndUpdateTheirRowSets()
        {
            var views = C<ToolStripComboBox>("toolStripComboBoxPropView");
            string path = Path.Combine(m_data, "Views.las");
            // Saved first so UnsavedChanges below can only come from adding the view.
            Seq.Save(path);
            // Rank 0 leaves Tree out of the view made next; the name dialog is answered with "No
            // tree".
            Seq.SeqPropList.First(sp => sp.PropOrGroup.Name == "Tree").Rank = 0;
            Ui.Answer(() => Click("addViewToolStripMenuItem"), (Func<Form, string>)(f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "No tree";
                return "OK";
            }));
            Assert.Equal("No tree", views.SelectedItem);
            Assert.True(Seq.UnsavedChanges);

            // Index 0 is the default view, which always shows all three props.
            views.SelectedIndex = 0;
            Assert.Equal(3, Rows.Items.Count);
            views.SelectedItem = "No tree";
            Assert.Equal(new[] { "Arch", "Roof" }, Rows.Items.Cast<object>().Select(r => r.ToString()));

            // Update View keeps the rows now shown; the default view can't be updated
            Seq.SeqPropList.First(sp => sp.PropOrGroup.Name == "Roof").Rank = 0;
            Click("updateViewToolStripMenuItem");
            views.SelectedIndex = 0;
            // On the default view, Update View refuses with a message box.
            var shown = Ui.Answer(() => Click("updateViewToolStripMenuItem"), "OK");
            Assert.Equal(new[] { "Cannot update the default prop view" }, shown);
            views.SelectedItem = "No tree";
            Assert.Equal(new[] { "Arch" }, Rows.Items.Cast<object>().Select(r => r.ToString()));

            Seq.Save(path);
            // Deleting the selected view leaves only the default one and marks the sequence
            // changed.
            Click("deleteViewToolStripMenuItem");
            Assert.Equal(new object[] { views.Items[0] }, views.Items.Cast<object>());
            Assert.True(Seq.UnsavedChanges);
        }

        [Fact]
        public void SelectEffectTakesTheEffectUnderTheSelection()
        {
            Call(m_tab, "PlayEffect", "Solid,C1=FF0000");
            Click("toolStripRadioButtonOn");
            // Puts a red event over 100..300 on Arch, then sets a green current effect under
            // Select mode.
            Drag(105, 0, 295, 0);
            Click("toolStripRadioButtonSelect");
            Call(m_tab, "PlayEffect", "Solid,C1=00FF00");

            // A click at 205 is inside that event; Select Effect widens the selection to it and
            // makes red current.
            Drag(205, 0, 205, 0);
            Click("toolStripMenuItemSelectEffect");
            Assert.Equal("100..300 rows 0..0", Selection);
            Assert.Equal("Solid,C1=FF0000", C<string>("m_CurrentEffectString"));
            var description = C<ToolStripLabel>("toolStripLabelEffectDescription");
            Assert.EndsWith(" on Arch", description.Text);

            // nothing under the selection: no effect
            Drag(405, 0, 405, 0);
            Click("toolStripMenuItemSelectEffect");
            Assert.Equal("No Effect Selected", description.Text);

            // a double-click at the grid's right edge edits that effect alone: the drag it starts
            // does not scroll on while the effect dialog is open
            int edge = C<Control>("glControlGrid").Width - 5, cell = edge / 10 * 10;
            var arch = (SeqEventCollectionPE)Rows.Items[0];
            // A red event in the edge cell and a blue one in the next cell, past the grid's right
            // edge.
            arch.Add(cell, cell + 10, 100, 100, "Solid,C1=FF0000");
            arch.Add(cell + 10, cell + 20, 100, 100, "Solid,C1=0000FF");
            Drag(edge, 0, edge, 0);
            Mouse("glControlGrid_MouseDown", MouseButtons.Left, edge, 0);
            // The dialog stays open 500 ms before OK; then the press's drag is released and the
            // blue cell must be untouched.
            Ui.Answer(() => Call(m_tab, "glControlGrid_DoubleClick", null, EventArgs.Empty), (Func<Form, string>)(f =>
            {
                Ui.Pump(500);
                return "OK";
            }));
            Mouse("glControlGrid_MouseUp", MouseButtons.Left, edge, 0);
            Assert.Equal((cell + 10) + "-" + (cell + 20) + " 100-100 Solid,C1=0000FF", EventAt(0, cell + 15));
        }

        [Fact]
        public void PlayFromHereToHereAndVisiblePlayTheirRange()
        {
            WaitForIntensities();
            // scrolled to the middle: 30 s on, at 1 px a centisecond; 5 cs a tick
            var scroll = C<HScrollBar>("hScrollBar1");
            // Scrolls halfway, to 30 s; at 5 cs a tick that is tick 600, and the sequence end of
            // 6000 cs is tick 1200.
            Call(m_tab, "hScrollBar1_Scroll", scroll, new ScrollEventArgs(ScrollEventType.ThumbPosition, 50000));
            // The last visible tick: 3000 cs plus the timeline width, one pixel a centisecond,
            // over 5 cs a tick; for a width of 800, that is 760.
            int end = (3000 + C<TimelineControl>("timelineControl").Width) / 5;
            Func<string, string> played = item =>
            {
                // Stopping first makes each play start from its own range.
                Click("stopToolStripMenuItem");
                Click(item);
                return C<int>("m_CurrentTick") + ".." + C<int>("m_EndTick");
            };

            Assert.Equal("600..1200", played("toolStripButtonPlayFromHere"));
            Assert.Equal("0.." + end, played("toolStripButtonPlayToHere"));
            Assert.Equal("600.." + end, played("toolStripButtonPlayVisible"));
            // the grid's Play Visible plays the selected row's prop alone
            Rows.SelectedIndex = 1;
            Assert.Equal("600.." + end, played("playVisibleToolStripMenuItem"));
            Assert.Equal("Tree", m_tab.PlayItem.PropOrGroup.Name);
            Click("stopToolStripMenuItem");
        }

        [Fact]
        public void AssignPreviewShowsTheNewPreviewsRows()
        {
            var porch = new PreviewClass { Name = "Porch" };
            porch.props.Add(new PropClass { Name = "Door" });
            SharedObjects.previews.Add(porch);
            Action assign = () => Call(m_form, "assignPreviewToSequenceToolStripMenuItem_Click", null, EventArgs.Empty);

            // Cancel leaves the sequence on Yard with its three rows.
            Ui.Answer(assign, "Cancel");
            Assert.Equal(3, Rows.Items.Count);
            Ui.Answer(assign, (Func<Form, string>)(f =>
            {
                ((ListBox)f.Controls.Find("listBoxPreviews", true)[0]).SelectedItem = "Porch";
                return "OK";
            }));
            Assert.Equal(new[] { "Door" }, Rows.Items.Cast<object>().Select(r => r.ToString()));
            Assert.Equal("Porch", Seq.Preview.Name);
        }

        [Fact]
        public void PreviewInformationAndFileReferencesListThePropsAndFiles()
        {
            string picture = Path.Combine(m_data, "house.png");
            // An empty file is enough for the background reference to be listed as found.
            File.WriteAllText(picture, "");
            Seq.Preview.BackgroundFile = picture;
            // Each list view row is turned into its cells' texts joined with "|".
            Func<Form, string, string[]> rows = (f, list) => ((ListView)f.Controls.Find(list, true)[0]).Items.Cast<ListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray();
            string summary = null;
            string[] props = null, files = null;

            // Both menu items open a dialog in turn; the first reply reads the information dialog,
            // the second the file references dialog.
            Ui.Answer(() =>
            {
                Call(m_form, "previewInformationToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(m_form, "fileReferencesToolStripMenuItem_Click", null, EventArgs.Empty);
            }, (Func<Form, string>)(f =>
            {
                summary = f.Controls.Find("labelSummary", true)[0].Text;
                props = rows(f, "listViewProps");
                return "OK";
            }), (Func<Form, string>)(f =>
            {
                files = rows(f, "listViewFiles");
                return "OK";
            }));

            Assert.Contains("Preview: Yard\r\nBackground image: " + picture, summary);
            Assert.Equal(new[] { "Arch", "Tree", "Roof" }, props.Select(r => r.Split('|')[0]));
            Assert.Equal(new[] { "Background picture|" + picture + "|Found" }, files);
        }

        [Fact]
        public void GridTipShowsAndHidesWithoutTakingTheKeyboard()
        {
            var grid = C<Control>("glControlGrid");
            var tip = C<ZenriVel.PixelEditor.Tabs.GridTooltipForm>("m_TooltipForm");
            // The click leaves the grid focused; the tip must never take that focus.
            Drag(55, 1, 55, 1);
            Assert.True(grid.Focused);

            // the mouse rests on Tree until the tip shows, then moves on
            for (int i = 0; i < 8; i++)
            {
                Call(m_tab, "timerGridTip_Tick", null, EventArgs.Empty);
            }
            Assert.True(tip.Visible);
            Assert.StartsWith("Tree", tip.TipText);
            Assert.True(grid.Focused);
            // A move to cell 80..90 on the same row and one more tick hide the tip.
            Mouse("glControlGrid_MouseMove", MouseButtons.None, 85, 1);
            Call(m_tab, "timerGridTip_Tick", null, EventArgs.Empty);
            Assert.False(tip.Visible);
            Assert.True(grid.Focused);
        }

        [Fact]
        public void ZoomChangesTheVisibleSpan()
        {
            var timeline = C<TimelineControl>("timelineControl");
            var scroll = C<HScrollBar>("hScrollBar1");
            int large = scroll.LargeChange;
            double span = timeline.VisiblePct;
            Click("toolStripButtonZoomIn");
            // Zoom in shows 90 % of the previous span, compared to six places; zoom out restores
            // it.
            Assert.Equal(span * 0.9, timeline.VisiblePct, 6);
            Assert.True(scroll.LargeChange < large);
            Click("toolStripButtonZoomOut");
            Assert.Equal(span, timeline.VisiblePct, 6);
            Assert.Equal(large, scroll.LargeChange);
        }

        [Fact]
        public void BrightnessMenuSetsThePlaybackBrightness()
        {
            Click("toolStripMenuItem50Pct");
            Assert.Equal(0.5f, Seq.PlaybackBrightness);
            // The drop-down opening handler sets the check marks, so only 50% is checked.
            Call(m_tab, "toolStripDropDownButtonBrightness_DropDownOpening", null, EventArgs.Empty);
            Assert.Equal(new[] { "50%" }, C<ToolStripDropDownButton>("toolStripDropDownButtonBrightness").DropDownItems
                .Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text));
        }
    }
}
