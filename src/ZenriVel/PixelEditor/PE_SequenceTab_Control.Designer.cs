namespace ZenriVel.PixelEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    partial class PE_SequenceTab_Control
    {
        /// <summary>
        /// Required designer variable. Dispose(bool) is in PE_SequenceTab_Control.SequencePane.cs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.panelProps = new Panel();
            this.panelPropsHeader = new Panel();
            this.panelPropsFooter = new Panel();
            this.panelList = new Panel();
            this.ListBoxProps = new ListBox();
            this.panelGrid = new Panel();
            this.glControlGrid = new OpenTK.GLControl();
            this.vScrollBarGrid = new VScrollBar();
            this.hScrollBar1 = new HScrollBar();
            this.contextMenuStripGrid = new ContextMenuStrip(this.components);
            this.contextMenuStripProps = new ContextMenuStrip(this.components);
            this.timerDrag = new Timer(this.components);
            this.timerGridTip = new Timer(this.components);
            this.toolStripMenuItemOn = new ToolStripMenuItem();
            this.toolStripMenuItemOff = new ToolStripMenuItem();
            this.toolStripMenuItemFadeUp = new ToolStripMenuItem();
            this.toolStripMenuItemFadeDown = new ToolStripMenuItem();
            this.modifyToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripMenuItemSelectEffect = new ToolStripMenuItem();
            this.toolStripMenuItemSelectRow = new ToolStripMenuItem();
            this.toolStripMenuItemSelectCol = new ToolStripMenuItem();
            this.toolStripMenuItemSelectAll = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripMenuItemCut = new ToolStripMenuItem();
            this.toolStripMenuItemCopy = new ToolStripMenuItem();
            this.toolStripMenuItemPaste = new ToolStripMenuItem();
            this.toolStripMenuItemUndo = new ToolStripMenuItem();
            this.toolStripMenuItemRedo = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.addToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.lockTimingsToolStripMenuItem = new ToolStripMenuItem();
            this.dragEventsWithTimingsToolStripMenuItem = new ToolStripMenuItem();
            this.timingMarkToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.previewDesignToolStripMenuItem = new ToolStripMenuItem();
            this.assignPreviewToolStripMenuItem = new ToolStripMenuItem();
            this.previewInformationToolStripMenuItem = new ToolStripMenuItem();
            this.fileReferencesToolStripMenuItem = new ToolStripMenuItem();
            this.addViewToolStripMenuItem = new ToolStripMenuItem();
            this.updateViewToolStripMenuItem = new ToolStripMenuItem();
            this.deleteViewToolStripMenuItem = new ToolStripMenuItem();
            this.playVisibleToolStripMenuItem = new ToolStripMenuItem();
            this.playFullToolStripMenuItem = new ToolStripMenuItem();
            this.playToHereToolStripMenuItem = new ToolStripMenuItem();
            this.playToEndToolStripMenuItem = new ToolStripMenuItem();
            this.stopToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.viewPropDefinitionToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.propViewsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripComboBoxTimingGrid = new ToolStripComboBox();
            this.lockTimingsToolStripMenuItem1 = new ToolStripMenuItem();
            this.dragEventsWithTimingsToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSplitButtonTimingGrid = new ToolStripSplitButton();
            this.toolStripComboBoxPropView = new ToolStripComboBox();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.toolStripRadioButtonOff = new ZenriVel.DotNetShared.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonOn = new ZenriVel.DotNetShared.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonFadeUp = new ZenriVel.DotNetShared.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonFadeDown = new ZenriVel.DotNetShared.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonSelect = new ZenriVel.DotNetShared.Controls.ToolStripRadioButton();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.buttonEffect = new ToolStripButton();
            this.toolStripLabelEffectDescription = new ToolStripLabel();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.cutToolStripButton = new ToolStripButton();
            this.copyToolStripButton = new ToolStripButton();
            this.toolStripMenuItemPasteByCell = new ToolStripMenuItem();
            this.toolStripMenuItemPasteByTime = new ToolStripMenuItem();
            this.toolStripMenuItemStretchToFit = new ToolStripMenuItem();
            this.toolStripMenuItemRepeatToFit = new ToolStripMenuItem();
            this.toolStripSplitButtonPaste = new ToolStripSplitButton();
            this.toolStripButtonUndo = new ToolStripButton();
            this.toolStripButtonRedo = new ToolStripButton();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.toolStripButtonPlayAll = new ToolStripButton();
            this.toolStripButtonPlayFromHere = new ToolStripButton();
            this.toolStripButtonPlayToHere = new ToolStripButton();
            this.toolStripButtonPlayVisible = new ToolStripButton();
            this.toolStripButtonPause = new ToolStripButton();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.toolStripButtonZoomIn = new ToolStripButton();
            this.toolStripButtonZoomOut = new ToolStripButton();
            this.toolStripMenuItem10Pct = new ToolStripMenuItem();
            this.toolStripMenuItem20Pct = new ToolStripMenuItem();
            this.toolStripMenuItem30Pct = new ToolStripMenuItem();
            this.toolStripMenuItem40Pct = new ToolStripMenuItem();
            this.toolStripMenuItem50Pct = new ToolStripMenuItem();
            this.toolStripMenuItem60Pct = new ToolStripMenuItem();
            this.toolStripMenuItem70Pct = new ToolStripMenuItem();
            this.toolStripMenuItem80Pct = new ToolStripMenuItem();
            this.toolStripMenuItem90Pct = new ToolStripMenuItem();
            this.toolStripMenuItem100Pct = new ToolStripMenuItem();
            this.toolStripDropDownButtonBrightness = new ToolStripDropDownButton();
            this.helpToolStripButton = new ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.panelProps.SuspendLayout();
            this.panelPropsHeader.SuspendLayout();
            this.panelPropsFooter.SuspendLayout();
            this.panelList.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.contextMenuStripGrid.SuspendLayout();
            this.contextMenuStripProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripComboBoxTimingGrid, this.toolStripSplitButtonTimingGrid, this.toolStripComboBoxPropView, this.toolStripSeparator8, this.toolStripRadioButtonOff, this.toolStripRadioButtonOn, this.toolStripRadioButtonFadeUp, this.toolStripRadioButtonFadeDown, this.toolStripRadioButtonSelect, this.toolStripSeparator9, this.buttonEffect, this.toolStripLabelEffectDescription, this.toolStripSeparator10, this.cutToolStripButton, this.copyToolStripButton, this.toolStripSplitButtonPaste, this.toolStripButtonUndo, this.toolStripButtonRedo, this.toolStripSeparator11, this.toolStripButtonPlayAll, this.toolStripButtonPlayFromHere, this.toolStripButtonPlayToHere, this.toolStripButtonPlayVisible, this.toolStripButtonPause, this.toolStripSeparator12, this.toolStripButtonZoomIn, this.toolStripButtonZoomOut, this.toolStripDropDownButtonBrightness, this.helpToolStripButton });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // panelProps
            // 
            this.panelProps.Controls.Add(this.panelList);
            this.panelProps.Controls.Add(this.panelPropsFooter);
            this.panelProps.Controls.Add(this.panelPropsHeader);
            this.panelProps.Dock = DockStyle.Left;
            this.panelProps.Name = "panelProps";
            this.panelProps.Size = new Size(180, 475);
            this.panelProps.TabIndex = 1;
            // 
            // panelPropsHeader: as high as the timeline, so the prop rows line up with the grid rows
            // 
            this.panelPropsHeader.Dock = DockStyle.Top;
            this.panelPropsHeader.Name = "panelPropsHeader";
            this.panelPropsHeader.Size = new Size(180, 22);
            // 
            // panelPropsFooter: as high as the horizontal scroll bar
            // 
            this.panelPropsFooter.Dock = DockStyle.Bottom;
            this.panelPropsFooter.Name = "panelPropsFooter";
            this.panelPropsFooter.Size = new Size(180, 17);
            // 
            // panelList: clips the list's own scroll bar; vScrollBarGrid scrolls list and grid together
            // 
            this.panelList.Controls.Add(this.ListBoxProps);
            this.panelList.Dock = DockStyle.Fill;
            this.panelList.Name = "panelList";
            this.panelList.Size = new Size(180, 436);
            this.panelList.Resize += new EventHandler(this.panelList_Resize);
            // 
            // ListBoxProps
            // 
            this.ListBoxProps.BorderStyle = BorderStyle.None;
            this.ListBoxProps.ContextMenuStrip = this.contextMenuStripProps;
            this.ListBoxProps.DrawMode = DrawMode.OwnerDrawFixed;
            this.ListBoxProps.IntegralHeight = false;
            this.ListBoxProps.ItemHeight = 20;
            this.ListBoxProps.Location = new Point(0, 0);
            this.ListBoxProps.Name = "ListBoxProps";
            this.ListBoxProps.Size = new Size(200, 436);
            this.ListBoxProps.TabIndex = 0;
            this.ListBoxProps.DrawItem += new DrawItemEventHandler(this.ListBoxProps_DrawItem);
            this.ListBoxProps.SelectedIndexChanged += new EventHandler(this.ListBoxProps_SelectedIndexChanged);
            this.ListBoxProps.MouseMove += new MouseEventHandler(this.ListBoxProps_MouseMove);
            this.ListBoxProps.MouseWheel += new MouseEventHandler(this.ListBoxProps_MouseWheel);
            // 
            // panelGrid (the timeline is added above the grid by Init)
            // 
            this.panelGrid.Controls.Add(this.glControlGrid);
            this.panelGrid.Controls.Add(this.hScrollBar1);
            this.panelGrid.Controls.Add(this.vScrollBarGrid);
            this.panelGrid.Dock = DockStyle.Fill;
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.TabIndex = 2;
            // 
            // glControlGrid
            // 
            this.glControlGrid.AllowDrop = true;
            this.glControlGrid.BackColor = Color.Black;
            this.glControlGrid.ContextMenuStrip = this.contextMenuStripGrid;
            this.glControlGrid.Dock = DockStyle.Fill;
            this.glControlGrid.Name = "glControlGrid";
            this.glControlGrid.TabIndex = 0;
            this.glControlGrid.VSync = false;
            this.glControlGrid.Load += new EventHandler(this.glControlGrid_Load);
            this.glControlGrid.Paint += new PaintEventHandler(this.glControlGrid_Paint);
            this.glControlGrid.Resize += new EventHandler(this.glControlGrid_Resize);
            this.glControlGrid.MouseDown += new MouseEventHandler(this.glControlGrid_MouseDown);
            this.glControlGrid.MouseMove += new MouseEventHandler(this.glControlGrid_MouseMove);
            this.glControlGrid.MouseUp += new MouseEventHandler(this.glControlGrid_MouseUp);
            this.glControlGrid.MouseEnter += new EventHandler(this.glControlGrid_MouseEnter);
            this.glControlGrid.MouseLeave += new EventHandler(this.glControlGrid_MouseLeave);
            this.glControlGrid.DoubleClick += new EventHandler(this.glControlGrid_DoubleClick);
            this.glControlGrid.DragDrop += new DragEventHandler(this.glControlGrid_DragDrop);
            this.glControlGrid.DragEnter += new DragEventHandler(this.glControlGrid_DragEnter);
            // 
            // vScrollBarGrid: scrolls the prop rows
            // 
            this.vScrollBarGrid.Dock = DockStyle.Right;
            this.vScrollBarGrid.Name = "vScrollBarGrid";
            this.vScrollBarGrid.Maximum = 0;
            this.vScrollBarGrid.LargeChange = 1;
            this.vScrollBarGrid.Scroll += new ScrollEventHandler(this.vScrollBarGrid_Scroll);
            // 
            // hScrollBar1: scrolls the timeline; Value / (Maximum + 1) is the timeline's StartPct
            // 
            this.hScrollBar1.Dock = DockStyle.Bottom;
            this.hScrollBar1.Maximum = 99999;
            this.hScrollBar1.LargeChange = 100000;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Scroll += new ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // contextMenuStripGrid
            // 
            this.contextMenuStripGrid.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItemOn, this.toolStripMenuItemOff, this.toolStripMenuItemFadeUp, this.toolStripMenuItemFadeDown, this.modifyToolStripMenuItem, this.toolStripSeparator1, this.toolStripMenuItemSelectEffect, this.toolStripMenuItemSelectRow, this.toolStripMenuItemSelectCol, this.toolStripMenuItemSelectAll, this.toolStripSeparator2, this.toolStripMenuItemCut, this.toolStripMenuItemCopy, this.toolStripMenuItemPaste, this.toolStripMenuItemUndo, this.toolStripMenuItemRedo, this.toolStripSeparator3, this.timingMarkToolStripMenuItem, this.toolStripSeparator5, this.previewDesignToolStripMenuItem, this.assignPreviewToolStripMenuItem, this.previewInformationToolStripMenuItem, this.fileReferencesToolStripMenuItem });
            this.contextMenuStripGrid.Name = "contextMenuStripGrid";
            // 
            // contextMenuStripProps
            // 
            this.contextMenuStripProps.Items.AddRange(new ToolStripItem[] { this.playVisibleToolStripMenuItem, this.playFullToolStripMenuItem, this.playToHereToolStripMenuItem, this.playToEndToolStripMenuItem, this.stopToolStripMenuItem, this.toolStripSeparator6, this.viewPropDefinitionToolStripMenuItem, this.toolStripSeparator7, this.propViewsToolStripMenuItem });
            this.contextMenuStripProps.Name = "contextMenuStripProps";
            // 
            // timerDrag: scrolls while a selection is dragged to an edge
            // 
            this.timerDrag.Interval = 50;
            this.timerDrag.Tick += new EventHandler(this.timerDrag_Tick);
            // 
            // timerGridTip: counts the hover time for the grid's tooltip
            // 
            this.timerGridTip.Interval = 100;
            this.timerGridTip.Tick += new EventHandler(this.timerGridTip_Tick);
            this.toolStripMenuItemOn.Name = "toolStripMenuItemOn";
            this.toolStripMenuItemOn.Text = "On";
            this.toolStripMenuItemOn.ShortcutKeyDisplayString = "N";
            this.toolStripMenuItemOn.Click += new EventHandler(this.toolStripMenuItemOn_Click);
            this.toolStripMenuItemOff.Name = "toolStripMenuItemOff";
            this.toolStripMenuItemOff.Text = "Off";
            this.toolStripMenuItemOff.ShortcutKeyDisplayString = "Del";
            this.toolStripMenuItemOff.Click += new EventHandler(this.toolStripMenuItemOff_Click);
            this.toolStripMenuItemFadeUp.Name = "toolStripMenuItemFadeUp";
            this.toolStripMenuItemFadeUp.Text = "Fade Up";
            this.toolStripMenuItemFadeUp.ShortcutKeyDisplayString = "U";
            this.toolStripMenuItemFadeUp.Click += new EventHandler(this.toolStripMenuItemFadeUp_Click);
            this.toolStripMenuItemFadeDown.Name = "toolStripMenuItemFadeDown";
            this.toolStripMenuItemFadeDown.Text = "Fade Down";
            this.toolStripMenuItemFadeDown.ShortcutKeyDisplayString = "D";
            this.toolStripMenuItemFadeDown.Click += new EventHandler(this.toolStripMenuItemFadeDown_Click);
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Text = "Modify...";
            this.modifyToolStripMenuItem.ShortcutKeyDisplayString = "Shift+M";
            this.modifyToolStripMenuItem.Click += new EventHandler(this.modifyToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripMenuItemSelectEffect.Name = "toolStripMenuItemSelectEffect";
            this.toolStripMenuItemSelectEffect.Text = "Select Effect";
            this.toolStripMenuItemSelectEffect.Click += new EventHandler(this.toolStripMenuItemSelectEffect_Click);
            this.toolStripMenuItemSelectRow.Name = "toolStripMenuItemSelectRow";
            this.toolStripMenuItemSelectRow.Text = "Select Row";
            this.toolStripMenuItemSelectRow.ShortcutKeyDisplayString = "R";
            this.toolStripMenuItemSelectRow.Click += new EventHandler(this.toolStripMenuItemSelectRow_Click);
            this.toolStripMenuItemSelectCol.Name = "toolStripMenuItemSelectCol";
            this.toolStripMenuItemSelectCol.Text = "Select Column";
            this.toolStripMenuItemSelectCol.ShortcutKeyDisplayString = "C";
            this.toolStripMenuItemSelectCol.Click += new EventHandler(this.toolStripMenuItemSelectCol_Click);
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Text = "Select All";
            this.toolStripMenuItemSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.toolStripMenuItemSelectAll.Click += new EventHandler(this.toolStripMenuItemSelectAll_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripMenuItemCut.Image = Properties.Resources.tsCut;
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.Text = "Cut";
            this.toolStripMenuItemCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.toolStripMenuItemCut.Click += new EventHandler(this.toolStripMenuItemCut_Click);
            this.toolStripMenuItemCopy.Image = Properties.Resources.tsCopy;
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.toolStripMenuItemCopy.Click += new EventHandler(this.toolStripMenuItemCopy_Click);
            this.toolStripMenuItemPaste.Image = Properties.Resources.tsPaste;
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            this.toolStripMenuItemPaste.Text = "Paste";
            this.toolStripMenuItemPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.toolStripMenuItemPaste.Click += new EventHandler(this.toolStripMenuItemPaste_Click);
            this.toolStripMenuItemUndo.Image = Properties.Resources.Undo;
            this.toolStripMenuItemUndo.Name = "toolStripMenuItemUndo";
            this.toolStripMenuItemUndo.Text = "Undo";
            this.toolStripMenuItemUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.toolStripMenuItemUndo.Click += new EventHandler(this.toolStripMenuItemUndo_Click);
            this.toolStripMenuItemRedo.Image = Properties.Resources.Redo;
            this.toolStripMenuItemRedo.Name = "toolStripMenuItemRedo";
            this.toolStripMenuItemRedo.Text = "Redo";
            this.toolStripMenuItemRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.toolStripMenuItemRedo.Click += new EventHandler(this.toolStripMenuItemRedo_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new EventHandler(this.toolStripMenuItemTimingMarkAdd_Click);
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.toolStripMenuItemTimingMarkDelete_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.lockTimingsToolStripMenuItem.Name = "lockTimingsToolStripMenuItem";
            this.lockTimingsToolStripMenuItem.Text = "Lock Timings";
            this.lockTimingsToolStripMenuItem.Click += new EventHandler(this.lockTimingsToolStripMenuItem_Click);
            this.dragEventsWithTimingsToolStripMenuItem.Name = "dragEventsWithTimingsToolStripMenuItem";
            this.dragEventsWithTimingsToolStripMenuItem.Text = "Drag Events With Timings";
            this.dragEventsWithTimingsToolStripMenuItem.Click += new EventHandler(this.dragEventsWithTimingsToolStripMenuItem_Click);
            this.timingMarkToolStripMenuItem.Name = "timingMarkToolStripMenuItem";
            this.timingMarkToolStripMenuItem.Text = "Timing Mark";
            this.timingMarkToolStripMenuItem.DropDownOpening += new EventHandler(this.timingMarkToolStripMenuItem_DropDownOpening);
            this.timingMarkToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.addToolStripMenuItem, this.deleteToolStripMenuItem, this.toolStripSeparator4, this.lockTimingsToolStripMenuItem, this.dragEventsWithTimingsToolStripMenuItem });
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.previewDesignToolStripMenuItem.Name = "previewDesignToolStripMenuItem";
            this.previewDesignToolStripMenuItem.Text = "Preview Design...";
            this.previewDesignToolStripMenuItem.ShortcutKeyDisplayString = "P";
            this.previewDesignToolStripMenuItem.Click += new EventHandler(this.previewDesignToolStripMenuItem_Click);
            this.assignPreviewToolStripMenuItem.Name = "assignPreviewToolStripMenuItem";
            this.assignPreviewToolStripMenuItem.Text = "Assign Preview...";
            this.assignPreviewToolStripMenuItem.Click += new EventHandler(this.assignPreviewToolStripMenuItem_Click);
            this.previewInformationToolStripMenuItem.Name = "previewInformationToolStripMenuItem";
            this.previewInformationToolStripMenuItem.Text = "Preview Information...";
            this.previewInformationToolStripMenuItem.Click += new EventHandler(this.previewInformationToolStripMenuItem_Click);
            this.fileReferencesToolStripMenuItem.Name = "fileReferencesToolStripMenuItem";
            this.fileReferencesToolStripMenuItem.Text = "File References...";
            this.fileReferencesToolStripMenuItem.Click += new EventHandler(this.fileReferencesToolStripMenuItem_Click);
            this.addViewToolStripMenuItem.Name = "addViewToolStripMenuItem";
            this.addViewToolStripMenuItem.Text = "Add View...";
            this.addViewToolStripMenuItem.Click += new EventHandler(this.addViewToolStripMenuItem_Click);
            this.updateViewToolStripMenuItem.Name = "updateViewToolStripMenuItem";
            this.updateViewToolStripMenuItem.Text = "Update View";
            this.updateViewToolStripMenuItem.Click += new EventHandler(this.updateViewToolStripMenuItem_Click);
            this.deleteViewToolStripMenuItem.Name = "deleteViewToolStripMenuItem";
            this.deleteViewToolStripMenuItem.Text = "Delete View";
            this.deleteViewToolStripMenuItem.Click += new EventHandler(this.deleteViewToolStripMenuItem_Click);
            this.playVisibleToolStripMenuItem.Name = "playVisibleToolStripMenuItem";
            this.playVisibleToolStripMenuItem.Text = "Play Visible";
            this.playVisibleToolStripMenuItem.Click += new EventHandler(this.playVisibleToolStripMenuItem_Click);
            this.playFullToolStripMenuItem.Name = "playFullToolStripMenuItem";
            this.playFullToolStripMenuItem.Text = "Play Full";
            this.playFullToolStripMenuItem.Click += new EventHandler(this.playFullToolStripMenuItem_Click);
            this.playToHereToolStripMenuItem.Name = "playToHereToolStripMenuItem";
            this.playToHereToolStripMenuItem.Text = "To Here";
            this.playToHereToolStripMenuItem.Click += new EventHandler(this.playToHereToolStripMenuItem_Click);
            this.playToEndToolStripMenuItem.Name = "playToEndToolStripMenuItem";
            this.playToEndToolStripMenuItem.Text = "Play To End";
            this.playToEndToolStripMenuItem.Click += new EventHandler(this.playToEndToolStripMenuItem_Click);
            this.stopToolStripMenuItem.Image = Properties.Resources.stop;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new EventHandler(this.stopToolStripMenuItem_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.viewPropDefinitionToolStripMenuItem.Name = "viewPropDefinitionToolStripMenuItem";
            this.viewPropDefinitionToolStripMenuItem.Text = "View Prop Definition...";
            this.viewPropDefinitionToolStripMenuItem.Click += new EventHandler(this.viewPropDefinitionToolStripMenuItem_Click);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.propViewsToolStripMenuItem.Name = "propViewsToolStripMenuItem";
            this.propViewsToolStripMenuItem.Text = "Prop Views";
            this.propViewsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.addViewToolStripMenuItem, this.updateViewToolStripMenuItem, this.deleteViewToolStripMenuItem });
            this.toolStripComboBoxTimingGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBoxTimingGrid.Name = "toolStripComboBoxTimingGrid";
            this.toolStripComboBoxTimingGrid.Size = new Size(130, 25);
            this.toolStripComboBoxTimingGrid.ToolTipText = "Timing grid";
            this.toolStripComboBoxTimingGrid.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxTimingGrid_SelectedIndexChanged);
            this.lockTimingsToolStripMenuItem1.Name = "lockTimingsToolStripMenuItem1";
            this.lockTimingsToolStripMenuItem1.Text = "Lock Timings";
            this.lockTimingsToolStripMenuItem1.Click += new EventHandler(this.lockTimingsToolStripMenuItem1_Click);
            this.dragEventsWithTimingsToolStripMenuItem1.Name = "dragEventsWithTimingsToolStripMenuItem1";
            this.dragEventsWithTimingsToolStripMenuItem1.Text = "Drag Events With Timings";
            this.dragEventsWithTimingsToolStripMenuItem1.Click += new EventHandler(this.dragEventsWithTimingsToolStripMenuItem1_Click);
            this.toolStripSplitButtonTimingGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonTimingGrid.Name = "toolStripSplitButtonTimingGrid";
            this.toolStripSplitButtonTimingGrid.Text = "Timing";
            this.toolStripSplitButtonTimingGrid.ToolTipText = "Timing mark options";
            this.toolStripSplitButtonTimingGrid.DropDownOpening += new EventHandler(this.toolStripSplitButtonTimingGrid_DropDownOpening);
            this.toolStripSplitButtonTimingGrid.DropDownItems.AddRange(new ToolStripItem[] { this.lockTimingsToolStripMenuItem1, this.dragEventsWithTimingsToolStripMenuItem1 });
            this.toolStripComboBoxPropView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBoxPropView.Name = "toolStripComboBoxPropView";
            this.toolStripComboBoxPropView.Size = new Size(130, 25);
            this.toolStripComboBoxPropView.ToolTipText = "Prop view";
            this.toolStripComboBoxPropView.SelectedIndexChanged += new EventHandler(this.comboBoxPropViews_SelectedIndexChanged);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripRadioButtonOff.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripRadioButtonOff.Name = "toolStripRadioButtonOff";
            this.toolStripRadioButtonOff.Text = "Off";
            this.toolStripRadioButtonOff.ToolTipText = "Mouse: turn cells off";
            this.toolStripRadioButtonOn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripRadioButtonOn.Name = "toolStripRadioButtonOn";
            this.toolStripRadioButtonOn.Text = "On";
            this.toolStripRadioButtonOn.ToolTipText = "Mouse: turn cells on with the current effect";
            this.toolStripRadioButtonFadeUp.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripRadioButtonFadeUp.Name = "toolStripRadioButtonFadeUp";
            this.toolStripRadioButtonFadeUp.Text = "Up";
            this.toolStripRadioButtonFadeUp.ToolTipText = "Mouse: fade cells up";
            this.toolStripRadioButtonFadeDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripRadioButtonFadeDown.Name = "toolStripRadioButtonFadeDown";
            this.toolStripRadioButtonFadeDown.Text = "Down";
            this.toolStripRadioButtonFadeDown.ToolTipText = "Mouse: fade cells down";
            this.toolStripRadioButtonSelect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripRadioButtonSelect.Name = "toolStripRadioButtonSelect";
            this.toolStripRadioButtonSelect.Text = "Select";
            this.toolStripRadioButtonSelect.ToolTipText = "Mouse: select cells and effects";
            this.toolStripRadioButtonSelect.Checked = true;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.buttonEffect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonEffect.Name = "buttonEffect";
            this.buttonEffect.Text = "Effect...";
            this.buttonEffect.ToolTipText = "Choose the current effect (E)";
            this.buttonEffect.Click += new EventHandler(this.buttonEffect_Click);
            this.toolStripLabelEffectDescription.Name = "toolStripLabelEffectDescription";
            this.toolStripLabelEffectDescription.Text = "No Effect Selected";
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.cutToolStripButton.Image = Properties.Resources.tsCut;
            this.cutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Text = "Cut";
            this.cutToolStripButton.Click += new EventHandler(this.cutToolStripButton_Click);
            this.copyToolStripButton.Image = Properties.Resources.tsCopy;
            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Text = "Copy";
            this.copyToolStripButton.Click += new EventHandler(this.copyToolStripButton_Click);
            this.toolStripMenuItemPasteByCell.Name = "toolStripMenuItemPasteByCell";
            this.toolStripMenuItemPasteByCell.Text = "Paste By Cell";
            this.toolStripMenuItemPasteByCell.Checked = true;
            this.toolStripMenuItemPasteByCell.CheckOnClick = true;
            this.toolStripMenuItemPasteByCell.Click += new EventHandler(this.toolStripMenuItemPasteByCell_Click);
            this.toolStripMenuItemPasteByTime.Name = "toolStripMenuItemPasteByTime";
            this.toolStripMenuItemPasteByTime.Text = "Paste By Time";
            this.toolStripMenuItemPasteByTime.CheckOnClick = true;
            this.toolStripMenuItemPasteByTime.Click += new EventHandler(this.toolStripMenuItemPasteByTime_Click);
            this.toolStripMenuItemStretchToFit.Name = "toolStripMenuItemStretchToFit";
            this.toolStripMenuItemStretchToFit.Text = "Stretch To Fit";
            this.toolStripMenuItemStretchToFit.CheckOnClick = true;
            this.toolStripMenuItemStretchToFit.Click += new EventHandler(this.toolStripMenuItemStretchToFit_Click);
            this.toolStripMenuItemRepeatToFit.Name = "toolStripMenuItemRepeatToFit";
            this.toolStripMenuItemRepeatToFit.Text = "Repeat To Fit";
            this.toolStripMenuItemRepeatToFit.CheckOnClick = true;
            this.toolStripMenuItemRepeatToFit.Click += new EventHandler(this.toolStripMenuItemRepeatToFit_Click);
            this.toolStripSplitButtonPaste.Image = Properties.Resources.tsPaste;
            this.toolStripSplitButtonPaste.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripSplitButtonPaste.Name = "toolStripSplitButtonPaste";
            this.toolStripSplitButtonPaste.Text = "Paste";
            this.toolStripSplitButtonPaste.ButtonClick += new EventHandler(this.toolStripSplitButtonPaste_ButtonClick);
            this.toolStripSplitButtonPaste.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItemPasteByCell, this.toolStripMenuItemPasteByTime, this.toolStripMenuItemStretchToFit, this.toolStripMenuItemRepeatToFit });
            this.toolStripButtonUndo.Image = Properties.Resources.Undo;
            this.toolStripButtonUndo.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Text = "Undo";
            this.toolStripButtonUndo.Click += new EventHandler(this.toolStripButtonUndo_Click);
            this.toolStripButtonRedo.Image = Properties.Resources.Redo;
            this.toolStripButtonRedo.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonRedo.Name = "toolStripButtonRedo";
            this.toolStripButtonRedo.Text = "Redo";
            this.toolStripButtonRedo.Click += new EventHandler(this.toolStripButtonRedo_Click);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripButtonPlayAll.Image = Properties.Resources.play_all;
            this.toolStripButtonPlayAll.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayAll.Name = "toolStripButtonPlayAll";
            this.toolStripButtonPlayAll.Text = "Play All";
            this.toolStripButtonPlayAll.Click += new EventHandler(this.toolStripButtonPlayAll_Click);
            this.toolStripButtonPlayFromHere.Image = Properties.Resources.play_from_here;
            this.toolStripButtonPlayFromHere.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayFromHere.Name = "toolStripButtonPlayFromHere";
            this.toolStripButtonPlayFromHere.Text = "From Here";
            this.toolStripButtonPlayFromHere.Click += new EventHandler(this.toolStripButtonPlayFromHere_Click);
            this.toolStripButtonPlayToHere.Image = Properties.Resources.play_to_here;
            this.toolStripButtonPlayToHere.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayToHere.Name = "toolStripButtonPlayToHere";
            this.toolStripButtonPlayToHere.Text = "To Here";
            this.toolStripButtonPlayToHere.Click += new EventHandler(this.toolStripButtonPlayToHere_Click);
            this.toolStripButtonPlayVisible.Image = Properties.Resources.play_visible;
            this.toolStripButtonPlayVisible.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayVisible.Name = "toolStripButtonPlayVisible";
            this.toolStripButtonPlayVisible.Text = "Visible";
            this.toolStripButtonPlayVisible.Click += new EventHandler(this.toolStripButtonPlayVisible_Click);
            this.toolStripButtonPause.Image = Properties.Resources.pause;
            this.toolStripButtonPause.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Text = "Pause";
            this.toolStripButtonPause.Enabled = false;
            this.toolStripButtonPause.Click += new EventHandler(this.toolStripButtonPause_Click);
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripButtonZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Text = "Zoom In";
            this.toolStripButtonZoomIn.ToolTipText = "Zoom in (Ctrl+wheel)";
            this.toolStripButtonZoomIn.Click += new EventHandler(this.toolStripButtonZoomIn_Click);
            this.toolStripButtonZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            this.toolStripButtonZoomOut.ToolTipText = "Zoom out (Ctrl+wheel)";
            this.toolStripButtonZoomOut.Click += new EventHandler(this.toolStripButtonZoomOut_Click);
            this.toolStripMenuItem10Pct.Name = "toolStripMenuItem10Pct";
            this.toolStripMenuItem10Pct.Text = "10%";
            this.toolStripMenuItem10Pct.Click += new EventHandler(this.toolStripMenuItem10Pct_Click);
            this.toolStripMenuItem20Pct.Name = "toolStripMenuItem20Pct";
            this.toolStripMenuItem20Pct.Text = "20%";
            this.toolStripMenuItem20Pct.Click += new EventHandler(this.toolStripMenuItem20Pct_Click);
            this.toolStripMenuItem30Pct.Name = "toolStripMenuItem30Pct";
            this.toolStripMenuItem30Pct.Text = "30%";
            this.toolStripMenuItem30Pct.Click += new EventHandler(this.toolStripMenuItem30Pct_Click);
            this.toolStripMenuItem40Pct.Name = "toolStripMenuItem40Pct";
            this.toolStripMenuItem40Pct.Text = "40%";
            this.toolStripMenuItem40Pct.Click += new EventHandler(this.toolStripMenuItem40Pct_Click);
            this.toolStripMenuItem50Pct.Name = "toolStripMenuItem50Pct";
            this.toolStripMenuItem50Pct.Text = "50%";
            this.toolStripMenuItem50Pct.Click += new EventHandler(this.toolStripMenuItem50Pct_Click);
            this.toolStripMenuItem60Pct.Name = "toolStripMenuItem60Pct";
            this.toolStripMenuItem60Pct.Text = "60%";
            this.toolStripMenuItem60Pct.Click += new EventHandler(this.toolStripMenuItem60Pct_Click);
            this.toolStripMenuItem70Pct.Name = "toolStripMenuItem70Pct";
            this.toolStripMenuItem70Pct.Text = "70%";
            this.toolStripMenuItem70Pct.Click += new EventHandler(this.toolStripMenuItem70Pct_Click);
            this.toolStripMenuItem80Pct.Name = "toolStripMenuItem80Pct";
            this.toolStripMenuItem80Pct.Text = "80%";
            this.toolStripMenuItem80Pct.Click += new EventHandler(this.toolStripMenuItem80Pct_Click);
            this.toolStripMenuItem90Pct.Name = "toolStripMenuItem90Pct";
            this.toolStripMenuItem90Pct.Text = "90%";
            this.toolStripMenuItem90Pct.Click += new EventHandler(this.toolStripMenuItem90Pct_Click);
            this.toolStripMenuItem100Pct.Name = "toolStripMenuItem100Pct";
            this.toolStripMenuItem100Pct.Text = "100%";
            this.toolStripMenuItem100Pct.Click += new EventHandler(this.toolStripMenuItem100Pct_Click);
            this.toolStripDropDownButtonBrightness.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonBrightness.Name = "toolStripDropDownButtonBrightness";
            this.toolStripDropDownButtonBrightness.Text = "Brightness";
            this.toolStripDropDownButtonBrightness.ToolTipText = "Preview playback brightness";
            this.toolStripDropDownButtonBrightness.DropDownOpening += new EventHandler(this.toolStripDropDownButtonBrightness_DropDownOpening);
            this.toolStripDropDownButtonBrightness.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItem10Pct, this.toolStripMenuItem20Pct, this.toolStripMenuItem30Pct, this.toolStripMenuItem40Pct, this.toolStripMenuItem50Pct, this.toolStripMenuItem60Pct, this.toolStripMenuItem70Pct, this.toolStripMenuItem80Pct, this.toolStripMenuItem90Pct, this.toolStripMenuItem100Pct });
            this.helpToolStripButton.Image = Properties.Resources.help;
            this.helpToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.Click += new EventHandler(this.helpToolStripButton_Click);
            // 
            // PE_SequenceTab_Control
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelProps);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PE_SequenceTab_Control";
            this.Size = new Size(900, 500);
            this.contextMenuStripProps.ResumeLayout(false);
            this.contextMenuStripGrid.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.panelList.ResumeLayout(false);
            this.panelPropsFooter.ResumeLayout(false);
            this.panelPropsHeader.ResumeLayout(false);
            this.panelProps.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ToolStrip toolStrip1;
        private Panel panelProps;
        private Panel panelPropsHeader;
        private Panel panelPropsFooter;
        private Panel panelList;
        private ListBox ListBoxProps;
        private Panel panelGrid;
        private OpenTK.GLControl glControlGrid;
        private VScrollBar vScrollBarGrid;
        private HScrollBar hScrollBar1;
        private ContextMenuStrip contextMenuStripGrid;
        private ContextMenuStrip contextMenuStripProps;
        private Timer timerDrag;
        private Timer timerGridTip;
        private ToolStripMenuItem toolStripMenuItemOn;
        private ToolStripMenuItem toolStripMenuItemOff;
        private ToolStripMenuItem toolStripMenuItemFadeUp;
        private ToolStripMenuItem toolStripMenuItemFadeDown;
        private ToolStripMenuItem modifyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemSelectEffect;
        private ToolStripMenuItem toolStripMenuItemSelectRow;
        private ToolStripMenuItem toolStripMenuItemSelectCol;
        private ToolStripMenuItem toolStripMenuItemSelectAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemCut;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ToolStripMenuItem toolStripMenuItemPaste;
        private ToolStripMenuItem toolStripMenuItemUndo;
        private ToolStripMenuItem toolStripMenuItemRedo;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem lockTimingsToolStripMenuItem;
        private ToolStripMenuItem dragEventsWithTimingsToolStripMenuItem;
        private ToolStripMenuItem timingMarkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem previewDesignToolStripMenuItem;
        private ToolStripMenuItem assignPreviewToolStripMenuItem;
        private ToolStripMenuItem previewInformationToolStripMenuItem;
        private ToolStripMenuItem fileReferencesToolStripMenuItem;
        private ToolStripMenuItem addViewToolStripMenuItem;
        private ToolStripMenuItem updateViewToolStripMenuItem;
        private ToolStripMenuItem deleteViewToolStripMenuItem;
        private ToolStripMenuItem playVisibleToolStripMenuItem;
        private ToolStripMenuItem playFullToolStripMenuItem;
        private ToolStripMenuItem playToHereToolStripMenuItem;
        private ToolStripMenuItem playToEndToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem viewPropDefinitionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem propViewsToolStripMenuItem;
        private ToolStripComboBox toolStripComboBoxTimingGrid;
        private ToolStripMenuItem lockTimingsToolStripMenuItem1;
        private ToolStripMenuItem dragEventsWithTimingsToolStripMenuItem1;
        private ToolStripSplitButton toolStripSplitButtonTimingGrid;
        private ToolStripComboBox toolStripComboBoxPropView;
        private ToolStripSeparator toolStripSeparator8;
        private ZenriVel.DotNetShared.Controls.ToolStripRadioButton toolStripRadioButtonOff;
        private ZenriVel.DotNetShared.Controls.ToolStripRadioButton toolStripRadioButtonOn;
        private ZenriVel.DotNetShared.Controls.ToolStripRadioButton toolStripRadioButtonFadeUp;
        private ZenriVel.DotNetShared.Controls.ToolStripRadioButton toolStripRadioButtonFadeDown;
        private ZenriVel.DotNetShared.Controls.ToolStripRadioButton toolStripRadioButtonSelect;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton buttonEffect;
        private ToolStripLabel toolStripLabelEffectDescription;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripMenuItem toolStripMenuItemPasteByCell;
        private ToolStripMenuItem toolStripMenuItemPasteByTime;
        private ToolStripMenuItem toolStripMenuItemStretchToFit;
        private ToolStripMenuItem toolStripMenuItemRepeatToFit;
        private ToolStripSplitButton toolStripSplitButtonPaste;
        private ToolStripButton toolStripButtonUndo;
        private ToolStripButton toolStripButtonRedo;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripButtonPlayAll;
        private ToolStripButton toolStripButtonPlayFromHere;
        private ToolStripButton toolStripButtonPlayToHere;
        private ToolStripButton toolStripButtonPlayVisible;
        private ToolStripButton toolStripButtonPause;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripMenuItem toolStripMenuItem10Pct;
        private ToolStripMenuItem toolStripMenuItem20Pct;
        private ToolStripMenuItem toolStripMenuItem30Pct;
        private ToolStripMenuItem toolStripMenuItem40Pct;
        private ToolStripMenuItem toolStripMenuItem50Pct;
        private ToolStripMenuItem toolStripMenuItem60Pct;
        private ToolStripMenuItem toolStripMenuItem70Pct;
        private ToolStripMenuItem toolStripMenuItem80Pct;
        private ToolStripMenuItem toolStripMenuItem90Pct;
        private ToolStripMenuItem toolStripMenuItem100Pct;
        private ToolStripDropDownButton toolStripDropDownButtonBrightness;
        private ToolStripButton helpToolStripButton;
    }
}
