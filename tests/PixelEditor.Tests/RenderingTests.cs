/*
 * Draws with the program's drawing calls into a bare GLControl filling a 200×100 form, swaps
 * buffers, and reads pixels back from the front buffer at the screen coordinates of bulbs. The
 * constructor shows the form and asserts the control's Load event fired, so a GL context exists
 * before any test draws. The design-view test paints props directly. The playback test calculates
 * a sequence's intensities first, then paints a frame from them. The texture test loads images
 * from a temporary folder. Being in the "SharedObjects" xUnit collection, these tests do not run
 * in parallel with others in that collection, which share the static preview list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>
    /// Drawing into a GLControl on a shown form (Xvfb + Mesa) and reading the frame back from the
    /// front buffer, as the grid and the design view hit-test.
    /// </summary>
    [Collection("SharedObjects")]
    public class RenderingTests : IDisposable
    {
        /// <summary>
        /// The control fills this client area, so its Width and Height are the 200 and 100 that
        /// Pixel scales by.
        /// </summary>
        private readonly Form m_form = new Form { ClientSize = new Size(200, 100) };
        private readonly GLControl m_gl = new GLControl { Dock = DockStyle.Fill };
        private readonly string m_folder;

        public RenderingTests()
        {
            m_folder = Path.Combine(Path.GetTempPath(), "pe-render-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
            SharedObjects.previews.Clear();
            bool loaded = false;
            // Subscribed before the control is shown, since Load fires when the form shows it.
            m_gl.Load += (s, e) => loaded = true;
            m_form.Controls.Add(m_gl);
            m_form.Show();
            Ui.Pump(200);
            Assert.True(loaded);
        }

        public void Dispose()
        {
            m_form.Dispose();
            SharedObjects.previews.Clear();
            Directory.Delete(m_folder, true);
        }

        private void StartFrame()
        {
            OpenGLUtils.SetupViewport(m_gl);
            // Cleared to black, so any pixel nothing was drawn on reads back as Black.
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit);
        }

        /// <summary>The on-screen colour at a point in device units (-1..1, Y up).</summary>
        private Color Pixel(float x, float y)
        {
            m_gl.MakeCurrent();
            GL.ReadBuffer(ReadBufferMode.Front);
            byte[] rgb = new byte[3];
            // Maps device units to pixel indices: with width 200 and height 100, (-0.5, 0.3)
            // becomes column 50 and row 65. GL rows start at the bottom, so Y up needs no flip.
            int px = (int)((x + 1) / 2 * m_gl.Width);
            int py = (int)((y + 1) / 2 * m_gl.Height);
            GL.ReadPixels(px, py, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Rgb, PixelType.UnsignedByte, rgb);
            return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        private static PropClass LineProp(string name, float x, float y)
        {
            // Four nodes give bulbs 0 to 3; square 8-pixel bulbs make a solid patch to sample at
            // each bulb's centre.
            var prop = new PropClass { Name = name, NodesPerString = 4, PreviewBulbSize = 8, BulbShape = PropBulbShapes.Square };
            prop.AddOffset(x, y);
            return prop;
        }

        private static ScreenCoordClass Bulb(PropClass prop, int node)
        {
            // The first screen coordinate of a node, where Pixel samples that bulb.
            return prop.NodeList[node].ScreenCoords[0];
        }

        [Fact]
        public void DesignViewDrawsPropsAndTheFrontBufferHoldsTheFrame()
        {
            PropClass selected = LineProp("sel", -0.5f, 0.3f);
            PropClass plain = LineProp("plain", 0.4f, -0.4f);
            // A traditional string draws its bulbs in its colour list, here red alone.
            plain.StringType = PropStringType.kTraditional;
            plain.TraditionalColorList.Add(Color.Red);

            StartFrame();
            SharedOutput.PaintStart();
            foreach (PropClass prop in new[] { selected, plain })
            {
                // One bulb's size as a fraction of the control: 8/200 = 0.04 wide and 8/100 = 0.08
                // tall.
                var area = new RectangleF(0, 0, (float)prop.PreviewBulbSize / m_gl.Width, (float)prop.PreviewBulbSize / m_gl.Height);
                SharedOutput.PaintDesign(prop, prop == selected, area);
            }
            SharedOutput.PaintEnd();
            // Pixel reads the front buffer, so the frame is readable only after this swap.
            m_gl.SwapBuffers();
            Assert.Equal(ErrorCode.NoError, GL.GetError());

            // An RGB string shows where it starts with a blue bulb.
            Assert.Equal(Color.Blue.ToArgb(), Pixel(Bulb(selected, 0).ScreenX, Bulb(selected, 0).ScreenY).ToArgb());
            // The last node of the selected RGB string is drawn yellow.
            Assert.Equal(Color.Yellow.ToArgb(), Pixel(Bulb(selected, 3).ScreenX, Bulb(selected, 3).ScreenY).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Pixel(Bulb(plain, 3).ScreenX, Bulb(plain, 3).ScreenY).ToArgb());
            // The top-right corner lies away from both props and keeps the clear colour.
            Assert.Equal(Color.Black.ToArgb(), Pixel(0.95f, 0.95f).ToArgb());
        }

        [Fact]
        public void PlaybackDrawsEachPropsBulbsFromItsIntensitiesAndFollowsPropChanges()
        {
            var preview = new PreviewClass { Name = "render" };
            PropClass lit = LineProp("lit", -0.5f, 0.3f);
            PropClass dark = LineProp("dark", 0.4f, -0.4f);
            preview.props.Add(lit);
            preview.props.Add(dark);
            // Raised after the props are added so the preview sees them before the sequence is
            // created from it.
            preview.onPropsChanged(EventArgs.Empty);
            SharedObjects.previews.Add(preview);

            using (var seq = new SequenceClass(null))
            {
                seq.Create("render", 1000, "", 0, false, "");
                var litProp = (SequencePropPE)seq.SeqPropList.Single(sp => sp.PropOrGroup == lit);
                // Only "lit" gets an event: solid green at full intensity over the sequence's
                // whole length.
                litProp.GetEventTrackPE(0).Add(0, 1000, SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, "Solid,C1=00FF00");
                // The calculation runs as a task; Wait returns false after 30 seconds, so a
                // stalled run fails the test instead of hanging it.
                Assert.True(seq.CalcIntensities().Wait(30000));

                Action paint = () =>
                {
                    StartFrame();
                    SharedOutput.PaintPreview(seq, 10, m_gl.Size, false);
                    m_gl.SwapBuffers();
                    Assert.Equal(ErrorCode.NoError, GL.GetError());
                };
                paint();
                // C1=00FF00 is pure green, which .NET names Lime; Color.Green is a darker value.
                Assert.Equal(Color.Lime.ToArgb(), Pixel(Bulb(lit, 2).ScreenX, Bulb(lit, 2).ScreenY).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), Pixel(Bulb(dark, 2).ScreenX, Bulb(dark, 2).ScreenY).ToArgb());

                // A prop moved in the design view is drawn at its new place, not at the old one.
                float oldX = Bulb(lit, 2).ScreenX, oldY = Bulb(lit, 2).ScreenY;
                // The move changes the bulb coordinates read below, so oldX and oldY were taken
                // before it.
                lit.AddOffset(0.2f, -0.5f);
                preview.onPropsChanged(EventArgs.Empty);
                // Recalculated after the change, before the frame is painted again.
                Assert.True(seq.CalcIntensities().Wait(30000));
                paint();
                Assert.Equal(Color.Black.ToArgb(), Pixel(oldX, oldY).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), Pixel(Bulb(lit, 2).ScreenX, Bulb(lit, 2).ScreenY).ToArgb());
            }
        }

        [Fact]
        public void BackgroundTextureIsDimmedAndABadFileIsRefused()
        {
            string good = Path.Combine(m_folder, "bg.png");
            // A small image of one flat colour, so any sampled pixel has the same value.
            using (var bmp = new Bitmap(4, 4))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(200, 100, 0));
                }
                bmp.Save(good, System.Drawing.Imaging.ImageFormat.Png);
            }
            string bad = Path.Combine(m_folder, "bad.png");
            File.WriteAllText(bad, "not an image");

            StartFrame();
            // A file that is not an image must raise an error rather than return a texture.
            Assert.ThrowsAny<Exception>(() => OpenGLUtils.LoadTexture(bad));
            int texture = OpenGLUtils.LoadTexture(good);
            Assert.NotEqual(0, texture);
            // A factor of 0.5 should halve each channel: 200 gives 100, 100 gives 50, 0 stays 0,
            // with two either way allowed for rounding.
            OpenGLUtils.PaintBackgroundTexture(texture, 0.5f);
            m_gl.SwapBuffers();

            Color c = Pixel(0, 0);
            Assert.InRange(c.R, 98, 102);
            Assert.InRange(c.G, 48, 52);
            Assert.Equal(0, c.B);
        }
    }
}
