/*
 * Exercises the shared helpers: window placements remembered in a per-user registry key, the
 * recent-files list, color math, a multimedia timer, and CommClient sending channel levels to a
 * ControlPanel stub over a loopback TCP port. The port reaches CommClient through the
 * PIXELEDITOR_CONTROLPANEL_PORT environment variable, and it must be set before Enabled is turned
 * on, because turning it on is what connects. Registry values, CommClient.Enabled and its event
 * are process-wide or per-user state, so each test undoes its changes in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Stubs;
using Xunit;
using ZenriVel.DotNetShared;

namespace PixelEditor.Tests
{
    // With the other tests that show windows or set PIXELEDITOR_DATA, never at the same time.
    [Collection("SharedObjects")]
    public class DotNetSharedTests
    {
        /// <summary>
        /// The subkey the tests read saved placements back from and delete them from.
        /// </summary>
        private static string WindowsKey
        {
            get { return LORRegistry.PEKeyName("Windows"); }
        }

        /// <summary>
        /// The null check covers a key that was never created, and false lets a missing value pass
        /// without an exception.
        /// </summary>
        private static void DeleteWindowPlace(string id)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WindowsKey, true))
            {
                if (key != null)
                    key.DeleteValue(id, false);
            }
        }

        [Fact]
        public void WindowPlace_RememberedOnClose_SavedAndRestoredOnLoad_UnreadableValueIgnored()
        {
            // Fresh ids keep the test values apart from real saved placements and from values left
            // by earlier runs.
            string id = "Test" + Guid.NewGuid().ToString("N");
            string broken = "Test" + Guid.NewGuid().ToString("N");
            Rectangle place = new Rectangle(130, 140, 420, 310);
            try
            {
                // Manual start position makes the form honour the Bounds set after Show.
                using (FormBase form = new FormBase { SaveLocationID = id, StartPosition = FormStartPosition.Manual })
                {
                    form.Show();
                    form.Bounds = place;
                    // Lets the pending window messages run, so the move and resize are recorded
                    // before the form closes.
                    Ui.Pump();
                    form.Close();
                }
                FormLocations.Save();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WindowsKey))
                {
                    // The stored text is left, top, width, height, then the window state.
                    Assert.Equal("130,140,420,310,Normal", key.GetValue(id));
                }

                // The default start position is left in place here, and the form still opens at
                // the saved placement.
                using (FormBase form = new FormBase { SaveLocationID = id })
                {
                    form.Show();
                    Ui.Pump();
                    Assert.Equal(place, form.Bounds);
                    form.Close();
                }

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(WindowsKey))
                {
                    // This value has too few fields and a non-numeric one.
                    key.SetValue(broken, "60,70,wide");
                }
                using (FormBase form = new FormBase { SaveLocationID = broken, StartPosition = FormStartPosition.Manual,
                    Bounds = new Rectangle(20, 30, 300, 200) })
                {
                    form.Show();
                    Ui.Pump();
                    // The unreadable value is skipped, and the form keeps the bounds it was given.
                    Assert.Equal(new Rectangle(20, 30, 300, 200), form.Bounds);
                    form.Close();
                }
            }
            finally
            {
                DeleteWindowPlace(id);
                DeleteWindowPlace(broken);
            }
        }

        [Fact]
        public void MRU_NewestFirst_ReopenedMovesUp_OldestDropsOff_KeptInSettings()
        {
            MRUFileCollection mru = new MRUFileCollection();
            mru.AddFile(@"C:\Shows\a.lms");
            mru.AddFile(@"C:\Shows\b.lms");
            // The same path in other letter case counts as a duplicate: it moves to the front with
            // its newest spelling, and the count stays 2.
            mru.AddFile(@"C:\SHOWS\A.LMS");
            Assert.Equal(2, mru.Count);
            Assert.Equal(@"C:\SHOWS\A.LMS", mru.GetEntry(0));
            Assert.Equal(@"C:\Shows\b.lms", mru.GetEntry(1));

            // Eight more files push a and b out, so the list holds at most eight entries with
            // 7.lms first and 0.lms last.
            for (int i = 0; i < 8; i++)
                mru.AddFile(@"C:\Shows\" + i + ".lms");
            Assert.Equal(8, mru.Count);
            Assert.Equal(@"C:\Shows\7.lms", mru.GetEntry(0));
            Assert.Equal(@"C:\Shows\0.lms", mru.GetEntry(7));

            ISharedCollection stored = mru;
            MRUFileCollection loaded = new MRUFileCollection();
            // ToXml is called through ISharedCollection, and the result goes through text and back
            // to show that the saved form parses.
            loaded.FromXml(XElement.Parse(stored.ToXml().ToString()));
            Assert.Equal(8, loaded.Count);
            Assert.Equal(@"C:\Shows\7.lms", loaded.GetEntry(0));
            // A null element empties the list.
            loaded.FromXml(null);
            Assert.Equal(0, loaded.Count);
        }

        [Fact]
        public void MRU_ShortenPathname_KeepsRootAndLastFoldersWithinLimit()
        {
            MRUFileCollection mru = new MRUFileCollection();
            // A path within the limit comes back unchanged.
            Assert.Equal(@"C:\Shows\song.lms", mru.ShortenPathname(@"C:\Shows\song.lms", 60));

            string deep = @"C:\Users\someone\Documents\Light shows\Christmas\2018\Front yard\song.lms";
            string shortened = mru.ShortenPathname(deep, 40);
            // Worked length: "C:\...\2018\Front yard\song.lms" is 31 characters, and keeping
            // "Christmas\" too would make 41, over the limit of 40.
            Assert.Equal(@"C:\...\2018\Front yard\song.lms", shortened);
            Assert.True(shortened.Length <= 40);

            // With forward slashes the root is "/"; the result is 24 characters, and adding
            // "long/" would make 29, over 26.
            Assert.Equal("/.../path/shows/song.lms", mru.ShortenPathname("/home/user/a/very/long/path/shows/song.lms", 26));

            // Here the file name alone is 74 characters, more than 60, so the result is cut to
            // exactly 60 characters, with "..." in front and the end of the name kept.
            string longName = @"C:\Shows\" + new string('x', 70) + ".lms";
            shortened = mru.ShortenPathname(longName, 60);
            Assert.Equal(60, shortened.Length);
            Assert.StartsWith("...", shortened);
            Assert.EndsWith("x.lms", shortened);
        }

        [Fact]
        public void ColorUtils_TradLightBrightnessStaysByteSafe_DarkenToZeroIsBlack()
        {
            Assert.Equal(1.0f, ColorUtils.ApplyEffectColorToTradLight(Color.White, Color.FromArgb(10, 0, 0)));
            Assert.Equal(0.0f, ColorUtils.ApplyEffectColorToTradLight(Color.Blue, Color.Red));
            Assert.Equal(0.0f, ColorUtils.ApplyEffectColorToTradLight(Color.White, Color.Black));
            // A light at 128 of 255 under a red effect gives about 128 / 255 ≈ 0.502, inside the
            // asserted range.
            Assert.InRange(ColorUtils.ApplyEffectColorToTradLight(Color.FromArgb(128, 0, 0), Color.Red), 0.5f, 0.51f);
            // A factor of 0 gives black, and a factor of 1 leaves the color unchanged.
            Color black = ColorUtils.Darken(Color.Orange, 0.0f);
            Assert.True(black.R == 0 && black.G == 0 && black.B == 0);
            Assert.Equal(Color.Orange.ToArgb(), ColorUtils.Darken(Color.Orange, 1.0f).ToArgb());
        }

        [Fact]
        public void MultimediaTimer_TicksOffTheCallingThreadUntilStopped()
        {
            int ticks = 0;
            int callerThread = Thread.CurrentThread.ManagedThreadId;
            bool offThread = true;
            using (MultimediaTimer timer = new MultimediaTimer(10))
            {
                timer.Elapsed += (s, e) =>
                {
                    // Once any tick runs on the calling thread, the flag stays false for the rest
                    // of the test.
                    offThread &= Thread.CurrentThread.ManagedThreadId != callerThread;
                    Interlocked.Increment(ref ticks);
                };
                timer.Start();
                // Waits up to five seconds for five ticks, so a slow machine does not fail the
                // test.
                Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref ticks) >= 5, 5000));
                timer.Stop();
                // The first pause lets a tick already under way finish before the count is taken;
                // after that, no further tick may arrive.
                Thread.Sleep(50);
                int stopped = Volatile.Read(ref ticks);
                Thread.Sleep(100);
                Assert.Equal(stopped, Volatile.Read(ref ticks));
            }
            Assert.True(offThread);
        }

        /// <summary>
        /// Port 0 makes the system pick a free port; the listener is stopped at once, so nothing
        /// listens there and a connection to it is refused.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void CommClient_BlockReachesControlPanel_LightsOffZeroes()
        {
            // The stub listens on a system-chosen port, read from Port.
            using (ControlPanel panel = new ControlPanel(0))
            {
                Environment.SetEnvironmentVariable("PIXELEDITOR_CONTROLPANEL_PORT", panel.Port.ToString());
                // The identity is sent along with the blocks and checked at the panel below.
                CommClient.AppIdentity = "Pixel Editor";
                CommClient.Enabled = true;
                try
                {
                    Assert.True(CommClient.Enabled);
                    // Levels set after StartBlock are only buffered, which is why the panel has
                    // received nothing until SendBlock.
                    CommClient.StartBlock();
                    CommClient.SetChannel((int)enumDeviceType.AsyncSigma, 1, 2, 3, 200);
                    CommClient.SetChannel((int)enumDeviceType.DMXEntec, 0, 1, 512, 10);
                    Assert.Equal(0, panel.BlocksReceived);
                    CommClient.SendBlock();
                    Assert.True(SpinWait.SpinUntil(() => panel.BlocksReceived == 1, 5000));
                    Assert.Equal("Pixel Editor", panel.ClientIdentity);
                    Assert.Equal(200, panel.GetLevel((int)enumDeviceType.AsyncSigma, 1, 2, 3));
                    Assert.Equal(10, panel.GetLevel((int)enumDeviceType.DMXEntec, 0, 1, 512));

                    // LightsOff sends a block of its own, shown by the second arrival, with the
                    // levels at zero.
                    CommClient.LightsOff();
                    Assert.True(SpinWait.SpinUntil(() => panel.BlocksReceived == 2, 5000));
                    Assert.Equal(0, panel.GetLevel((int)enumDeviceType.AsyncSigma, 1, 2, 3));
                }
                finally
                {
                    // Turning the client off even after a failed assert keeps a connection from
                    // lasting into later tests.
                    CommClient.Enabled = false;
                }
            }
        }

        [Fact]
        public void CommClient_ControlPanelAbsentOrGone_RaisesConnectionFailureAndDisables()
        {
            int failures = 0;
            EventHandler onFailure = (s, e) => Interlocked.Increment(ref failures);
            // main windows of earlier tests are still subscribed (a closed Form1 never leaves the
            // static event) and would answer with their message box
            typeof(CommClient).GetField("ConnectionFailure", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            CommClient.ConnectionFailure += onFailure;
            try
            {
                // Nothing listens on this port, so turning the client on fails right away: one
                // failure is raised and Enabled reads false again.
                Environment.SetEnvironmentVariable("PIXELEDITOR_CONTROLPANEL_PORT", FreePort().ToString());
                CommClient.Enabled = true;
                Assert.Equal(1, failures);
                Assert.False(CommClient.Enabled);

                ControlPanel panel = new ControlPanel(0);
                Environment.SetEnvironmentVariable("PIXELEDITOR_CONTROLPANEL_PORT", panel.Port.ToString());
                CommClient.Enabled = true;
                Assert.True(CommClient.Enabled);
                // The panel goes away while the client is still connected.
                panel.Dispose();
                // the loss shows when a frame can no longer be written
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    // Each pass sends one small block; the loop stops as soon as the second
                    // failure has been raised, or after ten seconds.
                    CommClient.StartBlock();
                    CommClient.SetChannel(0, 0, 1, 1, 255);
                    CommClient.SendBlock();
                    Thread.Sleep(20);
                    return Volatile.Read(ref failures) == 2;
                }, 10000));
                Assert.False(CommClient.Enabled);
            }
            finally
            {
                // Removing the handler keeps later tests from counting into this test's variable.
                CommClient.ConnectionFailure -= onFailure;
                CommClient.Enabled = false;
            }
        }
    }
}
