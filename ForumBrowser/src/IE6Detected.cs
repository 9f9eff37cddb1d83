/*
 * A fixed-size dialog, centred on screen, that tells the user an outdated browser was found. It
 * shows a bold heading, the browser requirement and three picture-and-text rows for newer Internet
 * Explorer, Firefox and IE6. The row images and the icon come from the form's resources. Its
 * single button is also the AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Warns that an outdated browser was found and lists the newer browsers required.
/// </summary>
public sealed class IE6Detected : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Label mainLabel;
    private System.Windows.Forms.Label requirementLabel;
    private System.Windows.Forms.Label firefoxLabel;
    private System.Windows.Forms.Label modernIeLabel;
    private System.Windows.Forms.Label ie6Label;
    private System.Windows.Forms.PictureBox modernIePictureBox;
    private System.Windows.Forms.PictureBox ie6PictureBox;
    private System.Windows.Forms.PictureBox firefoxPictureBox;
    public IE6Detected()
    {
        InitializeComponent();
    }

    #region Windows Form Designer generated code
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IE6Detected));
        this.okButton = new System.Windows.Forms.Button();
        this.mainLabel = new System.Windows.Forms.Label();
        this.requirementLabel = new System.Windows.Forms.Label();
        this.firefoxLabel = new System.Windows.Forms.Label();
        this.modernIeLabel = new System.Windows.Forms.Label();
        this.ie6Label = new System.Windows.Forms.Label();
        this.modernIePictureBox = new System.Windows.Forms.PictureBox();
        this.firefoxPictureBox = new System.Windows.Forms.PictureBox();
        this.ie6PictureBox = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)this.modernIePictureBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.firefoxPictureBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.ie6PictureBox).BeginInit();
        this.SuspendLayout();
        //
        //OK_Button
        //
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
        this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.okButton.Location = new System.Drawing.Point(456, 312);
        this.okButton.Name = "OK_Button";
        this.okButton.Size = new System.Drawing.Size(92, 23);
        this.okButton.TabIndex = 0;
        this.okButton.Text = "Cancel";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.OK_Button_Click);
        //
        //MainLabel
        //
        this.mainLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.mainLabel.Location = new System.Drawing.Point(31, 24);
        this.mainLabel.Name = "MainLabel";
        this.mainLabel.Size = new System.Drawing.Size(229, 25);
        this.mainLabel.TabIndex = 2;
        this.mainLabel.Text = "Sorry! IE6 Detected!";
        //
        //Label1
        //
        this.requirementLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.requirementLabel.Location = new System.Drawing.Point(31, 49);
        this.requirementLabel.Name = "Label1";
        this.requirementLabel.Size = new System.Drawing.Size(504, 43);
        this.requirementLabel.TabIndex = 3;
        this.requirementLabel.Text = "Normeria requires either Internet Explorer 7 or 8 to run correctly, or the browser Mozilla Firefox 3. Please ascertain which browsers you have o" + "n your machine, and install the correct version before progressing.";
        //
        //Label2
        //
        this.firefoxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.firefoxLabel.Location = new System.Drawing.Point(118, 173);
        this.firefoxLabel.Name = "Label2";
        this.firefoxLabel.Size = new System.Drawing.Size(430, 50);
        this.firefoxLabel.TabIndex = 4;
        this.firefoxLabel.Text = "Mozilla Firefox 3 is a stable internet browser which can still run current applications with a synthetic and secure layout. It is now quite popular a" + "nd should be installed on your system by default.";
        this.firefoxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        //
        //Label3
        //
        this.modernIeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.modernIeLabel.Location = new System.Drawing.Point(118, 106);
        this.modernIeLabel.Name = "Label3";
        this.modernIeLabel.Size = new System.Drawing.Size(417, 67);
        this.modernIeLabel.TabIndex = 5;
        this.modernIeLabel.Text = "Internet Explorer 7 and 8 are both popular, and come packaged with Windows Vista, Windows XP and Windows 7 instances of said OS. They have advantages" + " over IE6 of being more compatible with the internet, and having a more intuitive look to them.";
        //
        //Label4
        //
        this.ie6Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ie6Label.Location = new System.Drawing.Point(118, 240);
        this.ie6Label.Name = "Label4";
        this.ie6Label.Size = new System.Drawing.Size(417, 50);
        this.ie6Label.TabIndex = 6;
        this.ie6Label.Text = "Internet Explorer 6 is now quite outdated, yet can be found on the majority of Windows XP based computers on the <plato>/ network, as well as the o" + "ther networks. It does not render normeria correctly when executing to the point where it becomes unusable.";
        this.ie6Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        //
        //PictureBox1
        //
        this.modernIePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.modernIePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
        this.modernIePictureBox.Location = new System.Drawing.Point(34, 106);
        this.modernIePictureBox.Name = "PictureBox1";
        this.modernIePictureBox.Size = new System.Drawing.Size(52, 50);
        this.modernIePictureBox.TabIndex = 7;
        this.modernIePictureBox.TabStop = false;
        //
        //PictureBox2
        //
        this.firefoxPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.firefoxPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox2.Image")));
        this.firefoxPictureBox.Location = new System.Drawing.Point(34, 173);
        this.firefoxPictureBox.Margin = new System.Windows.Forms.Padding(0);
        this.firefoxPictureBox.Name = "PictureBox2";
        this.firefoxPictureBox.Size = new System.Drawing.Size(52, 50);
        this.firefoxPictureBox.TabIndex = 8;
        this.firefoxPictureBox.TabStop = false;
        //
        //PictureBox3
        //
        this.ie6PictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.ie6PictureBox.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox3.Image")));
        this.ie6PictureBox.Location = new System.Drawing.Point(34, 240);
        this.ie6PictureBox.Name = "PictureBox3";
        this.ie6PictureBox.Size = new System.Drawing.Size(52, 50);
        this.ie6PictureBox.TabIndex = 9;
        this.ie6PictureBox.TabStop = false;
        //
        //IE6Detected
        //
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(560, 347);
        this.Controls.Add(this.ie6PictureBox);
        this.Controls.Add(this.firefoxPictureBox);
        this.Controls.Add(this.modernIePictureBox);
        this.Controls.Add(this.ie6Label);
        this.Controls.Add(this.modernIeLabel);
        this.Controls.Add(this.firefoxLabel);
        this.Controls.Add(this.requirementLabel);
        this.Controls.Add(this.mainLabel);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "IE6Detected";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Normeria - IE6 Detected";
        this.Load += new System.EventHandler(this.IE6Detected_Load);
        ((System.ComponentModel.ISupportInitialize)this.modernIePictureBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.firefoxPictureBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.ie6PictureBox).EndInit();
        this.ResumeLayout(false);
    }

    private void IE6Detected_Load(object sender, System.EventArgs e)
    {
    }

    [System.Diagnostics.DebuggerStepThrough()]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Because this button is the form's AcceptButton, pressing Enter closes the dialog here too.
    /// </summary>
    private void OK_Button_Click(object sender, EventArgs e)
    {
        Close();
    }
    #endregion
}
