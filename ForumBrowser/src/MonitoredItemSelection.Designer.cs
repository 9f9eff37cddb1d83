using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MonitoredItemSelection : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TreeView treeView_SubForums;
    private DralaTia.URLComboBox urlComboBox_Addr;
    private System.Windows.Forms.Button button_Go;
    private System.Windows.Forms.ListView listView_Threads;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Button button_OK;
    private System.Windows.Forms.Button button_Cancel;
    private DralaTia.MarqueeProgressBar marqueeProgressBar;
    private Label label11;
    private Label label10;
    private Label forumsLbl;
    private Label threadsLbl;
    private Label label7;
    private Button button_Stop;
    private System.Windows.Forms.Timer timer_CheckThread = null;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem viewInBrowserToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem checkedToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoredItemSelection));
        this.treeView_SubForums = new System.Windows.Forms.TreeView();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.checkedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.viewInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.listView_Threads = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.forumsLbl = new System.Windows.Forms.Label();
        this.threadsLbl = new System.Windows.Forms.Label();
        this.button_OK = new System.Windows.Forms.Button();
        this.button_Stop = new System.Windows.Forms.Button();
        this.button_Cancel = new System.Windows.Forms.Button();
        this.marqueeProgressBar = new DralaTia.MarqueeProgressBar();
        this.label7 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.button_Go = new System.Windows.Forms.Button();
        this.urlComboBox_Addr = new DralaTia.URLComboBox();
        this.contextMenuStrip1.SuspendLayout();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.SuspendLayout();
        // 
        // treeView_SubForums
        // 
        this.treeView_SubForums.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.treeView_SubForums.CheckBoxes = true;
        this.treeView_SubForums.ContextMenuStrip = this.contextMenuStrip1;
        this.treeView_SubForums.Location = new System.Drawing.Point(0, 24);
        this.treeView_SubForums.Name = "treeView_SubForums";
        this.treeView_SubForums.Size = new System.Drawing.Size(223, 372);
        this.treeView_SubForums.TabIndex = 4;
        this.treeView_SubForums.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_SubForums_AfterCheck);
        this.treeView_SubForums.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_SubForums_BeforeExpand);
        this.treeView_SubForums.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_SubForums_AfterSelect);
        this.treeView_SubForums.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_SubForums_MouseDown);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.checkedToolStripMenuItem,
        this.toolStripSeparator1,
        this.viewInBrowserToolStripMenuItem});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.contextMenuStrip1.Size = new System.Drawing.Size(150, 54);
        this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
        // 
        // checkedToolStripMenuItem
        // 
        this.checkedToolStripMenuItem.CheckOnClick = true;
        this.checkedToolStripMenuItem.Name = "checkedToolStripMenuItem";
        this.checkedToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
        this.checkedToolStripMenuItem.Text = "&Monitored";
        this.checkedToolStripMenuItem.Click += new System.EventHandler(this.checkedToolStripMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(146, 6);
        // 
        // viewInBrowserToolStripMenuItem
        // 
        this.viewInBrowserToolStripMenuItem.Name = "viewInBrowserToolStripMenuItem";
        this.viewInBrowserToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
        this.viewInBrowserToolStripMenuItem.Text = "View in Browser";
        this.viewInBrowserToolStripMenuItem.Click += new System.EventHandler(this.viewInBrowserToolStripMenuItem_Click);
        // 
        // listView_Threads
        // 
        this.listView_Threads.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.listView_Threads.CheckBoxes = true;
        this.listView_Threads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
        this.listView_Threads.ContextMenuStrip = this.contextMenuStrip1;
        this.listView_Threads.Location = new System.Drawing.Point(0, 24);
        this.listView_Threads.Name = "listView_Threads";
        this.listView_Threads.Size = new System.Drawing.Size(271, 372);
        this.listView_Threads.TabIndex = 6;
        this.listView_Threads.UseCompatibleStateImageBehavior = false;
        this.listView_Threads.View = System.Windows.Forms.View.Details;
        this.listView_Threads.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_Threads_ItemChecked);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Title";
        this.columnHeader1.Width = 216;
        // 
        // splitContainer1
        // 
        this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.splitContainer1.Location = new System.Drawing.Point(4, 40);
        this.splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.forumsLbl);
        this.splitContainer1.Panel1.Controls.Add(this.treeView_SubForums);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.Controls.Add(this.threadsLbl);
        this.splitContainer1.Panel2.Controls.Add(this.listView_Threads);
        this.splitContainer1.Size = new System.Drawing.Size(504, 396);
        this.splitContainer1.SplitterDistance = 226;
        this.splitContainer1.TabIndex = 5;
        // 
        // forumsLbl
        // 
        this.forumsLbl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.forumsLbl.Image = ((System.Drawing.Image)(resources.GetObject("forumsLbl.Image")));
        this.forumsLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.forumsLbl.Location = new System.Drawing.Point(4, 4);
        this.forumsLbl.Name = "forumsLbl";
        this.forumsLbl.Size = new System.Drawing.Size(60, 16);
        this.forumsLbl.TabIndex = 6;
        this.forumsLbl.Text = " Forums";
        this.forumsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // threadsLbl
        // 
        this.threadsLbl.Image = ((System.Drawing.Image)(resources.GetObject("threadsLbl.Image")));
        this.threadsLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.threadsLbl.Location = new System.Drawing.Point(4, 4);
        this.threadsLbl.Name = "threadsLbl";
        this.threadsLbl.Size = new System.Drawing.Size(64, 16);
        this.threadsLbl.TabIndex = 7;
        this.threadsLbl.Text = " Threads";
        this.threadsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // button_OK
        // 
        this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button_OK.Location = new System.Drawing.Point(432, 452);
        this.button_OK.Name = "button_OK";
        this.button_OK.Size = new System.Drawing.Size(75, 23);
        this.button_OK.TabIndex = 8;
        this.button_OK.Text = "OK";
        this.button_OK.UseVisualStyleBackColor = true;
        // 
        // button_Cancel
        // 
        this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_Cancel.Location = new System.Drawing.Point(352, 452);
        this.button_Cancel.Name = "button_Stop";
        this.button_Cancel.Size = new System.Drawing.Size(75, 23);
        this.button_Cancel.TabIndex = 7;
        this.button_Cancel.Text = "Stop";
        this.button_Cancel.UseVisualStyleBackColor = true;
        this.button_Cancel.Click += new System.EventHandler(this.button_OK_Click);
        // 
        // marqueeProgressBar
        // 
        this.marqueeProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.marqueeProgressBar.Animated = true;
        this.marqueeProgressBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.marqueeProgressBar.BarColour = System.Drawing.Color.LimeGreen;
        this.marqueeProgressBar.Location = new System.Drawing.Point(6, 454);
        this.marqueeProgressBar.Name = "marqueeProgressBar";
        this.marqueeProgressBar.NumberOfBars = ((short)(5));
        this.marqueeProgressBar.ScrollDelay = 75;
        this.marqueeProgressBar.Size = new System.Drawing.Size(136, 20);
        this.marqueeProgressBar.TabIndex = 1;
        this.marqueeProgressBar.Value = ((short)(11));
        this.marqueeProgressBar.Visible = false;
        // 
        // label7
        // 
        this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.label7.Location = new System.Drawing.Point(-4, 444);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(519, 2);
        this.label7.TabIndex = 12;
        // 
        // label10
        // 
        this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.label10.Location = new System.Drawing.Point(0, 32);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(519, 2);
        this.label10.TabIndex = 13;
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(4, 8);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(45, 13);
        this.label11.TabIndex = 14;
        this.label11.Text = "Address";
        // 
        // button_Stop
        // 
        this.button_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.button_Stop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Go.BackgroundImage")));
        this.button_Stop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.button_Stop.Enabled = false;
        this.button_Stop.FlatAppearance.BorderSize = 0;
        this.button_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button_Stop.ForeColor = System.Drawing.SystemColors.Control;
        this.button_Stop.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.button_Stop.Location = new System.Drawing.Point(483, 3);
        this.button_Stop.Name = "button_Go";
        this.button_Stop.Size = new System.Drawing.Size(24, 24);
        this.button_Stop.TabIndex = 3;
        this.button_Stop.UseVisualStyleBackColor = true;
        // 
        // button_Go
        // 
        this.button_Go.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.button_Go.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
        this.button_Go.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.button_Go.FlatAppearance.BorderSize = 0;
        this.button_Go.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button_Go.ForeColor = System.Drawing.SystemColors.Control;
        this.button_Go.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.button_Go.Location = new System.Drawing.Point(456, 3);
        this.button_Go.Name = "button1";
        this.button_Go.Size = new System.Drawing.Size(24, 24);
        this.button_Go.TabIndex = 2;
        this.button_Go.UseVisualStyleBackColor = true;
        this.button_Go.Click += new System.EventHandler(this.button_Go_Click);
        // 
        // urlComboBox_Addr
        // 
        this.urlComboBox_Addr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.urlComboBox_Addr.CurrentIcon = null;
        this.urlComboBox_Addr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.urlComboBox_Addr.Flags = ((DralaTia.AutoCompleteFlags)((DralaTia.AutoCompleteFlags.Suggest | DralaTia.AutoCompleteFlags.AutoAppend)
        | DralaTia.AutoCompleteFlags.AutoSuggest));
        this.urlComboBox_Addr.FormattingEnabled = true;
        this.urlComboBox_Addr.ItemHeight = 16;
        this.urlComboBox_Addr.Location = new System.Drawing.Point(52, 4);
        this.urlComboBox_Addr.Name = "urlComboBox_Addr";
        this.urlComboBox_Addr.Size = new System.Drawing.Size(400, 22);
        this.urlComboBox_Addr.TabIndex = 1;
        this.urlComboBox_Addr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.urlComboBox_Addr_KeyUp);
        // 
        // MonitoredItemSelection
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.button_OK;
        this.ClientSize = new System.Drawing.Size(513, 482);
        this.Controls.Add(this.marqueeProgressBar);
        this.Controls.Add(this.button_Stop);
        this.Controls.Add(this.button_Go);
        this.Controls.Add(this.label11);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.button_Cancel);
        this.Controls.Add(this.button_OK);
        this.Controls.Add(this.splitContainer1);
        this.Controls.Add(this.urlComboBox_Addr);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimizeBox = false;
        this.Name = "MonitoredItemSelection";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Choose Forum.threads to monitor";
        this.Load += new System.EventHandler(this.MonitoredItemSelection_Load);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MonitoredItemSelection_FormClosed);
        this.contextMenuStrip1.ResumeLayout(false);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        this.splitContainer1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
