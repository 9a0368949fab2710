using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Tools > Preferences > Save As: the suffix that File > Save As adds to the copy's name.
    /// </summary>
    public partial class FormPrefSaveAs : Form
    {
        public FormPrefSaveAs()
        {
            InitializeComponent();
        }

        public string Suffix
        {
            get { return textBoxSuffix.Text; }
            set { textBoxSuffix.Text = value; }
        }
    }
}
