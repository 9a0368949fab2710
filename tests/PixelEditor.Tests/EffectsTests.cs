/*
 * Tests the RGB effect mix: reading and writing an effect as text, importing legacy xLights 3
 * cells, mapping timer ticks to frames while rendering into a prop's buffer, loading effect
 * plugins from a folder, and the favorites kept by the effect generator dialog. An effect is the
 * text "Name,Key=Value,...": String2Parms reads it along with a start tick and an expected tick
 * count, Parms2String writes it back, DoTick renders a frame, and GetMixedColor reads one buffer
 * cell.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using Xunit;
using ZenriVel.PixelEditor;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace PixelEditor.Tests
{
    public class EffectsTests
    {
        /// <summary>
        /// Written in canonical form, so a round trip returns it unchanged.
        /// </summary>
        const string RedBlueBars = "Bars,Speed=10,BarCount=1,Direction=0,C1=FF0000,C2=0000FF";

        static string[] Xlights3Cell(string effect1, string effect2, string layer, params string[] settings)
        {
            // a legacy cell: the two effect names, the layer method, then key=value settings,
            // padded with global settings to the 24 fields the importer requires
            var fields = new[] { effect1, effect2, layer }.Concat(settings).ToList();
            while (fields.Count < 24) fields.Add("ID_SLIDER_SparkleFrequency=200");
            return fields.ToArray();
        }

        [Fact]
        public void EffectStringRoundTripsAndEmptyResets()
        {
            var mix = new rgbEffectsMixClass(null);
            // The arguments after the text are the start tick, 0 here, and the expected tick
            // count, 40, kept in expectedTicks.
            mix.String2Parms(RedBlueBars, 0, 40);
            Assert.False(mix.IsNone());
            Assert.Equal(RedBlueBars, mix.Parms2String());
            Assert.Equal("Bars", mix.ShortName());
            Assert.Equal(40, mix.expectedTicks);

            // names are case-blind, missing settings take defaults, values are clamped to their
            // range, unknown keys are dropped; the written form is canonical
            mix.String2Parms("bars,BarCount=99,Bogus=3", 0, 40);
            // Worked case: BarCount 99 is clamped to 10, Speed and Direction take their defaults,
            // three default colors fill the missing palette, and Bogus disappears.
            Assert.Equal("Bars,Speed=10,BarCount=10,Direction=0,C1=FF0000,C2=00FF00,C3=0000FF", mix.Parms2String());

            // Empty text resets the mix to none, which writes as an empty string.
            mix.String2Parms(string.Empty, 0, 0);
            Assert.True(mix.IsNone());
            Assert.Equal(string.Empty, mix.Parms2String());

            mix.String2Parms("NoSuchEffect,C1=FF0000", 0, 10);
            Assert.True(mix.IsNone());
        }

        [Fact]
        public void Xlights3CellMapsToTheEffectItShows()
        {
            var mix = new rgbEffectsMixClass(null);
            // Palette 2 is unchecked, so its green is skipped and the checked colors 1 and 3
            // become C1 and C2; "down" maps to Direction=1; the E2_ speed is ignored because the
            // layer shows effect 1.
            mix.LoadXlights3Parms(Xlights3Cell("Bars", "None", "Effect 1",
                "E1_SLIDER_Speed=12", "E1_SLIDER_Bars_BarCount=3", "E1_CHOICE_Bars_Direction=down",
                "E1_CHECKBOX_Palette1=1", "E1_BUTTON_Palette1=#FF0000",
                "E1_CHECKBOX_Palette2=0", "E1_BUTTON_Palette2=#00FF00",
                "E1_CHECKBOX_Palette3=1", "E1_BUTTON_Palette3=#0000FF",
                "E2_SLIDER_Speed=40"));
            Assert.Equal("Bars,Speed=12,BarCount=3,Direction=1,C1=FF0000,C2=0000FF", mix.Parms2String());

            // "Effect 2" shows the second effect, with the E2_ settings
            mix.LoadXlights3Parms(Xlights3Cell("Meteors", "Bars", "Effect 2",
                "E1_SLIDER_Speed=12", "E2_SLIDER_Speed=7", "E2_BUTTON_Palette1=#00FF00"));
            // Only E2_ settings are read; the missing BarCount and Direction take defaults, and
            // the single palette color becomes C1.
            Assert.Equal("Bars,Speed=7,BarCount=1,Direction=0,C1=00FF00", mix.Parms2String());

            // an effect with no counterpart here, or "None", imports as none
            mix.LoadXlights3Parms(Xlights3Cell("Meteors", "Bars", "Effect 1", "E1_SLIDER_Speed=12"));
            Assert.True(mix.IsNone());
            mix.LoadXlights3Parms(Xlights3Cell("None", "None", "Effect 1"));
            Assert.True(mix.IsNone());
        }

        [Fact]
        public void TicksMapToFramesFromTheEffectStart()
        {
            // One centisecond is ten milliseconds.
            Assert.Equal(EffectBaseClass.TimerMilliseconds, EffectBaseClass.TimerCSec * 10);

            // a 1 x 10 buffer: red and blue bars of 5 cells, moving up one cell a tick
            var prop = new PropClass { Shape = PropShape.Matrix, StringCount = 1, NodesPerString = 10 };
            var mix = new rgbEffectsMixClass(prop);
            // The start tick is 100, so tick 101 is frame 1 and any tick before 100 plays frame 0.
            mix.String2Parms(RedBlueBars, 100, 40);
            Func<Color> bottom = () => mix.GetMixedColor(MixChannel.Intensity, 0, 0);

            mix.DoTick(99);     // before the start: frame 0
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bottom().ToArgb());
            mix.DoTick(101);    // frame 1: blue has moved in
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), bottom().ToArgb());
            // At frame 1 only the bottom cell has turned blue; cell 4 is still red.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), mix.GetMixedColor(MixChannel.CustomColor1, 0, 4).ToArgb());
            mix.DoTick(105);    // frame 5: blue, and -1 then plays frame 6: red again
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), bottom().ToArgb());
            // A tick of -1 plays the frame after the last one, here 5 then 6.
            mix.DoTick(-1);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bottom().ToArgb());

            // Restart goes back to frame 0; the thumbnail loop (frame 0..recommended) ends on it
            mix.DoTick(101);
            mix.Restart();
            for (int f = 0; f <= mix.RecommendedThumbnailFrame; f++) mix.DoTick(-1);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bottom().ToArgb());
            // Cell (1, 0) lies past the prop's single string and reads as black.
            Assert.Equal(Color.Black.ToArgb(), mix.GetMixedColor(MixChannel.Intensity, 1, 0).ToArgb());
        }

        [Fact]
        public void PluginFolderEffectsLoadAndBrokenOnesAreReported()
        {
            // A unique temporary folder keeps runs apart and lets the folder be deleted
            // afterwards.
            string folder = Path.Combine(Path.GetTempPath(), "pe-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The references let the plugin source derive from EffectBaseClass, and the output
                // lands straight in the plugin folder.
                var options = new CompilerParameters(new[] { "System.Drawing.dll", typeof(EffectBaseClass).Assembly.Location },
                                                     Path.Combine(folder, "GreenPlugin.dll"));
                var result = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                    "using System.Drawing; public class TestGreen : ZenriVel.PixelEditor.Effects.EffectBaseClass {" +
                    " public override string Name { get { return \"TestGreen\"; } }" +
                    " public override void Render(Color[,] b, int frame, long d) { b[0, 0] = Color.Lime; } }");
                Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
                // A file with a .dll name that is not an assembly.
                File.WriteAllText(Path.Combine(folder, "Broken.dll"), "not an assembly");

                // Returns text naming each file that failed to load, while good plugins are
                // registered in the static EffectNames and stay there for the rest of the process.
                string errors = rgbEffectsClass.LoadEffectPlugins(folder);

                Assert.Contains("Broken.dll", errors);
                Assert.DoesNotContain("GreenPlugin", errors);
                Assert.Contains("TestGreen", rgbEffectsClass.EffectNames);
                var mix = new rgbEffectsMixClass(new PropClass());
                mix.String2Parms("TestGreen,C1=FF0000", 0, 10);
                mix.DoTick(0);
                // C1 is kept in the text even though the plugin's Render ignores the colors.
                Assert.Equal("TestGreen,C1=FF0000", mix.Parms2String());
                Assert.Equal(Color.Lime.ToArgb(), mix.GetMixedColor(MixChannel.Intensity, 0, 0).ToArgb());
            }
            finally
            {
                // Deletion may fail while the loaded plugin file stays in use, and those errors
                // are ignored.
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        [Fact]
        public void FavoriteAndLastEffectSurviveASettingsRoundTrip()
        {
            using (var dialog = new FormEffectGenerator())
            {
                // The Effect attribute holds the last effect used, and each Favorite child pairs a
                // name with an effect.
                dialog.FromXml(new XElement("EffectGenerator", new XAttribute("Effect", RedBlueBars),
                    new XElement("Favorite", new XAttribute("Name", "Red and blue"), new XAttribute("Effect", RedBlueBars))));
                XElement saved = dialog.ToXml();
                Assert.Equal(dialog.XmlName, saved.Name.LocalName);

                using (var restarted = new FormEffectGenerator())
                {
                    restarted.FromXml(saved);
                    Assert.Equal("Red and blue", restarted.GetFavName(RedBlueBars));
                    // An effect that is not a favorite gets an empty name.
                    Assert.Equal(string.Empty, restarted.GetFavName("Solid,C1=FF0000"));
                    // an empty effect opens on the last one used
                    restarted.LoadEffect(string.Empty, 0);
                    Assert.Equal(RedBlueBars, restarted.GetEffectString());

                    // A null element clears the favorites.
                    restarted.FromXml(null);
                    Assert.Equal(string.Empty, restarted.GetFavName(RedBlueBars));
                }
            }
        }
    }
}
