using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Shows a prop's channel layout (PropClass.ChannelLayoutHtml). The table is shown as text,
    /// a row a line and a cell a tab, because Mono's WebBrowser draws nothing.
    /// </summary>
    public partial class FormPropLayout : Form
    {
        public FormPropLayout()
        {
            InitializeComponent();
        }

        public string html
        {
            set
            {
                // The html's own line breaks are layout only; rows, breaks and headings end lines.
                string text = Regex.Replace(value, @"\r|\n", string.Empty);
                text = Regex.Replace(text, @"</tr>|<br\s*/?>|</h\d>|</p>", "\r\n", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"<[^>]*>", string.Empty);
                textBoxLayout.Text = WebUtility.HtmlDecode(text).Trim();
                textBoxLayout.Select(0, 0);
            }
        }
    }
}
