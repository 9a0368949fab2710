/*
 * Opens a sequence saved with one event into a shown main window, then reads one pixel of its grid
 * from the GL front buffer to prove the event is drawn on the first paint after opening, with no
 * resize or scroll. The data folder and preview handling follow the main window tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>A sequence opened from its file shows its grid at once, as a new one does.</summary>
    public class OpenedSequenceTests : IDisposable
    {
        /// <summary>
        /// Instance members only, public or not, for the private fields and openFile.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Field initializers run before the constructor body, so the old variable value is
        /// captured before it is overwritten.
        /// </summary>
        private readonly string m_data = Path.Combine(Path.GetTempPath(), "pe-open-" + Guid.NewGuid().ToString("N"));
        private readonly string m_oldData = Environment.GetEnvironmentVariable("PIXELEDITOR_DATA");
        private Form1 m_form;

        public OpenedSequenceTests()
        {
            Environment.SetEnvironmentVariable("PIXELEDITOR_DATA", m_data);
            SharedObjects.previews.Clear();
        }

        public void Dispose()
        {
            Ui.Answer(() => m_form.Close(), "No");
            m_form.Dispose();
            SharedObjects.previews.Clear();
            Environment.SetEnvironmentVariable("PIXELEDITOR_DATA", m_oldData);
            Directory.Delete(m_data, true);
        }

        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        [Fact]
        public void OpenedSequenceDrawsItsEventInTheGridFirstTime()
        {
            m_form = new Form1();
            Ui.Answer(() =>
            {
                m_form.Show();
                Ui.Pump(300);
            });
            // All windows but the main one are hidden, so none covers the grid that is read back.
            Ui.HideOpenForms(m_form);
            var yard = new PreviewClass { Name = "Yard" };
            yard.props.Add(new PropClass { Name = "Arch" });
            SharedObjects.previews.Add(yard);
            string path = Path.Combine(LORPath.GetDirectory(LORPath.enumPEPathID.SequenceLocation), "Show.las");
            var seq = new SequenceClass(null);
            seq.Create("Yard", 1000, "", 10, false, null);
            using (seq.StartTransaction("event"))
            {
                ((SequencePropPE)seq.SeqPropList.First()).GetEventTrackPE(0).Add(110, 320, 100, 100, "Solid,C1=FF0000");
            }
            seq.Save(path);
            seq.Dispose();

            // openFile is private, so it is invoked by reflection with the path as its single
            // argument.
            typeof(Form1).GetMethod("openFile", Any).Invoke(m_form, new object[] { path });
            Ui.Pump(500);

            // the event's cell of the first row, 1 cs a pixel, read back from what is on screen
            var grid = (GLControl)Get(Get(m_form, "CurrentSeqTabCtl"), "glControlGrid");
            var pixel = new byte[3];
            grid.MakeCurrent();
            GL.ReadBuffer(ReadBufferMode.Front);
            // At 1 cs a pixel, x = 200 falls inside the event's 110 to 320 span. GL counts rows
            // from the bottom, so Height - 1 - 10 is ten pixels below the top edge.
            GL.ReadPixels(200, grid.ClientSize.Height - 1 - 10, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, pixel);
            Assert.Equal(new byte[] { 255, 255, 255 }, pixel);
        }
    }
}
