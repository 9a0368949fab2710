/*
 * Tests the sequence tab's preview design window and its migration tools by working their real
 * dialogs as a user would. Each test opens a PE_SequenceTab_Control on a visible host form, over a
 * preview named "Yard" held in the static SharedObjects. It then calls tab methods that show modal
 * dialogs. Design and PropDialog build the callbacks that work those dialogs. Design's polling
 * timer answers each new modal dialog with the next answer and records its text. Private fields
 * and handlers are reached by reflection through Field, Mouse and AllControls. The tests then
 * check the preview, the sequence's props and event tracks, and often reload the settings file to
 * show that Save wrote it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>
    /// The preview design window as the tab opens it (ShowDesignView), and the tab's migration
    /// tools, each worked through its dialogs as a user would.
    /// </summary>
    [Collection("SharedObjects")]
    public class DesignAndMigrationTests : IDisposable
    {
        private readonly string m_folder;
        /// <summary>
        /// The tab is docked in this form. Showing it creates the controls the tab needs, and
        /// Dispose closes it.
        /// </summary>
        private readonly Form m_host = new Form();

        public DesignAndMigrationTests()
        {
            // A per-instance folder holds this test's settings file and any sequence files, so
            // tests cannot see each other's data.
            m_folder = Path.Combine(Path.GetTempPath(), "design_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
            SharedObjects.SharedXmlFileName = Path.Combine(m_folder, "SelroVoData.xml");
            SharedObjects.SaveSettings = true;
            SharedObjects.AddCollection(SharedObjects.previews);
            // Emptying the static previews stops props from earlier tests in the collection
            // reaching this one.
            SharedObjects.previews.Clear();
        }

        public void Dispose()
        {
            m_host.Dispose();
            SharedObjects.previews.Clear();
            // The previews are cleared before the folder is deleted, so no later test finds
            // objects backed by a file that is gone.
            Directory.Delete(m_folder, true);
        }

        private static object Field(object o, string name)
        {
            // Reads an instance field by name, public or private. A name that does not exist makes
            // GetField return null, and the GetValue call then throws NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static void Click(Form f, string item)
        {
            ((ToolStripItem)Field(f, item)).PerformClick();
        }

        /// <summary>
        /// Each item is selected when its text is among names and deselected otherwise, so earlier
        /// selections never carry over.
        /// </summary>
        private static void Select(Form f, params string[] names)
        {
            var list = (ListBox)Field(f, "listBoxProps");
            for (int i = 0; i < list.Items.Count; i++)
            {
                list.SetSelected(i, names.Contains(list.Items[i].ToString()));
            }
        }

        /// <summary>
        /// Works the open design window, answering each dialog the work opens with the next answer
        /// (Mono runs no tick of a timer inside its own tick, so Ui.Answer's timer cannot), then
        /// presses Save. The texts of the message boxes shown are added to shown.
        /// </summary>
        private static Func<Form, string> Design(Action<Form> work, List<string> shown, params object[] answers)
        {
            return design =>
            {
                // Lets the design window finish showing before the work clicks anything.
                Ui.Pump(200);
                int next = 0;
                // A WinForms timer ticks on the UI thread. Its ticks still arrive while a dialog
                // opened by the work runs its own message loop, which is how that dialog gets
                // answered.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // The dialog to answer is the last open, visible, modal form other than the
                    // design window.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x != design);
                    // The Tag marks a form already answered. A dialog still open on the next tick
                    // is then skipped, not answered twice with the next answer.
                    if (f == null || f.Tag as string == "answered")
                    {
                        return;
                    }
                    f.Tag = "answered";
                    // Message boxes keep their text in the private msgbox_text field. Other
                    // dialogs are recorded by their title.
                    FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                    // Answers are used in the order the dialogs appear. One dialog more than there
                    // are answers makes the indexing throw inside the tick.
                    object answer = answers[next++];
                    // An answer is either a button text, or a callback that fills the dialog and
                    // returns the text of the button to press.
                    var button = answer as Func<Form, string> == null ? (string)answer : ((Func<Form, string>)answer)(f);
                    // Ampersands are stripped, so a button captioned "&OK" matches the answer
                    // "OK".
                    AllControls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                };
                timer.Start();
                work(design);
                // The timer is disposed once the work returns, so it answers nothing more. Design
                // then returns "Save" for the design window itself.
                timer.Dispose();
                return "Save";
            };
        }

        /// <summary>Fills the prop dialog: name, string type, traditional colours, nodes per string.</summary>
        private static Func<Form, string> PropDialog(string name, PropStringType type, int nodes, params Color[] colours)
        {
            // The string type is chosen by combo index, so the combo's items must be in the same
            // order as PropStringType.
            return f =>
            {
                ((TextBox)Field(f, "textBoxName")).Text = name;
                ((ComboBox)Field(f, "comboBoxStringType")).SelectedIndex = (int)type;
                ((NumericUpDown)Field(f, "numericUpDownNodes")).Value = nodes;
                var list = (ListBox)Field(f, "listBoxColors");
                // The dialog's colour list is emptied first, so the prop ends up with exactly the
                // colours given.
                list.Items.Clear();
                foreach (Color c in colours)
                {
                    list.Items.Add(c);
                }
                return "OK";
            };
        }

        /// <summary>
        /// Each prop has 4 RGB nodes, which is 12 channels, so the start circuits step by 12 (1,
        /// 13, 25) and the props never share a channel.
        /// </summary>
        private PreviewClass NewPreview(params string[] rgbProps)
        {
            var preview = new PreviewClass { Name = "Yard" };
            int circuit = 1;
            foreach (string name in rgbProps)
            {
                preview.props.Add(new PropClass
                {
                    Name = name,
                    NodesPerString = 4,
                    StartChannel = new ChannelStruct { devtype = enumDeviceType.DMXEntec, netnum = 1, unitnum = 1, circuit = (short)circuit }
                });
                circuit += 12;
            }
            SharedObjects.previews.Add(preview);
            return preview;
        }

        /// <summary>A tab on a sequence of the preview, opened as the main window opens it.</summary>
        private PE_SequenceTab_Control OpenTab(string lmsPath)
        {
            SequenceClass seq = new SequenceClass(lmsPath);
            // With no file a new sequence is created on "Yard". With a file, the file is tied to
            // "Yard" and saved before the tab opens it.
            if (lmsPath == null)
            {
                seq.Create("Yard", 1000, "tester", 0, true, string.Empty);
            }
            else
            {
                seq.SetPreview("Yard");
                seq.SavePEFile(string.Empty);
            }
            var tab = new PE_SequenceTab_Control(seq, null, new FormPreviewPlay(), new OpenTK.GLControl(), new OpenTK.GLControl());
            tab.Dock = DockStyle.Fill;
            m_host.Controls.Add(tab);
            // The host is shown before Init, so the tab's controls already have handles when Init
            // runs.
            m_host.Show();
            tab.Init();
            Ui.Pump();
            return tab;
        }

        private static SequenceClass Seq(PE_SequenceTab_Control tab)
        {
            return (SequenceClass)Field(tab, "m_seq");
        }

        /// <summary>
        /// Each event is formatted as "start-end:startIntensity&gt;endIntensity effect" and the
        /// events are joined with " | ". A whole track can then be compared as one string.
        /// </summary>
        private static string Events(SeqEventCollectionBase row)
        {
            var parts = new List<string>();
            for (int i = 0; i < row.EventCount; i++)
            {
                int s, e, si, ei;
                string effect;
                row.GetEvent(i, out s, out e, out si, out ei, out effect);
                parts.Add(s + "-" + e + ":" + si + ">" + ei + " " + effect);
            }
            return string.Join(" | ", parts);
        }

        [Fact]
        public void DesignWindowMakesTraditionalAndRgbPropsAndSaveKeepsThem()
        {
            PreviewClass preview = NewPreview();
            PE_SequenceTab_Control tab = OpenTab(null);

            var shown = new List<string>();
            // The three New clicks are answered by the three prop dialogs in order. The final "OK"
            // closes the refusal shown for the second "Roofline".
            Ui.Answer(tab.ShowDesignView,
                Design(f =>
                {
                    Click(f, "newToolStripMenuItem");
                    Click(f, "newToolStripMenuItem");
                    // A name already in the preview is refused.
                    Click(f, "newToolStripMenuItem");
                }, shown,
                PropDialog("Bushes", PropStringType.kTraditional, 3, Color.Red, Color.Green),
                PropDialog("Roofline", PropStringType.kRGB, 25),
                PropDialog("Roofline", PropStringType.kRGB, 5), "OK"));

            Assert.Contains("Unable to add \"Roofline\" (names must be unique)", shown);

            Assert.Equal(new[] { "Bushes", "Roofline" }, preview.props.NameList().OrderBy(n => n));
            PropClass bushes = preview.props.FindByName("Bushes");
            Assert.Equal(PropStringType.kTraditional, bushes.StringType);
            // Three nodes times two colours gives 6 channels.
            Assert.Equal(6, bushes.ChannelCount);
            // The second "Roofline" dialog, with 5 nodes, was refused, so the first one's 25 nodes
            // remain.
            Assert.Equal(25, preview.props.FindByName("Roofline").NodeCount);
            // The tab lists the new props, and Save wrote them to the settings file.
            Assert.Equal(2, Seq(tab).SeqPropList.Count());
            // The previews are cleared and reloaded from the file, which shows that Save wrote the
            // new props and colours.
            SharedObjects.previews.Clear();
            Assert.True(SharedObjects.Load());
            PropClass loaded = SharedObjects.previews.FindByName("Yard").props.FindByName("Bushes");
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Green.ToArgb() }, loaded.TraditionalColorList.Select(c => c.ToArgb()));
        }

        [Fact]
        public void DesignWindowModifiesCopiesDeletesAndAlignsProps()
        {
            PreviewClass preview = NewPreview("A", "B", "C");
            // C is moved off the others, so aligning the left edges has something to move.
            preview.props.FindByName("C").AddOffset(0.2f, 0.3f);
            PE_SequenceTab_Control tab = OpenTab(null);

            var shown = new List<string>();
            // Modify is answered with the A2 dialog and copy with the names dialog, which asks for
            // two copies, B1 and B2. Delete is answered "Yes", and then C and the copy B1 are
            // aligned.
            Ui.Answer(tab.ShowDesignView,
                Design(f =>
                {
                    Select(f, "A");
                    Click(f, "modifyToolStripMenuItem");
                    Select(f, "B");
                    Click(f, "copyToolStripMenuItem");
                    Select(f, "B");
                    Click(f, "deleteToolStripMenuItem");
                    Select(f, "C", "B1");
                    Click(f, "toolStripMenuItemAlignLefts");
                }, shown,
                PropDialog("A2", PropStringType.kRGB, 7),
                (Func<Form, string>)(f =>
                {
                    ((TextBox)f.Controls.Find("textBoxNames", true)[0]).Text = "B1\r\nB2";
                    return "OK";
                }),
                "Yes"));

            Assert.Contains("Are you sure you want to delete \"B\"?", shown);
            Assert.Equal(new[] { "A2", "B1", "B2", "C" }, preview.props.NameList().OrderBy(n => n));
            Assert.Equal(7, preview.props.FindByName("A2").NodeCount);
            // The copy B1 now shares C's left edge, to four decimal places.
            Assert.Equal(preview.props.FindByName("B1").propBoundaryLeft, preview.props.FindByName("C").propBoundaryLeft, 4);
            // The copies sit 0.03 apart, away from the copied prop.
            Assert.Equal(0.03f, preview.props.FindByName("B2").offsetX - preview.props.FindByName("B1").offsetX, 4);

            // Every cell selected (a click, then Ctrl+A): deleting B2 clears the selection, whose
            // last row is gone, so Ctrl+C copies nothing; deleting B1 and closing without Save
            // still gives the grid the sequence's rows.
            var rows = (ListBox)Field(tab, "ListBoxProps");
            // A grid cell is clicked through the private mouse handlers, and then Ctrl+A selects
            // every cell.
            rows.SelectedIndex = 0;
            Mouse(tab, "glControlGrid_MouseDown", 5, 5);
            Mouse(tab, "glControlGrid_MouseUp", 5, 5);
            tab.ProcessKey(Keys.A | Keys.Control);
            Ui.Answer(tab.ShowDesignView, Design(f => { Select(f, "B2"); Click(f, "deleteToolStripMenuItem"); }, shown, "Yes"));
            // The selection was cleared when B2 was deleted, so Ctrl+C runs with nothing to copy.
            tab.ProcessKey(Keys.C | Keys.Control);
            Func<Form, string> deleteB1 = Design(f => { Select(f, "B1"); Click(f, "deleteToolStripMenuItem"); }, shown, "Yes");
            // The wrapper throws away Design's "Save", so the window closes unsaved after B1 is
            // deleted.
            Ui.Answer(tab.ShowDesignView, (Func<Form, string>)(f => { deleteB1(f); return null; }));
            // Two rows are left: A2 and C.
            Assert.Equal(2, rows.Items.Count);
        }

        private static void Mouse(Control c, string handler, int x, int y)
        {
            // Calls a private mouse handler directly, with a null sender and a left-button press
            // at (x, y).
            c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void DesignWindowDragsALineByItsBulbsAndResetSizeKeepsAFreeformSize()
        {
            PreviewClass preview = NewPreview("Line", "Path");
            PropClass line = preview.props.FindByName("Line");
            line.PreviewBulbSize = 6;
            line.AddOffset(0, 0.3f);
            // red bulbs, a little transparent: no handle's code
            line.StringType = PropStringType.kTraditional;
            line.TraditionalColorList.Add(Color.Red);
            line.Opacity = 239;
            PropClass path = preview.props.FindByName("Path");
            path.Shape = PropShape.Freeform;
            path.AddOffset(0, -0.5f);
            // The freeform prop's left edge is recorded so that Reset Size can be shown to keep
            // it.
            float pathLeft = path.propBoundaryLeft;
            PE_SequenceTab_Control tab = OpenTab(null);

            Size view = Size.Empty;
            Ui.Answer(tab.ShowDesignView,
                Design(f =>
                {
                    // With Path selected, a click 2 pixels below the middle of the Line's 6-pixel
                    // bulbs, then a drag.
                    Select(f, "Path");
                    Ui.Pump(200);
                    view = ((Control)Field(f, "glControl1")).Size;
                    // Screen X runs from -1 to 1, so (X + 1) / 2 × width gives the pixel column of
                    // node 1's bulb.
                    int x = (int)((line.NodeList[1].ScreenCoords[0].ScreenX + 1) / 2 * view.Width);
                    // The line sits at Y = 0.3. Pixel rows count down from the top, so (1 − 0.3) /
                    // 2 × height is its row, and 2 more pixels puts the click just below the
                    // middle of its 6-pixel bulbs.
                    int y = (int)Math.Round((1 - 0.3) / 2 * view.Height) + 2;
                    Mouse(f, "glControl1_MouseDown", x, y);
                    // The drag goes 30 pixels right and 40 pixels up.
                    Mouse(f, "glControl1_MouseMove", x + 30, y - 40);
                    Mouse(f, "glControl1_MouseUp", x + 30, y - 40);
                    Select(f, "Path");
                    Click(f, "toolStripMenuItemResetSize");
                }, new List<string>()));

            // The view spans 2 units across its width, so 30 pixels is 60 / width units. Likewise
            // 40 pixels up adds 80 / height to the Y offset.
            Assert.Equal(60f / view.Width, line.offsetX, 4);
            Assert.Equal(0.3f + 80f / view.Height, line.offsetY, 4);
            // Reset Size leaves the freeform prop's left edge where it was.
            Assert.Equal(pathLeft, path.propBoundaryLeft, 4);
            SharedObjects.previews.Clear();
            Assert.True(SharedObjects.Load());
            // The moved offset is in the reloaded file, so the drag was saved.
            Assert.Equal(line.offsetX, SharedObjects.previews.FindByName("Yard").props.FindByName("Line").offsetX, 4);
        }

        [Fact]
        public void DesignWindowGroupsPropsSetsBackgroundAndViewShowsReadOnlyDefinition()
        {
            PreviewClass preview = NewPreview("A", "B");
            string image = Path.Combine(m_folder, "house.png");
            using (var bmp = new Bitmap(8, 8))
            {
                bmp.Save(image);
            }
            PE_SequenceTab_Control tab = OpenTab(null);

            Ui.Answer(tab.ShowDesignView,
                Design(f =>
                {
                    // Create Group opens the group dialog, whose callback names the group "Both"
                    // and presses Save.
                    Select(f, "A", "B");
                    Click(f, "createGroupToolStripMenuItem");
                }, new List<string>(),
                (Func<Form, string>)(f =>
                {
                    f.Controls.Find("textBoxName", true)[0].Text = "Both";
                    return "Save";
                })));
            PropGroup group = preview.propGroups.FindByName("Both");
            Assert.Equal(new[] { "A", "B" }, group.GetPropList().Select(p => p.Name));

            // Background: the window's Set takes the file the user picks, the trackbar dims it.
            Ui.Answer(tab.ShowDesignView,
                Design(f =>
                {
                    // The private handler of the Set button is invoked. The file dialog it opens
                    // gets the image path typed into every combo box, then Open is pressed.
                    f.GetType().GetMethod("buttonBackSet_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { null, EventArgs.Empty });
                    ((TrackBar)Field(f, "trackBarDesignBrightness")).Value = 7;
                }, new List<string>(),
                (Func<Form, string>)(f =>
                {
                    foreach (ComboBox c in AllControls(f).OfType<ComboBox>())
                    {
                        c.Text = image;
                    }
                    return "Open";
                })));
            Assert.Equal(image, preview.BackgroundFile);
            Assert.Equal(7, preview.Brightness);

            // The tab's "view prop definition" shows the prop dialog with nothing editable.
            var list = (ListBox)Field(tab, "ListBoxProps");
            list.SelectedIndex = list.FindStringExact("A");
            bool editable = true;
            // The view action is reached through its private click handler. The dialog counts as
            // editable if the name box is enabled or the OK button is visible.
            Ui.Answer(() => tab.GetType().GetMethod("viewPropDefinitionToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tab, new object[] { null, EventArgs.Empty }),
                (Func<Form, string>)(f =>
                {
                    editable = ((TextBox)Field(f, "textBoxName")).Enabled || ((Button)Field(f, "buttonOK")).Visible;
                    return "Close";
                }));
            Assert.False(editable);
        }

        /// <summary>
        /// Walks nested controls depth first, yielding each parent before its children.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in AllControls(c))
                {
                    yield return inner;
                }
            }
        }

        [Fact]
        public void ShowDesignViewWithoutPreviewWarns()
        {
            NewPreview();
            PE_SequenceTab_Control tab = OpenTab(null);
            // With the sequence's private m_preview cleared, ShowDesignView only shows the
            // warning.
            typeof(SequenceClass).GetField("m_preview", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Seq(tab), null);
            Assert.Equal(new[] { "No preview has been assigned to this sequence." }, Ui.Answer(tab.ShowDesignView, "OK"));
        }

        [Fact]
        public void ImportXlightsFileMapsColumnsToPropsAsEffects()
        {
            NewPreview("Tree", "Star");
            PE_SequenceTab_Control tab = OpenTab(null);
            // The cell names the Bars effect with a speed and a palette colour, followed by twenty
            // sparkle settings.
            string cell = "Bars,None,Effect 1,E1_SLIDER_Speed=12,E1_CHECKBOX_Palette1=1,E1_BUTTON_Palette1=#FF0000"
                + string.Concat(Enumerable.Repeat(",ID_SLIDER_SparkleFrequency=200", 20));
            string file = Path.Combine(m_folder, "show.xml");
            File.WriteAllText(file, "<table><tr><td>Time</td><td>Tree</td><td>Unused</td></tr>"
                + "<tr><td>1.0</td><td>" + cell + "</td><td></td></tr>"
                + "<tr><td>2.5</td><td>None,None,Effect 1" + string.Concat(Enumerable.Repeat(",X=1", 21)) + "</td><td>" + cell + "</td></tr>"
                + "<tr><td>4.0</td><td>" + cell + "</td><td></td></tr></table>");

            // LoadFile is invoked directly with the file path, in place of the dialog's file
            // picker. "OK" then closes the completion message.
            List<string> shown = Ui.Answer(tab.ImportXlightsFile,
                (Func<Form, string>)(f =>
                {
                    // The header "Tree" names a prop and is mapped to it; "Unused" is left unmapped.
                    f.GetType().GetMethod("LoadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { file });
                    return "Import";
                }),
                "OK");

            Assert.Contains("Import completed successfully.", shown);
            var tree = Seq(tab).SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == "Tree");
            // Times in seconds become hundredths: the 1.0 row runs to the "None" cell at 2.5 (100
            // to 250), and the 4.0 row runs to the sequence's end at 1000. Speed and C1 come from
            // the cell, and the other settings get their defaults.
            Assert.Equal("100-250:100>100 Bars,Speed=12,BarCount=1,Direction=0,C1=FF0000 | 400-1000:100>100 Bars,Speed=12,BarCount=1,Direction=0,C1=FF0000",
                Events(tree.GetEventTrackPE(0)));
            // Star had no column in the file, so its track stays empty.
            Assert.Equal(0, Seq(tab).SeqPropList.OfType<SequencePropPE>().Single(sp => sp.PropName == "Star").GetEventTrackPE(0).EventCount);
        }

        [Fact]
        public void SequenceEditorChannelsMigrateToEffectsThenAreRemovedWithABackup()
        {
            NewPreview("Line");
            string path = Path.Combine(m_folder, "se.lms");
            string dmx = ((int)enumDeviceType.DMXEntec).ToString();
            // The two channels sit on circuits 1 and 2 of network 1, unit 1, on the same device as
            // Line's first circuits. Their colours come out as FF0000 and 00FF00, as the
            // assertions show.
            File.WriteAllText(path, "<sequence lengthCentiseconds='1000' mediaFile='' author='a'><channels>"
                + "<channel name='Line R' deviceType='" + dmx + "' network='1' unit='1' circuit='1' color='16711680'>"
                + "<event start='0' end='100' startIntensity='0' endIntensity='100' type='EFFECT_TYPE_INTENSITY'/>"
                + "<event start='200' end='300' startIntensity='50' endIntensity='50' type='EFFECT_TYPE_SHIMMER'/></channel>"
                + "<channel name='Line G' deviceType='" + dmx + "' network='1' unit='1' circuit='2' color='65280'>"
                + "<event start='50' end='150' startIntensity='100' endIntensity='100' type='EFFECT_TYPE_TWINKLE'/></channel>"
                + "</channels><timingGrids/></sequence>");
            PE_SequenceTab_Control tab = OpenTab(path);
            var line = Seq(tab).SeqPropList.OfType<SequencePropPE>().Single();
            // The wait window closes itself once its work is done.
            Func<Form, string> wait = f =>
            {
                DateTime end = DateTime.Now.AddSeconds(10);
                while (f.Visible && f.DialogResult == DialogResult.None && DateTime.Now < end)
                {
                    Ui.Pump(20);
                }
                return null;
            };
            // Returns null, so the ?? that follows supplies the button text to press.
            Func<Form, string> tickAll = f =>
            {
                ((Button)f.Controls.Find("buttonSelectAll", true)[0]).PerformClick();
                return null;
            };

            // The answers go to the selection dialog, then the wait window, then the message that
            // reports the result.
            List<string> shown = Ui.Answer(tab.ImportFromSequenceEditor, (Func<Form, string>)(f => tickAll(f) ?? "Migrate"), wait, "OK");
            Assert.Contains("1 prop migrated successfully", shown);
            // Each channel colour has its own track, so overlapping events of red and green both stay.
            Assert.Equal("0-100:0>100 Solid,C1=FF0000 | 200-300:50>50 Shimmer,C1=FF0000", Events(line.GetEventTrackPE(0)));
            Assert.Equal("50-150:100>100 Twinkle,C1=00FF00", Events(line.GetEventTrackPE(1)));
            // the new track is a row of the grid at once
            Assert.Equal(line.GridRows, ((ListBox)Field(tab, "ListBoxProps")).Items.Cast<object>());

            // Remove shows one more message before the wait window than Migrate does, hence the
            // extra "OK".
            shown = Ui.Answer(tab.RemoveChannelsFromSequenceEditor, (Func<Form, string>)(f => tickAll(f) ?? "Remove"), "OK", wait, "OK");
            Assert.Contains("Data for 1 prop removed successfully", shown);
            Assert.False(line.HasSEData);
            Assert.Contains(shown, s => s.StartsWith("Original sequence saved to:", StringComparison.Ordinal));
            // The backup sits next to the sequence, so two files match "se*.lms".
            Assert.Equal(2, Directory.GetFiles(m_folder, "se*.lms").Length);
        }
    }
}
