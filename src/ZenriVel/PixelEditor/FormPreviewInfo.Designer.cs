namespace ZenriVel.PixelEditor
{
    partial class FormPreviewInfo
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
            this.labelSummary = new System.Windows.Forms.Label();
            this.listViewProps = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnStrings = new System.Windows.Forms.ColumnHeader();
            this.columnNodes = new System.Windows.Forms.ColumnHeader();
            this.columnStart = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSummary
            // 
            this.labelSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSummary.Location = new System.Drawing.Point(12, 9);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(560, 60);
            // 
            // listViewProps
            // 
            this.listViewProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnType,
            this.columnStrings,
            this.columnNodes,
            this.columnStart});
            this.listViewProps.FullRowSelect = true;
            this.listViewProps.Location = new System.Drawing.Point(12, 72);
            this.listViewProps.Name = "listViewProps";
            this.listViewProps.Size = new System.Drawing.Size(560, 250);
            this.listViewProps.TabIndex = 1;
            this.listViewProps.UseCompatibleStateImageBehavior = false;
            this.listViewProps.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            this.columnName.Text = "Prop";
            this.columnName.Width = 140;
            // 
            // columnType
            // 
            this.columnType.Text = "Type";
            this.columnType.Width = 90;
            // 
            // columnStrings
            // 
            this.columnStrings.Text = "Strings";
            this.columnStrings.Width = 55;
            // 
            // columnNodes
            // 
            this.columnNodes.Text = "Nodes/string";
            this.columnNodes.Width = 80;
            // 
            // columnStart
            // 
            this.columnStart.Text = "Start channel";
            this.columnStart.Width = 200;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(497, 332);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormPreviewInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(584, 367);
            this.Controls.Add(this.labelSummary);
            this.Controls.Add(this.listViewProps);
            this.Controls.Add(this.buttonOK);
            this.MinimizeBox = false;
            this.Name = "FormPreviewInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preview Information";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelSummary;
        private System.Windows.Forms.ListView listViewProps;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnStrings;
        private System.Windows.Forms.ColumnHeader columnNodes;
        private System.Windows.Forms.ColumnHeader columnStart;
        private System.Windows.Forms.Button buttonOK;
    }
}
