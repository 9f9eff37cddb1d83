using System;
using System.Windows.Forms;

public sealed partial class ItemDetailForm
{
    /// <summary>
    /// Register opens the credentials dialog; the form closes with OK once the copy is registered.
    /// </summary>
    private void firstButton_Click(object sender, EventArgs e)
    {
        using (CredentialsDialog credentials = new CredentialsDialog())
        {
            if (credentials.ShowDialog(this) == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// Shows the licence state each second, so a registration made meanwhile is seen.
    /// </summary>
    private void refreshTimer_Tick(object sender, EventArgs e)
    {
        licenseStatus = new TrialLicenseManager().GetRegistrationStatus();
        messageLabel.Text = licenseStatus == TrialLicenseManager.LicenseStatus.Registered ? "This copy is registered." :
            "This copy is not licensed: the trial has ended or was never started.";
        detailLabel.Text = string.Format("Trial days left: {0}", remainingCount);
        secondButton.Enabled = licenseStatus != TrialLicenseManager.LicenseStatus.NeedCreate;
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.firstButton = new System.Windows.Forms.Button();
        this.secondButton = new System.Windows.Forms.Button();
        this.thirdButton = new System.Windows.Forms.Button();
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.messageLabel = new System.Windows.Forms.Label();
        this.detailLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
        this.contentPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // iconPictureBox
        // 
        this.iconPictureBox.Location = new System.Drawing.Point(12, 12);
        this.iconPictureBox.Name = "iconPictureBox";
        this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
        this.iconPictureBox.Image = System.Drawing.SystemIcons.Information.ToBitmap();
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
        this.titleLabel.Location = new System.Drawing.Point(0, 0);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Text = "Licence";
        // 
        // messageLabel
        // 
        this.messageLabel.Location = new System.Drawing.Point(0, 24);
        this.messageLabel.Name = "messageLabel";
        this.messageLabel.Size = new System.Drawing.Size(300, 32);
        // 
        // detailLabel
        // 
        this.detailLabel.AutoSize = true;
        this.detailLabel.Location = new System.Drawing.Point(0, 60);
        this.detailLabel.Name = "detailLabel";
        // 
        // contentPanel
        // 
        this.contentPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.titleLabel, this.messageLabel, this.detailLabel });
        this.contentPanel.Location = new System.Drawing.Point(56, 12);
        this.contentPanel.Name = "contentPanel";
        this.contentPanel.Size = new System.Drawing.Size(300, 80);
        // 
        // firstButton
        // 
        this.firstButton.Location = new System.Drawing.Point(119, 104);
        this.firstButton.Name = "firstButton";
        this.firstButton.Size = new System.Drawing.Size(75, 23);
        this.firstButton.Text = "Register...";
        this.firstButton.Click += new System.EventHandler(this.firstButton_Click);
        // 
        // secondButton
        // 
        this.secondButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.secondButton.Location = new System.Drawing.Point(200, 104);
        this.secondButton.Name = "secondButton";
        this.secondButton.Size = new System.Drawing.Size(75, 23);
        this.secondButton.Text = "Continue";
        // 
        // thirdButton
        // 
        this.thirdButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.thirdButton.Location = new System.Drawing.Point(281, 104);
        this.thirdButton.Name = "thirdButton";
        this.thirdButton.Size = new System.Drawing.Size(75, 23);
        this.thirdButton.Text = "Exit";
        // 
        // refreshTimer
        // 
        this.refreshTimer.Enabled = true;
        this.refreshTimer.Interval = 1000;
        this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
        // 
        // ItemDetailForm
        // 
        this.AcceptButton = this.firstButton;
        this.CancelButton = this.thirdButton;
        this.ClientSize = new System.Drawing.Size(368, 139);
        this.Controls.AddRange(new System.Windows.Forms.Control[] { this.iconPictureBox, this.contentPanel, this.firstButton, this.secondButton, this.thirdButton });
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ItemDetailForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "PelleTor";
        this.Load += new System.EventHandler(this.refreshTimer_Tick);
        ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
        this.contentPanel.ResumeLayout(false);
        this.contentPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
