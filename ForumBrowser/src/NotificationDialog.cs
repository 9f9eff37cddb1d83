/*
 * Uses the FadingForm base to ask whether to download a file, showing the given note and value and
 * hiding the caption and footer labels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class NotificationDialog : FadingForm
{
    private IContainer components;

    public NotificationDialog(string note, string value)
    {
        this.InitializeComponent();
        // Set after InitializeComponent, so this title replaces the one assigned there.
        base.TitleLabel.Text = "[Q]";
        base.HintLabel.Text = "Download file?";
        base.DetailLabel.Text = "Name:";
        base.CaptionLabel.Visible = false;
        base.NoteLabel.Text = note;
        base.ValueLabel.Text = value;
        base.FooterLabel.Visible = false;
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
        ComponentResourceManager manager = new ComponentResourceManager(typeof(NotificationDialog));
        base.SuspendLayout();
        base.TitleLabel.Size = new Size(100, 13);
        base.TitleLabel.Text = "Confirm file download";
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackgroundImage = (Image) manager.GetObject("$this.BackgroundImage");
        base.ClientSize = new Size(248, 89);
        base.Name = "ConfirmDownload";
        this.Text = "ConfirmImage";
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
