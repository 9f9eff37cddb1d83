/*
 * Builds an about window showing the entry assembly's version and a status area driven by
 * TrialLicenseManager's registration status. The download button opens a CredentialsDialog and
 * refreshes the status afterwards. The update button and the homepage link each open a fixed
 * address in the default browser through BrowserDetection.
 */
using ForumBrowser;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

public sealed class AboutDialog : Form
{
    private IContainer components;
    private Panel separatorPanel;
    private PictureBox logoPictureBox;
    private Button closeButton;
    private Button updateButton;
    private Button downloadButton;
    private Label betaLabel;
    private Label descriptionLabel;
    private Label versionLabel;
    private Label authorLabel;
    private Label statusLabel;
    private Label detailLabel;
    private LinkLabel homepageLinkLabel;

    public AboutDialog()
    {
        this.InitializeComponent();
        // Runs after InitializeComponent because it writes to labels and buttons that only exist
        // once that method has created them.
        this.UpdateLicenseStatus();
    }

    private void OnHomepageLinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
    {
        new BrowserDetection().OpenInDefaultBrowser(new Uri(@"http://www.author-site.example/"));
    }

    private void OnAboutDialogLoad(object sender, EventArgs args)
    {
        this.versionLabel.Text = @"Version: " + Assembly.GetEntryAssembly().GetName().Version.ToString();
    }

    private void OnUpdateButtonClick(object sender, EventArgs args)
    {
        new BrowserDetection().OpenInDefaultBrowser(new Uri(@"http://www.product-site.example/"));
    }

    private void UpdateLicenseStatus()
    {
        TrialLicenseManager manager = new TrialLicenseManager();
        // Registered turns both labels green and hides the two buttons, while Trial turns them
        // dark red and shows the buttons. Any other status matches neither case, so the labels and
        // buttons keep what they last showed, which on the first call is the layout-time text.
        switch (manager.GetRegistrationStatus())
        {
            case TrialLicenseManager.LicenseStatus.Registered:
                this.statusLabel.ForeColor = Color.Green;
                this.statusLabel.Text = @"Latest version = " + manager.GetRegisteredUser();
                this.detailLabel.ForeColor = Color.Green;
                this.detailLabel.Text = @"Normeria is up to date!";
                this.downloadButton.Visible = false;
                this.updateButton.Visible = false;
                return;

            case TrialLicenseManager.LicenseStatus.Trial:
                this.statusLabel.ForeColor = Color.FromArgb(0xc0, 0, 0);
                this.statusLabel.Text = @"Newer version available (click 'Update' below)";
                this.detailLabel.ForeColor = Color.FromArgb(0xc0, 0, 0);
                this.detailLabel.Text = string.Format("Latest version = {0}", manager.GetTrialDays());
                this.downloadButton.Visible = true;
                this.updateButton.Visible = true;
                break;
        }
    }

