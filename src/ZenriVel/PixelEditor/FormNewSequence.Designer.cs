namespace ZenriVel.PixelEditor
{
    partial class FormNewSequence
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMedia = new System.Windows.Forms.Label();
            this.labelMediaFile = new System.Windows.Forms.Label();
            this.labelPreview = new System.Windows.Forms.Label();
            this.comboBoxPreview = new System.Windows.Forms.ComboBox();
            this.labelAuthor = new System.Windows.Forms.Label();
            this.textBoxAuthor = new System.Windows.Forms.TextBox();
            this.groupBoxLength = new System.Windows.Forms.GroupBox();
            this.numericUpDownMinutes = new System.Windows.Forms.NumericUpDown();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.numericUpDownSeconds = new System.Windows.Forms.NumericUpDown();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.groupBoxTiming = new System.Windows.Forms.GroupBox();
            this.labelTiming = new System.Windows.Forms.Label();
            this.numericUpDownTiming = new System.Windows.Forms.NumericUpDown();
            this.labelTimingUnit = new System.Windows.Forms.Label();
            this.checkBoxFreeform = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).BeginInit();
            this.groupBoxTiming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTiming)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMedia
            // 
            this.labelMedia.AutoSize = true;
            this.labelMedia.Location = new System.Drawing.Point(12, 15);
            this.labelMedia.Name = "labelMedia";
            this.labelMedia.Text = "Media file:";
            // 
            // labelMediaFile
            // 
            this.labelMediaFile.AutoEllipsis = true;
            this.labelMediaFile.Location = new System.Drawing.Point(90, 15);
            this.labelMediaFile.Name = "labelMediaFile";
            this.labelMediaFile.Size = new System.Drawing.Size(250, 15);
            // 
            // labelPreview
            // 
            this.labelPreview.AutoSize = true;
            this.labelPreview.Location = new System.Drawing.Point(12, 44);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Text = "Preview:";
            // 
            // comboBoxPreview
            // 
            this.comboBoxPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreview.Location = new System.Drawing.Point(90, 41);
            this.comboBoxPreview.Name = "comboBoxPreview";
            this.comboBoxPreview.Size = new System.Drawing.Size(250, 21);
            this.comboBoxPreview.TabIndex = 0;
            // 
            // labelAuthor
            // 
            this.labelAuthor.AutoSize = true;
            this.labelAuthor.Location = new System.Drawing.Point(12, 74);
            this.labelAuthor.Name = "labelAuthor";
            this.labelAuthor.Text = "Author:";
            // 
            // textBoxAuthor
            // 
            this.textBoxAuthor.Location = new System.Drawing.Point(90, 71);
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.textBoxAuthor.Size = new System.Drawing.Size(250, 20);
            this.textBoxAuthor.TabIndex = 1;
            // 
            // groupBoxLength
            // 
            this.groupBoxLength.Controls.Add(this.numericUpDownMinutes);
            this.groupBoxLength.Controls.Add(this.labelMinutes);
            this.groupBoxLength.Controls.Add(this.numericUpDownSeconds);
            this.groupBoxLength.Controls.Add(this.labelSeconds);
            this.groupBoxLength.Location = new System.Drawing.Point(12, 102);
            this.groupBoxLength.Name = "groupBoxLength";
            this.groupBoxLength.Size = new System.Drawing.Size(328, 50);
            this.groupBoxLength.TabIndex = 2;
            this.groupBoxLength.TabStop = false;
            this.groupBoxLength.Text = "Length (animation sequence)";
            // 
            // numericUpDownMinutes
            // 
            this.numericUpDownMinutes.Location = new System.Drawing.Point(10, 20);
            this.numericUpDownMinutes.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownMinutes.Name = "numericUpDownMinutes";
            this.numericUpDownMinutes.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownMinutes.TabIndex = 0;
            this.numericUpDownMinutes.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(74, 23);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Text = "minutes";
            // 
            // numericUpDownSeconds
            // 
            this.numericUpDownSeconds.DecimalPlaces = 2;
            this.numericUpDownSeconds.Location = new System.Drawing.Point(140, 20);
            this.numericUpDownSeconds.Maximum = new decimal(new int[] { 5999, 0, 0, 131072 });
            this.numericUpDownSeconds.Name = "numericUpDownSeconds";
            this.numericUpDownSeconds.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownSeconds.TabIndex = 1;
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(214, 23);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Text = "seconds";
            // 
            // groupBoxTiming
            // 
            this.groupBoxTiming.Controls.Add(this.labelTiming);
            this.groupBoxTiming.Controls.Add(this.numericUpDownTiming);
            this.groupBoxTiming.Controls.Add(this.labelTimingUnit);
            this.groupBoxTiming.Controls.Add(this.checkBoxFreeform);
            this.groupBoxTiming.Location = new System.Drawing.Point(12, 160);
            this.groupBoxTiming.Name = "groupBoxTiming";
            this.groupBoxTiming.Size = new System.Drawing.Size(328, 74);
            this.groupBoxTiming.TabIndex = 3;
            this.groupBoxTiming.TabStop = false;
            this.groupBoxTiming.Text = "Timing grids";
            // 
            // labelTiming
            // 
            this.labelTiming.AutoSize = true;
            this.labelTiming.Location = new System.Drawing.Point(8, 23);
            this.labelTiming.Name = "labelTiming";
            this.labelTiming.Text = "Fixed grid every";
            // 
            // numericUpDownTiming
            // 
            this.numericUpDownTiming.DecimalPlaces = 2;
            this.numericUpDownTiming.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownTiming.Location = new System.Drawing.Point(100, 20);
            this.numericUpDownTiming.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericUpDownTiming.Minimum = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownTiming.Name = "numericUpDownTiming";
            this.numericUpDownTiming.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownTiming.TabIndex = 0;
            this.numericUpDownTiming.Value = new decimal(new int[] { 10, 0, 0, 131072 });
            // 
            // labelTimingUnit
            // 
            this.labelTimingUnit.AutoSize = true;
            this.labelTimingUnit.Location = new System.Drawing.Point(164, 23);
            this.labelTimingUnit.Name = "labelTimingUnit";
            this.labelTimingUnit.Text = "seconds";
            // 
            // checkBoxFreeform
            // 
            this.checkBoxFreeform.AutoSize = true;
            this.checkBoxFreeform.Location = new System.Drawing.Point(10, 48);
            this.checkBoxFreeform.Name = "checkBoxFreeform";
            this.checkBoxFreeform.TabIndex = 1;
            this.checkBoxFreeform.Text = "Also create an empty freeform timing grid";
            this.checkBoxFreeform.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(184, 246);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(265, 246);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormNewSequence
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(352, 281);
            this.Controls.Add(this.labelMedia);
            this.Controls.Add(this.labelMediaFile);
            this.Controls.Add(this.labelPreview);
            this.Controls.Add(this.comboBoxPreview);
            this.Controls.Add(this.labelAuthor);
            this.Controls.Add(this.textBoxAuthor);
            this.Controls.Add(this.groupBoxLength);
            this.Controls.Add(this.groupBoxTiming);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewSequence";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Animation Sequence";
            this.groupBoxLength.ResumeLayout(false);
            this.groupBoxLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).EndInit();
            this.groupBoxTiming.ResumeLayout(false);
            this.groupBoxTiming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTiming)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMedia;
        private System.Windows.Forms.Label labelMediaFile;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.ComboBox comboBoxPreview;
        private System.Windows.Forms.Label labelAuthor;
        private System.Windows.Forms.TextBox textBoxAuthor;
        private System.Windows.Forms.GroupBox groupBoxLength;
        private System.Windows.Forms.NumericUpDown numericUpDownMinutes;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.NumericUpDown numericUpDownSeconds;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.GroupBox groupBoxTiming;
        private System.Windows.Forms.Label labelTiming;
        private System.Windows.Forms.NumericUpDown numericUpDownTiming;
        private System.Windows.Forms.Label labelTimingUnit;
        private System.Windows.Forms.CheckBox checkBoxFreeform;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
