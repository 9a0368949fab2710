/*
 * Builds a fixed-size modal dialog in code: a label, a text box and OK and Cancel buttons. It
 * shows the dialog and returns its result together with the text entered.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// A small modal prompt for one line of text.
    /// </summary>
    public static class InputBox
    {
        /// <summary>
        /// Shows the prompt and returns OK or Cancel. value gets the text typed, also on Cancel.
        /// </summary>
        public static DialogResult ShowDialog(string caption, string prompt, out string value)
        {
            // The using blocks dispose the form and every control once the dialog has closed.
            using (Form form = new Form())
            using (Label label = new Label())
            using (TextBox textBox = new TextBox())
            using (Button buttonOK = new Button())
            using (Button buttonCancel = new Button())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(360, 100);

                label.Text = prompt;
                label.SetBounds(10, 10, 340, 20);
                textBox.SetBounds(10, 34, 340, 20);

                buttonOK.Text = "OK";
                // A button with a DialogResult closes the modal form and sets its result, so no
                // click handlers are needed.
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.SetBounds(194, 66, 75, 23);
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.SetBounds(275, 66, 75, 23);

                form.Controls.AddRange(new Control[] { label, textBox, buttonOK, buttonCancel });
                // Enter presses OK and Esc presses Cancel.
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;

                DialogResult result = form.ShowDialog();
                // The text is read here, before the using blocks dispose the text box.
                value = textBox.Text;
                return result;
            }
        }
    }
}
