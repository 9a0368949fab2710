/*
 * Lists the files outside a sequence that it needs, one row per file with its kind, its path and
 * whether the file exists when the row is added. Setting Sequence clears the list and rebuilds it
 * in order: media, then the preview's background picture, then effect plug-in assemblies.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Sequence > File References: the files outside the sequence that it needs: its media, its
    /// preview's background picture, and the plug-in assemblies of the effects it uses.
    /// </summary>
    public partial class FormFileReferences : Form
    {
        public FormFileReferences()
        {
            InitializeComponent();
        }

        public SequenceClass Sequence
        {
            set
            {
                listViewFiles.Items.Clear();
                // An empty media name adds no row.
                if (value.MusicFilename.Length > 0)
                {
                    AddFile("Media", value.MusicFilename);
                }
                PreviewClass preview = value.Preview;
                // The background and the plug-ins both come from the preview, so without one only
                // the media row can appear.
                if (preview == null)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(preview.BackgroundFile))
                {
                    AddFile("Background picture", preview.BackgroundFile);
                }
                // an effect that comes from a plug-in needs the plug-in's assembly
                IEnumerable<IPropOrGroup> props = preview.props.ObjectList().Cast<IPropOrGroup>()
                    .Concat(preview.propGroups.ObjectList());
                // Effects whose type is in EffectBaseClass's own assembly are built in and
                // skipped, and unparsed (null) effects are dropped. Distinct lists each assembly
                // once, however many effects use it.
                var plugins = props.SelectMany(p => value.GetEffectsRelatedToProp(p))
                    .Select(s => rgbEffectsClass.ParseEffect(s))
                    .Where(e => e != null && e.GetType().Assembly != typeof(EffectBaseClass).Assembly)
                    .Select(e => e.GetType().Assembly.Location)
                    .Distinct();
                foreach (string dll in plugins)
                {
                    AddFile("Effect plug-in", dll);
                }
            }
        }

        private void AddFile(string kind, string path)
        {
            // The status is read only here and is not refreshed later.
            listViewFiles.Items.Add(new ListViewItem(new string[]
            {
                kind, path, File.Exists(path) ? "Found" : "Missing"
            }));
        }
    }
}
