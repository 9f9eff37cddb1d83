/*
 * A fixed-size modal dialog collects a username and password, insists that both are non-empty, and
 * passes them to TrialLicenseManager.Register. Only a Registered result closes it with
 * DialogResult.OK; any other result shows an error and leaves it open for another try. Enter runs
 * the Add handler through AcceptButton, and Cancel or Escape closes it with DialogResult.Cancel
 * through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class CredentialsDialog : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
    private Button button1;
    private TextBox textPassword;
    private Label label1;
    private Button button2;
    private Label label2;
    private PictureBox pictureBox1;
    private Label label3;
    private TextBox textUsername;

	public CredentialsDialog()
	{
		InitializeComponent();
	}

	protected override void Dispose( bool disposing )
	{
        if(disposing && this.components != null)
            this.components.Dispose();

		base.Dispose( disposing );
	}
	
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsDialog));
        this.button1 = new System.Windows.Forms.Button();
        this.textPassword = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.button2 = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.label3 = new System.Windows.Forms.Label();
        this.textUsername = new System.Windows.Forms.TextBox();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // button1
        // 
        this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button1.Location = new System.Drawing.Point(220, 97);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(75, 23);
        this.button1.TabIndex = 5;
        this.button1.Text = "&Cancel";
        this.button1.UseVisualStyleBackColor = true;
        // 
        // textPassword
        // 
        this.textPassword.Location = new System.Drawing.Point(52, 68);
        this.textPassword.Name = "textPassword";
        this.textPassword.Size = new System.Drawing.Size(244, 20);
        this.textPassword.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(44, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(249, 28);
        this.label1.TabIndex = 2;
        this.label1.Text = "This forum requires a user account to access. Please input the forum username and" +
            " password to be added to the system";
        // 
        // button2
        // 
        this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.button2.Location = new System.Drawing.Point(132, 97);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(75, 23);
        this.button2.TabIndex = 3;
        this.button2.Text = "&Add";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.button2_Click);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(8, 72);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(28, 13);
        this.label2.TabIndex = 4;
        this.label2.Text = "Password";
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        this.pictureBox1.Location = new System.Drawing.Point(8, 4);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(32, 36);
        this.pictureBox1.TabIndex = 5;
        this.pictureBox1.TabStop = false;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(8, 48);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(38, 13);
        this.label3.TabIndex = 7;
        this.label3.Text = "Username";
        // 
        // textUsername
        // 
        this.textUsername.Location = new System.Drawing.Point(52, 44);
        this.textUsername.Name = "textUsername";
        this.textUsername.Size = new System.Drawing.Size(244, 20);
        this.textUsername.TabIndex = 0;
        // 
        // CredentialsDialog
        // 
        this.AcceptButton = this.button2;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.button1;
        this.ClientSize = new System.Drawing.Size(305, 129);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.textUsername);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.textPassword);
        this.Controls.Add(this.button1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AddForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Invision Forum Authentication";
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// The checks run in order: an empty username is reported before the password is looked at, and
    /// each failed check returns before any manager is created. Register takes the password as its
    /// first argument and the username as its second.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        if (this.textUsername.Text.Length == 0)
        {
            System.Windows.Forms.MessageBox.Show("Username is a required field. Please input a username or cancel the dialog.",
                                               "Forum Browser", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        if (this.textPassword.Text.Length == 0)
        {
            System.Windows.Forms.MessageBox.Show("Password is a required field. Please input a password or cancel the dialog.",
                                               "Forum Browser", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        TrialLicenseManager Manager = new TrialLicenseManager();
        if (Manager.Register(this.textPassword.Text, this.textUsername.Text) == TrialLicenseManager.LicenseStatus.Registered)
        {
            MessageBox.Show("The new forum authentication was succesfully added",
                          "Forum Browser", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
            return;
        }
        MessageBox.Show("The username or password did not properly match a member in the database",
                      "Forum Browser", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }
}
