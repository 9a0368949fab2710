namespace ZenriVel.PixelEditor
{
    partial class FormCalcIntensityWait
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
            this.components = new System.ComponentModel.Container();
            this.labelWait = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timerPoll = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.Location = new System.Drawing.Point(12, 12);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(300, 20);
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "Calculating intensities, please wait...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 38);
            this.progressBar1.MarqueeAnimationSpeed = 30;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 18);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 64);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Visible = false;
            // 
            // timerPoll
            // 
            this.timerPoll.Interval = 50;
            this.timerPoll.Tick += new System.EventHandler(this.timerPoll_Tick);
            // 
            // FormCalcIntensityWait
            // 
            this.ClientSize = new System.Drawing.Size(324, 96);
            this.ControlBox = false;
            this.Controls.Add(this.labelWait);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCalcIntensityWait";
            this.ShowInTaskbar = false;
            this.Text = "Please Wait";
            this.Shown += new System.EventHandler(this.FormCalcIntensityWait_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Timer timerPoll;
    }
}
