using System.Collections.Generic;

using DralaTia;

partial class MainForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        System.Windows.Forms.TreeNode Statistics = new System.Windows.Forms.TreeNode("Statistics");
        System.Windows.Forms.TreeNode Running = new System.Windows.Forms.TreeNode("Running");
        System.Windows.Forms.TreeNode Stopped = new System.Windows.Forms.TreeNode("Stopped");
        this.menu = new System.Windows.Forms.MenuStrip();
        this.mi_File = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_File_AddSite = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_File_AddTopic = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_File_Seperator1 = new System.Windows.Forms.ToolStripSeparator();
        this.mi_File_Settings = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_File_Seperator2 = new System.Windows.Forms.ToolStripSeparator();
        this.mi_File_Quit = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Window = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Window_ClearAlert = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_Browse = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_Start = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_Stop = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_Delete = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_Rename = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_ClearLinks = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Watches_Seperator = new System.Windows.Forms.ToolStripSeparator();
        this.mi_Watches_Interval = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Help = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Undo = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Help_Seperator1 = new System.Windows.Forms.ToolStripSeparator();
        this.mi_Help_CheckForUpdate = new System.Windows.Forms.ToolStripMenuItem();
        this.mi_Help_About = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.tb_AddSite = new System.Windows.Forms.ToolStripButton();
        this.tb_AddTopic = new System.Windows.Forms.ToolStripButton();
        this.tb_Separator1 = new System.Windows.Forms.ToolStripSeparator();
        this.tb_Start = new System.Windows.Forms.ToolStripButton();
        this.tb_Stop = new System.Windows.Forms.ToolStripButton();
        this.tb_Delete = new System.Windows.Forms.ToolStripButton();
        this.tb_Separator2 = new System.Windows.Forms.ToolStripSeparator();
        this.tb_Settings = new System.Windows.Forms.ToolStripButton();
        this.tb_Separator3 = new System.Windows.Forms.ToolStripSeparator();
        this.tsb_ClearAlert = new System.Windows.Forms.ToolStripButton();
        this.statusStrip = new System.Windows.Forms.StatusStrip();
        this.mainSplitter = new System.Windows.Forms.SplitContainer();
        this.tvFolders = new System.Windows.Forms.TreeView();
        this.imageListStatic = new System.Windows.Forms.ImageList(this.components);
        this.lineSplitter = new System.Windows.Forms.SplitContainer();
        this.lvWatches = new System.Windows.Forms.ListView();
        this.ch_Name = new System.Windows.Forms.ColumnHeader();
        this.ch_Url = new System.Windows.Forms.ColumnHeader();
        this.ch_Status = new System.Windows.Forms.ColumnHeader();
        this.ch_State = new System.Windows.Forms.ColumnHeader();
        this.contextListView = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.cmi_lv_Browse = new System.Windows.Forms.ToolStripMenuItem();
        this.cmi_lv_Start = new System.Windows.Forms.ToolStripMenuItem();
        this.cmi_lv_Stop = new System.Windows.Forms.ToolStripMenuItem();
        this.cmi_lv_Delete = new System.Windows.Forms.ToolStripMenuItem();
        this.cmi_lv_Rename = new System.Windows.Forms.ToolStripMenuItem();
        this.cmi_lv_ClearLinks = new System.Windows.Forms.ToolStripMenuItem();
        this.cmi_lv_Separator = new System.Windows.Forms.ToolStripSeparator();
        this.cmi_lv_Interval = new System.Windows.Forms.ToolStripMenuItem();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.mp_Statistics = new System.Windows.Forms.TabPage();
        this.panelCoverage = new System.Windows.Forms.Panel();
        this.lb_InfoVersion = new System.Windows.Forms.Label();
        this.lb_PageUrl = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.lb_Status = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.lb_Error = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.lb_NextRefresh = new System.Windows.Forms.Label();
        this.lb_InfoName = new System.Windows.Forms.Label();
        this.lb_LastRefresh = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.lb_Interval = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.lb_ForumType = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.lb_PageKind = new System.Windows.Forms.Label();
        this.lb_PageName = new System.Windows.Forms.Label();
        this.mp_Changelog = new System.Windows.Forms.TabPage();
        this.cl_Log = new DralaTia.HyperlinkListBox();
        this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.notifyIconSys = new System.Windows.Forms.NotifyIcon(this.components);
        this.cmNotification = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmi_Open = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmi_ClearAlert = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmi_ns_Seperator1 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmi_ns_Copy = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmi_ns_Quit = new System.Windows.Forms.ToolStripMenuItem();
        this.checkInvokeTimer = new System.Windows.Forms.Timer(this.components);
        this.checkForUpdateSpanTimer = new System.Windows.Forms.Timer(this.components);
        this.menu.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.mainSplitter.Panel1.SuspendLayout();
        this.mainSplitter.Panel2.SuspendLayout();
        this.mainSplitter.SuspendLayout();
        this.lineSplitter.Panel1.SuspendLayout();
        this.lineSplitter.Panel2.SuspendLayout();
        this.lineSplitter.SuspendLayout();
        this.contextListView.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.mp_Statistics.SuspendLayout();
        this.panelCoverage.SuspendLayout();
        this.mp_Changelog.SuspendLayout();
        this.cmNotification.SuspendLayout();
        this.SuspendLayout();
        // 
        // menu
        // 
        this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mi_File,
        this.mi_Window,
        this.mi_Watches,
        this.mi_Help});
        this.menu.Location = new System.Drawing.Point(0, 0);
        this.menu.Name = "menu";
        this.menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.menu.Size = new System.Drawing.Size(848, 24);
        this.menu.TabIndex = 0;
        this.menu.Text = "menuStrip1";
        // 
        // mi_File
        // 
        this.mi_File.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.mi_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mi_File_AddSite,
        this.mi_File_AddTopic,
        this.mi_File_Seperator1,
        this.mi_File_Settings,
        this.mi_File_Seperator2,
        this.mi_File_Quit});
        this.mi_File.Name = "mi_File";
        this.mi_File.Size = new System.Drawing.Size(37, 20);
        this.mi_File.Text = "File";
        // 
        // mi_File_AddSite
        // 
        this.mi_File_AddSite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.mi_File_AddSite.Name = "mi_File_AddSite";
        this.mi_File_AddSite.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
        this.mi_File_AddSite.Size = new System.Drawing.Size(173, 22);
        this.mi_File_AddSite.Text = "Add &Site";
        this.mi_File_AddSite.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.mi_File_AddSite.Click += new System.EventHandler(this.onAddSite);
        // 
        // mi_File_AddTopic
        // 
        this.mi_File_AddTopic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.mi_File_AddTopic.Name = "mi_File_AddTopic";
        this.mi_File_AddTopic.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
        this.mi_File_AddTopic.Size = new System.Drawing.Size(173, 22);
        this.mi_File_AddTopic.Text = "Add &Topic";
        this.mi_File_AddTopic.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.mi_File_AddTopic.Click += new System.EventHandler(this.onAddTopic);
        // 
        // mi_File_Seperator1
        // 
        this.mi_File_Seperator1.Name = "mi_File_Seperator1";
        this.mi_File_Seperator1.Size = new System.Drawing.Size(170, 6);
        // 
        // mi_File_Settings
        // 
        this.mi_File_Settings.Name = "mi_File_Settings";
        this.mi_File_Settings.Size = new System.Drawing.Size(173, 22);
        this.mi_File_Settings.Text = "Settings";
        this.mi_File_Settings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.mi_File_Settings.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.mi_File_Settings.Click += new System.EventHandler(this.onOpenSettings);
        // 
        // mi_File_Seperator2
        // 
        this.mi_File_Seperator2.Name = "mi_File_Seperator2";
        this.mi_File_Seperator2.Size = new System.Drawing.Size(170, 6);
        // 
        // mi_File_Quit
        // 
        this.mi_File_Quit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.mi_File_Quit.Name = "mi_File_Quit";
        this.mi_File_Quit.Size = new System.Drawing.Size(173, 22);
        this.mi_File_Quit.Text = "Quit";
        this.mi_File_Quit.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.mi_File_Quit.Click += new System.EventHandler(this.onQuit);
        // 
        // mi_Window
        // 
        this.mi_Window.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mi_Window_ClearAlert});
        this.mi_Window.Name = "mi_Window";
        this.mi_Window.Size = new System.Drawing.Size(44, 20);
        this.mi_Window.Text = "Window";
        // 
        // mi_Window_ClearAlert
        // 
        this.mi_Window_ClearAlert.Name = "mi_Window_ClearAlert";
        this.mi_Window_ClearAlert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
        this.mi_Window_ClearAlert.Size = new System.Drawing.Size(242, 22);
        this.mi_Window_ClearAlert.Text = "Clear Alert";
        this.mi_Window_ClearAlert.Click += new System.EventHandler(this.onClearAlert);
        // 
        // mi_Watches
        // 
        this.mi_Watches.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.mi_Watches.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mi_Watches_Browse,
        this.mi_Watches_Start,
        this.mi_Watches_Stop,
        this.mi_Watches_Delete,
        this.mi_Watches_Rename,
        this.mi_Watches_ClearLinks,
        this.mi_Watches_Seperator,
        this.mi_Watches_Interval});
        this.mi_Watches.Name = "mi_Watches";
        this.mi_Watches.Size = new System.Drawing.Size(43, 20);
        this.mi_Watches.Text = "Watch";
        // 
        // mi_Watches_Browse
        // 
        this.mi_Watches_Browse.Enabled = false;
        this.mi_Watches_Browse.Name = "mi_Watches_Browse";
        this.mi_Watches_Browse.ShortcutKeyDisplayString = "Enter";
        this.mi_Watches_Browse.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_Browse.Text = "Browse";
        this.mi_Watches_Browse.Click += new System.EventHandler(this.onBrowse);
        // 
        // mi_Watches_Start
        // 
        this.mi_Watches_Start.Enabled = false;
        this.mi_Watches_Start.Name = "mi_Watches_Start";
        this.mi_Watches_Start.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.mi_Watches_Start.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_Start.Text = "Open";
        this.mi_Watches_Start.Click += new System.EventHandler(this.onStartWatch);
        // 
        // mi_Watches_Stop
        // 
        this.mi_Watches_Stop.Enabled = false;
        this.mi_Watches_Stop.Name = "mi_Watches_Stop";
        this.mi_Watches_Stop.ShortcutKeys = System.Windows.Forms.Keys.F6;
        this.mi_Watches_Stop.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_Stop.Text = "Close";
        this.mi_Watches_Stop.Click += new System.EventHandler(this.onStopWatch);
        // 
        // mi_Watches_Delete
        // 
        this.mi_Watches_Delete.Enabled = false;
        this.mi_Watches_Delete.Name = "mi_Watches_Delete";
        this.mi_Watches_Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
        this.mi_Watches_Delete.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_Delete.Text = "Delete";
        this.mi_Watches_Delete.Click += new System.EventHandler(this.onDeleteWatch);
        // 
        // mi_Watches_Rename
        // 
        this.mi_Watches_Rename.Enabled = false;
        this.mi_Watches_Rename.Name = "mi_Watches_Rename";
        this.mi_Watches_Rename.ShortcutKeys = System.Windows.Forms.Keys.F2;
        this.mi_Watches_Rename.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_Rename.Text = "Rename";
        this.mi_Watches_Rename.Click += new System.EventHandler(this.onRename);
        // 
        // mi_Watches_ClearLinks
        // 
        this.mi_Watches_ClearLinks.Enabled = false;
        this.mi_Watches_ClearLinks.Name = "mi_Watches_ClearLinks";
        this.mi_Watches_ClearLinks.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_ClearLinks.Text = StringResources.GetResourceString(-1017169497);
        this.mi_Watches_ClearLinks.Click += new System.EventHandler(this.onClearLinks);
        // 
        // mi_Watches_Seperator
        // 
        this.mi_Watches_Seperator.Name = "mi_Watches_Seperator";
        this.mi_Watches_Seperator.Size = new System.Drawing.Size(180, 6);
        // 
        // mi_Watches_Interval
        // 
        this.mi_Watches_Interval.Enabled = false;
        this.mi_Watches_Interval.Name = "mi_Watches_Interval";
        this.mi_Watches_Interval.Size = new System.Drawing.Size(183, 22);
        this.mi_Watches_Interval.Text = "Interval";
        this.mi_Watches_Interval.Click += new System.EventHandler(this.onInterval);
        // 
        // mi_Help
        // 
        this.mi_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mi_Undo,
        this.mi_Help_Seperator1,
        this.mi_Help_CheckForUpdate,
        this.mi_Help_About});
        this.mi_Help.Name = "mi_Help";
        this.mi_Help.Size = new System.Drawing.Size(44, 20);
        this.mi_Help.Text = "Help";
        // 
        // mi_Undo
        // 
        this.mi_Undo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.mi_Undo.ForeColor = System.Drawing.Color.Green;
        this.mi_Undo.Name = "mi_Undo";
        this.mi_Undo.Size = new System.Drawing.Size(184, 22);
        this.mi_Undo.Text = "Click to undo!";
        this.mi_Undo.Visible = false;
        this.mi_Undo.Click += new System.EventHandler(this.onUndo);
        // 
        // mi_Help_Seperator1
        // 
        this.mi_Help_Seperator1.Name = "mi_Help_Seperator1";
        this.mi_Help_Seperator1.Size = new System.Drawing.Size(181, 6);
        this.mi_Help_Seperator1.Visible = false;
        // 
        // mi_Help_CheckForUpdate
        // 
        this.mi_Help_CheckForUpdate.Name = "mi_Help_CheckForUpdate";
        this.mi_Help_CheckForUpdate.Size = new System.Drawing.Size(184, 22);
        this.mi_Help_CheckForUpdate.Text = StringResources.GetResourceString(-1017169158);
        this.mi_Help_CheckForUpdate.Click += new System.EventHandler(this.onCheckForUpdate);
        // 
        // mi_Help_About
        // 
        this.mi_Help_About.Name = "mi_Help_About";
        this.mi_Help_About.Size = new System.Drawing.Size(184, 22);
        this.mi_Help_About.Text = "&About";
        this.mi_Help_About.Click += new System.EventHandler(this.onVersion);
        // 
        // toolStrip
        // 
        this.toolStrip.AutoSize = false;
        this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tb_AddSite,
        this.tb_AddTopic,
        this.tb_Separator1,
        this.tb_Start,
        this.tb_Stop,
        this.tb_Delete,
        this.tb_Separator2,
        this.tb_Settings,
        this.tb_Separator3,
        this.tsb_ClearAlert});
        this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
        this.toolStrip.Location = new System.Drawing.Point(0, 24);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.toolStrip.Size = new System.Drawing.Size(848, 52);
        this.toolStrip.TabIndex = 1;
        this.toolStrip.Text = "toolStrip";
        // 
        // tb_AddSite
        // 
        this.tb_AddSite.Image = ((System.Drawing.Image)(resources.GetObject("tb_AddSite.Image")));
        this.tb_AddSite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tb_AddSite.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tb_AddSite.Name = "tb_AddSite";
        this.tb_AddSite.Size = new System.Drawing.Size(58, 49);
        this.tb_AddSite.Text = "Site";
        this.tb_AddSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tb_AddSite.Click += new System.EventHandler(this.onAddSite);
        // 
        // tb_AddTopic
        // 
        this.tb_AddTopic.Image = ((System.Drawing.Image)(resources.GetObject("tb_AddTopic.Image")));
        this.tb_AddTopic.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tb_AddTopic.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tb_AddTopic.Name = "tb_AddTopic";
        this.tb_AddTopic.Size = new System.Drawing.Size(53, 49);
        this.tb_AddTopic.Text = "Topic";
        this.tb_AddTopic.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tb_AddTopic.Click += new System.EventHandler(this.onAddTopic);
        // 
        // tb_Separator1
        // 
        this.tb_Separator1.Name = "tb_Separator1";
        this.tb_Separator1.Size = new System.Drawing.Size(6, 52);
        // 
        // tb_Start
        // 
        this.tb_Start.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.tb_Start.Image = ((System.Drawing.Image)(resources.GetObject("tb_Start.Image")));
        this.tb_Start.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tb_Start.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tb_Start.Name = "tb_Start";
        this.tb_Start.Size = new System.Drawing.Size(36, 49);
        this.tb_Start.Text = StringResources.GetResourceString(-1017173322);
        this.tb_Start.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.tb_Start.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tb_Start.Click += new System.EventHandler(this.onToolStart);
        // 
        // tb_Stop
        // 
        this.tb_Stop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.tb_Stop.Image = ((System.Drawing.Image)(resources.GetObject("tb_Stop.Image")));
        this.tb_Stop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tb_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tb_Stop.Name = "tb_Stop";
        this.tb_Stop.Size = new System.Drawing.Size(36, 49);
        this.tb_Stop.Text = StringResources.GetResourceString(-1017168916);
        this.tb_Stop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.tb_Stop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tb_Stop.Click += new System.EventHandler(this.onToolStop);
        // 
        // tb_Delete
        // 
        this.tb_Delete.Image = ((System.Drawing.Image)(resources.GetObject("tb_Delete.Image")));
        this.tb_Delete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tb_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tb_Delete.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
        this.tb_Delete.Name = "tb_Delete";
        this.tb_Delete.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.tb_Delete.Size = new System.Drawing.Size(44, 48);
        this.tb_Delete.Text = StringResources.GetResourceString(-1017168835);
        this.tb_Delete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tb_Delete.Click += new System.EventHandler(this.onToolDelete);
        // 
        // tb_Separator2
        // 
        this.tb_Separator2.Name = "tb_Separator2";
        this.tb_Separator2.Size = new System.Drawing.Size(6, 52);
        // 
        // tb_Settings
        // 
        this.tb_Settings.Image = ((System.Drawing.Image)(resources.GetObject("tb_Settings.Image")));
        this.tb_Settings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tb_Settings.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tb_Settings.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
        this.tb_Settings.Name = "tb_Settings";
        this.tb_Settings.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.tb_Settings.Size = new System.Drawing.Size(53, 48);
        this.tb_Settings.Text = "Settings";
        this.tb_Settings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tb_Settings.Click += new System.EventHandler(this.onOpenSettings);
        // 
        // tb_Separator3
        // 
        this.tb_Separator3.Name = "tb_Separator3";
        this.tb_Separator3.Size = new System.Drawing.Size(6, 52);
        // 
        // tsb_ClearAlert
        // 
        this.tsb_ClearAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tsb_ClearAlert.ForeColor = System.Drawing.Color.Green;
        this.tsb_ClearAlert.Image = ((System.Drawing.Image)(resources.GetObject("tsb_ClearAlert.Image")));
        this.tsb_ClearAlert.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsb_ClearAlert.Name = "tsb_ClearAlert";
        this.tsb_ClearAlert.Size = new System.Drawing.Size(121, 49);
        this.tsb_ClearAlert.Text = "Click to undo!";
        this.tsb_ClearAlert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.tsb_ClearAlert.Visible = false;
        this.tsb_ClearAlert.Click += new System.EventHandler(this.onUndo);
        // 
        // statusStrip
        // 
        this.statusStrip.Location = new System.Drawing.Point(0, 627);
        this.statusStrip.Name = "statusStrip";
        this.statusStrip.Size = new System.Drawing.Size(848, 22);
        this.statusStrip.TabIndex = 2;
        this.statusStrip.Text = "statusStrip";
        // 
        // mainSplitter
        // 
        this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mainSplitter.Location = new System.Drawing.Point(0, 76);
        this.mainSplitter.Name = "mainSplitter";
        // 
        // mainSplitter.Panel1
        // 
        this.mainSplitter.Panel1.Controls.Add(this.tvFolders);
        // 
        // mainSplitter.Panel2
        // 
        this.mainSplitter.Panel2.Controls.Add(this.lineSplitter);
        this.mainSplitter.Size = new System.Drawing.Size(848, 551);
        this.mainSplitter.SplitterDistance = 195;
        this.mainSplitter.TabIndex = 3;
        // 
        // tvFolders
        // 
        this.tvFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tvFolders.FullRowSelect = true;
        this.tvFolders.HideSelection = false;
        this.tvFolders.ImageIndex = 0;
        this.tvFolders.ImageList = this.imageListStatic;
        this.tvFolders.Location = new System.Drawing.Point(0, 0);
        this.tvFolders.Name = "tvFolders";
        Statistics.Name = "Statistics";
        Statistics.Tag = "";
        Statistics.Text = "Statistics";
        Running.ImageKey = "folder_lw.gif";
        Running.Name = "Running";
        Running.SelectedImageIndex = 1;
        Running.Tag = "";
        Running.Text = "Running";
        Stopped.ImageKey = "folder_gw.gif";
        Stopped.Name = "Stopped";
        Stopped.SelectedImageIndex = 2;
        Stopped.Tag = "";
        Stopped.Text = "Stopped";
        this.tvFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
        Statistics,
        Running,
        Stopped});
        this.tvFolders.SelectedImageIndex = 0;
        this.tvFolders.ShowLines = false;
        this.tvFolders.ShowPlusMinus = false;
        this.tvFolders.Size = new System.Drawing.Size(192, 549);
        this.tvFolders.TabIndex = 2;
        this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.onFolderChanged);
        // 
        // imageListStatic
        // 
        this.imageListStatic.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatic.ImageStream")));
        this.imageListStatic.TransparentColor = System.Drawing.Color.Silver;
        this.imageListStatic.Images.SetKeyName(0, "world.gif");
        this.imageListStatic.Images.SetKeyName(1, "folder_lw.gif");
        this.imageListStatic.Images.SetKeyName(2, "folder_gw.gif");
        // 
        // lineSplitter
        // 
        this.lineSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lineSplitter.Location = new System.Drawing.Point(0, 0);
        this.lineSplitter.Name = "lineSplitter";
        this.lineSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // lineSplitter.Panel1
        // 
        this.lineSplitter.Panel1.Controls.Add(this.lvWatches);
        // 
        // lineSplitter.Panel2
        // 
        this.lineSplitter.Panel2.Controls.Add(this.tabControl);
        this.lineSplitter.Size = new System.Drawing.Size(649, 551);
        this.lineSplitter.SplitterDistance = 334;
        this.lineSplitter.TabIndex = 0;
        // 
        // lvWatches
        // 
        this.lvWatches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lvWatches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.ch_Name,
        this.ch_Url,
        this.ch_Status,
        this.ch_State});
        this.lvWatches.ContextMenuStrip = this.contextListView;
        this.lvWatches.FullRowSelect = true;
        this.lvWatches.HideSelection = false;
        this.lvWatches.Location = new System.Drawing.Point(0, 0);
        this.lvWatches.MultiSelect = false;
        this.lvWatches.Name = "lvWatches";
        this.lvWatches.Size = new System.Drawing.Size(649, 331);
        this.lvWatches.SmallImageList = this.imageListStatic;
        this.lvWatches.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lvWatches.TabIndex = 3;
        this.lvWatches.UseCompatibleStateImageBehavior = false;
        this.lvWatches.View = System.Windows.Forms.View.Details;
        this.lvWatches.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.onWatchesColumnClicked);
        this.lvWatches.SelectedIndexChanged += new System.EventHandler(this.onWatchesSelChanged);
        this.lvWatches.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onWatchesKeydown);
        // 
        // ch_Name
        // 
        this.ch_Name.Text = "Name";
        this.ch_Name.Width = 176;
        // 
        // ch_Url
        // 
        this.ch_Url.Text = "URL";
        this.ch_Url.Width = 216;
        // 
        // ch_Status
        // 
        this.ch_Status.Text = "Interval";
        this.ch_Status.Width = 76;
        // 
        // ch_State
        // 
        this.ch_State.Text = "State";
        this.ch_State.Width = 82;
        // 
        // contextListView
        // 
        this.contextListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.cmi_lv_Browse,
        this.cmi_lv_Start,
        this.cmi_lv_Stop,
        this.cmi_lv_Delete,
        this.cmi_lv_Rename,
        this.cmi_lv_ClearLinks,
        this.cmi_lv_Separator,
        this.cmi_lv_Interval});
        this.contextListView.Name = "contextMenu";
        this.contextListView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.contextListView.Size = new System.Drawing.Size(185, 164);
        // 
        // cmi_lv_Browse
        // 
        this.cmi_lv_Browse.Name = "cmi_lv_Browse";
        this.cmi_lv_Browse.ShortcutKeyDisplayString = "Enter";
        this.cmi_lv_Browse.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_Browse.Text = "Browse";
        this.cmi_lv_Browse.Click += new System.EventHandler(this.onBrowse);
        // 
        // cmi_lv_Start
        // 
        this.cmi_lv_Start.Name = "cmi_lv_Start";
        this.cmi_lv_Start.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.cmi_lv_Start.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_Start.Text = "Open";
        this.cmi_lv_Start.Click += new System.EventHandler(this.onStartWatch);
        // 
        // cmi_lv_Stop
        // 
        this.cmi_lv_Stop.Name = "cmi_lv_Stop";
        this.cmi_lv_Stop.ShortcutKeys = System.Windows.Forms.Keys.F6;
        this.cmi_lv_Stop.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_Stop.Text = "Close";
        this.cmi_lv_Stop.Click += new System.EventHandler(this.onStopWatch);
        // 
        // cmi_lv_Delete
        // 
        this.cmi_lv_Delete.Name = "cmi_lv_Delete";
        this.cmi_lv_Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
        this.cmi_lv_Delete.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_Delete.Text = "Delete";
        this.cmi_lv_Delete.Click += new System.EventHandler(this.onDeleteWatch);
        // 
        // cmi_lv_Rename
        // 
        this.cmi_lv_Rename.Name = "cmi_lv_Rename";
        this.cmi_lv_Rename.ShortcutKeys = System.Windows.Forms.Keys.F2;
        this.cmi_lv_Rename.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_Rename.Text = "Rename";
        this.cmi_lv_Rename.Click += new System.EventHandler(this.onRename);
        // 
        // cmi_lv_ClearLinks
        // 
        this.cmi_lv_ClearLinks.Name = "cmi_lv_ClearLinks";
        this.cmi_lv_ClearLinks.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_ClearLinks.Text = StringResources.GetResourceString(-1017168239);
        this.cmi_lv_ClearLinks.Click += new System.EventHandler(this.onClearLinks);
        // 
        // cmi_lv_Separator
        // 
        this.cmi_lv_Separator.Name = "cmi_lv_Separator";
        this.cmi_lv_Separator.Size = new System.Drawing.Size(181, 6);
        // 
        // cmi_lv_Interval
        // 
        this.cmi_lv_Interval.Name = "cmi_lv_Interval";
        this.cmi_lv_Interval.Size = new System.Drawing.Size(184, 22);
        this.cmi_lv_Interval.Text = "Interval";
        this.cmi_lv_Interval.Click += new System.EventHandler(this.onInterval);
        // 
        // tabControl
        // 
        this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tabControl.Controls.Add(this.mp_Statistics);
        this.tabControl.Controls.Add(this.mp_Changelog);
        this.tabControl.ImageList = this.imageListTabs;
        this.tabControl.Location = new System.Drawing.Point(0, 0);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(649, 213);
        this.tabControl.TabIndex = 4;
        // 
        // mp_Statistics
        // 
        this.mp_Statistics.AutoScroll = true;
        this.mp_Statistics.Controls.Add(this.panelCoverage);
        this.mp_Statistics.ImageKey = "Statistics_111x37.gif";
        this.mp_Statistics.Location = new System.Drawing.Point(4, 23);
        this.mp_Statistics.Name = "mp_Statistics";
        this.mp_Statistics.Padding = new System.Windows.Forms.Padding(3);
        this.mp_Statistics.Size = new System.Drawing.Size(641, 186);
        this.mp_Statistics.TabIndex = 0;
        this.mp_Statistics.Text = "Statistics";
        this.mp_Statistics.UseVisualStyleBackColor = true;
        // 
        // panelCoverage
        // 
        this.panelCoverage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.panelCoverage.BackColor = System.Drawing.Color.Transparent;
        this.panelCoverage.Controls.Add(this.lb_InfoVersion);
        this.panelCoverage.Controls.Add(this.lb_PageUrl);
        this.panelCoverage.Controls.Add(this.label11);
        this.panelCoverage.Controls.Add(this.label4);
        this.panelCoverage.Controls.Add(this.label3);
        this.panelCoverage.Controls.Add(this.label10);
        this.panelCoverage.Controls.Add(this.lb_Status);
        this.panelCoverage.Controls.Add(this.label1);
        this.panelCoverage.Controls.Add(this.lb_Error);
        this.panelCoverage.Controls.Add(this.label2);
        this.panelCoverage.Controls.Add(this.lb_NextRefresh);
        this.panelCoverage.Controls.Add(this.lb_InfoName);
        this.panelCoverage.Controls.Add(this.lb_LastRefresh);
        this.panelCoverage.Controls.Add(this.label6);
        this.panelCoverage.Controls.Add(this.lb_Interval);
        this.panelCoverage.Controls.Add(this.label5);
        this.panelCoverage.Controls.Add(this.lb_ForumType);
        this.panelCoverage.Controls.Add(this.label13);
        this.panelCoverage.Controls.Add(this.lb_PageKind);
        this.panelCoverage.Controls.Add(this.lb_PageName);
        this.panelCoverage.Location = new System.Drawing.Point(-1, 0);
        this.panelCoverage.Name = "panelCoverage";
        this.panelCoverage.Size = new System.Drawing.Size(643, 183);
        this.panelCoverage.TabIndex = 23;
        // 
        // lb_InfoVersion
        // 
        this.lb_InfoVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lb_InfoVersion.BackColor = System.Drawing.SystemColors.ControlLight;
        this.lb_InfoVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lb_InfoVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lb_InfoVersion.Location = new System.Drawing.Point(0, 0);
        this.lb_InfoVersion.Name = "lb_InfoVersion";
        this.lb_InfoVersion.Size = new System.Drawing.Size(643, 20);
        this.lb_InfoVersion.TabIndex = 20;
        this.lb_InfoVersion.Text = "General Information";
        this.lb_InfoVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lb_PageUrl
        // 
        this.lb_PageUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lb_PageUrl.Location = new System.Drawing.Point(96, 44);
        this.lb_PageUrl.Name = "lb_PageUrl";
        this.lb_PageUrl.Size = new System.Drawing.Size(542, 13);
        this.lb_PageUrl.TabIndex = 22;
        this.lb_PageUrl.Text = "-";
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(0, 24);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(38, 13);
        this.label11.TabIndex = 0;
        this.label11.Text = "Name";
        // 
        // label4
        // 
        this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
        this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label4.Location = new System.Drawing.Point(0, 104);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(642, 20);
        this.label4.TabIndex = 21;
        this.label4.Text = "Interval Info";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(0, 44);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(48, 13);
        this.label3.TabIndex = 1;
        this.label3.Text = "Version";
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(268, 64);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(34, 13);
        this.label10.TabIndex = 2;
        this.label10.Text = "Posts:";
        // 
        // lb_Status
        // 
        this.lb_Status.AutoSize = true;
        this.lb_Status.Location = new System.Drawing.Point(96, 84);
        this.lb_Status.Name = "lb_Status";
        this.lb_Status.Size = new System.Drawing.Size(10, 13);
        this.lb_Status.TabIndex = 17;
        this.lb_Status.Text = "-";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(0, 64);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(85, 13);
        this.label1.TabIndex = 3;
        this.label1.Text = "Running Boards:";
        // 
        // lb_Error
        // 
        this.lb_Error.Location = new System.Drawing.Point(356, 152);
        this.lb_Error.Name = "lb_Error";
        this.lb_Error.Size = new System.Drawing.Size(279, 26);
        this.lb_Error.TabIndex = 16;
        this.lb_Error.Text = "-";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(0, 132);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(85, 13);
        this.label2.TabIndex = 4;
        this.label2.Text = "Status Error";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // lb_NextRefresh
        // 
        this.lb_NextRefresh.AutoSize = true;
        this.lb_NextRefresh.Location = new System.Drawing.Point(96, 152);
        this.lb_NextRefresh.Name = "lb_NextRefresh";
        this.lb_NextRefresh.Size = new System.Drawing.Size(10, 13);
        this.lb_NextRefresh.TabIndex = 15;
        this.lb_NextRefresh.Text = "-";
        // 
        // lb_InfoName
        // 
        this.lb_InfoName.AutoSize = true;
        this.lb_InfoName.Location = new System.Drawing.Point(268, 132);
        this.lb_InfoName.Name = "lb_InfoName";
        this.lb_InfoName.Size = new System.Drawing.Size(70, 13);
        this.lb_InfoName.TabIndex = 5;
        this.lb_InfoName.Text = "Path to forum";
        // 
        // lb_LastRefresh
        // 
        this.lb_LastRefresh.AutoSize = true;
        this.lb_LastRefresh.Location = new System.Drawing.Point(356, 132);
        this.lb_LastRefresh.Name = "lb_LastRefresh";
        this.lb_LastRefresh.Size = new System.Drawing.Size(10, 13);
        this.lb_LastRefresh.TabIndex = 14;
        this.lb_LastRefresh.Text = "-";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(0, 152);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(59, 13);
        this.label6.TabIndex = 6;
        this.label6.Text = "Running...";
        // 
        // lb_Interval
        // 
        this.lb_Interval.AutoSize = true;
        this.lb_Interval.Location = new System.Drawing.Point(96, 132);
        this.lb_Interval.Name = "lb_Interval";
        this.lb_Interval.Size = new System.Drawing.Size(10, 13);
        this.lb_Interval.TabIndex = 13;
        this.lb_Interval.Text = "-";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(268, 152);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(55, 13);
        this.label5.TabIndex = 7;
        this.label5.Text = "Error type";
        // 
        // lb_ForumType
        // 
        this.lb_ForumType.AutoSize = true;
        this.lb_ForumType.Location = new System.Drawing.Point(96, 64);
        this.lb_ForumType.Name = "lb_ForumType";
        this.lb_ForumType.Size = new System.Drawing.Size(10, 13);
        this.lb_ForumType.TabIndex = 12;
        this.lb_ForumType.Text = "-";
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new System.Drawing.Point(0, 84);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(40, 13);
        this.label13.TabIndex = 8;
        this.label13.Text = "Status";
        // 
        // lb_PageKind
        // 
        this.lb_PageKind.AutoSize = true;
        this.lb_PageKind.Location = new System.Drawing.Point(356, 64);
        this.lb_PageKind.Name = "lb_PageKind";
        this.lb_PageKind.Size = new System.Drawing.Size(10, 13);
        this.lb_PageKind.TabIndex = 11;
        this.lb_PageKind.Text = "-";
        // 
        // lb_PageName
        // 
        this.lb_PageName.Location = new System.Drawing.Point(96, 24);
        this.lb_PageName.Name = "lb_PageName";
        this.lb_PageName.Size = new System.Drawing.Size(440, 13);
        this.lb_PageName.TabIndex = 9;
        this.lb_PageName.Text = "-";
        // 
        // mp_Changelog
        // 
        this.mp_Changelog.Controls.Add(this.cl_Log);
        this.mp_Changelog.ImageKey = "Changelog_111x37.gif";
        this.mp_Changelog.Location = new System.Drawing.Point(4, 23);
        this.mp_Changelog.Name = "mp_Changelog";
        this.mp_Changelog.Padding = new System.Windows.Forms.Padding(3);
        this.mp_Changelog.Size = new System.Drawing.Size(641, 186);
        this.mp_Changelog.TabIndex = 1;
        this.mp_Changelog.Text = "Changelog";
        this.mp_Changelog.UseVisualStyleBackColor = true;
        // 
        // cl_Log
        // 
        this.cl_Log.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.cl_Log.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cl_Log.FormattingEnabled = true;
        this.cl_Log.Location = new System.Drawing.Point(0, 0);
        this.cl_Log.MaxNumberOfItems = 1000;
        this.cl_Log.Name = "cl_Log";
        this.cl_Log.Size = new System.Drawing.Size(641, 186);
        this.cl_Log.TabIndex = 6;
        this.cl_Log.LinkClicked += new HyperlinkListBox.OnLinkClicked(this.onTabLogLinkClicked);
        // 
        // imageListTabs
        // 
        this.imageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabs.ImageStream")));
        this.imageListTabs.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListTabs.Images.SetKeyName(0, "Statistics_111x37.gif");
        this.imageListTabs.Images.SetKeyName(1, "Changelog_111x37.gif");
        // 
        // refreshTimer
        // 
        this.refreshTimer.Enabled = true;
        this.refreshTimer.Interval = 500;
        this.refreshTimer.Tick += new System.EventHandler(this.onRefreshTick);
        // 
        // notifyIconSys
        // 
        this.notifyIconSys.BalloonTipTitle = "PelleTor";
        this.notifyIconSys.ContextMenuStrip = this.cmNotification;
        this.notifyIconSys.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconSys.Icon")));
        this.notifyIconSys.Text = "PelleTor";
        this.notifyIconSys.Visible = true;
        this.notifyIconSys.DoubleClick += new System.EventHandler(this.onOpenMenu);
        // 
        // cmNotification
        // 
        this.cmNotification.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmi_Open,
        this.tsmi_ClearAlert,
        this.tsmi_ns_Seperator1,
        this.tsmi_ns_Copy,
        this.tsmi_ns_Quit});
        this.cmNotification.Name = "cmNotification";
        this.cmNotification.Size = new System.Drawing.Size(191, 98);
        // 
        // tsmi_Open
        // 
        this.tsmi_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.tsmi_Open.Name = "tsmi_Open";
        this.tsmi_Open.Size = new System.Drawing.Size(190, 22);
        this.tsmi_Open.Text = "Show";
        this.tsmi_Open.Click += new System.EventHandler(this.onOpenMenu);
        // 
        // tsmi_ClearAlert
        // 
        this.tsmi_ClearAlert.Name = "tsmi_ClearAlert";
        this.tsmi_ClearAlert.Size = new System.Drawing.Size(190, 22);
        this.tsmi_ClearAlert.Text = "Clear Alert";
        this.tsmi_ClearAlert.Click += new System.EventHandler(this.onClearAlert);
        // 
        // tsmi_ns_Seperator1
        // 
        this.tsmi_ns_Seperator1.Name = "tsmi_ns_Seperator1";
        this.tsmi_ns_Seperator1.Size = new System.Drawing.Size(187, 6);
        // 
        // tsmi_ns_Copy
        // 
        this.tsmi_ns_Copy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tsmi_ns_Copy.ForeColor = System.Drawing.Color.Green;
        this.tsmi_ns_Copy.Name = "tsmi_ns_Copy";
        this.tsmi_ns_Copy.Size = new System.Drawing.Size(190, 22);
        this.tsmi_ns_Copy.Text = "Click to undo!";
        this.tsmi_ns_Copy.Click += new System.EventHandler(this.onUndo);
        // 
        // tsmi_ns_Quit
        // 
        this.tsmi_ns_Quit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.tsmi_ns_Quit.Name = "tsmi_ns_Quit";
        this.tsmi_ns_Quit.Size = new System.Drawing.Size(190, 22);
        this.tsmi_ns_Quit.Text = "Quit";
        this.tsmi_ns_Quit.Click += new System.EventHandler(this.onQuit);
        // 
        // checkInvokeTimer
        // 
        this.checkInvokeTimer.Tick += new System.EventHandler(this.onCheckTimerTick);
        // 
        // checkForUpdateSpanTimer
        // 
        this.checkForUpdateSpanTimer.Interval = 60000;
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(848, 649);
        this.Controls.Add(this.mainSplitter);
        this.Controls.Add(this.toolStrip);
        this.Controls.Add(this.statusStrip);
        this.Controls.Add(this.menu);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MainMenuStrip = this.menu;
        this.Name = "MainForm";
        this.Text = "PelleTor";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onClosing);
        this.Load += new System.EventHandler(this.onLoad);
        this.Shown += new System.EventHandler(this.onShown);
        this.menu.ResumeLayout(false);
        this.menu.PerformLayout();
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.mainSplitter.Panel1.ResumeLayout(false);
        this.mainSplitter.Panel2.ResumeLayout(false);
        this.mainSplitter.ResumeLayout(false);
        this.lineSplitter.Panel1.ResumeLayout(false);
        this.lineSplitter.Panel2.ResumeLayout(false);
        this.lineSplitter.ResumeLayout(false);
        this.contextListView.ResumeLayout(false);
        this.tabControl.ResumeLayout(false);
        this.mp_Statistics.ResumeLayout(false);
        this.panelCoverage.ResumeLayout(false);
        this.panelCoverage.PerformLayout();
        this.mp_Changelog.ResumeLayout(false);
        this.cmNotification.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.MenuStrip menu;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.SplitContainer mainSplitter;
    private System.Windows.Forms.TreeView tvFolders;
    private System.Windows.Forms.SplitContainer lineSplitter;
    private System.Windows.Forms.ListView lvWatches;
    private System.Windows.Forms.ColumnHeader ch_Name;
    private System.Windows.Forms.ColumnHeader ch_State;
    private System.Windows.Forms.ContextMenuStrip contextListView;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_Browse;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_Start;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_Stop;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_Delete;
    private System.Windows.Forms.ToolStripButton tb_AddTopic;
    private System.Windows.Forms.ToolStripButton tb_Start;
    private System.Windows.Forms.ToolStripButton tb_Stop;
    private System.Windows.Forms.ToolStripButton tb_Delete;
    private System.Windows.Forms.ToolStripButton tb_AddSite;
    private System.Windows.Forms.ToolStripSeparator tb_Separator1;
    private System.Windows.Forms.ToolStripSeparator tb_Separator2;
    private System.Windows.Forms.ImageList imageListStatic;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage mp_Statistics;
    private System.Windows.Forms.TabPage mp_Changelog;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lb_InfoName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label lb_PageName;
    private System.Windows.Forms.Label lb_Status;
    private System.Windows.Forms.Label lb_Error;
    private System.Windows.Forms.Label lb_NextRefresh;
    private System.Windows.Forms.Label lb_LastRefresh;
    private System.Windows.Forms.Label lb_Interval;
    private System.Windows.Forms.Label lb_ForumType;
    private System.Windows.Forms.Label lb_PageKind;
    private System.Windows.Forms.Timer refreshTimer;
    private System.Windows.Forms.NotifyIcon notifyIconSys;
    private System.Windows.Forms.ColumnHeader ch_Status;
    private System.Windows.Forms.ColumnHeader ch_Url;
    private System.Windows.Forms.ContextMenuStrip cmNotification;
    private System.Windows.Forms.ToolStripMenuItem tsmi_Open;
    private System.Windows.Forms.ToolStripSeparator tsmi_ns_Seperator1;
    private System.Windows.Forms.ToolStripMenuItem tsmi_ns_Quit;
    private System.Windows.Forms.ToolStripMenuItem mi_File;
    private System.Windows.Forms.ToolStripMenuItem mi_File_AddSite;
    private System.Windows.Forms.ToolStripMenuItem mi_File_AddTopic;
    private System.Windows.Forms.ToolStripSeparator mi_File_Seperator1;
    private System.Windows.Forms.ToolStripMenuItem mi_File_Quit;
    private System.Windows.Forms.ToolStripMenuItem mi_File_Settings;
    private System.Windows.Forms.ToolStripSeparator mi_File_Seperator2;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Browse;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Start;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Stop;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Delete;
    private System.Windows.Forms.ToolStripMenuItem mi_Help;
    private System.Windows.Forms.ToolStripSeparator mi_Watches_Seperator;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Interval;
    private System.Windows.Forms.ToolStripMenuItem mi_Help_About;
    private System.Windows.Forms.Timer checkInvokeTimer;
    private System.Windows.Forms.Label lb_InfoVersion;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lb_PageUrl;
    private System.Windows.Forms.Panel panelCoverage;
    private System.Windows.Forms.ToolStripMenuItem tsmi_ClearAlert;
    private System.Windows.Forms.ToolStripMenuItem mi_Window;
    private System.Windows.Forms.ToolStripMenuItem mi_Window_ClearAlert;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_ClearLinks;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_ClearLinks;
    private System.Windows.Forms.ToolStripButton tb_Settings;
    private System.Windows.Forms.ImageList imageListTabs;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_Interval;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Rename;
    private System.Windows.Forms.ToolStripSeparator cmi_lv_Separator;
    private System.Windows.Forms.ToolStripMenuItem mi_Help_CheckForUpdate;
    private DralaTia.HyperlinkListBox cl_Log;
    private System.Windows.Forms.ToolStripMenuItem mi_Watches_Interval_Placeholder_Unused_Removed;
    private System.Windows.Forms.ToolStripMenuItem cmi_lv_Rename;
    private System.Windows.Forms.ToolStripMenuItem tsmi_ns_Copy;
    private System.Windows.Forms.ToolStripMenuItem mi_Undo;
    private System.Windows.Forms.ToolStripSeparator mi_Help_Seperator1;
    private System.Windows.Forms.ToolStripSeparator tb_Separator3;
    private System.Windows.Forms.ToolStripButton tsb_ClearAlert;
    private System.Windows.Forms.Timer checkForUpdateSpanTimer;
}
