/*
 * Drives the main window end to end by reflection: each test starts a Form1 with the
 * PIXELEDITOR_DATA environment variable pointing at a folder of its own, calls its private menu
 * handlers and fields by name, and checks tabs, files, recent-file entries, PE_Registry values and
 * the message texts its actions show. The constructor and Dispose form a pair. The constructor
 * saves the old variable and empties the static SharedObjects.previews. Dispose closes every form
 * Start recorded, restores the variable and deletes the folder. MakeSequence and MakeWav build the
 * input files a test then opens through the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.UserControls;

namespace PixelEditor.Tests
{
    /// <summary>
    /// The main window's jobs, through Form1 as Program creates it: new Form1(), shown, its
    /// handlers called as its menus call them.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Covers instance and static members, public or not, so private handlers, fields and
        /// PE_Registry's properties can all be reached by name.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Unique per test instance through a GUID in "N" form (32 hex digits, no hyphens), so no
        /// two tests share settings or sequence files.
        /// </summary>
        private readonly string m_data;
        /// <summary>
        /// The variable's value before the test, put back in Dispose; if it was unset this is null,
        /// and setting null removes the variable again.
        /// </summary>
        private readonly string m_oldData;
        /// <summary>
        /// Every form Start created, so Dispose can close those a test left open.
        /// </summary>
        private readonly List<Form1> m_forms = new List<Form1>();

        public MainWindowTests()
        {
            // Read before the variable is overwritten on the next lines, or the old value would be
            // lost.
            m_oldData = Environment.GetEnvironmentVariable("PIXELEDITOR_DATA");
            m_data = Path.Combine(Path.GetTempPath(), "pe-main-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PIXELEDITOR_DATA", m_data);
            // The preview list is static and outlives a test; clearing it keeps an earlier test's
            // "Yard" from making FindByName succeed or changing NameList.
            SharedObjects.previews.Clear();
        }

        public void Dispose()
        {
            // Forms a test already disposed are skipped, so only live forms are closed.
            foreach (Form1 f in m_forms.Where(f => !f.IsDisposed))
            {
                // "No" answers any save question an edited tab raises on close, so the test's
                // unsaved changes are dropped and nothing is left waiting.
                Ui.Answer(() => f.Close(), "No");
                f.Dispose();
            }
            // Also hides windows the program opened on its own, such as the welcome window of a
            // first start.
            Ui.HideOpenForms();
            SharedObjects.previews.Clear();
            Environment.SetEnvironmentVariable("PIXELEDITOR_DATA", m_oldData);
            Directory.Delete(m_data, true);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Picks the first method whose name and parameter count match; overloads with the same
            // count are not told apart by parameter type. An object[] passed as args is used as
            // the array itself, so values written back to ref parameters can be read from it
            // afterwards.
            return o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        private static T Get<T>(object o, string name)
        {
            // Reads a field only, never a property, and casts it to T.
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static void Click(Form1 form, string item)
        {
            // Invokes the handler as WinForms would for a menu click, with a null sender; for
            // example "saveToolStripMenuItem" calls saveToolStripMenuItem_Click.
            Call(form, item + "_Click", null, EventArgs.Empty);
        }

        private static object Registry(string name)
        {
            // The type is found by its full name in Form1's assembly and the property is static,
            // so GetValue gets null as its target.
            return typeof(Form1).Assembly.GetType("ZenriVel.PixelEditor.PE_Registry").GetProperty(name, Any).GetValue(null);
        }

        private string SettingsFile
        {
            // The settings file the tests break, read back after saves, and check for after
            // closing.
            get { return Path.Combine(LORPath.GetDirectory(LORPath.enumPEPathID.LORDataDirectory), "SelroVoData.xml"); }
        }

        /// <summary>Starts the main window; the messages its start shows are answered in turn.</summary>
        private Form1 Start(List<string> shown = null, params object[] answers)
        {
            // The form is recorded before it is shown, so Dispose still closes it if starting
            // fails part way.
            var form = new Form1();
            m_forms.Add(form);
            List<string> texts = Ui.Answer(() =>
            {
                form.Show();
                Ui.Pump(300);
            }, answers);
            // The caller's list is optional; when given, the texts are appended, so entries
            // already in it are kept.
            if (shown != null)
            {
                shown.AddRange(texts);
            }
            return form;
        }

        private TabControl Tabs(Form1 form)
        {
            // One tab page per open sequence; as the tests check, its text is the file name, with
            // " *" appended while there are unsaved changes.
            return Get<TabControl>(form, "tabControlSeq");
        }

        /// <summary>A saved animation sequence on preview "Yard", made by the program's own classes.</summary>
        private string MakeSequence(string name, string mediaFile = null)
        {
            // Made only once per test, so a second sequence such as "Two.las" uses the same
            // preview instead of adding a duplicate name.
            if (SharedObjects.previews.FindByName("Yard") == null)
            {
                var yard = new PreviewClass { Name = "Yard" };
                // The single prop gives the sequence one prop row, which Edit reaches through
                // SeqPropList.First().
                yard.props.Add(new PropClass { Name = "Arch" });
                SharedObjects.previews.Add(yard);
            }
            // Saved under the sequence folder of the test's own data root, next to which the
            // program also writes .lpe and .bak files.
            string path = Path.Combine(LORPath.GetDirectory(LORPath.enumPEPathID.SequenceLocation), name);
            var seq = new SequenceClass(null);
            seq.Create("Yard", 1000, "", 10, false, mediaFile);
            seq.Save(path);
            // Disposed once saved, so the form opens the file by itself.
            seq.Dispose();
            return path;
        }

        /// <summary>A PCM WAV of the given length: 8 kHz, mono, 8 bit.</summary>
        private string MakeWav(double seconds)
        {
            string path = Path.Combine(m_data, "music.wav");
            // One byte per sample at 8000 samples per second, cast down; 2.5 seconds gives 20000
            // data bytes.
            int dataSize = (int)(8000 * seconds);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // Char arrays are written with no length prefix, unlike
                // BinaryWriter.Write(string), so the four-letter tags land as raw bytes.
                w.Write("RIFF".ToCharArray());
                // RIFF size is the rest of the file after this field: 4 for "WAVE", 8 for the fmt
                // header, 16 for its body and 8 for the data header make 36, plus the samples.
                w.Write(36 + dataSize);
                w.Write("WAVEfmt ".ToCharArray());
                w.Write(16);
                w.Write((short)1);      // PCM
                w.Write((short)1);      // mono
                w.Write(8000);          // sample rate
                w.Write(8000);          // byte rate
                w.Write((short)1);      // block align
                w.Write((short)8);      // bits
                w.Write("data".ToCharArray());
                w.Write(dataSize);
                // Every sample is 128, the midpoint of unsigned 8-bit PCM, so the file is silence
                // of exactly the requested length.
                w.Write(Enumerable.Repeat((byte)128, dataSize).ToArray());
            }
            return path;
        }

        private static void Edit(Form1 form)
        {
            // Reaches the open tab's sequence through two private fields, so the edit lands on
            // what the form shows.
            SequenceClass seq = Get<SequenceClass>(Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl"), "m_seq");
            // The event is added inside a transaction; the tab title gains " *" afterwards, which
            // the tests rely on as the sign of an unsaved change.
            using (seq.StartTransaction("test edit"))
            {
                ((SequencePropPE)seq.SeqPropList.First()).GetEventTrackPE(0).Add(0, 100, 100, 100, "Solid,C1=FF0000");
            }
            Ui.Pump();
        }

        [Fact]
        public void FirstStartMakesFoldersAndCurvesShowsWelcomeAndDemoTitleThenSavesSettings()
        {
            // Folders and settings are checked straight after the first start, before anything is
            // closed.
            Form1 form = Start();

            // Every path the program names must exist after the first start, not just the data
            // root.
            foreach (LORPath.enumPEPathID id in Enum.GetValues(typeof(LORPath.enumPEPathID)))
            {
                Assert.True(Directory.Exists(LORPath.GetDirectory(id)), id.ToString());
            }
            Assert.NotEmpty(Directory.GetFiles(LORPath.GetDirectory(LORPath.enumPEPathID.SettingsDirectory)));
            // A welcome window shows only when no settings file exists yet; the second start below
            // proves the reverse.
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is FormWelcome && f.Visible);
            // With no licence present the title carries the edition.
            Assert.EndsWith(" Demo", form.Text);

            // Closing is what writes the settings file; it does not exist before this.
            Ui.Answer(() => form.Close());
            Assert.True(File.Exists(SettingsFile));

            // The first run's windows are hidden, so the check below sees only what the second
            // start opens.
            Ui.HideOpenForms();
            Start();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FormWelcome && f.Visible);
        }

        [Fact]
        public void BrokenSettingsFileIsSetAsideWhenTheUserStays()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            // The XML is cut off with two elements unclosed, so reading it must fail.
            File.WriteAllText(SettingsFile, "<SelroVoData><previews>");
            var shown = new List<string>();

            // "No" answers the read-error question, then "OK" the notice that names where the old
            // file went.
            Start(shown, "No", "OK");

            Assert.StartsWith("An error occurred while reading your Pixel Editor settings", shown[0]);
            // The backup path is whatever follows the fixed prefix of the second message.
            string backup = shown[1].Substring("Old settings saved to:\n".Length);
            // The broken contents are kept unchanged in the backup, and the settings file is
            // removed so the next start begins fresh.
            Assert.Equal("<SelroVoData><previews>", File.ReadAllText(backup));
            Assert.False(File.Exists(SettingsFile));
        }

        [Fact]
        public void LicenceRefusesIntensityDataAndControlLights()
        {
            Form1 form = Start();
            string path = MakeSequence("Show.las");
            Call(form, "openFile", path);
            var controlLights = Get<ToolStripMenuItem>(form, "controlLightstToolStripMenuItem");
            // Checked before its handler runs, as a click would leave it; the refusal must uncheck
            // it again.
            controlLights.Checked = true;

            // Each refused item shows one message, so two "OK" answers are needed and exactly two
            // texts come back.
            List<string> shown = Ui.Answer(() =>
            {
                Click(form, "saveIntensityStripMenuItem");
                Click(form, "controlLightstToolStripMenuItem");
            }, "OK", "OK");

            Assert.Equal(new[] { "Saving intensity data requires a PRO level license.", "Controlling lights from the Pixel Editor requires a PRO level license." }, shown);
            Assert.False(controlLights.Checked);
            Assert.False(CommClient.Enabled);
            // Only the sequence file and its .lpe and .bak may exist next to it, so the refused
            // intensity save wrote nothing.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(path)).Where(f => !f.EndsWith(".las") && !f.EndsWith(".lpe") && !f.EndsWith(".bak")));
        }

        [Fact]
        public void OpenSaveCopyAndCloseKeepTheTabTitleAndRecentFiles()
        {
            Form1 form = Start();
            string path = MakeSequence("Show.las");
            TabControl tabs = Tabs(form);
            var recent = Get<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");

            Call(form, "openFile", path);
            // Opening selects the new tab, titled with the file name alone.
            Assert.Equal("Show.las", tabs.SelectedTab.Text);
            Assert.Equal(path, Get<MRUFileCollection>(form, "mruFiles").GetEntry(0));
            // While the file is open, the first entry under recent files is not offered; it
            // appears once the tab closes.
            Assert.False(recent.DropDownItems[0].Available);

            // Opening the same path again is refused with a single message and no second tab.
            List<string> shown = Ui.Answer(() => Call(form, "openFile", path), "OK");
            Assert.StartsWith("There is already a tab open with this file name.", shown.Single());
            Assert.Equal(1, tabs.TabCount);

            Edit(form);
            Assert.Equal("Show.las *", tabs.SelectedTab.Text);
            // Save Copy writes "Show - Copy.las" beside the original but leaves the tab's own
            // changes marked unsaved.
            Click(form, "saveCopyToolStripMenuItem");
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(path), "Show - Copy.las")));
            Assert.Equal("Show.las *", tabs.SelectedTab.Text);
            Click(form, "saveToolStripMenuItem");
            Assert.Equal("Show.las", tabs.SelectedTab.Text);

            Edit(form);
            // "Cancel" keeps the tab open, and the question names the file in quotes.
            shown = Ui.Answer(() => Click(form, "closeToolStripMenuItem"), "Cancel");
            Assert.Equal("Save changes to \"Show.las\" before closing?", shown.Single());
            Assert.Equal(1, tabs.TabCount);
            // "No" closes the tab without saving this second edit.
            Ui.Answer(() => Click(form, "closeToolStripMenuItem"), "No");
            Assert.Equal(0, tabs.TabCount);
            Assert.True(recent.DropDownItems[0].Available);
            Assert.Equal(path, recent.DropDownItems[0].Tag);

            // The file on disk holds only the first edit, saved through Save; the second was
            // discarded, so the count is 1, not 2.
            var reopened = new SequenceClass(path);
            Assert.True(reopened.Load());
            Assert.Equal(1, ((SequencePropPE)reopened.SeqPropList.First()).GetEventTrackPE(0).EventCount);

            // File > Save of a new sequence: a name typed without its extension is checked against
            // the file it would replace
            Ui.Answer(() => Click(form, "newAnimationSequenceToolStripMenuItem"), "OK");
            // The save window's file-name box is the only plain ComboBox with DropDown style;
            // subclasses are excluded by the exact type check. "…\Show" is typed without ".las".
            shown = Ui.Answer(() => Click(form, "saveToolStripMenuItem"), (Func<Form, string>)(f =>
            {
                f.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.ChangeExtension(path, null);
                // pressed after this tick, so that the question it asks gets the next answer
                f.BeginInvoke((Action)f.AcceptButton.PerformClick);
                return "";
            }), "OK");
            // The overwrite question names the path with ".las" added, so the extension was
            // applied before the existence check.
            Assert.Equal("\"" + path + "\" already exists. Do you want to overwrite it?", shown[1]);
        }

        [Fact]
        public void IntensityDataBehindTheLicenceHoldsTheCalculatedLevels()
        {
            Form1 form = Start();
            string path = MakeSequence("Show.las");
            Call(form, "openFile", path);
            Edit(form);
            // Saved first, so the intensity file is written from the saved sequence.
            Click(form, "saveToolStripMenuItem");

            // the licence refuses the menu item; what lies behind it is the tab's own writer, which
            // waits for the calculation first
            Func<Form, string> waitOrOK = f => f is FormCalcIntensityWait ? "" : "OK";
            // waitOrOK answers both windows: the calculation's wait window gets "", and any
            // message box gets "OK".
            List<string> shown = Ui.Answer(() => Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl").WriteIntensityFile(), waitOrOK, waitOrOK);
            // The intensity file sits next to the sequence, with the extension changed to .pei.
            string pei = Path.ChangeExtension(path, "pei");
            Assert.Equal("Intensity data saved to:\n\n" + pei, shown.Last());
            using (var reader = new BinaryReader(File.OpenRead(pei)))
            {
                // Header fields are read in the order written: the tag, a fixed 50, the tick
                // count, then a positive value.
                Assert.Equal("PEI1", new string(reader.ReadChars(4)));
                Assert.Equal(50, reader.ReadInt32());
                int ticks = reader.ReadInt32();
                Assert.Equal(200, ticks);
                Assert.True(reader.ReadInt32() > 0);
                // Skips the 11 header bytes before the first channel's row, which holds one byte
                // per tick.
                reader.ReadBytes(4 + 4 + 1 + 2);
                byte[] first = reader.ReadBytes(ticks);
                // Solid red from 0 to 1 s on the first (red) channel, then off
                Assert.Equal(255, first[0]);
                Assert.Equal(0, first[ticks - 1]);
            }
        }

        [Fact]
        public void OpenAsksForAPreviewOrRestoresTheBackup()
        {
            Form1 form = Start();
            string path = MakeSequence("Show.las");
            string lpe = Path.ChangeExtension(path, "lpe");
            // With no .lpe beside it, opening must ask which preview the sequence belongs to.
            File.Delete(lpe);

            // The question window's list gets "Yard" selected before "OK", and the .lpe is then
            // written from that choice.
            Ui.Answer(() => Call(form, "openFile", path), (Func<Form, string>)(f =>
            {
                ((ListBox)f.Controls.Find("listBoxPreviews", true)[0]).SelectedItem = "Yard";
                return "OK";
            }));
            Assert.True(File.Exists(lpe));
            Assert.Equal("Show.las", Tabs(form).SelectedTab.Text);
            Ui.Answer(() => Click(form, "closeToolStripMenuItem"), "No");

            // saving again keeps the previous .lpe as the backup; then the .lpe breaks
            var seq = new SequenceClass(path);
            seq.Load();
            // Saving again with an .lpe already present keeps it as the backup before the file is
            // overwritten with text that cannot be read.
            seq.SavePEFile("");
            File.WriteAllText(lpe, "broken");
            // "Yes" accepts the offer to use the backup; the message names the broken .lpe, and
            // the sequence still opens and loads.
            List<string> shown = Ui.Answer(() => Call(form, "openFile", path), "Yes");
            Assert.StartsWith("Unable to read: " + lpe, shown.Single());
            Assert.Equal(1, Tabs(form).TabCount);
            Assert.True(Get<SequenceClass>(Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl"), "m_seq").IsLoaded);
        }

        [Fact]
        public void NewMusicalSequenceTakesItsLengthFromTheMedia()
        {
            Form1 form = Start();
            // A preview must exist for the new sequence to attach to.
            SharedObjects.previews.Add(new PreviewClass { Name = "Yard" });
            // the open-file window: the file name typed, then Open
            Func<string, Func<Form, string>> pick = file => f =>
            {
                // Same file-name box as in the save window: the only plain ComboBox of DropDown
                // style.
                f.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                return "Open";
            };

            // The open window gets the WAV and "Open", then the new-sequence window gets "OK"; the
            // second text recorded is that window's title.
            List<string> shown = Ui.Answer(() => Click(form, "newMusicalSequenceToolStripMenuItem"), pick(MakeWav(2.5)), "OK");
            Assert.Equal("New Musical Sequence", shown[1]);
            // The tab is named after the media file with .lms, marked unsaved since nothing has
            // been written yet.
            Assert.Equal("music.lms *", Tabs(form).SelectedTab.Text);
            var tab = Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl");
            // The timeline length comes from the media: 2.5 seconds is 250 centiseconds.
            Assert.Equal(250, Get<TimelineControl>(tab, "timelineControl").TotalCentiseconds);
            Assert.Equal(1, tab.WaveformHeight);

            string notMedia = Path.Combine(m_data, "notes.txt");
            File.WriteAllText(notMedia, "not a media file");
            // A text file has no readable length, so a message appears and no tab is added; the
            // count stays 1.
            shown = Ui.Answer(() => Click(form, "newMusicalSequenceToolStripMenuItem"), pick(notMedia), "OK");
            Assert.Equal("Cannot get the total time of the media file", shown[1]);
            Assert.Equal(1, Tabs(form).TabCount);

            // closing the sequence while it plays stops its music
            Ui.Answer(() => Get<ToolStripButton>(tab, "toolStripButtonPlayAll").PerformClick(), "");
            var player = Get<FormPreviewPlay>(form, "playbackForm");
            // Checked while playing, so the stopped state after closing comes from the close.
            Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, player.PlayerState);
            Ui.Answer(() => Click(form, "closeToolStripMenuItem"), "No");
            Assert.Equal(WMPLib.WMPPlayState.wmppsStopped, player.PlayerState);
        }

        [Fact]
        public void FileReferencesListAMovedMediaFileAsMissing()
        {
            Form1 form = Start();
            string media = Path.Combine(m_data, "moved.wav");
            // The sequence names a media file that is never created, so it counts as moved.
            Call(form, "openFile", MakeSequence("Show.las", media));
            string[] files = null;
            Ui.Answer(() => Click(form, "fileReferencesToolStripMenuItem"), (Func<Form, string>)(f =>
            {
                // Each row is joined as kind|path|state for a single comparison.
                files = ((ListView)f.Controls.Find("listViewFiles", true)[0]).Items.Cast<ListViewItem>()
                    .Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray();
                return "OK";
            }));
            Assert.Equal(new[] { "Media|" + media + "|Missing" }, files);
        }

        [Fact]
        public void ExitWithAnUnsavedTabCancelledKeepsTheProgram()
        {
            Form1 form = Start();
            Call(form, "openFile", MakeSequence("Show.las"));
            Edit(form);

            // "Cancel" on the save question aborts the exit: the form stays open and visible with
            // its tab still marked unsaved.
            List<string> shown = Ui.Answer(() => Click(form, "exitToolStripMenuItem"), "Cancel");
            Assert.Equal("Save changes to \"Show.las\" before closing?", shown.Single());
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);
            Assert.Equal("Show.las *", Tabs(form).SelectedTab.Text);

            // Yes on a new sequence's close, then Cancel in its Save As window, keeps the tab too
            Ui.Answer(() => Click(form, "newAnimationSequenceToolStripMenuItem"), "OK");
            // "Yes" asks to save, and "Cancel" in the Save As window that follows leaves both tabs
            // open.
            Ui.Answer(() => Click(form, "closeToolStripMenuItem"), "Yes", "Cancel");
            Assert.Equal(2, Tabs(form).TabCount);
        }

        [Fact]
        public void CloseWithTheFocusInTheGridKeepsTheProgramAndTheOtherTab()
        {
            Form1 form = Start();
            Call(form, "openFile", MakeSequence("Show.las"));
            // The second open tab is current, so the first close acts on "Two.las".
            Call(form, "openFile", MakeSequence("Two.las"));
            Action closeFromGrid = () =>
            {
                // as a click selects it
                Call(Get<Control>(Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl"), "glControlGrid"), "Select", true, true);
                Click(form, "closeToolStripMenuItem");
            };

            // Unedited, the tab closes without a question and "Show.las" becomes current.
            closeFromGrid();
            Assert.Equal("Show.las", Tabs(form).SelectedTab.Text);
            Edit(form);
            Assert.Equal("Show.las *", Tabs(form).SelectedTab.Text);
            // "No" discards the edit; with no tabs left the program must still be open and
            // visible.
            Ui.Answer(closeFromGrid, "No");
            Assert.Equal(0, Tabs(form).TabCount);
            Assert.True(form.Visible);
        }

        [Fact]
        public void SaveAsPreferenceSuffixNamesTheCopy()
        {
            Form1 form = Start();
            string path = MakeSequence("Show.las");
            Call(form, "openFile", path);
            // The value is read first so the finally block can put it back for later tests.
            string before = (string)Registry("SaveAsSuffix");
            // Fills the suffix box of the window Save As opens, then presses the given button.
            Func<string, string, Func<Form, string>> suffix = (text, button) => f =>
            {
                f.Controls.Find("textBoxSuffix", true)[0].Text = text;
                return button;
            };
            try
            {
                // "OK" keeps " v2", and the tab is saved as "Show" + " v2" + ".las".
                Ui.Answer(() => Click(form, "saveAsToolStripMenuItem"), suffix(" v2", "OK"));
                // "Cancel" leaves the suffix at " v2", so no "Show v3.las" appears.
                Ui.Answer(() => Click(form, "saveAsToolStripMenuItem"), suffix(" v3", "Cancel"));
                Click(form, "saveCopyToolStripMenuItem");
                // Names are sorted so the comparison does not depend on directory order.
                Assert.Equal(new[] { "Show v2.las", "Show.las" }, Directory.GetFiles(Path.GetDirectoryName(path), "*.las").Select(Path.GetFileName).OrderBy(n => n));
            }
            finally
            {
                Ui.Answer(() => Click(form, "saveAsToolStripMenuItem"), suffix(before, "OK"));
            }
        }

        [Fact]
        public void ManagePreviewsNewAndEditNameThePreviewInTheDesignWindow()
        {
            Form1 form = Start();
            // The existing "Yard" makes a second preview of that name get a number.
            SharedObjects.previews.Add(new PreviewClass { Name = "Yard" });
            // Fills the design window's name box and presses "Save".
            Func<string, Func<Form, string>> design = name => f =>
            {
                f.Controls.Find("textBoxName", true)[0].Text = name;
                return "Save";
            };
            var titles = new List<string>();
            object selected = null;

            // The manage window stays open while its own buttons are pressed, so nested answers
            // handle the design windows opened from it.
            Ui.Answer(() => Click(form, "managePreviewsToolStripMenuItem"), (Func<Form, string>)(f =>
            {
                Func<string, Button> button = name => (Button)f.Controls.Find(name, true)[0];
                // a name another preview has gets a number
                titles.AddRange(Ui.Answer(() => button("buttonNew").PerformClick(), design("Yard")));
                // After a new preview is saved, it is the selected one, so Edit below opens "Yard
                // (2)".
                selected = ((ListBox)f.Controls.Find("listBoxPreviews", true)[0]).SelectedItem;
                titles.AddRange(Ui.Answer(() => button("buttonEdit").PerformClick(), design("Porch")));
                return "Close";
            }));

            Assert.Equal(new[] { "Preview Design - New Preview", "Preview Design - Yard (2)" }, titles);
            Assert.Equal("Yard (2)", selected);
            // The edit renamed "Yard (2)" to "Porch", leaving two previews.
            Assert.Equal(new[] { "Yard", "Porch" }, SharedObjects.previews.NameList());
            // The rename reached the settings file, not just the list in memory.
            Assert.Contains("Porch", File.ReadAllText(SettingsFile));
        }

        [Fact]
        public void EffectGeneratorMakesTheEffectChosenInItsControls()
        {
            Form1 form = Start();
            Ui.Answer(() => Click(form, "effectGeneratorToolStripMenuItem"), (Func<Form, string>)(f =>
            {
                ((ComboBox)f.Controls.Find("comboBoxEffect", true)[0]).SelectedItem = "Bars";
                var parameters = (TableLayoutPanel)f.Controls.Find("tableLayoutPanelParms", true)[0];
                // rows: Speed, BarCount, Direction
                ((NumericUpDown)parameters.GetControlFromPosition(1, 1)).Value = 3;
                ((ComboBox)parameters.GetControlFromPosition(1, 2)).SelectedItem = "left";
                return "OK";
            }));

            // Speed keeps its default of 10; "left" comes out as Direction=2.
            Assert.StartsWith("Bars,Speed=10,BarCount=3,Direction=2,C1=", Get<FormEffectGenerator>(form, "effectDialog").GetEffectString());
        }

        [Fact]
        public void PreviewPlaybackChoicesAreKeptInTheRegistry()
        {
            Form1 form = Start();
            var playback = Get<FormPreviewPlay>(form, "playbackForm");
            // Both registry values are saved first, so the finally block can restore them.
            object location = Registry("PlaybackLocation");
            bool fast = (bool)Registry("FastPlaybackMarker");
            try
            {
                Click(form, "displayPreviewInSeparateWindowToolStripMenuItem");
                Assert.Equal("SeparateWindow", Registry("PlaybackLocation").ToString());
                Assert.True(playback.Visible);
                Click(form, "noPreviewOnPlaybackToolStripMenuItem");
                Assert.Equal("hidden", Registry("PlaybackLocation").ToString());
                // Choosing no preview hides the separate playback window again.
                Assert.False(playback.Visible);

                // The drop-down's opening handler runs first, as it would when the menu opens,
                // before the item is clicked.
                Call(form, "previewPlaybackToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
                Click(form, "fastPlaybackMarkerToolStripMenuItem");
                Assert.Equal(!fast, (bool)Registry("FastPlaybackMarker"));
            }
            finally
            {
                // Only "MainWindow" maps to its own item; any other saved location restores to
                // hidden.
                Click(form, location.ToString() == "MainWindow" ? "displayPreviewOnMainWindowToolStripMenuItem" : "noPreviewOnPlaybackToolStripMenuItem");
                // Toggled back only if it actually changed, since each click flips it.
                if ((bool)Registry("FastPlaybackMarker") != fast)
                {
                    Call(form, "previewPlaybackToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
                    Click(form, "fastPlaybackMarkerToolStripMenuItem");
                }
            }
        }

        [Fact]
        public void AboutListsVersionEditionCopyrightAndOpenGL()
        {
            Form1 form = Start();
            string info = null;
            Ui.Answer(() => Click(form, "aboutToolStripMenuItem"), (Func<Form, string>)(f =>
            {
                info = f.Controls.Find("textBoxInfo", true)[0].Text;
                return "OK";
            }));

            Assert.Contains("Version 1.0.0", info);
            Assert.Contains("Demo Edition", info);
            Assert.Contains("Copyright © 2015-2018", info);
            // Any single digit, a dot and a digit pass, whatever version the GL driver reports.
            Assert.Matches(@"OpenGL version: \d\.\d", info);
        }

        [Fact]
        public void F1LooksForTheHelpFile()
        {
            Form1 form = Start();
            // Message is a struct, passed by ref to ProcessCmdKey; this array goes to Call as its
            // argument list, so reflection can write the ref value back into it.
            var args = new object[] { new Message(), Keys.F1 };
            // Returning true means F1 was handled; the data folder holds no help file, so exactly
            // one message appears.
            List<string> shown = Ui.Answer(() => Assert.True((bool)Call(form, "ProcessCmdKey", args)), "OK");
            Assert.StartsWith("Cannot locate the help file.", shown.Single());
        }
    }
}
