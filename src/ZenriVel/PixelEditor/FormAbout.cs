using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Help > About: the program, its licence and the machine it runs on.
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            pictureBoxLogo.Image = Properties.Resources.LORlogo;
        }

        public string InfoText
        {
            set
            {
                // a multi-line TextBox wants CR LF line ends
                textBoxInfo.Text = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
                textBoxInfo.Select(0, 0);
            }
        }
    }
}
