using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WMPLib;
using Xunit;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>
    /// The main window's dialogs and the playback window's music (the media player stand-in).
    /// </summary>
    [Collection("SharedObjects")]
    public class DialogTests : IDisposable
    {
        private readonly string m_folder;

        public DialogTests()
        {
            m_folder = Path.Combine(Path.GetTempPath(), "pe-dialogs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
            SharedObjects.previews.Clear();
        }

        public void Dispose()
        {
            SharedObjects.previews.Clear();
            Directory.Delete(m_folder, true);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Form f, string name)
        {
            Find<Button>(f, name).PerformClick();
        }

        /// <summary>A PCM WAV of the given length: 8 kHz, mono, 8 bit.</summary>
        private string MakeWav(double seconds)
        {
            string path = Path.Combine(m_folder, "music.wav");
            int dataSize = (int)(8000 * seconds);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray());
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
                w.Write(Enumerable.Repeat((byte)128, dataSize).ToArray());
            }
            return path;
        }

        /// <summary>
        /// An MP3 of silent frames: MPEG-1 layer III, 128 kbit/s, 44.1 kHz, mono; each frame is
        /// 417 bytes and 1152 samples.
        /// </summary>
        private string MakeMp3(int frames)
        {
            string path = Path.Combine(m_folder, "music.mp3");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                for (int i = 0; i < frames; i++)
                {
                    w.Write(new byte[] { 0xFF, 0xFB, 0x90, 0xC0 });
                    w.Write(new byte[417 - 4]);
                }
            }
            return path;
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
                Ui.Answer(() => result = frm.ShowDialog(), (Func<Form, string>)(f =>
                {
                    // no preview chosen
                    messages.AddRange(Ui.Answer(() => Click(f, "buttonOK"), "OK"));
                    openAfterMistakes.Add(f.DialogResult == DialogResult.None);
                    Find<ComboBox>(f, "comboBoxPreview").SelectedItem = "Roof";
                    Find<NumericUpDown>(f, "numericUpDownMinutes").Value = 0;
                    // zero length
                    messages.AddRange(Ui.Answer(() => Click(f, "buttonOK"), "OK"));
                    openAfterMistakes.Add(f.DialogResult == DialogResult.None);
                    Find<NumericUpDown>(f, "numericUpDownSeconds").Value = 12.5m;
                    return "OK";
                }));

                Assert.Equal(new[] { true, true }, openAfterMistakes);
                Assert.Contains("preview", messages[0]);
                Assert.Contains("length", messages[1]);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Roof", frm.SelectedPreview);
                Assert.Equal(1250, frm.AnimationLengthCSec());
                Assert.Equal(10, frm.FixedTimingCSec());
            }
        }

        [Fact]
        public void MusicalSequenceNeedsNoLength()
        {
            SharedObjects.previews.Add(new PreviewClass { Name = "Yard" });
            using (var frm = new FormNewSequence())
            {
                frm.SetMediaFile("song.mp3");
                DialogResult result = DialogResult.None;
                List<string> shown = Ui.Answer(() => result = frm.ShowDialog(), (Func<Form, string>)(f =>
                {
                    Find<NumericUpDown>(f, "numericUpDownMinutes").Value = 0;
                    return "OK";
                }));
                Assert.Single(shown);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Yard", frm.SelectedPreview);
            }
        }

        [Fact]
        public void MediaLengthIsReadFromWavAndMp3()
        {
            using (var play = new FormPreviewPlay())
            {
                Assert.Equal(250, play.GetMusicFileCentisecondsViaPlay(MakeWav(2.5)));
                // 100 frames of 1152 samples at 44.1 kHz: 2.612 s
                Assert.Equal(261, play.GetMusicFileCentisecondsViaPlay(MakeMp3(100)));

                string notMedia = Path.Combine(m_folder, "notes.txt");
                File.WriteAllText(notMedia, "not a media file");
                Assert.True(play.GetMusicFileCentisecondsViaPlay(notMedia) <= 0);
                Assert.True(play.GetMusicFileCentisecondsViaPlay(Path.Combine(m_folder, "missing.wav")) <= 0);
            }
        }

        [Fact]
        public void MusicFollowsClockHoldsOnPauseAndEnds()
        {
            using (var play = new FormPreviewPlay())
            {
                play.StartPlayback(MakeWav(1.0), 0.5);
                Assert.Equal(WMPPlayState.wmppsPlaying, play.PlayerState);
                Thread.Sleep(150);
                double t = play.PlayerTime;
                Assert.InRange(t, 0.6, 0.9);

                play.PausePlayback();
                Assert.Equal(WMPPlayState.wmppsPaused, play.PlayerState);
                double held = play.PlayerTime;
                Thread.Sleep(150);
                Assert.Equal(held, play.PlayerTime);

                play.UnpausePlayback();
                Thread.Sleep((int)((1.0 - held) * 1000) + 100);
                Assert.Equal(WMPPlayState.wmppsMediaEnded, play.PlayerState);
                Assert.Equal(1.0, play.PlayerTime, 3);

                play.StopPlayback();
                Assert.Equal(WMPPlayState.wmppsStopped, play.PlayerState);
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
                    Ui.Answer(() => Click(f, "buttonCopy"), (Func<Form, string>)(box =>
                    {
                        box.Controls.OfType<TextBox>().Single().Text = "Yard 2";
                        return "OK";
                    }));
                    list.SelectedItem = "Yard";
                    Ui.Answer(() => Click(f, "buttonDelete"), "Yes");
                    return "Close";
                }));
            }
            Assert.Equal(new[] { "Yard 2" }, SharedObjects.previews.NameList());
            Assert.Equal("house.png", SharedObjects.previews.FindByName("Yard 2").BackgroundFile);
        }
    }
}
