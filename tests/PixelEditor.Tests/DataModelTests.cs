/*
 * Tests the pixel editor's data model. They check how a prop's string type, shape and node count
 * set its channel and buffer layout, and how a prop group takes its boundaries and buffer size
 * from its members and arrangement. They also cover adding, copying and removing props and
 * previews by name, saving settings to an XML file and loading them back, applying dimming curves,
 * and the prop group dialog reading and writing a group. Props come from two small factories, Rgb
 * and Traditional, whose fixed numbers the assertions rely on. Each test instance gets its own
 * temp folder for the settings and curve files, created in the constructor and deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;

namespace PixelEditor.Tests
{
    /// <summary>The settings file is static state: tests that touch it run one at a time.</summary>
    [Collection("SharedObjects")]
    public class DataModelTests : IDisposable
    {
        /// <summary>
        /// The Guid gives every test instance its own folder. xUnit builds a new instance for each
        /// test, so no two tests share a settings file.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "h3-datamodel-" + Guid.NewGuid().ToString("N"));

        public DataModelTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the settings and curve files the test wrote. It
            // runs after every test, because xUnit disposes each instance.
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// Ten nodes on one string. A group of two of these props is therefore 20 wide side by
        /// side, or 10 wide stacked.
        /// </summary>
        private static PropClass Rgb(string name, float x, float y)
        {
            var p = new PropClass { Name = name, StringType = PropStringType.kRGB, NodesPerString = 10 };
            p.AddOffset(x, y);
            return p;
        }

        /// <summary>
        /// Three colours, four nodes of five bulbs, starting at circuit 10 on network 2, unit 1.
        /// ChannelLayoutFollowsStringType derives all its circuit numbers from these values.
        /// </summary>
        private static PropClass Traditional(string name, PropTraditionalType type)
        {
            return new PropClass
            {
                Name = name,
                StringType = PropStringType.kTraditional,
                TraditionalType = type,
                TraditionalColorList = new List<Color> { Color.Red, Color.Green, Color.Blue },
                NodesPerString = 4,
                BulbsPerNode = 5,
                StartChannel = new ChannelStruct { devtype = enumDeviceType.DMXEntec, netnum = 2, unitnum = 1, circuit = 10 }
            };
        }

        [Fact]
        public void ChannelLayoutFollowsStringType()
        {
            // Chase: one channel per colour, consecutive circuits, node by node.
            PropClass chase = Traditional("chase", PropTraditionalType.kChase);
            // Four nodes times three colours gives 12 channels.
            Assert.Equal(12, chase.ChannelCount);
            // Node 0 takes circuits 10, 11 and 12, so node 1 takes the next three.
            Assert.Equal(new short[] { 13, 14, 15 }, chase.NodeList[1].Channels.Select(c => c.circuit));
            // Five bulbs a node give five screen coordinates for every node.
            Assert.All(chase.NodeList, n => Assert.Equal(5, n.ScreenCoords.Count));

            // Colours added in place still change the layout.
            chase.TraditionalColorList.Add(Color.White);
            // The list was changed in place, not replaced, yet the layout now has four colours.
            // Node 0 takes 10 to 13, so node 1 starts at 14, as the next line checks.
            Assert.Equal(4, chase.NodeList[0].Channels.Count);
            Assert.Equal(14, chase.NodeList[1].Channels[0].circuit);

            // Twinkle and no-chase: one channel a node.
            PropClass twinkle = Traditional("twinkle", PropTraditionalType.kTwinkle);
            // One channel per node: four nodes give four channels.
            Assert.Equal(4, twinkle.ChannelCount);
            // Node 2 is two circuits past the start: 10 + 2 = 12.
            Assert.Equal(new short[] { 12 }, twinkle.NodeList[2].Channels.Select(c => c.circuit));
            Assert.Single(Traditional("nochase", PropTraditionalType.kNoChase).NodeList[3].Channels);

            // RGB: three channels a node; 170 nodes fill a DMX universe and the next node starts the
            // next unit rather than being split.
            var rgb = new PropClass { Name = "rgb", StringType = PropStringType.kRGB, NodesPerString = 200 };
            // 200 nodes times three channels gives 600.
            Assert.Equal(600, rgb.ChannelCount);
            // One string is laid out as a single row, one buffer pixel per node.
            Assert.Equal(200, rgb.BufferWi);
            PropNodeClass last = rgb.NodeList[169], next = rgb.NodeList[170];
            // Node 169 is the 170th node. Its third channel is 170 × 3 = 510, the last whole
            // triple that fits in unit 1.
            Assert.Equal(1, last.Channels[2].unitnum);
            Assert.Equal(510, last.Channels[2].circuit);
            // Node 170 would need circuits 511 to 513, which runs past the universe, so it starts
            // at circuit 1 of unit 2.
            Assert.Equal(2, next.Channels[0].unitnum);
            Assert.Equal(1, next.Channels[0].circuit);
            // The buffer position keeps counting nodes, whatever the channel unit.
            Assert.Equal(170, next.BufferX);

            // A matrix is strings by nodes, each string a column from the bottom.
            var matrix = new PropClass { Name = "m", Shape = PropShape.Matrix, StringCount = 4, NodesPerString = 6 };
            // Four strings give four columns, and six nodes a string give six rows.
            Assert.Equal(4, matrix.BufferWi);
            Assert.Equal(6, matrix.BufferHt);
            // Node 7 is on string 7 / 6 = 1, at place 7 % 6 = 1 on that string, so it sits at
            // column 1, row 1.
            PropNodeClass n7 = matrix.NodeList[7];
            Assert.Equal(1, n7.BufferX);
            Assert.Equal(1, n7.BufferY);
            // Node 8 is the next node up the same column, so its screen Y is larger.
            Assert.True(matrix.NodeList[8].ScreenCoords[0].ScreenY > n7.ScreenCoords[0].ScreenY);
        }

        [Fact]
        public void GroupBoundariesAndBufferFollowMembers()
        {
            var preview = new PreviewClass { Name = "p" };
            // a and b lie at opposite corners. c sits at the centre and is left out of the group.
            PropClass a = Rgb("a", -0.5f, -0.2f), b = Rgb("b", 0.4f, 0.3f), c = Rgb("c", 0, 0);
            foreach (PropClass p in new[] { a, b, c })
            {
                preview.props.Add(p);
            }
            var group = new PropGroup { Name = "g" };
            // The group's edges are the outermost edges of its members: left and bottom from a,
            // right and top from b.
            group.UpdateProps(new[] { a, b });
            preview.propGroups.Add(group);

            Assert.Equal(a.propBoundaryLeft, group.propBoundaryLeft);
            Assert.Equal(b.propBoundaryRight, group.propBoundaryRight);
            Assert.Equal(a.propBoundaryBottom, group.propBoundaryBottom);
            Assert.Equal(b.propBoundaryTop, group.propBoundaryTop);
            // With the default arrangement the members sit side by side: 10 + 10 wide and one row
            // high.
            Assert.Equal(20, group.BufferWi);
            Assert.Equal(1, group.BufferHt);

            // Moving a member changes the group only when the preview recomputes it.
            float right = group.propBoundaryRight;
            // MoveX does not notify the group, so the group keeps the old right edge until the
            // preview recomputes it.
            b.MoveX(0.2f);
            Assert.Equal(right, group.propBoundaryRight);
            preview.UpdatePropGroupBoundaries();
            Assert.Equal(b.propBoundaryRight, group.propBoundaryRight);

            group.Arrangement = PropGroupArrangement.Vertical;
            // Stacked vertically, the group is 10 wide (one member) and 2 high (two members).
            Assert.Equal(10, group.BufferWi);
            Assert.Equal(2, group.BufferHt);

            // The dialog's factor is the renderer's multiplier: the preview buffer scales with it.
            group.Arrangement = PropGroupArrangement.Preview;
            // The factor is stored as the multiplier. The buffer width is the boundary width times
            // 5, truncated, plus one pixel so both edges are counted.
            group.PreviewResFactor = 5;
            Assert.Equal(5, group.PreviewResMultiplier);
            Assert.Equal((int)((group.propBoundaryRight - group.propBoundaryLeft) * 5) + 1, group.BufferWi);
            // An arrangement set to Preview reads back equal to kMatrix.
            Assert.Equal(PropGroupArrangement.kMatrix, group.Arrangement);

            // A deleted prop leaves its groups.
            preview.props.RemoveName("a");
            // RemoveName alone leaves the groups untouched. The change event takes the prop out of
            // its groups and recomputes their edges.
            preview.onPropsChanged(EventArgs.Empty);
            Assert.Equal(new[] { b }, group.GetPropList());
            // With a gone, the group's edges come from b alone.
            Assert.Equal(b.propBoundaryLeft, group.propBoundaryLeft);
        }

        [Fact]
        public void CollectionsAddCopyAndRemoveByName()
        {
            var preview = new PreviewClass();
            PropClass source = Traditional("arch", PropTraditionalType.kChase);
            preview.props.Add(source);
            preview.props.Add(Rgb("line", 0, 0));
            // FindByName returns the stored instance itself, and null for a name that is absent.
            Assert.Same(source, preview.props.FindByName("arch"));
            Assert.Null(preview.props.FindByName("none"));

            // The copy gets the new name but keeps the source's channel layout, down to the
            // circuit of each node's channels.
            PropClass copy = preview.props.CopyName("arch", "arch 2");
            Assert.Same(copy, preview.props.FindByName("arch 2"));
            Assert.Equal("arch 2", copy.ToString());
            Assert.Equal(source.NodeList[3].Channels[2].circuit, copy.NodeList[3].Channels[2].circuit);
            // The copy has its own colour list and position: changing them leaves the source at
            // three colours and its old centre.
            copy.TraditionalColorList.Add(Color.White);
            copy.AddOffset(0.03f, -0.03f);
            Assert.Equal(3, source.TraditionalColorList.Count);
            Assert.NotEqual(source.CenterX, copy.CenterX);

            // Copying onto a name already in use, or from a name that is absent, throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => preview.props.CopyName("arch", "line"));
            Assert.Throws<ArgumentException>(() => preview.props.CopyName("none", "x"));

            preview.props.RemoveName("arch");
            // Removal keeps the order of the rest, so the copy stays after "line", where it was
            // appended.
            Assert.Equal(new[] { "line", "arch 2" }, preview.props.NameList());
            // Removing a name that is no longer there throws.
            Assert.Throws<ArgumentException>(() => preview.props.RemoveName("arch"));

            // A copied preview is a preview of its own.
            var previews = new PreviewCollection();
            previews.Add(preview);
            preview.Name = "main";
            // A copied preview gets a new id and its own prop instances rather than shared ones.
            PreviewClass previewCopy = previews.CopyName("main", "main 2");
            Assert.NotEqual(preview.id, previewCopy.id);
            Assert.NotSame(preview.props.FindByName("line"), previewCopy.props.FindByName("line"));
        }

        /// <summary>
        /// Points the static SharedObjects at this test's file, registers the preview and palette
        /// collections, and empties them. Anything an earlier test in the collection left there
        /// cannot then leak into this one.
        /// </summary>
        private void UseSettingsFile()
        {
            SharedObjects.SharedXmlFileName = Path.Combine(m_folder, "SelroVoData.xml");
            SharedObjects.SaveSettings = true;
            SharedObjects.AddCollection(SharedObjects.previews);
            SharedObjects.AddCollection(SharedObjects.palettes);
            SharedObjects.previews.Clear();
            SharedObjects.palettes.Clear();
        }

        [Fact]
        public void SettingsRoundTrip()
        {
            UseSettingsFile();
            // The file does not exist yet, so Load reports false.
            Assert.False(SharedObjects.Load());

            var preview = new PreviewClass { Name = "Yard", BackgroundFile = "/tmp/house.png", Brightness = 13, AspectRatio = 1.6 };
            PropClass trad = Traditional("bushes", PropTraditionalType.kTwinkle);
            trad.DimmingCurve = "Square";
            PropClass rgb = Rgb("roof", 0.1f, 0.6f);
            // The colour offsets, rotation and scale are set away from their defaults, so the
            // round trip has to carry them.
            rgb.offsetR = 1;
            rgb.offsetG = 0;
            rgb.RotateTo(90);
            rgb.ChangeScale(0.25f, 0);
            PropClass freeform = Rgb("path", -0.3f, -0.6f);
            freeform.Shape = PropShape.Freeform;
            // A freeform line with three points, whose middle point is moved so the loaded point
            // can be compared.
            freeform.LinePointCount = 3;
            freeform.MoveLinePoint(1, 0, 0.2f);
            foreach (PropClass p in new[] { trad, rgb, freeform })
            {
                preview.props.Add(p);
            }
            // Nested arrangement and factor 4 are set away from the defaults to show that both
            // survive saving.
            var group = new PropGroup { Name = "outline", Arrangement = PropGroupArrangement.Nested, PreviewResFactor = 4 };
            group.UpdateProps(new[] { freeform, rgb });
            preview.propGroups.Add(group);
            SharedObjects.previews.Add(preview);
            SharedObjects.palettes.Add(new PaletteClass { Name = "warm", Colors = { Color.Orange, Color.FromArgb(128, 1, 2, 3) } });
            // The XML is captured before saving, so the whole loaded preview can be compared with
            // it as a single string.
            string saved = preview.ToXml().ToString();
            SharedObjects.Save();

            SharedObjects.previews.Clear();
            SharedObjects.palettes.Clear();
            // The collections were emptied first, so anything found now must have come from the
            // file.
            Assert.True(SharedObjects.Load());

            PreviewClass loaded = SharedObjects.previews.FindByName("Yard");
            Assert.Equal(saved, loaded.ToXml().ToString());
            Assert.Equal(preview.id, loaded.id);
            PropClass roof = loaded.props.FindByName("roof");
            // The computed screen positions match, so the rotation and scale were restored, not
            // only stored.
            Assert.Equal(rgb.NodeList[4].ScreenCoords[0].ScreenX, roof.NodeList[4].ScreenCoords[0].ScreenX);
            Assert.Equal(freeform.GetLinePoint(1), loaded.props.FindByName("path").GetLinePoint(1));
            PropGroup loadedGroup = loaded.propGroups.FindByName("outline");
            // The group's members resolve to the loaded prop instances, in the order given to
            // UpdateProps.
            Assert.Equal(new[] { loaded.props.FindByName("path"), roof }, loadedGroup.GetPropList());
            Assert.Equal(group.propBoundaryTop, loadedGroup.propBoundaryTop);
            // Nested reads back equal to kPixelWise.
            Assert.Equal(PropGroupArrangement.kPixelWise, loadedGroup.Arrangement);
            // The colours are compared by ToArgb because System.Drawing's Color equality also
            // compares named-ness, and the named Color.Orange would not equal a colour built from
            // its ARGB value.
            Assert.Equal(new[] { Color.Orange.ToArgb(), Color.FromArgb(128, 1, 2, 3).ToArgb() },
                SharedObjects.palettes.FindByName("warm").Colors.Select(c => c.ToArgb()));
        }

        [Fact]
        public void DimmingCurveNamedByThePropIsApplied()
        {
            // The default curve files are written first, then a two-value file with the curve
            // extension.
            DimmingCurveCollection.WriteDefaultCurveFiles(m_folder);
            File.WriteAllText(Path.Combine(m_folder, "short" + DimmingCurveCollection.FileExtension), "1\n2\n");
            DimmingCurveCollection.LoadCurves(m_folder);
            // The file with only two values is not accepted as a curve.
            Assert.DoesNotContain("short", DimmingCurveCollection.Names);

            var prop = new PropClass { DimmingCurve = "Square" };
            // The "Square" curve takes 128 down to 64 and leaves full intensity 255 unchanged.
            Assert.Equal(64, prop.ApplyDimmingCurve(128));
            Assert.Equal(255, prop.ApplyDimmingCurve(255));
            prop.DimmingCurve = "missing";
            // A curve name that is not loaded passes the value through unchanged.
            Assert.Equal(128, prop.ApplyDimmingCurve(128));
        }

        [Fact]
        public void FormPropGroupShowsGroupAndWritesArrangementBack()
        {
            PropClass a = Rgb("a", 0, 0), b = Rgb("b", 0, 0), c = Rgb("c", 0, 0);
            // Factor 7 and the kMatrix arrangement let the dialog show the trackbar value and the
            // Preview radio button checked.
            var group = new PropGroup { Name = "trees", Arrangement = PropGroupArrangement.kMatrix, PreviewResFactor = 7 };
            group.UpdateProps(new[] { a, b });

            using (var dlg = new FormPropGroup())
            {
                // The members are added checked in group order, then c unchecked, so c is item 2
                // in the list.
                dlg.Object2Form(group);
                foreach (PropClass p in group.GetPropList())
                {
                    dlg.AddItem(p, true);
                }
                dlg.AddItem(c, false);

                bool previewChecked = false;
                int res = 0;
                string name = null;
                DialogResult result = DialogResult.None;
                // The callback reads the controls before changing anything. It then picks
                // vertical, ticks c, moves it up one place and returns "Save".
                Ui.Answer(() => result = dlg.ShowDialog(), (Func<Form, string>)(f =>
                {
                    previewChecked = ((RadioButton)f.Controls.Find("radioButtonPreview", true)[0]).Checked;
                    res = ((TrackBar)f.Controls.Find("trackBarPreviewRes", true)[0]).Value;
                    name = ((TextBox)f.Controls.Find("textBoxName", true)[0]).Text;
                    ((RadioButton)f.Controls.Find("radioButtonV", true)[0]).PerformClick();
                    var list = (CheckedListBox)f.Controls.Find("checkedListBox1", true)[0];
                    list.SetItemChecked(2, true);
                    list.SelectedIndex = 2;
                    ((Button)f.Controls.Find("buttonUp", true)[0]).PerformClick();
                    return "Save";
                }));

                Assert.True(previewChecked);
                Assert.Equal(7, res);
                Assert.Equal("trees", name);
                // Save closes the dialog with OK.
                Assert.Equal(DialogResult.OK, result);
                // Form2Object runs before the using block disposes the dialog.
                dlg.Form2Object(group);
            }
            Assert.Equal(PropGroupArrangement.kVertical, group.Arrangement);
            // Moving c up put it between a and b, and ticking it made it a member.
            Assert.Equal(new[] { a, c, b }, group.GetPropList());
            // Three members stacked vertically give a height of 3.
            Assert.Equal(3, group.BufferHt);
        }
    }
}
