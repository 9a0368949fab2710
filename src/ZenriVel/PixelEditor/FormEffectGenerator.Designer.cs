namespace ZenriVel.PixelEditor
{
    partial class FormEffectGenerator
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
            this.labelPreview = new System.Windows.Forms.Label();
            this.comboBoxPreview = new System.Windows.Forms.ComboBox();
            this.labelProp = new System.Windows.Forms.Label();
            this.comboBoxProp = new System.Windows.Forms.ComboBox();
            this.labelFavorite = new System.Windows.Forms.Label();
            this.comboBoxFavorites = new System.Windows.Forms.ComboBox();
            this.buttonSaveFavorite = new System.Windows.Forms.Button();
            this.buttonDeleteFavorite = new System.Windows.Forms.Button();
            this.labelEffect = new System.Windows.Forms.Label();
            this.comboBoxEffect = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelParms = new System.Windows.Forms.TableLayoutPanel();
            this.labelColors = new System.Windows.Forms.Label();
            this.flowLayoutPanelColors = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddColor = new System.Windows.Forms.Button();
            this.buttonRemoveColor = new System.Windows.Forms.Button();
            this.labelPalette = new System.Windows.Forms.Label();
            this.comboBoxPalette = new System.Windows.Forms.ComboBox();
            this.buttonSavePalette = new System.Windows.Forms.Button();
            this.glControlPreview = new OpenTK.GLControl();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPreview
            // 
            this.labelPreview.Location = new System.Drawing.Point(12, 15);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(75, 20);
            this.labelPreview.TabIndex = 0;
            this.labelPreview.Text = "Preview:";
            // 
            // comboBoxPreview
            // 
            this.comboBoxPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreview.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreview_SelectedIndexChanged);
            this.comboBoxPreview.Location = new System.Drawing.Point(90, 12);
            this.comboBoxPreview.Name = "comboBoxPreview";
            this.comboBoxPreview.Size = new System.Drawing.Size(270, 21);
            this.comboBoxPreview.TabIndex = 1;
            // 
            // labelProp
            // 
            this.labelProp.Location = new System.Drawing.Point(12, 45);
            this.labelProp.Name = "labelProp";
            this.labelProp.Size = new System.Drawing.Size(75, 20);
            this.labelProp.TabIndex = 2;
            this.labelProp.Text = "Prop:";
            // 
            // comboBoxProp
            // 
            this.comboBoxProp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProp.SelectedIndexChanged += new System.EventHandler(this.comboBoxProp_SelectedIndexChanged);
            this.comboBoxProp.Location = new System.Drawing.Point(90, 42);
            this.comboBoxProp.Name = "comboBoxProp";
            this.comboBoxProp.Size = new System.Drawing.Size(270, 21);
            this.comboBoxProp.TabIndex = 3;
            // 
            // labelFavorite
            // 
            this.labelFavorite.Location = new System.Drawing.Point(12, 75);
            this.labelFavorite.Name = "labelFavorite";
            this.labelFavorite.Size = new System.Drawing.Size(75, 20);
            this.labelFavorite.TabIndex = 4;
            this.labelFavorite.Text = "Favorite:";
            // 
            // comboBoxFavorites
            // 
            this.comboBoxFavorites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFavorites.SelectedIndexChanged += new System.EventHandler(this.comboBoxFavorites_SelectedIndexChanged);
            this.comboBoxFavorites.Location = new System.Drawing.Point(90, 72);
            this.comboBoxFavorites.Name = "comboBoxFavorites";
            this.comboBoxFavorites.Size = new System.Drawing.Size(150, 21);
            this.comboBoxFavorites.TabIndex = 5;
            // 
            // buttonSaveFavorite
            // 
            this.buttonSaveFavorite.Click += new System.EventHandler(this.buttonSaveFavorite_Click);
            this.buttonSaveFavorite.Location = new System.Drawing.Point(245, 71);
            this.buttonSaveFavorite.Name = "buttonSaveFavorite";
            this.buttonSaveFavorite.Size = new System.Drawing.Size(55, 23);
            this.buttonSaveFavorite.TabIndex = 6;
            this.buttonSaveFavorite.Text = "Save...";
            // 
            // buttonDeleteFavorite
            // 
            this.buttonDeleteFavorite.Click += new System.EventHandler(this.buttonDeleteFavorite_Click);
            this.buttonDeleteFavorite.Location = new System.Drawing.Point(305, 71);
            this.buttonDeleteFavorite.Name = "buttonDeleteFavorite";
            this.buttonDeleteFavorite.Size = new System.Drawing.Size(55, 23);
            this.buttonDeleteFavorite.TabIndex = 7;
            this.buttonDeleteFavorite.Text = "Delete";
            // 
            // labelEffect
            // 
            this.labelEffect.Location = new System.Drawing.Point(12, 105);
            this.labelEffect.Name = "labelEffect";
            this.labelEffect.Size = new System.Drawing.Size(75, 20);
            this.labelEffect.TabIndex = 8;
            this.labelEffect.Text = "Effect:";
            // 
            // comboBoxEffect
            // 
            this.comboBoxEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEffect.SelectedIndexChanged += new System.EventHandler(this.comboBoxEffect_SelectedIndexChanged);
            this.comboBoxEffect.Location = new System.Drawing.Point(90, 102);
            this.comboBoxEffect.Name = "comboBoxEffect";
            this.comboBoxEffect.Size = new System.Drawing.Size(270, 21);
            this.comboBoxEffect.TabIndex = 9;
            // 
            // tableLayoutPanelParms
            // 
            this.tableLayoutPanelParms.AutoScroll = true;
            this.tableLayoutPanelParms.ColumnCount = 2;
            this.tableLayoutPanelParms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelParms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelParms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParms.Location = new System.Drawing.Point(12, 135);
            this.tableLayoutPanelParms.Name = "tableLayoutPanelParms";
            this.tableLayoutPanelParms.Size = new System.Drawing.Size(348, 150);
            this.tableLayoutPanelParms.TabIndex = 10;
            // 
            // labelColors
            // 
            this.labelColors.Location = new System.Drawing.Point(12, 298);
            this.labelColors.Name = "labelColors";
            this.labelColors.Size = new System.Drawing.Size(75, 20);
            this.labelColors.TabIndex = 11;
            this.labelColors.Text = "Colors:";
            // 
            // flowLayoutPanelColors
            // 
            this.flowLayoutPanelColors.Location = new System.Drawing.Point(90, 293);
            this.flowLayoutPanelColors.Name = "flowLayoutPanelColors";
            this.flowLayoutPanelColors.Size = new System.Drawing.Size(270, 30);
            this.flowLayoutPanelColors.TabIndex = 12;
            // 
            // buttonAddColor
            // 
            this.buttonAddColor.Click += new System.EventHandler(this.buttonAddColor_Click);
            this.buttonAddColor.Location = new System.Drawing.Point(90, 327);
            this.buttonAddColor.Name = "buttonAddColor";
            this.buttonAddColor.Size = new System.Drawing.Size(60, 23);
            this.buttonAddColor.TabIndex = 13;
            this.buttonAddColor.Text = "Add";
            // 
            // buttonRemoveColor
            // 
            this.buttonRemoveColor.Click += new System.EventHandler(this.buttonRemoveColor_Click);
            this.buttonRemoveColor.Location = new System.Drawing.Point(155, 327);
            this.buttonRemoveColor.Name = "buttonRemoveColor";
            this.buttonRemoveColor.Size = new System.Drawing.Size(60, 23);
            this.buttonRemoveColor.TabIndex = 14;
            this.buttonRemoveColor.Text = "Remove";
            // 
            // labelPalette
            // 
            this.labelPalette.Location = new System.Drawing.Point(12, 363);
            this.labelPalette.Name = "labelPalette";
            this.labelPalette.Size = new System.Drawing.Size(75, 20);
            this.labelPalette.TabIndex = 15;
            this.labelPalette.Text = "Palette:";
            // 
            // comboBoxPalette
            // 
            this.comboBoxPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPalette.SelectedIndexChanged += new System.EventHandler(this.comboBoxPalette_SelectedIndexChanged);
            this.comboBoxPalette.Location = new System.Drawing.Point(90, 360);
            this.comboBoxPalette.Name = "comboBoxPalette";
            this.comboBoxPalette.Size = new System.Drawing.Size(210, 21);
            this.comboBoxPalette.TabIndex = 16;
            // 
            // buttonSavePalette
            // 
            this.buttonSavePalette.Click += new System.EventHandler(this.buttonSavePalette_Click);
            this.buttonSavePalette.Location = new System.Drawing.Point(305, 359);
            this.buttonSavePalette.Name = "buttonSavePalette";
            this.buttonSavePalette.Size = new System.Drawing.Size(55, 23);
            this.buttonSavePalette.TabIndex = 17;
            this.buttonSavePalette.Text = "Save...";
            // 
            // glControlPreview
            // 
            this.glControlPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.glControlPreview.BackColor = System.Drawing.Color.Black;
            this.glControlPreview.VSync = false;
            this.glControlPreview.Load += new System.EventHandler(this.glControlPreview_Load);
            this.glControlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.glControlPreview_Paint);
            this.glControlPreview.Resize += new System.EventHandler(this.glControlPreview_Resize);
            this.glControlPreview.Location = new System.Drawing.Point(375, 12);
            this.glControlPreview.Name = "glControlPreview";
            this.glControlPreview.Size = new System.Drawing.Size(425, 418);
            this.glControlPreview.TabIndex = 18;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(644, 440);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(725, 440);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormEffectGenerator
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(812, 475);
            this.Controls.Add(this.labelPreview);
            this.Controls.Add(this.comboBoxPreview);
            this.Controls.Add(this.labelProp);
            this.Controls.Add(this.comboBoxProp);
            this.Controls.Add(this.labelFavorite);
            this.Controls.Add(this.comboBoxFavorites);
            this.Controls.Add(this.buttonSaveFavorite);
            this.Controls.Add(this.buttonDeleteFavorite);
            this.Controls.Add(this.labelEffect);
            this.Controls.Add(this.comboBoxEffect);
            this.Controls.Add(this.tableLayoutPanelParms);
            this.Controls.Add(this.labelColors);
            this.Controls.Add(this.flowLayoutPanelColors);
            this.Controls.Add(this.buttonAddColor);
            this.Controls.Add(this.buttonRemoveColor);
            this.Controls.Add(this.labelPalette);
            this.Controls.Add(this.comboBoxPalette);
            this.Controls.Add(this.buttonSavePalette);
            this.Controls.Add(this.glControlPreview);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormEffectGenerator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Effect Generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEffectGenerator_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.ComboBox comboBoxPreview;
        private System.Windows.Forms.Label labelProp;
        private System.Windows.Forms.ComboBox comboBoxProp;
        private System.Windows.Forms.Label labelFavorite;
        private System.Windows.Forms.ComboBox comboBoxFavorites;
        private System.Windows.Forms.Button buttonSaveFavorite;
        private System.Windows.Forms.Button buttonDeleteFavorite;
        private System.Windows.Forms.Label labelEffect;
        private System.Windows.Forms.ComboBox comboBoxEffect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParms;
        private System.Windows.Forms.Label labelColors;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelColors;
        private System.Windows.Forms.Button buttonAddColor;
        private System.Windows.Forms.Button buttonRemoveColor;
        private System.Windows.Forms.Label labelPalette;
        private System.Windows.Forms.ComboBox comboBoxPalette;
        private System.Windows.Forms.Button buttonSavePalette;
        private OpenTK.GLControl glControlPreview;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
