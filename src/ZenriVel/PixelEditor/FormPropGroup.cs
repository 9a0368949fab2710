/*
 * A modal Windows Forms dialog for editing a PropGroup. The caller fills the checked list with
 * AddItem and loads the name, arrangement and preview resolution with Object2Form; Form2Object
 * later writes the form back into a group. The four arrangement radio buttons and the form's Load
 * event each call SetOrderingInstructions, which rewrites the ordering hint and enables either the
 * up/down buttons or the resolution slider. Save keeps the dialog open unless the trimmed name is
 * non-empty and at least one item is checked. MakeReadonly turns the dialog into a view with a
 * single Close button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Controls;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Properties;

namespace ZenriVel.PixelEditor
{
    public class FormPropGroup : Form
    {
        public FormPropGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name is stored trimmed. If none of Horizontal, Vertical or Nested is checked, the
        /// arrangement falls through to Preview. UpdateProps receives the checked items in their
        /// current list order, which the up and down buttons set.
        /// </summary>
        public void Form2Object(PropGroup group)
        {
            group.Name = textBoxName.Text.Trim();
            if (radioButtonH.Checked)
            {
                group.Arrangement = PropGroupArrangement.Horizontal;
            }
            else if (radioButtonV.Checked)
            {
                group.Arrangement = PropGroupArrangement.Vertical;
            }
            else if (radioButtonNested.Checked)
            {
                group.Arrangement = PropGroupArrangement.Nested;
            }
            else
            {
                group.Arrangement = PropGroupArrangement.Preview;
            }

            group.PreviewResFactor = trackBarPreviewRes.Value;

            group.UpdateProps(GetCheckItems());
        }

        /// <summary>
        /// The list is not touched here, so which items are checked comes only from the AddItem
        /// calls. The preview factor is clamped to the slider's range: with the designer Minimum of
        /// 1 and TrackBar's default Maximum of 10, a factor of 0 shows as 1 and 15 shows as 10.
        /// Setting Checked in code raises no Click event, so the hint and the enabled states are
        /// refreshed explicitly at the end.
        /// </summary>
        public void Object2Form(PropGroup group)
        {
            textBoxName.Text = group.Name;
            switch (group.Arrangement)
            {
                case PropGroupArrangement.Horizontal:
                    radioButtonH.Checked = true;
                    break;
                case PropGroupArrangement.Vertical:
                    radioButtonV.Checked = true;
                    break;
                case PropGroupArrangement.Nested:
                    radioButtonNested.Checked = true;
                    break;
                case PropGroupArrangement.Preview:
                    radioButtonPreview.Checked = true;
                    break;
            }

            trackBarPreviewRes.Value = Math.Max(trackBarPreviewRes.Minimum, Math.Min(trackBarPreviewRes.Maximum, group.PreviewResFactor));

            SetOrderingInstructions();
        }

        /// <summary>
        /// Disabling the group box also disables the radio buttons and the slider inside it. The
        /// Save button keeps DialogResult OK, so Close still passes through buttonSave_Click.
        /// </summary>
        public void MakeReadonly()
        {
            buttonCancel.Visible = false;
            buttonSave.Text = "Close";
            textBoxName.ReadOnly = true;
            checkedListBox1.Enabled = false;
            buttonDown.Enabled = false;
            buttonUp.Enabled = false;
            buttonSelectAll.Enabled = false;
            buttonClearAll.Enabled = false;
            pE_GroupBox1.Enabled = false;
        }

        /// <summary>
        /// CheckedItems follows list order, and OfType skips any item that is not a PropClass.
        /// </summary>
        public IEnumerable<PropClass> GetCheckItems()
        {
            return checkedListBox1.CheckedItems.OfType<PropClass>();
        }

        /// <summary>
        /// The order of the calls sets the initial order of the list.
        /// </summary>
        public void AddItem(PropClass prop, bool isChecked)
        {
            checkedListBox1.Items.Add(prop, isChecked);
        }

        /// <summary>
        /// CheckedListBox has no swap, so the item is removed and then reinserted. Its check state
        /// is read first because RemoveAt discards it, and the selection moves with the item. For
        /// example, with n = 3 the item lands at index 2. The n &lt;= 0 guard covers both no
        /// selection (-1) and the top row.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int n = checkedListBox1.SelectedIndex;
            if (n <= 0)
            {
                return;
            }
            PropClass temp = (PropClass)checkedListBox1.Items[n];
            bool checkFlag = checkedListBox1.GetItemChecked(n);
            checkedListBox1.Items.RemoveAt(n);
            checkedListBox1.Items.Insert(n - 1, temp);
            checkedListBox1.SetItemChecked(n - 1, checkFlag);
            checkedListBox1.SelectedIndex = n - 1;
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            int n = checkedListBox1.SelectedIndex;
            // The item must be above the last row: with 4 items, n = 3 returns without moving
            // anything.
            if (n < 0 || n >= checkedListBox1.Items.Count - 1)
            {
                return;
            }
            PropClass temp = (PropClass)checkedListBox1.Items[n];
            bool checkFlag = checkedListBox1.GetItemChecked(n);
            checkedListBox1.Items.RemoveAt(n);
            checkedListBox1.Items.Insert(n + 1, temp);
            checkedListBox1.SetItemChecked(n + 1, checkFlag);
            checkedListBox1.SelectedIndex = n + 1;
        }

        private void SetOrderingInstructions()
        {
            if (radioButtonH.Checked)
            {
                labelOrdering.Text = "Checked items\nshould be ordered\nleft to right";
            }
            else if (radioButtonV.Checked)
            {
                labelOrdering.Text = "Checked items\nshould be ordered\nbottom to top";
            }
            else if (radioButtonNested.Checked)
            {
                labelOrdering.Text = "Checked items\nshould be ordered\ninside to outside";
            }
            else
            {
                labelOrdering.Text = "Order does not\nmatter for a\nPreview group";
            }
            // The up/down buttons only apply to ordered arrangements, while the slider and its
            // labels only apply to Preview.
            buttonDown.Enabled = buttonUp.Enabled = !radioButtonPreview.Checked;
            labelLoRes.Enabled = labelHiRes.Enabled = trackBarPreviewRes.Enabled = radioButtonPreview.Checked;
        }

        private void radioButtonH_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        private void radioButtonV_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        private void radioButtonNested_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }


        private void radioButtonPreview_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        /// <summary>
        /// Running this on Load also covers a form that shows the designer default of Horizontal
        /// without Object2Form ever being called.
        /// </summary>
        private void FormPropGroup_Load(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        /// <summary>
        /// Setting DialogResult to None cancels the close that the button's OK result would cause.
        /// Pressing Enter, through AcceptButton, takes the same path.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Group name is required.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxName.Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            if (checkedListBox1.CheckedItems.Count < 1)
            {
                MessageBox.Show("At least 1 item must be checked to create a group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                checkedListBox1.Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// Each index is set in turn, and an empty list does nothing.
        /// </summary>
        private void SetAllItems(bool value)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, value);
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            SetAllItems(true);
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            SetAllItems(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.radioButtonPreview = new RadioButton();
            this.radioButtonV = new RadioButton();
            this.radioButtonH = new RadioButton();
            this.checkedListBox1 = new CheckedListBox();
            this.label2 = new Label();
            this.textBoxName = new TextBox();
            this.buttonUp = new Button();
            this.buttonDown = new Button();
            this.labelOrdering = new Label();
            this.trackBarPreviewRes = new TrackBar();
            this.labelHiRes = new Label();
            this.labelLoRes = new Label();
            this.buttonSelectAll = new Button();
            this.buttonClearAll = new Button();
            this.label3 = new Label();
            this.pE_GroupBox1 = new PE_GroupBox();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.tableLayoutPanel8 = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.radioButtonNested = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPreviewRes)).BeginInit();
            this.pE_GroupBox1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(98, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Items In The Group";
            //
            // buttonSave
            //
            this.buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new Point(99, 10);
            this.buttonSave.Margin = new Padding(10);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(75, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new Point(194, 10);
            this.buttonCancel.Margin = new Padding(10);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // radioButtonPreview
            //
            this.radioButtonPreview.AutoSize = true;
            this.radioButtonPreview.Location = new Point(3, 72);
            this.radioButtonPreview.Name = "radioButtonPreview";
            this.radioButtonPreview.Size = new Size(85, 17);
            this.radioButtonPreview.TabIndex = 2;
            this.radioButtonPreview.TabStop = true;
            this.radioButtonPreview.Text = "Use Preview";
            this.radioButtonPreview.UseVisualStyleBackColor = true;
            this.radioButtonPreview.Click += new EventHandler(this.radioButtonPreview_Click);
            //
            // radioButtonV
            //
            this.radioButtonV.AutoSize = true;
            this.radioButtonV.Location = new Point(3, 26);
            this.radioButtonV.Name = "radioButtonV";
            this.radioButtonV.Size = new Size(91, 17);
            this.radioButtonV.TabIndex = 1;
            this.radioButtonV.Text = "Vertical Stack";
            this.radioButtonV.UseVisualStyleBackColor = true;
            this.radioButtonV.Click += new EventHandler(this.radioButtonV_Click);
            //
            // radioButtonH
            //
            this.radioButtonH.AutoSize = true;
            this.radioButtonH.Checked = true;
            this.radioButtonH.Location = new Point(3, 3);
            this.radioButtonH.Name = "radioButtonH";
            this.radioButtonH.Size = new Size(103, 17);
            this.radioButtonH.TabIndex = 0;
            this.radioButtonH.TabStop = true;
            this.radioButtonH.Text = "Horizontal Stack";
            this.radioButtonH.UseVisualStyleBackColor = true;
            this.radioButtonH.Click += new EventHandler(this.radioButtonH_Click);
            //
            // checkedListBox1
            //
            this.checkedListBox1.Dock = DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new Point(3, 16);
            this.checkedListBox1.Name = "checkedListBox1";
            this.tableLayoutPanel5.SetRowSpan(this.checkedListBox1, 2);
            this.checkedListBox1.Size = new Size(174, 313);
            this.checkedListBox1.TabIndex = 5;
            //
            // label2
            //
            this.label2.Anchor = AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Group Name";
            //
            // textBoxName
            //
            this.textBoxName.Anchor = AnchorStyles.Left;
            this.textBoxName.Location = new Point(76, 7);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(200, 20);
            this.textBoxName.TabIndex = 7;
            //
            // buttonUp
            //
            this.buttonUp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonUp.Image = Resources.UpArrow;
            this.buttonUp.Location = new Point(3, 3);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new Size(20, 25);
            this.buttonUp.TabIndex = 17;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            //
            // buttonDown
            //
            this.buttonDown.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonDown.Image = Resources.DownArrow;
            this.buttonDown.Location = new Point(3, 34);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new Size(20, 25);
            this.buttonDown.TabIndex = 18;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            //
            // labelOrdering
            //
            this.labelOrdering.AutoSize = true;
            this.labelOrdering.Location = new Point(225, 267);
            this.labelOrdering.Margin = new Padding(5);
            this.labelOrdering.Name = "labelOrdering";
            this.labelOrdering.Size = new Size(69, 13);
            this.labelOrdering.TabIndex = 19;
            this.labelOrdering.Text = "labelOrdering";
            //
            // trackBarPreviewRes
            //
            this.trackBarPreviewRes.Dock = DockStyle.Left;
            this.trackBarPreviewRes.Location = new Point(90, 3);
            this.trackBarPreviewRes.Minimum = 1;
            this.trackBarPreviewRes.Name = "trackBarPreviewRes";
            this.trackBarPreviewRes.Orientation = Orientation.Vertical;
            this.tableLayoutPanel8.SetRowSpan(this.trackBarPreviewRes, 2);
            this.trackBarPreviewRes.Size = new Size(25, 120);
            this.trackBarPreviewRes.TabIndex = 3;
            this.trackBarPreviewRes.Value = 1;
            //
            // labelHiRes
            //
            this.labelHiRes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelHiRes.AutoSize = true;
            this.labelHiRes.Location = new Point(28, 8);
            this.labelHiRes.Margin = new Padding(8);
            this.labelHiRes.Name = "labelHiRes";
            this.labelHiRes.Size = new Size(51, 26);
            this.labelHiRes.TabIndex = 5;
            this.labelHiRes.Text = "High Res\r\n(slower)";
            //
            // labelLoRes
            //
            this.labelLoRes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.labelLoRes.AutoSize = true;
            this.labelLoRes.Location = new Point(30, 92);
            this.labelLoRes.Margin = new Padding(8);
            this.labelLoRes.Name = "labelLoRes";
            this.labelLoRes.Size = new Size(49, 26);
            this.labelLoRes.TabIndex = 6;
            this.labelLoRes.Text = "Low Res\r\n(faster)";
            //
            // buttonSelectAll
            //
            this.buttonSelectAll.Location = new Point(3, 3);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new Size(75, 23);
            this.buttonSelectAll.TabIndex = 20;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new EventHandler(this.buttonSelectAll_Click);
            //
            // buttonClearAll
            //
            this.buttonClearAll.Location = new Point(84, 3);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new Size(75, 23);
            this.buttonClearAll.TabIndex = 21;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new EventHandler(this.buttonClearAll_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(223, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Arrangement";
            //
            // pE_GroupBox1
            //
            this.pE_GroupBox1.BorderColor = Color.Black;
            this.pE_GroupBox1.Controls.Add(this.tableLayoutPanel7);
            this.pE_GroupBox1.Dock = DockStyle.Left;
            this.pE_GroupBox1.Location = new Point(223, 16);
            this.pE_GroupBox1.Name = "pE_GroupBox1";
            this.pE_GroupBox1.Size = new Size(130, 243);
            this.pE_GroupBox1.TabIndex = 23;
            this.pE_GroupBox1.TabStop = false;
            //
            // tableLayoutPanel7
            //
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.radioButtonH, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.radioButtonV, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel8, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.radioButtonPreview, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.radioButtonNested, 0, 2);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(3, 16);
            this.tableLayoutPanel7.Margin = new Padding(3, 0, 3, 3);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new Size(124, 224);
            this.tableLayoutPanel7.TabIndex = 25;
            //
            // tableLayoutPanel8
            //
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.trackBarPreviewRes, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelHiRes, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelLoRes, 1, 1);
            this.tableLayoutPanel8.Dock = DockStyle.Fill;
            this.tableLayoutPanel8.Location = new Point(3, 95);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.Size = new Size(118, 126);
            this.tableLayoutPanel8.TabIndex = 3;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new Size(375, 458);
            this.tableLayoutPanel1.TabIndex = 24;
            //
            // tableLayoutPanel5
            //
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.tableLayoutPanel5.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelOrdering, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.pE_GroupBox1, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.checkedListBox1, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 2);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(3, 43);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel5.Size = new Size(369, 332);
            this.tableLayoutPanel5.TabIndex = 25;
            //
            // tableLayoutPanel6
            //
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.buttonUp, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.buttonDown, 0, 1);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(183, 265);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.Size = new Size(34, 64);
            this.tableLayoutPanel6.TabIndex = 24;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(369, 34);
            this.tableLayoutPanel2.TabIndex = 0;
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.buttonSave, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 411);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.tableLayoutPanel3.Size = new Size(369, 44);
            this.tableLayoutPanel3.TabIndex = 1;
            //
            // tableLayoutPanel4
            //
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.buttonSelectAll, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonClearAll, 1, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(3, 378);
            this.tableLayoutPanel4.Margin = new Padding(3, 0, 3, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(369, 30);
            this.tableLayoutPanel4.TabIndex = 2;
            //
            // radioButtonNested
            //
            this.radioButtonNested.AutoSize = true;
            this.radioButtonNested.Location = new Point(3, 49);
            this.radioButtonNested.Name = "radioButtonNested";
            this.radioButtonNested.Size = new Size(59, 17);
            this.radioButtonNested.TabIndex = 4;
            this.radioButtonNested.TabStop = true;
            this.radioButtonNested.Text = "Nested";
            this.radioButtonNested.UseVisualStyleBackColor = true;
            this.radioButtonNested.Click += new EventHandler(this.radioButtonNested_Click);
            //
            // FormPropGroup
            //
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(375, 458);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormPropGroup";
            this.Text = "Prop Group";
            this.Load += new EventHandler(this.FormPropGroup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPreviewRes)).EndInit();
            this.pE_GroupBox1.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button buttonSave;
        private Button buttonCancel;
        private RadioButton radioButtonV;
        private RadioButton radioButtonH;
        private CheckedListBox checkedListBox1;
        private Label label2;
        private TextBox textBoxName;
        private Button buttonUp;
        private Button buttonDown;
        private Label labelOrdering;
        private RadioButton radioButtonPreview;
        private TrackBar trackBarPreviewRes;
        private Label labelHiRes;
        private Label labelLoRes;
        private Button buttonSelectAll;
        private Button buttonClearAll;
        private Label label3;
        private PE_GroupBox pE_GroupBox1;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private RadioButton radioButtonNested;
    }
}
