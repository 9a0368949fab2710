using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Tabs
{
    /// <summary>
    /// The sequence grid's hover tip: a small borderless window that tells what lies under the
    /// mouse. It never keeps the focus from the main window.
    /// </summary>
    public class GridTooltipForm : Form
    {
        private readonly Label m_Label;

        public GridTooltipForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Info;
            m_Label = new Label();
            m_Label.AutoSize = true;
            m_Label.ForeColor = SystemColors.InfoText;
            m_Label.Padding = new Padding(3);
            Controls.Add(m_Label);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>The text shown, one item a line.</summary>
        public string TipText
        {
            get { return m_Label.Text; }
        }

        /// <summary>Shows the text with the window's top left corner at a screen point.</summary>
        public void ShowTip(IWin32Window owner, string text, Point screenLocation)
        {
            m_Label.Text = text;
            Location = screenLocation;
            if (!Visible)
            {
                // Mono gives a shown form the focus whatever ShowWithoutActivation says: hand it
                // back to the control that had it.
                Control focused = (Control)owner;
                Control inner;
                while ((inner = focused.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus)) != null)
                {
                    focused = inner;
                }
                Show(owner);
                focused.Focus();
            }
        }
    }
}
