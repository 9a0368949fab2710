/*
 * Edits a PropClass through this dialog. The constructor fills each combo in its enum's order, so
 * Object2Form and Form2Object can convert between SelectedIndex and the enum value by a plain
 * cast. A caller loads the controls with SetDefaults or Object2Form, shows the dialog, and after
 * OK copies the values back with Form2Object. buttonOK_Click refuses to close while the name is
 * blank or a traditional string has no colours. EnableControls switches inputs on and off to match
 * the chosen string type and shape, and MakeReadonly turns the dialog into a viewer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Edits a prop's definition: name, string type, traditional type and colours, layout of the
    /// nodes, start channel and bulbs. Each combo's index is the value of its enum.
    /// </summary>
    public partial class FormPropDialog : Form
    {
        /// <summary>The RGB colour orders: the position of red, green and blue in a node's channels.</summary>
        private static readonly string[] RGBOrders = { "RGB", "RBG", "GRB", "GBR", "BRG", "BGR" };

        public FormPropDialog()
        {
            InitializeComponent();
            // These item orders must follow the numbering of PropSequenceMethod, PropStringType
            // and PropTraditionalType, because the index is cast straight to and from those enums.
            comboBoxSequenceMethod.Items.AddRange(new object[] { "Pixel Editor", "Sequence Editor" });
            comboBoxStringType.Items.AddRange(new object[] { "Traditional", "RGB", "RGB (16 bit)" });
            comboBoxTraditionalType.Items.AddRange(new object[] { "Chase", "Twinkle", "No Chase" });
            // Enum.GetNames returns names sorted by value, so an index equals a value only when
            // the enum counts up from zero without gaps.
            comboBoxShape.Items.AddRange(Enum.GetNames(typeof(PropShape)));
            comboBoxDevice.Items.AddRange(Enum.GetNames(typeof(enumDeviceType)));
            comboBoxBulbShape.Items.AddRange(Enum.GetNames(typeof(PropBulbShapes)));
            comboBoxRGBOrder.Items.AddRange(RGBOrders);
            // The blank first entry lets the user choose no curve; Form2Object then stores an
            // empty string.
            comboBoxDimmingCurve.Items.Add(string.Empty);
            comboBoxDimmingCurve.Items.AddRange(DimmingCurveCollection.Names.ToArray());
        }

        public string PropName
        {
            // Trimming means a name of only spaces counts as empty in buttonOK_Click.
            get { return textBoxName.Text.Trim(); }
        }

        /// <summary>Fills the dialog with the values a new prop starts with.</summary>
        public void SetDefaults()
        {
            Object2Form(new PropClass());
        }

        public void Object2Form(PropClass prop)
        {
            textBoxName.Text = prop.Name;
            // Setting SelectedIndex to a value outside the item range throws
            // ArgumentOutOfRangeException.
            comboBoxSequenceMethod.SelectedIndex = (int)prop.SequenceMethod;
            comboBoxStringType.SelectedIndex = (int)prop.StringType;
            comboBoxTraditionalType.SelectedIndex = (int)prop.TraditionalType;
            // Clearing first keeps repeated loads from piling up colours.
            listBoxColors.Items.Clear();
            foreach (Color c in prop.TraditionalColorList)
            {
                listBoxColors.Items.Add(c);
            }
            string order = string.Empty;
            // Builds the order string one channel position at a time, taking the letter whose
            // offset sits at that position and falling back to B. For example, offsetG=0,
            // offsetR=1 and anything else at 2 gives "GRB".
            for (int i = 0; i < 3; i++)
            {
                order += i == prop.offsetR ? "R" : i == prop.offsetG ? "G" : "B";
            }
            // Offsets that are not a permutation give a string that is not in the list, such as
            // "RBB" when R and G are both 0. IndexOf then returns -1, and Math.Max picks "RGB".
            comboBoxRGBOrder.SelectedIndex = Math.Max(0, Array.IndexOf(RGBOrders, order));
            comboBoxDimmingCurve.Text = prop.DimmingCurve;
            comboBoxShape.SelectedIndex = (int)prop.Shape;
            numericUpDownStrings.Value = prop.StringCount;
            numericUpDownNodes.Value = prop.NodesPerString;
            numericUpDownBulbs.Value = prop.BulbsPerNode;
            // Clamped because setting a NumericUpDown Value outside Minimum..Maximum throws.
            numericUpDownPoints.Value = Math.Max(numericUpDownPoints.Minimum, Math.Min(numericUpDownPoints.Maximum, prop.LinePointCount));
            comboBoxDevice.SelectedIndex = (int)prop.StartChannel.devtype;
            numericUpDownNetwork.Value = prop.StartChannel.netnum;
            numericUpDownUnit.Value = prop.StartChannel.unitnum;
            // A stored circuit of 0 or less is shown as 1.
            numericUpDownCircuit.Value = Math.Max(1, (int)prop.StartChannel.circuit);
            comboBoxBulbShape.SelectedIndex = (int)prop.BulbShape;
            numericUpDownPreviewBulbSize.Value = Math.Max(1, Math.Min(100, prop.PreviewBulbSize));
            // EffectBulbSize is a float, so the clamped result is cast to decimal for the control.
            numericUpDownEffectBulbSize.Value = (decimal)Math.Max(1, Math.Min(100, prop.EffectBulbSize));
            numericUpDownOpacity.Value = prop.Opacity;
            // Runs after every value is set, so the enabled state matches the loaded string type
            // and shape.
            EnableControls();
        }

        /// <summary>
        /// Writes into the given prop in place and reverses each mapping in Object2Form.
        /// </summary>
        public void Form2Object(PropClass prop)
        {
            prop.Name = PropName;
            prop.SequenceMethod = (PropSequenceMethod)comboBoxSequenceMethod.SelectedIndex;
            prop.StringType = (PropStringType)comboBoxStringType.SelectedIndex;
            prop.TraditionalType = (PropTraditionalType)comboBoxTraditionalType.SelectedIndex;
            // Copies the colours into a new list, so the prop does not share the list box's
            // collection.
            prop.TraditionalColorList = listBoxColors.Items.Cast<Color>().ToList();
            // Maps letter positions back to offsets. For example, "GRB" gives offsetR=1, offsetG=0
            // and offsetB=2.
            string order = RGBOrders[comboBoxRGBOrder.SelectedIndex];
            prop.offsetR = order.IndexOf('R');
            prop.offsetG = order.IndexOf('G');
            prop.offsetB = order.IndexOf('B');
            prop.DimmingCurve = comboBoxDimmingCurve.Text.Trim();
            prop.Shape = (PropShape)comboBoxShape.SelectedIndex;
            prop.StringCount = (int)numericUpDownStrings.Value;
            prop.NodesPerString = (int)numericUpDownNodes.Value;
            prop.BulbsPerNode = (int)numericUpDownBulbs.Value;
            // Setting the count lays the points out afresh, so points the user moved are kept
            // while the count stays the same.
            if (prop.IsFreeform && prop.LinePointCount != (int)numericUpDownPoints.Value)
            {
                prop.LinePointCount = (int)numericUpDownPoints.Value;
            }
            // Replaces the whole start channel with a new struct built from the four inputs.
            prop.StartChannel = new ChannelStruct
            {
                devtype = (enumDeviceType)comboBoxDevice.SelectedIndex,
                netnum = (int)numericUpDownNetwork.Value,
                unitnum = (byte)numericUpDownUnit.Value,
                circuit = (short)numericUpDownCircuit.Value
            };
            prop.BulbShape = (PropBulbShapes)comboBoxBulbShape.SelectedIndex;
            prop.PreviewBulbSize = (int)numericUpDownPreviewBulbSize.Value;
            prop.EffectBulbSize = (float)numericUpDownEffectBulbSize.Value;
            prop.Opacity = (byte)numericUpDownOpacity.Value;
        }

        /// <summary>Shows the definition only: nothing can be changed and the dialog only closes.</summary>
        public void MakeReadonly()
        {
            // Looks only at controls placed directly inside the form's group boxes.
            foreach (Control group in Controls.OfType<GroupBox>())
            {
                foreach (Control c in group.Controls)
                {
                    // Labels stay enabled so their text does not grey out.
                    if (!(c is Label))
                    {
                        c.Enabled = false;
                    }
                }
            }
            // With OK hidden, buttonOK_Click and its validation can no longer run.
            buttonOK.Visible = false;
            buttonCancel.Text = "Close";
        }

        /// <summary>Only the inputs that the chosen string type and shape use are enabled.</summary>
        private void EnableControls()
        {
            // Colour list and chase type apply only to traditional strings, and the RGB order only
            // to the other types.
            bool traditional = comboBoxStringType.SelectedIndex == (int)PropStringType.kTraditional;
            comboBoxTraditionalType.Enabled = traditional;
            listBoxColors.Enabled = traditional;
            buttonColorAdd.Enabled = traditional;
            buttonColorRemove.Enabled = traditional;
            comboBoxRGBOrder.Enabled = !traditional;
            // The point count is used only by freeform props; Form2Object applies it only in that
            // case as well.
            numericUpDownPoints.Enabled = comboBoxShape.SelectedIndex == (int)PropShape.Freeform;
        }

        private void comboBoxStringType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void buttonColorAdd_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog; a colour is added only on OK, and repeated
            // colours are allowed.
            using (ColorDialog cd = new ColorDialog())
            {
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    listBoxColors.Items.Add(cd.Color);
                }
            }
        }

        private void buttonColorRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the guard skips removal.
            if (listBoxColors.SelectedIndex >= 0)
            {
                listBoxColors.Items.RemoveAt(listBoxColors.SelectedIndex);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string error = null;
            // Checks run in order, and only the first failure is reported.
            if (PropName.Length == 0)
            {
                error = "A prop name is required!";
            }
            else if (comboBoxStringType.SelectedIndex == (int)PropStringType.kTraditional && listBoxColors.Items.Count == 0)
            {
                error = "A traditional string needs at least one colour.";
            }
            if (error != null)
            {
                MessageBox.Show(this, error, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The form stays open: buttonOK carries DialogResult.OK.
                DialogResult = DialogResult.None;
            }
        }
    }
}
