namespace ZenriVel.PixelEditor
{
    partial class FormPropDialog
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
            this.groupBoxProp = new System.Windows.Forms.GroupBox();
            this.groupBoxString = new System.Windows.Forms.GroupBox();
            this.groupBoxLayout = new System.Windows.Forms.GroupBox();
            this.groupBoxChannels = new System.Windows.Forms.GroupBox();
            this.groupBoxBulbs = new System.Windows.Forms.GroupBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelSequenceMethod = new System.Windows.Forms.Label();
            this.comboBoxSequenceMethod = new System.Windows.Forms.ComboBox();
            this.labelStringType = new System.Windows.Forms.Label();
            this.comboBoxStringType = new System.Windows.Forms.ComboBox();
            this.labelTraditionalType = new System.Windows.Forms.Label();
            this.comboBoxTraditionalType = new System.Windows.Forms.ComboBox();
            this.labelColors = new System.Windows.Forms.Label();
            this.listBoxColors = new System.Windows.Forms.ListBox();
            this.buttonColorAdd = new System.Windows.Forms.Button();
            this.buttonColorRemove = new System.Windows.Forms.Button();
            this.labelRGBOrder = new System.Windows.Forms.Label();
            this.comboBoxRGBOrder = new System.Windows.Forms.ComboBox();
            this.labelDimmingCurve = new System.Windows.Forms.Label();
            this.comboBoxDimmingCurve = new System.Windows.Forms.ComboBox();
            this.labelShape = new System.Windows.Forms.Label();
            this.comboBoxShape = new System.Windows.Forms.ComboBox();
            this.labelStrings = new System.Windows.Forms.Label();
            this.numericUpDownStrings = new System.Windows.Forms.NumericUpDown();
            this.labelNodes = new System.Windows.Forms.Label();
            this.numericUpDownNodes = new System.Windows.Forms.NumericUpDown();
            this.labelBulbs = new System.Windows.Forms.Label();
            this.numericUpDownBulbs = new System.Windows.Forms.NumericUpDown();
            this.labelPoints = new System.Windows.Forms.Label();
            this.numericUpDownPoints = new System.Windows.Forms.NumericUpDown();
            this.labelDevice = new System.Windows.Forms.Label();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.labelNetwork = new System.Windows.Forms.Label();
            this.numericUpDownNetwork = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            this.numericUpDownUnit = new System.Windows.Forms.NumericUpDown();
            this.labelCircuit = new System.Windows.Forms.Label();
            this.numericUpDownCircuit = new System.Windows.Forms.NumericUpDown();
            this.labelBulbShape = new System.Windows.Forms.Label();
            this.comboBoxBulbShape = new System.Windows.Forms.ComboBox();
            this.labelPreviewBulbSize = new System.Windows.Forms.Label();
            this.numericUpDownPreviewBulbSize = new System.Windows.Forms.NumericUpDown();
            this.labelEffectBulbSize = new System.Windows.Forms.Label();
            this.numericUpDownEffectBulbSize = new System.Windows.Forms.NumericUpDown();
            this.labelOpacity = new System.Windows.Forms.Label();
            this.numericUpDownOpacity = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStrings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBulbs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCircuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewBulbSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEffectBulbSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).BeginInit();
            this.groupBoxProp.SuspendLayout();
            this.groupBoxString.SuspendLayout();
            this.groupBoxLayout.SuspendLayout();
            this.groupBoxChannels.SuspendLayout();
            this.groupBoxBulbs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxProp
            // 
            this.groupBoxProp.Controls.Add(this.labelName);
            this.groupBoxProp.Controls.Add(this.textBoxName);
            this.groupBoxProp.Controls.Add(this.labelSequenceMethod);
            this.groupBoxProp.Controls.Add(this.comboBoxSequenceMethod);
            this.groupBoxProp.Location = new System.Drawing.Point(12, 8);
            this.groupBoxProp.Name = "groupBoxProp";
            this.groupBoxProp.Size = new System.Drawing.Size(496, 52);
            this.groupBoxProp.TabIndex = 0;
            this.groupBoxProp.TabStop = false;
            this.groupBoxProp.Text = "Prop";
            // 
            // groupBoxString
            // 
            this.groupBoxString.Controls.Add(this.labelStringType);
            this.groupBoxString.Controls.Add(this.comboBoxStringType);
            this.groupBoxString.Controls.Add(this.labelTraditionalType);
            this.groupBoxString.Controls.Add(this.comboBoxTraditionalType);
            this.groupBoxString.Controls.Add(this.labelColors);
            this.groupBoxString.Controls.Add(this.listBoxColors);
            this.groupBoxString.Controls.Add(this.buttonColorAdd);
            this.groupBoxString.Controls.Add(this.buttonColorRemove);
            this.groupBoxString.Controls.Add(this.labelRGBOrder);
            this.groupBoxString.Controls.Add(this.comboBoxRGBOrder);
            this.groupBoxString.Controls.Add(this.labelDimmingCurve);
            this.groupBoxString.Controls.Add(this.comboBoxDimmingCurve);
            this.groupBoxString.Location = new System.Drawing.Point(12, 64);
            this.groupBoxString.Name = "groupBoxString";
            this.groupBoxString.Size = new System.Drawing.Size(240, 204);
            this.groupBoxString.TabIndex = 1;
            this.groupBoxString.TabStop = false;
            this.groupBoxString.Text = "String";
            // 
            // groupBoxLayout
            // 
            this.groupBoxLayout.Controls.Add(this.labelShape);
            this.groupBoxLayout.Controls.Add(this.comboBoxShape);
            this.groupBoxLayout.Controls.Add(this.labelStrings);
            this.groupBoxLayout.Controls.Add(this.numericUpDownStrings);
            this.groupBoxLayout.Controls.Add(this.labelNodes);
            this.groupBoxLayout.Controls.Add(this.numericUpDownNodes);
            this.groupBoxLayout.Controls.Add(this.labelBulbs);
            this.groupBoxLayout.Controls.Add(this.numericUpDownBulbs);
            this.groupBoxLayout.Controls.Add(this.labelPoints);
            this.groupBoxLayout.Controls.Add(this.numericUpDownPoints);
            this.groupBoxLayout.Location = new System.Drawing.Point(258, 64);
            this.groupBoxLayout.Name = "groupBoxLayout";
            this.groupBoxLayout.Size = new System.Drawing.Size(250, 204);
            this.groupBoxLayout.TabIndex = 2;
            this.groupBoxLayout.TabStop = false;
            this.groupBoxLayout.Text = "Layout";
            // 
            // groupBoxChannels
            // 
            this.groupBoxChannels.Controls.Add(this.labelDevice);
            this.groupBoxChannels.Controls.Add(this.comboBoxDevice);
            this.groupBoxChannels.Controls.Add(this.labelNetwork);
            this.groupBoxChannels.Controls.Add(this.numericUpDownNetwork);
            this.groupBoxChannels.Controls.Add(this.labelUnit);
            this.groupBoxChannels.Controls.Add(this.numericUpDownUnit);
            this.groupBoxChannels.Controls.Add(this.labelCircuit);
            this.groupBoxChannels.Controls.Add(this.numericUpDownCircuit);
            this.groupBoxChannels.Location = new System.Drawing.Point(12, 272);
            this.groupBoxChannels.Name = "groupBoxChannels";
            this.groupBoxChannels.Size = new System.Drawing.Size(240, 128);
            this.groupBoxChannels.TabIndex = 3;
            this.groupBoxChannels.TabStop = false;
            this.groupBoxChannels.Text = "Start Channel";
            // 
            // groupBoxBulbs
            // 
            this.groupBoxBulbs.Controls.Add(this.labelBulbShape);
            this.groupBoxBulbs.Controls.Add(this.comboBoxBulbShape);
            this.groupBoxBulbs.Controls.Add(this.labelPreviewBulbSize);
            this.groupBoxBulbs.Controls.Add(this.numericUpDownPreviewBulbSize);
            this.groupBoxBulbs.Controls.Add(this.labelEffectBulbSize);
            this.groupBoxBulbs.Controls.Add(this.numericUpDownEffectBulbSize);
            this.groupBoxBulbs.Controls.Add(this.labelOpacity);
            this.groupBoxBulbs.Controls.Add(this.numericUpDownOpacity);
            this.groupBoxBulbs.Location = new System.Drawing.Point(258, 272);
            this.groupBoxBulbs.Name = "groupBoxBulbs";
            this.groupBoxBulbs.Size = new System.Drawing.Size(250, 128);
            this.groupBoxBulbs.TabIndex = 4;
            this.groupBoxBulbs.TabStop = false;
            this.groupBoxBulbs.Text = "Bulbs";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, 22);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(90, 13);
            this.labelName.TabIndex = 5;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(100, 19);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(180, 20);
            this.textBoxName.TabIndex = 6;
            // 
            // labelSequenceMethod
            // 
            this.labelSequenceMethod.AutoSize = true;
            this.labelSequenceMethod.Location = new System.Drawing.Point(290, 22);
            this.labelSequenceMethod.Name = "labelSequenceMethod";
            this.labelSequenceMethod.Size = new System.Drawing.Size(85, 13);
            this.labelSequenceMethod.TabIndex = 7;
            this.labelSequenceMethod.Text = "Sequenced by:";
            // 
            // comboBoxSequenceMethod
            // 
            this.comboBoxSequenceMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSequenceMethod.Location = new System.Drawing.Point(380, 19);
            this.comboBoxSequenceMethod.Name = "comboBoxSequenceMethod";
            this.comboBoxSequenceMethod.Size = new System.Drawing.Size(105, 20);
            this.comboBoxSequenceMethod.TabIndex = 8;
            // 
            // labelStringType
            // 
            this.labelStringType.AutoSize = true;
            this.labelStringType.Location = new System.Drawing.Point(10, 22);
            this.labelStringType.Name = "labelStringType";
            this.labelStringType.Size = new System.Drawing.Size(85, 13);
            this.labelStringType.TabIndex = 9;
            this.labelStringType.Text = "String type:";
            // 
            // comboBoxStringType
            // 
            this.comboBoxStringType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStringType.Location = new System.Drawing.Point(100, 19);
            this.comboBoxStringType.Name = "comboBoxStringType";
            this.comboBoxStringType.Size = new System.Drawing.Size(130, 20);
            this.comboBoxStringType.TabIndex = 10;
            this.comboBoxStringType.SelectedIndexChanged += new System.EventHandler(this.comboBoxStringType_SelectedIndexChanged);
            // 
            // labelTraditionalType
            // 
            this.labelTraditionalType.AutoSize = true;
            this.labelTraditionalType.Location = new System.Drawing.Point(10, 50);
            this.labelTraditionalType.Name = "labelTraditionalType";
            this.labelTraditionalType.Size = new System.Drawing.Size(85, 13);
            this.labelTraditionalType.TabIndex = 11;
            this.labelTraditionalType.Text = "Traditional:";
            // 
            // comboBoxTraditionalType
            // 
            this.comboBoxTraditionalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTraditionalType.Location = new System.Drawing.Point(100, 47);
            this.comboBoxTraditionalType.Name = "comboBoxTraditionalType";
            this.comboBoxTraditionalType.Size = new System.Drawing.Size(130, 20);
            this.comboBoxTraditionalType.TabIndex = 12;
            this.comboBoxTraditionalType.SelectedIndexChanged += new System.EventHandler(this.comboBoxStringType_SelectedIndexChanged);
            // 
            // labelColors
            // 
            this.labelColors.AutoSize = true;
            this.labelColors.Location = new System.Drawing.Point(10, 78);
            this.labelColors.Name = "labelColors";
            this.labelColors.Size = new System.Drawing.Size(85, 13);
            this.labelColors.TabIndex = 13;
            this.labelColors.Text = "Colours:";
            // 
            // listBoxColors
            // 
            this.listBoxColors.Location = new System.Drawing.Point(100, 75);
            this.listBoxColors.Name = "listBoxColors";
            this.listBoxColors.Size = new System.Drawing.Size(70, 56);
            this.listBoxColors.TabIndex = 14;
            // 
            // buttonColorAdd
            // 
            this.buttonColorAdd.Location = new System.Drawing.Point(175, 75);
            this.buttonColorAdd.Name = "buttonColorAdd";
            this.buttonColorAdd.Size = new System.Drawing.Size(55, 23);
            this.buttonColorAdd.TabIndex = 15;
            this.buttonColorAdd.Text = "Add";
            this.buttonColorAdd.Click += new System.EventHandler(this.buttonColorAdd_Click);
            // 
            // buttonColorRemove
            // 
            this.buttonColorRemove.Location = new System.Drawing.Point(175, 103);
            this.buttonColorRemove.Name = "buttonColorRemove";
            this.buttonColorRemove.Size = new System.Drawing.Size(55, 23);
            this.buttonColorRemove.TabIndex = 16;
            this.buttonColorRemove.Text = "Remove";
            this.buttonColorRemove.Click += new System.EventHandler(this.buttonColorRemove_Click);
            // 
            // labelRGBOrder
            // 
            this.labelRGBOrder.AutoSize = true;
            this.labelRGBOrder.Location = new System.Drawing.Point(10, 148);
            this.labelRGBOrder.Name = "labelRGBOrder";
            this.labelRGBOrder.Size = new System.Drawing.Size(85, 13);
            this.labelRGBOrder.TabIndex = 17;
            this.labelRGBOrder.Text = "RGB order:";
            // 
            // comboBoxRGBOrder
            // 
            this.comboBoxRGBOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRGBOrder.Location = new System.Drawing.Point(100, 145);
            this.comboBoxRGBOrder.Name = "comboBoxRGBOrder";
            this.comboBoxRGBOrder.Size = new System.Drawing.Size(130, 20);
            this.comboBoxRGBOrder.TabIndex = 18;
            // 
            // labelDimmingCurve
            // 
            this.labelDimmingCurve.AutoSize = true;
            this.labelDimmingCurve.Location = new System.Drawing.Point(10, 176);
            this.labelDimmingCurve.Name = "labelDimmingCurve";
            this.labelDimmingCurve.Size = new System.Drawing.Size(85, 13);
            this.labelDimmingCurve.TabIndex = 19;
            this.labelDimmingCurve.Text = "Dimming curve:";
            // 
            // comboBoxDimmingCurve
            // 
            this.comboBoxDimmingCurve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxDimmingCurve.Location = new System.Drawing.Point(100, 173);
            this.comboBoxDimmingCurve.Name = "comboBoxDimmingCurve";
            this.comboBoxDimmingCurve.Size = new System.Drawing.Size(130, 20);
            this.comboBoxDimmingCurve.TabIndex = 20;
            // 
            // labelShape
            // 
            this.labelShape.AutoSize = true;
            this.labelShape.Location = new System.Drawing.Point(10, 22);
            this.labelShape.Name = "labelShape";
            this.labelShape.Size = new System.Drawing.Size(110, 13);
            this.labelShape.TabIndex = 21;
            this.labelShape.Text = "Shape:";
            // 
            // comboBoxShape
            // 
            this.comboBoxShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShape.Location = new System.Drawing.Point(130, 19);
            this.comboBoxShape.Name = "comboBoxShape";
            this.comboBoxShape.Size = new System.Drawing.Size(110, 20);
            this.comboBoxShape.TabIndex = 22;
            this.comboBoxShape.SelectedIndexChanged += new System.EventHandler(this.comboBoxStringType_SelectedIndexChanged);
            // 
            // labelStrings
            // 
            this.labelStrings.AutoSize = true;
            this.labelStrings.Location = new System.Drawing.Point(10, 50);
            this.labelStrings.Name = "labelStrings";
            this.labelStrings.Size = new System.Drawing.Size(110, 13);
            this.labelStrings.TabIndex = 23;
            this.labelStrings.Text = "Strings:";
            // 
            // numericUpDownStrings
            // 
            this.numericUpDownStrings.Location = new System.Drawing.Point(130, 47);
            this.numericUpDownStrings.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownStrings.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownStrings.Name = "numericUpDownStrings";
            this.numericUpDownStrings.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownStrings.TabIndex = 24;
            // 
            // labelNodes
            // 
            this.labelNodes.AutoSize = true;
            this.labelNodes.Location = new System.Drawing.Point(10, 78);
            this.labelNodes.Name = "labelNodes";
            this.labelNodes.Size = new System.Drawing.Size(110, 13);
            this.labelNodes.TabIndex = 25;
            this.labelNodes.Text = "Nodes per string:";
            // 
            // numericUpDownNodes
            // 
            this.numericUpDownNodes.Location = new System.Drawing.Point(130, 75);
            this.numericUpDownNodes.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownNodes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNodes.Name = "numericUpDownNodes";
            this.numericUpDownNodes.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownNodes.TabIndex = 26;
            // 
            // labelBulbs
            // 
            this.labelBulbs.AutoSize = true;
            this.labelBulbs.Location = new System.Drawing.Point(10, 106);
            this.labelBulbs.Name = "labelBulbs";
            this.labelBulbs.Size = new System.Drawing.Size(110, 13);
            this.labelBulbs.TabIndex = 27;
            this.labelBulbs.Text = "Bulbs per node:";
            // 
            // numericUpDownBulbs
            // 
            this.numericUpDownBulbs.Location = new System.Drawing.Point(130, 103);
            this.numericUpDownBulbs.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownBulbs.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownBulbs.Name = "numericUpDownBulbs";
            this.numericUpDownBulbs.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownBulbs.TabIndex = 28;
            // 
            // labelPoints
            // 
            this.labelPoints.AutoSize = true;
            this.labelPoints.Location = new System.Drawing.Point(10, 134);
            this.labelPoints.Name = "labelPoints";
            this.labelPoints.Size = new System.Drawing.Size(110, 13);
            this.labelPoints.TabIndex = 29;
            this.labelPoints.Text = "Freeform points:";
            // 
            // numericUpDownPoints
            // 
            this.numericUpDownPoints.Location = new System.Drawing.Point(130, 131);
            this.numericUpDownPoints.Maximum = new decimal(new int[] { 98, 0, 0, 0 });
            this.numericUpDownPoints.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownPoints.Name = "numericUpDownPoints";
            this.numericUpDownPoints.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownPoints.TabIndex = 30;
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(10, 22);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(85, 13);
            this.labelDevice.TabIndex = 31;
            this.labelDevice.Text = "Device:";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.Location = new System.Drawing.Point(100, 19);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(130, 20);
            this.comboBoxDevice.TabIndex = 32;
            // 
            // labelNetwork
            // 
            this.labelNetwork.AutoSize = true;
            this.labelNetwork.Location = new System.Drawing.Point(10, 50);
            this.labelNetwork.Name = "labelNetwork";
            this.labelNetwork.Size = new System.Drawing.Size(85, 13);
            this.labelNetwork.TabIndex = 33;
            this.labelNetwork.Text = "Network:";
            // 
            // numericUpDownNetwork
            // 
            this.numericUpDownNetwork.Location = new System.Drawing.Point(100, 47);
            this.numericUpDownNetwork.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownNetwork.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownNetwork.Name = "numericUpDownNetwork";
            this.numericUpDownNetwork.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownNetwork.TabIndex = 34;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(10, 76);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(85, 13);
            this.labelUnit.TabIndex = 35;
            this.labelUnit.Text = "Unit:";
            // 
            // numericUpDownUnit
            // 
            this.numericUpDownUnit.Location = new System.Drawing.Point(100, 73);
            this.numericUpDownUnit.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownUnit.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownUnit.Name = "numericUpDownUnit";
            this.numericUpDownUnit.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownUnit.TabIndex = 36;
            // 
            // labelCircuit
            // 
            this.labelCircuit.AutoSize = true;
            this.labelCircuit.Location = new System.Drawing.Point(10, 102);
            this.labelCircuit.Name = "labelCircuit";
            this.labelCircuit.Size = new System.Drawing.Size(85, 13);
            this.labelCircuit.TabIndex = 37;
            this.labelCircuit.Text = "Circuit:";
            // 
            // numericUpDownCircuit
            // 
            this.numericUpDownCircuit.Location = new System.Drawing.Point(100, 99);
            this.numericUpDownCircuit.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownCircuit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCircuit.Name = "numericUpDownCircuit";
            this.numericUpDownCircuit.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownCircuit.TabIndex = 38;
            // 
            // labelBulbShape
            // 
            this.labelBulbShape.AutoSize = true;
            this.labelBulbShape.Location = new System.Drawing.Point(10, 22);
            this.labelBulbShape.Name = "labelBulbShape";
            this.labelBulbShape.Size = new System.Drawing.Size(110, 13);
            this.labelBulbShape.TabIndex = 39;
            this.labelBulbShape.Text = "Shape:";
            // 
            // comboBoxBulbShape
            // 
            this.comboBoxBulbShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBulbShape.Location = new System.Drawing.Point(130, 19);
            this.comboBoxBulbShape.Name = "comboBoxBulbShape";
            this.comboBoxBulbShape.Size = new System.Drawing.Size(110, 20);
            this.comboBoxBulbShape.TabIndex = 40;
            // 
            // labelPreviewBulbSize
            // 
            this.labelPreviewBulbSize.AutoSize = true;
            this.labelPreviewBulbSize.Location = new System.Drawing.Point(10, 50);
            this.labelPreviewBulbSize.Name = "labelPreviewBulbSize";
            this.labelPreviewBulbSize.Size = new System.Drawing.Size(110, 13);
            this.labelPreviewBulbSize.TabIndex = 41;
            this.labelPreviewBulbSize.Text = "Design size:";
            // 
            // numericUpDownPreviewBulbSize
            // 
            this.numericUpDownPreviewBulbSize.Location = new System.Drawing.Point(130, 47);
            this.numericUpDownPreviewBulbSize.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownPreviewBulbSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPreviewBulbSize.Name = "numericUpDownPreviewBulbSize";
            this.numericUpDownPreviewBulbSize.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownPreviewBulbSize.TabIndex = 42;
            // 
            // labelEffectBulbSize
            // 
            this.labelEffectBulbSize.AutoSize = true;
            this.labelEffectBulbSize.Location = new System.Drawing.Point(10, 76);
            this.labelEffectBulbSize.Name = "labelEffectBulbSize";
            this.labelEffectBulbSize.Size = new System.Drawing.Size(110, 13);
            this.labelEffectBulbSize.TabIndex = 43;
            this.labelEffectBulbSize.Text = "Effect size:";
            // 
            // numericUpDownEffectBulbSize
            // 
            this.numericUpDownEffectBulbSize.Location = new System.Drawing.Point(130, 73);
            this.numericUpDownEffectBulbSize.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownEffectBulbSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEffectBulbSize.Name = "numericUpDownEffectBulbSize";
            this.numericUpDownEffectBulbSize.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownEffectBulbSize.TabIndex = 44;
            // 
            // labelOpacity
            // 
            this.labelOpacity.AutoSize = true;
            this.labelOpacity.Location = new System.Drawing.Point(10, 102);
            this.labelOpacity.Name = "labelOpacity";
            this.labelOpacity.Size = new System.Drawing.Size(110, 13);
            this.labelOpacity.TabIndex = 45;
            this.labelOpacity.Text = "Opacity:";
            // 
            // numericUpDownOpacity
            // 
            this.numericUpDownOpacity.Location = new System.Drawing.Point(130, 99);
            this.numericUpDownOpacity.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownOpacity.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownOpacity.Name = "numericUpDownOpacity";
            this.numericUpDownOpacity.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownOpacity.TabIndex = 46;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(352, 408);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 47;
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(433, 408);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 48;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormPropDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(520, 441);
            this.Controls.Add(this.groupBoxProp);
            this.Controls.Add(this.groupBoxString);
            this.Controls.Add(this.groupBoxLayout);
            this.Controls.Add(this.groupBoxChannels);
            this.Controls.Add(this.groupBoxBulbs);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPropDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prop Definition";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStrings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBulbs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCircuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewBulbSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEffectBulbSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).EndInit();
            this.groupBoxProp.ResumeLayout(false);
            this.groupBoxProp.PerformLayout();
            this.groupBoxString.ResumeLayout(false);
            this.groupBoxString.PerformLayout();
            this.groupBoxLayout.ResumeLayout(false);
            this.groupBoxLayout.PerformLayout();
            this.groupBoxChannels.ResumeLayout(false);
            this.groupBoxChannels.PerformLayout();
            this.groupBoxBulbs.ResumeLayout(false);
            this.groupBoxBulbs.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxProp;
        private System.Windows.Forms.GroupBox groupBoxString;
        private System.Windows.Forms.GroupBox groupBoxLayout;
        private System.Windows.Forms.GroupBox groupBoxChannels;
        private System.Windows.Forms.GroupBox groupBoxBulbs;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelSequenceMethod;
        private System.Windows.Forms.ComboBox comboBoxSequenceMethod;
        private System.Windows.Forms.Label labelStringType;
        private System.Windows.Forms.ComboBox comboBoxStringType;
        private System.Windows.Forms.Label labelTraditionalType;
        private System.Windows.Forms.ComboBox comboBoxTraditionalType;
        private System.Windows.Forms.Label labelColors;
        private System.Windows.Forms.ListBox listBoxColors;
        private System.Windows.Forms.Button buttonColorAdd;
        private System.Windows.Forms.Button buttonColorRemove;
        private System.Windows.Forms.Label labelRGBOrder;
        private System.Windows.Forms.ComboBox comboBoxRGBOrder;
        private System.Windows.Forms.Label labelDimmingCurve;
        private System.Windows.Forms.ComboBox comboBoxDimmingCurve;
        private System.Windows.Forms.Label labelShape;
        private System.Windows.Forms.ComboBox comboBoxShape;
        private System.Windows.Forms.Label labelStrings;
        private System.Windows.Forms.NumericUpDown numericUpDownStrings;
        private System.Windows.Forms.Label labelNodes;
        private System.Windows.Forms.NumericUpDown numericUpDownNodes;
        private System.Windows.Forms.Label labelBulbs;
        private System.Windows.Forms.NumericUpDown numericUpDownBulbs;
        private System.Windows.Forms.Label labelPoints;
        private System.Windows.Forms.NumericUpDown numericUpDownPoints;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label labelNetwork;
        private System.Windows.Forms.NumericUpDown numericUpDownNetwork;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.NumericUpDown numericUpDownUnit;
        private System.Windows.Forms.Label labelCircuit;
        private System.Windows.Forms.NumericUpDown numericUpDownCircuit;
        private System.Windows.Forms.Label labelBulbShape;
        private System.Windows.Forms.ComboBox comboBoxBulbShape;
        private System.Windows.Forms.Label labelPreviewBulbSize;
        private System.Windows.Forms.NumericUpDown numericUpDownPreviewBulbSize;
        private System.Windows.Forms.Label labelEffectBulbSize;
        private System.Windows.Forms.NumericUpDown numericUpDownEffectBulbSize;
        private System.Windows.Forms.Label labelOpacity;
        private System.Windows.Forms.NumericUpDown numericUpDownOpacity;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
