/*
 * Exercises the pixel editor's sequence model end to end: timing grids and their marks, the
 * unsaved-changes flag, saving and reopening, importing channels from an .lms file, editing and
 * pasting events, and the background intensity calculation. Each test builds a fresh
 * 1000-centisecond sequence on a shared preview. It edits one prop's first event track and reads
 * the track back as a compact string, so a whole track compares in one assertion. The constructor
 * must run before any sequence is created, because every sequence is created against that
 * preview's name. Files go to a per-instance temp folder that Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SuiteStandIn;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder, while the
    /// preview lives in a static collection shared by all.
    /// </summary>
    public class SequenceTests : IDisposable
    {
        private const string PreviewName = "SequenceTestsPreview";
        /// <summary>
        /// Effect string used as the default effect; the Events strings in the assertions end with
        /// it wherever that effect was set.
        /// </summary>
        private const string White = "Solid,C1=FFFFFF";
        /// <summary>
        /// Unique temp folder for this instance's files; created in the constructor and deleted
        /// with its contents in Dispose.
        /// </summary>
        private readonly string m_folder;

        public SequenceTests()
        {
            // The GUID in "N" format (32 hex digits, no hyphens) keeps concurrent or leftover runs
            // from sharing a folder.
            m_folder = Path.Combine(Path.GetTempPath(), "seqtests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
            // SharedObjects.previews outlives any one test, so the preview is added only the first
            // time; later instances reuse it rather than adding a second preview of the same name.
            if (SharedObjects.previews.FindByName(PreviewName) == null)
            {
                var preview = new PreviewClass { Name = PreviewName };
                // Line has 4 RGB nodes, so 4 × 3 = 12 channels, the count asserted after
                // calculation; its start channel on DMX network 1, unit 1, circuit 1 is what the
                // .lms test's channel on circuit 2 maps onto.
                preview.props.Add(new PropClass
                {
                    Name = "Line",
                    StringType = PropStringType.kRGB,
                    NodesPerString = 4,
                    StartChannel = new ChannelStruct { devtype = enumDeviceType.DMXEntec, netnum = 1, unitnum = 1, circuit = 1 }
                });
                // Other has no start channel set, so no imported channel lands on it; it serves as
                // the paste target.
                preview.props.Add(new PropClass { Name = "Other", StringType = PropStringType.kRGB, NodesPerString = 2 });
                // One single-colour traditional prop per type, named after the enum value so tests
                // can find them by ToString.
                foreach (PropTraditionalType type in new[] { PropTraditionalType.kNoChase, PropTraditionalType.kTwinkle })
                {
                    preview.props.Add(new PropClass { Name = type.ToString(), StringType = PropStringType.kTraditional, TraditionalType = type, TraditionalColorList = { Color.Red } });
                }
                SharedObjects.previews.Add(preview);
            }
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        /// <summary>A 10 s animation with, if asked, a fixed grid (grid 0) and a freeform grid (the last).</summary>
        private static SequenceClass NewSequence(int fixedCSec = 0)
        {
            // Passing null gives a sequence with no file yet; Create sets it up on the test
            // preview at 1000 centiseconds, and it starts out unsaved.
            var seq = new SequenceClass(null);
            seq.Create(PreviewName, 1000, "tester", fixedCSec, true, string.Empty);
            return seq;
        }

        private static SeqEventCollectionPE Row(SequenceClass seq, string prop = "Line")
        {
            // Single throws if the prop is missing or duplicated, failing the test at once; track
            // 0 is the only track the tests edit.
            return seq.SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == prop).GetEventTrackPE(0);
        }

        /// <summary>
        /// Renders a track as space-joined "start-end:startIntensity&gt;endIntensity effect" items,
        /// dropping the effect when it is empty; for example, an on event from 0 to 100 reads
        /// "0-100:100&gt;100 " followed by its effect.
        /// </summary>
        private static string Events(SeqEventCollectionBase row)
        {
            var parts = new List<string>();
            for (int i = 0; i < row.EventCount; i++)
            {
                int s, e, si, ei;
                string effect;
                row.GetEvent(i, out s, out e, out si, out ei, out effect);
                parts.Add(s + "-" + e + ":" + si + ">" + ei + (effect.Length > 0 ? " " + effect : ""));
            }
            return string.Join(" ", parts);
        }

        [Fact]
        public void TimingMarkRules()
        {
            // With a fixed grid requested, grid 0 is fixed and the freeform grid follows at index
            // 1.
            const int Fixed = 0, Free = 1;
            // A 100-centisecond fixed spacing over 1000 centiseconds yields the 10 fixed timings
            // checked at the end.
            var seq = NewSequence(100);
            // A new freeform grid holds a single mark at 0, so adding 300 and 600 gives the count
            // of 3.
            Assert.Equal(1, seq.TimingCount(Free));
            Assert.True(seq.AddTimingMark(Free, 300));
            Assert.False(seq.AddTimingMark(Free, 302));      // too close
            Assert.False(seq.AddTimingMark(Free, 998));      // too close to the end
            Assert.True(seq.AddTimingMark(Free, 600));
            Assert.Equal(3, seq.TimingCount(Free));

            // Index clamping: at or past the last interval the start is the sequence end.
            Assert.Equal(300, seq.StartCentisecond(Free, 1));
            // Marks are 0, 300 and 600, giving three intervals; index 3 is one past the last and 7
            // is far past, and both clamp to 1000. Interval 2 runs from 600 to the sequence end.
            Assert.Equal(1000, seq.StartCentisecond(Free, 3));
            Assert.Equal(1000, seq.StartCentisecond(Free, 7));
            Assert.Equal(1000, seq.EndCentisecond(Free, 2));
            int idx;
            bool exact;
            // 450 lies between 300 and 600: inside interval 1 and not on a mark.
            seq.FindTimingIndex(Free, 450, out idx, out exact);
            Assert.Equal(1, idx);
            Assert.False(exact);
            seq.FindTimingIndex(Free, 600, out idx, out exact);
            Assert.True(exact && idx == 2);
            // The sequence end counts as an exact hit at index 3, one past the last interval,
            // while the single-result overload two lines down reports 2, the last interval.
            seq.FindTimingIndex(Free, 1000, out idx, out exact);
            Assert.True(exact && idx == 3);
            Assert.Equal(2, seq.FindTimingIndex(Free, 1000));

            // Crossing a neighbour (or the end) is refused; within the neighbours the mark moves.
            Assert.False(seq.MoveTimingMark(Free, 1, 650));
            Assert.False(seq.MoveTimingMark(Free, 2, 1000));
            Assert.False(seq.MoveTimingMark(Free, 0, 50));
            // Dragging events with the timings moves event edges on the mark (and stretches those between).
            Row(seq).Add(300, 600, 100, 100, White);
            seq.DragEventsWithTimings = true;
            // The event 300-600 starts on mark 1, so with dragging on, moving the mark from 300 to
            // 400 moves the event start with it.
            Assert.True(seq.MoveTimingMark(Free, 1, 400));
            Assert.Equal("400-600:100>100 " + White, Events(Row(seq)));
            seq.DragEventsWithTimings = false;
            // With dragging off, the mark moves to 350 but the event stays at 400-600, so marks
            // and events part ways.
            Assert.True(seq.MoveTimingMark(Free, 1, 350));
            Assert.Equal("400-600:100>100 " + White, Events(Row(seq)));

            // Locked: nothing changes.
            seq.TimingMarksLocked = true;
            Assert.False(seq.AddTimingMark(Free, 800));
            Assert.False(seq.MoveTimingMark(Free, 1, 350));
            Assert.False(seq.DeleteTimingMark(Free, 360));
            seq.TimingMarksLocked = false;

            // Delete takes the nearer mark around the time.
            Assert.True(seq.DeleteTimingMark(Free, 580));
            Assert.Equal(new[] { 0, 350 }, new[] { seq.StartCentisecond(Free, 0), seq.StartCentisecond(Free, 1) });
            // The first delete near 10 succeeds; repeating the same delete is refused.
            Assert.True(seq.DeleteTimingMark(Free, 10));
            Assert.False(seq.DeleteTimingMark(Free, 10));

            // The fixed grid takes no marks and cannot be dragged.
            Assert.Equal(10, seq.TimingCount(Fixed));
            Assert.False(seq.CanInsertTiming(Fixed));
            Assert.False(seq.AddTimingMark(Fixed, 150));
            Assert.False(seq.TimingGrid(Fixed).CanDragTiming);
            Assert.False(seq.MoveTimingMark(Fixed, 1, 150));
        }

        [Fact]
        public void UnsavedFlagFollowsEditsAndSaves()
        {
            var seq = NewSequence();
            // Counts flips of UnsavedChanges. Save, add event, Save, add mark, Save and setting
            // DragEventsWithTimings each flip it, giving the 6 asserted below; the sequence is
            // already unsaved before subscribing, so its creation is not counted.
            int raised = 0;
            seq.UnsavedStatusChanged += (o, e) => raised++;
            Assert.True(seq.UnsavedChanges);
            string path = Path.Combine(m_folder, "flag.las");
            // The first Save names the file, which LORFilename then reports.
            seq.Save(path);
            Assert.False(seq.UnsavedChanges);
            Assert.Equal(path, seq.LORFilename);
            Row(seq).Add(0, 100, 100, 100, White);
            Assert.True(seq.UnsavedChanges);
            // An empty path saves to the current file, clearing the flag again; the count of 6
            // depends on it.
            seq.Save(string.Empty);
            seq.AddTimingMark(0, 500);
            Assert.True(seq.UnsavedChanges);
            seq.Save(string.Empty);
            // Changing an option counts as an unsaved change, just as editing events or marks
            // does.
            seq.DragEventsWithTimings = true;
            Assert.True(seq.UnsavedChanges);
            Assert.Equal(6, raised);

            // A copy leaves the sequence's own file and state alone.
            string copy = Path.Combine(m_folder, "flag_copy.las");
            // SaveCopy writes the .las and a companion .lpe beside it.
            seq.SaveCopy(copy);
            Assert.True(File.Exists(copy) && File.Exists(Path.ChangeExtension(copy, "lpe")));
            Assert.True(seq.UnsavedChanges);
            Assert.Equal(path, seq.LORFilename);
        }

        [Fact]
        public void CreateSaveCloseReopenKeepsPreviewMarksViewsAndEvents()
        {
            // A 50-centisecond fixed grid gives 1000 / 50 = 20 fixed timings, checked after
            // reopening.
            var seq = NewSequence(50);
            seq.AddTimingMark(1, 250);
            Row(seq).Add(0, 250, 0, 100, White);
            // Creates a prop view named "Only line" and sets its "P:Line" entry, so views must
            // survive the save too.
            seq.PropViews.GetView("Only line")["P:Line"] = 1;
            seq.PlaybackBrightness = 0.5f;
            string path = Path.Combine(m_folder, "show.las");
            seq.Save(path);
            // Disposing before reopening means everything asserted below comes from the files on
            // disk.
            seq.Dispose();

            // Constructing from the .las path alone finds the companion .lpe by changing the
            // extension, before any Load.
            var reopened = new SequenceClass(path);
            Assert.True(reopened.PEFileExists());
            Assert.Equal(Path.Combine(m_folder, "show.lpe"), reopened.PEXmlFilename);
            Assert.True(reopened.Load());
            Assert.False(reopened.UnsavedChanges);
            Assert.Equal(PreviewName, reopened.Preview.Name);
            Assert.Equal(1000, reopened.TotalCentiseconds);
            Assert.Equal(2, reopened.TimingGridCount);
            Assert.Equal(250, reopened.StartCentisecond(1, 1));
            Assert.Equal(20, reopened.TimingCount(0));
            Assert.Equal(new[] { "Only line" }, reopened.PropViews.Names);
            Assert.Equal(1, reopened.PropViews.GetView("Only line")["P:Line"]);
            Assert.Equal(0.5f, reopened.PlaybackBrightness);
            Assert.Equal("0-250:0>100 " + White, Events(Row(reopened)));
        }

        [Fact]
        public void SequenceEditorChannelsRoundTripAndBecomeReadOnlyRows()
        {
            string path = Path.Combine(m_folder, "se.lms");
            // Hand-written .lms with two channels, one holding an intensity ramp and a shimmer. It
            // also has a freeform grid with marks at 120 and 480, and a fixed grid with spacing
            // 100 over 2000 centiseconds.
            File.WriteAllText(path,
                "<sequence lengthCentiseconds='2000' mediaFile='/music/song.mp3' author='a'><channels>" +
                "<channel name='Line R' deviceType='" + (int)enumDeviceType.DMXEntec + "' network='1' unit='1' circuit='2' color='16711680'>" +
                "<event start='0' end='100' startIntensity='0' endIntensity='100' type='EFFECT_TYPE_INTENSITY'/>" +
                "<event start='100' end='300' startIntensity='100' endIntensity='100' type='EFFECT_TYPE_SHIMMER'/></channel>" +
                "<channel name='Elsewhere' deviceType='1' network='9' unit='9' circuit='9' color='255'/></channels>" +
                "<timingGrids><timingGrid name='Beats' type='freeform' spacing='0'><timing centisecond='120'/><timing centisecond='480'/></timingGrid>" +
                "<timingGrid name='Fixed' type='fixed' spacing='100'/></timingGrids></sequence>");
            // Round-tripping through SuiteSequence alone checks that Open and Save keep the media
            // file, channels, events, colour and grids.
            var suite = new SuiteSequence();
            suite.Open(path);
            string copy = Path.Combine(m_folder, "se_copy.lms");
            suite.Save(copy);
            var again = new SuiteSequence();
            again.Open(copy);
            Assert.Equal("/music/song.mp3", again.MediaFilename);
            Assert.Equal(2, again.ChannelCount);
            var ev = again.Channel(0).EffectEvent(1);
            Assert.Equal(new[] { 100, 300, 100, 100 }, new[] { ev.startCentisecond, ev.endCentisecond, ev.StartIntensityPercent, ev.EndIntensityPercent });
            Assert.Equal(BelmeVan.enumEffectType.EFFECT_TYPE_SHIMMER, ev.EffectType);
            Assert.Equal(255, again.Channel(0).ColorRed);
            Assert.Equal("Beats", again.TimingGrid(0).Name);
            // A timing at index 0 comes before the two written marks, so 480 is at index 2; the
            // file lists no timings for the fixed grid, so its 2000 / 100 = 20 come from the
            // spacing.
            Assert.Equal(480, ((BelmeVan.ITimingGridEdit)again.TimingGrid(0)).Timing(2));
            Assert.Equal(20, ((BelmeVan.ITimingGridEdit)again.TimingGrid(1)).TimingCount);

            // Opened by the program: the channel wired to Line's nodes is a read-only row of Line.
            var seq = new SequenceClass(path);
            seq.SetPreview(PreviewName);
            seq.SavePEFile(string.Empty);
            Assert.True(seq.Load());
            var line = seq.SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == "Line");
            // Only the channel inside Line's DMX range becomes a row; the channel on network 9
            // matches no prop, and Other gets none.
            var se = Assert.Single(line.SERows);
            // Imported rows are not sequenced by the pixel editor, and their events carry no
            // effect strings, as the Events text shows.
            Assert.False(se.SequencedByPixelEditor);
            Assert.Equal("0-100:0>100 100-300:100>100", Events(se));
            // GridRows lists the prop's own row first, then its imported row by channel name.
            Assert.Equal(new[] { "Line", "Line R" }, line.GridRows.Select(r => r.ToString()));
            Assert.True(line.HasSEData);
            Assert.Empty(seq.SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == "Other").SERows);

            // The backup holds the same text as the .lms the sequence was loaded from.
            string backup = seq.SaveSEBackup();
            Assert.Equal(File.ReadAllText(path), File.ReadAllText(backup));
            // Clearing the imported data marks the sequence unsaved.
            line.ClearSEData();
            Assert.False(line.HasSEData);
            Assert.True(seq.UnsavedChanges);
        }

        [Fact]
        public void AddAndModifyChangeExactlyTheirEvents()
        {
            var seq = NewSequence();
            var row = Row(seq);
            row.Add(0, 400, 0, 100, White);                  // fade up
            // The fade runs 0 to 100 over 0-400, so it is at 100/400 = 25 % at 100 and at 50 % at
            // 200; the pieces left and right of the new event keep those levels.
            row.Add(100, 200, 100, 100, "Solid,C1=FF0000");  // splits the fade, keeping its levels
            Assert.Equal("0-100:0>25 " + White + " 100-200:100>100 Solid,C1=FF0000 200-400:50>100 " + White, Events(row));

            // Off: 0,0 clears the range, with or without an effect.
            row.Add(150, 250, 0, 0, White);
            // Clearing 150-250 trims the red event to 100-150 and moves the right fade piece to
            // start at 250, where the fade stands at 250/400 = 62.5 %, shown as 63.
            Assert.Equal("0-100:0>25 " + White + " 100-150:100>100 Solid,C1=FF0000 250-400:63>100 " + White, Events(row));

            // Modify changes only events wholly inside the range.
            Assert.Equal(1, row.Modify(90, 160, "Bars"));
            Assert.Equal(0, row.Modify(260, 300, "Bars"));
            Assert.Equal("0-100:0>25 " + White + " 100-150:100>100 Bars 250-400:63>100 " + White, Events(row));
        }

        [Fact]
        public void CopiedCellsPasteInEachMode()
        {
            var seq = NewSequence();
            var row = Row(seq);
            row.Add(0, 50, 100, 100, "Solid,C1=FF0000");
            row.Add(50, 100, 100, 0, White);

            // One cell of 0..100; it holds no tab or newline.
            string cell = row.Events2String(0, 100);
            Assert.DoesNotContain("\t", cell);
            Assert.DoesNotContain("\n", cell);
            var target = Row(seq, "Other");

            // Cell and stretch: fitted to the target range, which is overwritten.
            target.Add(200, 500, 100, 100, White);
            // Stretching 100 centiseconds onto 200 doubles each event: 0-50 becomes 200-300 and
            // 50-100 becomes 300-400, while 400-500 lies outside the range and keeps the earlier
            // event.
            target.PasteCell(200, 400, cell, false);
            Assert.Equal("200-300:100>100 Solid,C1=FF0000 300-400:100>0 " + White + " 400-500:100>100 " + White, Events(target));

            // By time: the copied timing from the start, whatever the range.
            target.Add(0, 1000, 0, 0, null);
            // By time, the 50 + 50 timing is laid from 600, giving 600-650 and 650-700 even though
            // the range ends at 620.
            target.PasteCell(600, 620, cell, true);
            Assert.Equal("600-650:100>100 Solid,C1=FF0000 650-700:100>0 " + White, Events(target));
            // From 950 only the red half fits before 1000; the white half would start at 1000 and
            // is dropped.
            target.PasteCell(950, 960, cell, true);          // capped at the sequence end
            Assert.EndsWith(White + " 950-1000:100>100 Solid,C1=FF0000", Events(target));

            // Repeat: copied timing again and again, cut at the range end.
            target.Add(0, 1000, 0, 0, null);
            // The 100-centisecond pattern repeats at 0 and 100, and the third copy at 200 is cut
            // at 250, keeping only its red half.
            target.PasteCellRepeat(0, 250, cell);
            Assert.Equal("0-50:100>100 Solid,C1=FF0000 50-100:100>0 " + White + " 100-150:100>100 Solid,C1=FF0000 150-200:100>0 " + White
                + " 200-250:100>100 Solid,C1=FF0000", Events(target));

            // An empty cell pastes "off"; a lone effect ("00^" + effect) fills the range.
            target.PasteCell(0, 100, row.Events2String(500, 600), false);
            Assert.StartsWith("100-150", Events(target));
            // A lone-effect cell pasted by time fills exactly 0-40 at full level.
            target.PasteCell(0, 40, "00^" + White, true);
            Assert.StartsWith("0-40:100>100 " + White, Events(target));
            // Text that is no cell changes nothing.
            target.PasteCell(0, 100, "hello", false);
            Assert.StartsWith("0-40:100>100 ", Events(target));
        }

        [Fact]
        public async Task IntensitiesFollowTheEventsAndTheEffectOverTicks()
        {
            var seq = NewSequence();
            var line = seq.SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == "Line");
            line.GetEventTrackPE(0).Add(0, 100, 100, 100, White);                    // on: ticks 0..19
            line.GetEventTrackPE(0).Add(100, 200, 0, 100, White);                    // fade up: ticks 20..39
            // 300-400 covers ticks 60 to 79 at 5 centiseconds a tick.
            line.GetEventTrackPE(0).Add(300, 400, 100, 100, "Bars,Speed=10,BarCount=1,Direction=2,C1=FF0000,C2=0000FF");
            var singleColour = new[] { "kNoChase", "kTwinkle" }.Select(n => seq.SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == n)).ToArray();
            foreach (SequencePropPE sp in singleColour)
            {
                sp.GetEventTrackPE(0).Add(0, 100, 100, 100, "Solid,C1=FF0000");
            }
            // Edits leave the prop needing a recalculation until CalcIntensities has run.
            Assert.True(line.NeedsRecalc());
            var calc = seq.CalcIntensities();
            // WhenAny with a 10-second delay acts as a timeout: the test fails unless the
            // calculation task finishes first.
            Assert.Same(calc, await Task.WhenAny(calc, Task.Delay(10000)));
            Assert.False(line.NeedsRecalc());
            Assert.Equal(IntensityDataStateEnum.Good, seq.IntensityDataState);
            // 4 RGB nodes × 3 channels = 12.
            Assert.Equal(12, line.ChannelCount);

            Assert.Equal(255, line.GetCompositeIntensity(0, 5));     // on
            Assert.Equal(0, line.GetCompositeIntensity(0, 20));      // fade starts at 0
            // Tick 30 is centisecond 150, halfway up the 0-to-100 fade, so about 255 / 2 = 127.
            Assert.InRange(line.GetCompositeIntensity(0, 30), 120, 135);
            // Tick 50 is centisecond 250, where no event lies.
            Assert.Equal(0, line.GetCompositeIntensity(0, 50));      // off
            // a red effect at 100 % is full on a one-channel string
            Assert.Equal(new[] { 255, 255 }, singleColour.Select(sp => (int)sp.GetCompositeIntensity(0, 5)));
            // Bars move one cell a tick: node 0 goes red, then blue.
            var prop = (PropClass)line.PropOrGroup;
            // offsetR and offsetB pick node 0's red and blue channels among the prop's channels.
            int r = prop.offsetR, b = prop.offsetB;
            Assert.Equal(new[] { 255, 0 }, new[] { (int)line.GetCompositeIntensity(r, 60), (int)line.GetCompositeIntensity(b, 60) });
            Assert.Equal(new[] { 0, 255 }, new[] { (int)line.GetCompositeIntensity(r, 62), (int)line.GetCompositeIntensity(b, 62) });

            // An edit makes the prop wait for a recalculation; cancelling stops the background work.
            line.GetEventTrackPE(0).Add(0, 100, 0, 0, null);
            Assert.Equal(IntensityDataStateEnum.NotCalculated, seq.IntensityDataState);
            var pending = seq.CalcTasks.Single();
            // After cancelling, the task that was pending ends canceled, and CalcTasks still holds
            // a single task that has not completed.
            seq.CancelCalculations();
            Assert.True(pending.IsCanceled);
            Assert.False(seq.CalcTasks.Single().IsCompleted);
        }
    }
}
