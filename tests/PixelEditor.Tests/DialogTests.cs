/*
 * Drives the new-sequence and preview-list dialogs through their modal loops and checks what each
 * dialog keeps or changes. Ui.Answer runs an action and answers each window it opens, either with
 * a button text or with a callback that works the window's controls and then returns the button to
 * press. The shared preview list is static, so every test empties it before and after it runs, and
 * the collection attribute keeps these tests from running alongside others that use the same
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>
    /// The main window's dialogs: new sequence and the list of previews.
    /// </summary>
    [Collection("SharedObjects")]
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this clearing runs before each one.
        /// </summary>
        public DialogTests()
        {
            SharedObjects.previews.Clear();
        }

        public void Dispose()
        {
            SharedObjects.previews.Clear();
        }

        /// <summary>
        /// Searches all nested controls; Single fails the test on a missing or duplicated name
        /// rather than acting on the wrong control, and the cast fails on a control of another
        /// type.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Form f, string name)
        {
            // PerformClick raises Click as a user's click would, so the dialog's own checks on OK
            // run.
            Find<Button>(f, name).PerformClick();
        }

        [Fact]
        public void NewSequenceStaysOpenWithoutPreviewOrLength()
        {
            SharedObjects.previews.Add(new PreviewClass { Name = "Yard" });
            SharedObjects.previews.Add(new PreviewClass { Name = "Roof" });
            using (var frm = new FormNewSequence())
            {
                DialogResult result = DialogResult.None;
                var messages = new List<string>();
                var openAfterMistakes = new List<bool>();
                // The callback runs while the dialog is modal; its final "OK" is pressed only
                // after both mistakes have been shown and corrected.
                Ui.Answer(() => result = frm.ShowDialog(), (Func<Form, string>)(f =>
                {
                    // no preview chosen
                    messages.AddRange(Ui.Answer(() => Click(f, "buttonOK"), "OK"));
                    // A DialogResult still at None means the form refused to close after its
                    // message.
                    openAfterMistakes.Add(f.DialogResult == DialogResult.None);
                    Find<ComboBox>(f, "comboBoxPreview").SelectedItem = "Roof";
                    Find<NumericUpDown>(f, "numericUpDownMinutes").Value = 0;
                    // zero length
                    messages.AddRange(Ui.Answer(() => Click(f, "buttonOK"), "OK"));
                    openAfterMistakes.Add(f.DialogResult == DialogResult.None);
                    // Minutes stay at zero, so the length is 0 × 6000 + 12.5 × 100 = 1250
                    // centiseconds, as asserted below.
                    Find<NumericUpDown>(f, "numericUpDownSeconds").Value = 12.5m;
                    return "OK";
                }));

                Assert.Equal(new[] { true, true }, openAfterMistakes);
                Assert.Contains("preview", messages[0]);
                Assert.Contains("length", messages[1]);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Roof", frm.SelectedPreview);
                Assert.Equal(1250, frm.AnimationLengthCSec());
                // The test never touches the fixed timing, so 10 is whatever the dialog starts
                // with.
                Assert.Equal(10, frm.FixedTimingCSec());
            }
        }

        [Fact]
        public void MusicalSequenceNeedsNoLength()
        {
            SharedObjects.previews.Add(new PreviewClass { Name = "Yard" });
            using (var frm = new FormNewSequence())
            {
                // With a media file set, zero minutes does not block OK: the single answered
                // window is the dialog itself, and no message box appears.
                frm.SetMediaFile("song.mp3");
                DialogResult result = DialogResult.None;
                List<string> shown = Ui.Answer(() => result = frm.ShowDialog(), (Func<Form, string>)(f =>
                {
                    Find<NumericUpDown>(f, "numericUpDownMinutes").Value = 0;
                    return "OK";
                }));
                Assert.Single(shown);
                Assert.Equal(DialogResult.OK, result);
                // The only preview is the one returned even though the test never selects it.
                Assert.Equal("Yard", frm.SelectedPreview);
            }
        }

        [Fact]
        public void ManagePreviewsCopiesAndDeletes()
        {
            SharedObjects.previews.Add(new PreviewClass { Name = "Yard", BackgroundFile = "house.png" });
            using (var frm = new FormPreviewListDialog())
            {
                Ui.Answer(() => frm.ShowDialog(), (Func<Form, string>)(f =>
                {
                    var list = Find<ListBox>(f, "listBoxPreviews");
                    list.SelectedItem = "Yard";
                    // Copy opens a box whose only TextBox takes the new name.
                    Ui.Answer(() => Click(f, "buttonCopy"), (Func<Form, string>)(box =>
                    {
                        box.Controls.OfType<TextBox>().Single().Text = "Yard 2";
                        return "OK";
                    }));
                    // Yard is selected again so the delete acts on the original and not on the
                    // copy; "Yes" confirms it.
                    list.SelectedItem = "Yard";
                    Ui.Answer(() => Click(f, "buttonDelete"), "Yes");
                    return "Close";
                }));
            }
            // Only the copy survives, and it keeps the original's background file.
            Assert.Equal(new[] { "Yard 2" }, SharedObjects.previews.NameList());
            Assert.Equal("house.png", SharedObjects.previews.FindByName("Yard 2").BackgroundFile);
        }
    }
}
