using System;

/// <summary>
/// The popup for a new thread: its subject, the forum it is in and the site, opening the thread
/// when clicked.
/// </summary>
public sealed class PageNotifier : FadingForm
{
    public PageNotifier(string subject, string heading, string host, Uri serverUri)
    {
        base.TitleLabel.Text = "New thread";
        base.HintLabel.Text = heading;
        base.DetailLabel.Text = "Subject:";
        base.CaptionLabel.Visible = false;
        base.NoteLabel.Text = subject;
        base.ValueLabel.Text = host;
        base.FooterLabel.Visible = false;
        base.ServerUri = serverUri;
    }
}
