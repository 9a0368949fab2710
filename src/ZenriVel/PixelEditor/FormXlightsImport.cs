using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Picks a legacy xLights 3 file (an xml table: "tr" rows of "td" cells, row 0 the header,
    /// cell 0 the time in seconds) and maps its channel columns to the preview's props.
    /// </summary>
    public partial class FormXlightsImport : Form
    {
        private PreviewClass m_preview;

        public FormXlightsImport()
        {
            InitializeComponent();
        }

        public PreviewClass Preview
        {
            set
            {
                m_preview = value;
                ColumnProp.Items.Clear();
                ColumnProp.Items.Add(string.Empty);
                foreach (PropClass prop in m_preview.props.ObjectList())
                {
                    ColumnProp.Items.Add(prop.Name);
                }
            }
        }

        public XDocument xLightsXML { get; private set; }

        /// <summary>Loads the file and lists its channel columns; a header that names a prop is mapped to it.</summary>
        private void LoadFile(string fileName)
        {
            XDocument doc = XDocument.Load(fileName);
            XElement header = doc.Root.Elements("tr").FirstOrDefault();
            if (header == null)
            {
                throw new Exception("The file holds no xLights rows.");
            }
            xLightsXML = doc;
            textBoxFile.Text = fileName;
            dataGridViewMapping.Rows.Clear();
            List<XElement> cells = header.Elements("td").ToList();
            for (int i = 1; i < cells.Count; i++)
            {
                string channel = cells[i].Value.Trim();
                string prop = ColumnProp.Items.Contains(channel) ? channel : string.Empty;
                int row = dataGridViewMapping.Rows.Add(channel, prop);
                dataGridViewMapping.Rows[row].Tag = i;
            }
            buttonOK.Enabled = true;
        }

        /// <summary>xLights column index (td index in each row) to prop name, for the mapped columns.</summary>
        public Dictionary<int, string> GetMapping()
        {
            var mapping = new Dictionary<int, string>();
            foreach (DataGridViewRow row in dataGridViewMapping.Rows)
            {
                string prop = row.Cells[ColumnProp.Index].Value as string;
                if (!string.IsNullOrEmpty(prop))
                {
                    mapping[(int)row.Tag] = prop;
                }
            }
            return mapping;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.CheckFileExists = true;
                ofd.Filter = @"xLights 3 Files (*.xml)|*.xml|All Files (*.*)|*.*";
                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    LoadFile(ofd.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, @"xLights Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
