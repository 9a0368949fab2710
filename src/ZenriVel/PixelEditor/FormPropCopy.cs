using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Asks for the names of the copies of one prop, one name a line.
    /// </summary>
    public partial class FormPropCopy : Form
    {
        public FormPropCopy()
        {
            InitializeComponent();
        }

        public string SourceName
        {
            set
            {
                labelSource.Text = "Copies of \"" + value + "\", one name a line:";
                textBoxNames.Text = value + " Copy";
            }
        }

        /// <summary>The names entered, trimmed, without blanks and repeats, in the order typed.</summary>
        public List<string> GetNewNames()
        {
            return textBoxNames.Lines.Select(n => n.Trim()).Where(n => n.Length > 0).Distinct().ToList();
        }
    }
}
