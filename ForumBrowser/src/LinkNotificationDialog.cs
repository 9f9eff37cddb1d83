/*
 * Fills the labels of the FadingForm base with a warning that an image is on a remote server. It
 * shows the given note and value, hides the caption and footer labels, and passes the server
 * address to the base's ServerUri.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class LinkNotificationDialog : FadingForm
{
    private IContainer components;

    public LinkNotificationDialog(string note, string value, Uri serverUri)
    {
        this.InitializeComponent();
        base.TitleLabel.Text = "[WARNING]";
        base.HintLabel.Text = "Image is located on a remote web server!";
        base.DetailLabel.Text = "Name:";
        base.CaptionLabel.Visible = false;
        base.NoteLabel.Text = note;
        base.ValueLabel.Text = value;
        base.FooterLabel.Visible = false;
        base.ServerUri = serverUri;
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
        ComponentResourceManager manager = new ComponentResourceManager(typeof(LinkNotificationDialog));
        base.SuspendLayout();
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackgroundImage = (Image) manager.GetObject("$this.BackgroundImage");
        base.ClientSize = new Size(248, 89);
        base.Name = "ConfirmImage";
        this.Text = "ConfirmImage";
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
