/*
 * Fills a read-only dialog from a PreviewClass. SetInfo writes a four-line summary into the label
 * and one list row per prop, and it must run before the form is shown, since nothing else fills
 * the controls.
 */
using System.Linq;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Sequence > Preview Information: the sequence's preview and its props (read only).
    /// </summary>
    public partial class FormPreviewInfo : Form
    {
        public FormPreviewInfo()
        {
            InitializeComponent();
        }

        public void SetInfo(PreviewClass preview)
        {
            // The prop list is fetched once and used for the count, the node total and the rows.
            var props = preview.props.ObjectList();
            // The aspect ratio shows up to three decimals, so 1.77777 shows as 1.778 and 2 as 2.
            labelSummary.Text = string.Join("\r\n", new string[]
            {
                "Preview: " + preview.Name,
                "Background image: " + (string.IsNullOrEmpty(preview.BackgroundFile) ? "(none)" : preview.BackgroundFile),
                "Aspect ratio: " + preview.AspectRatio.ToString("0.###"),
                "Props: " + props.Count + "    Groups: " + preview.propGroups.Count
                    + "    Nodes: " + props.Sum(p => p.NodeList.Count),
            });
            // Cleared first so a second SetInfo call replaces the rows rather than appending to
            // them.
            listViewProps.Items.Clear();
            foreach (PropClass prop in props)
            {
                ChannelStruct ch = prop.StartChannel;
                // Enum names lose their first character, so kTraditional shows as Traditional.
                // Traditional props also append their TraditionalType name, trimmed the same way.
                string type = prop.StringType == PropStringType.kTraditional
                    ? "Traditional " + prop.TraditionalType.ToString().Substring(1)
                    : prop.StringType.ToString().Substring(1);
                // The values follow the five designer columns in order.
                listViewProps.Items.Add(new ListViewItem(new string[]
                {
                    prop.Name,
                    type,
                    prop.StringCount.ToString(),
                    prop.NodesPerString.ToString(),
                    string.Format("{0} net {1} unit {2} circuit {3}", ch.devtype, ch.netnum, ch.unitnum, ch.circuit),
                }));
            }
        }
    }
}