    private void OnDownloadButtonClick(object sender, EventArgs args)
    {
        using (CredentialsDialog dialog = new CredentialsDialog())
            dialog.ShowDialog();
        // ShowDialog blocks until the credentials dialog closes, so the status is re-read only
        // after anything done there.
        this.UpdateLicenseStatus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(AboutDialog));
        this.separatorPanel = new Panel();
        this.logoPictureBox = new PictureBox();
        this.closeButton = new Button();
        this.updateButton = new Button();
        this.downloadButton = new Button();
        this.betaLabel = new Label();
        this.descriptionLabel = new Label();
        this.versionLabel = new Label();
        this.authorLabel = new Label();
        this.statusLabel = new Label();
        this.detailLabel = new Label();
        this.homepageLinkLabel = new LinkLabel();
        ((ISupportInitialize) this.logoPictureBox).BeginInit();
        base.SuspendLayout();
        this.separatorPanel.BackColor = Color.Black;
        this.separatorPanel.ForeColor = Color.Black;
        this.separatorPanel.Location = new Point(0, 75);
        this.separatorPanel.Name = "panel1";
        this.separatorPanel.Size = new Size(350, 1);
        this.separatorPanel.TabIndex = 19;
        this.logoPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.logoPictureBox.Image = (Image) manager.GetObject("pictureBox1.Image");
        this.logoPictureBox.Location = new Point(0, 0);
        this.logoPictureBox.Name = "pictureBox1";
        this.logoPictureBox.Size = new Size(350, 75);
        this.logoPictureBox.TabIndex = 18;
        this.logoPictureBox.TabStop = false;
        this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Location = new Point(260, 244);
        this.closeButton.Name = "button1";
        this.closeButton.Size = new Size(75, 23);
        this.closeButton.TabIndex = 23;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = true;
        this.updateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.updateButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.updateButton.ForeColor = Color.Green;
        this.updateButton.Location = new Point(8, 216);
        this.updateButton.Name = "button2";
        this.updateButton.Size = new Size(132, 23);
        this.updateButton.TabIndex = 21;
        this.updateButton.Text = "Update Normeria";
        this.updateButton.UseVisualStyleBackColor = true;
        this.updateButton.Click += new EventHandler(this.OnUpdateButtonClick);
        this.downloadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.downloadButton.Location = new Point(8, 244);
        this.downloadButton.Name = "button3";
        this.downloadButton.Size = new Size(132, 23);
        this.downloadButton.TabIndex = 20;
        this.downloadButton.Text = "Download";
        this.downloadButton.UseVisualStyleBackColor = true;
        this.downloadButton.Click += new EventHandler(this.OnDownloadButtonClick);
        this.betaLabel.AutoSize = true;
        this.betaLabel.Location = new Point(15, 119);
        this.betaLabel.Name = "label5";
        this.betaLabel.Size = new Size(90, 13);
        this.betaLabel.TabIndex = 27;
        this.betaLabel.Text = "beta - unofficial";
        this.descriptionLabel.AutoSize = true;
        this.descriptionLabel.Location = new Point(16, 104);
        this.descriptionLabel.Name = "label1";
        this.descriptionLabel.Size = new Size(158, 13);
        this.descriptionLabel.TabIndex = 26;
        this.descriptionLabel.Text = "A Thread viewer for vBulletin forums";
        this.versionLabel.AutoSize = true;
        this.versionLabel.BackColor = Color.Transparent;
        this.versionLabel.ForeColor = Color.Black;
        this.versionLabel.Location = new Point(16, 80);
        this.versionLabel.Name = "label3";
        this.versionLabel.Size = new Size(87, 13);
        this.versionLabel.TabIndex = 24;
        this.versionLabel.Text = "Version: ";
        this.authorLabel.AutoSize = true;
        this.authorLabel.BackColor = Color.Transparent;
        this.authorLabel.ForeColor = Color.Black;
        this.authorLabel.Location = new Point(180, 80);
        this.authorLabel.Name = "label4";
        this.authorLabel.Size = new Size(93, 13);
        this.authorLabel.TabIndex = 25;
        this.authorLabel.Text = "by Alex Sample";
        this.authorLabel.Visible = false;
        this.statusLabel.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.statusLabel.ForeColor = Color.Red;
        this.statusLabel.Location = new Point(16, 164);
        this.statusLabel.Name = "lblUpdateStatus";
        this.statusLabel.Size = new Size(312, 15);
        this.statusLabel.TabIndex = 33;
        this.statusLabel.Text = @"Newer version available (click 'Update' below)";
        this.statusLabel.TextAlign = ContentAlignment.TopCenter;
        this.detailLabel.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.detailLabel.ForeColor = Color.Red;
        this.detailLabel.Location = new Point(16, 184);
        this.detailLabel.Name = "label6";
        this.detailLabel.Size = new Size(312, 16);
        this.detailLabel.TabIndex = 32;
        this.detailLabel.Text = "label6";
        this.detailLabel.TextAlign = ContentAlignment.TopCenter;
        this.homepageLinkLabel.AutoSize = true;
        this.homepageLinkLabel.Location = new Point(16, 140);
        this.homepageLinkLabel.Name = "linkLabel1";
        this.homepageLinkLabel.Size = new Size(125, 13);
        this.homepageLinkLabel.TabIndex = 31;
        this.homepageLinkLabel.TabStop = true;
        this.homepageLinkLabel.Text = "http://www.author-site.example/";
        this.homepageLinkLabel.VisitedLinkColor = Color.Blue;
        this.homepageLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnHomepageLinkClicked);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(206, 204, 240);
        base.ClientSize = new Size(344, 275);
        base.Controls.Add(this.statusLabel);
        base.Controls.Add(this.detailLabel);
        base.Controls.Add(this.homepageLinkLabel);
        base.Controls.Add(this.closeButton);
        base.Controls.Add(this.versionLabel);
        base.Controls.Add(this.authorLabel);
        base.Controls.Add(this.descriptionLabel);
        base.Controls.Add(this.betaLabel);
        base.Controls.Add(this.updateButton);
        base.Controls.Add(this.downloadButton);
        base.Controls.Add(this.separatorPanel);
        base.Controls.Add(this.logoPictureBox);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "AboutBox";
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "AboutBox";
        base.Load += new EventHandler(this.OnAboutDialogLoad);
        ((ISupportInitialize) this.logoPictureBox).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
