namespace ZenriVel.PixelEditor
{
    partial class FormPropLayout
    {
        private System.ComponentModel.IContainer components = null;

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
            this.textBoxLayout = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxLayout
            // 
            this.textBoxLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLayout.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.textBoxLayout.Multiline = true;
            this.textBoxLayout.Name = "textBoxLayout";
            this.textBoxLayout.ReadOnly = true;
            this.textBoxLayout.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLayout.TabIndex = 0;
            this.textBoxLayout.WordWrap = false;
            // 
            // FormPropLayout
            // 
            this.ClientSize = new System.Drawing.Size(520, 420);
            this.Controls.Add(this.textBoxLayout);
            this.MinimizeBox = false;
            this.Name = "FormPropLayout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prop Channel Layout";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxLayout;
    }
}
