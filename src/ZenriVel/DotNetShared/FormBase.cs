using System;
using System.Windows.Forms;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// A form that comes back where the user left it: on load it takes the place and size saved
    /// under SaveLocationID, and on closing it hands its place to FormLocations, which writes all
    /// remembered places when FormLocations.Save is called.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// The name under which this window's place is kept; empty keeps no place. Forms of which
        /// several are open (one per preview) set it to their own id before they are shown.
        /// </summary>
        public string SaveLocationID { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            FormLocations.Place place;
            if (!string.IsNullOrEmpty(SaveLocationID) && FormLocations.TryGetPlace(SaveLocationID, out place))
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = place.Bounds;
                if (place.State == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Maximized;
                }
            }

            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Remembered before the Closing handlers run, because Form1's handler saves the places.
            if (!string.IsNullOrEmpty(SaveLocationID))
            {
                FormLocations.Remember(SaveLocationID,
                    WindowState == FormWindowState.Normal ? Bounds : RestoreBounds,
                    WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal);
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Fills the combo with the enum's names in declaration order, so that SelectedIndex is
        /// the value of an enum numbered from 0.
        /// </summary>
        protected void PopulateComboFromEnum(Type enumType, ComboBox combo)
        {
            combo.Items.Clear();
            foreach (string name in Enum.GetNames(enumType))
            {
                combo.Items.Add(name);
            }
        }
    }
}
