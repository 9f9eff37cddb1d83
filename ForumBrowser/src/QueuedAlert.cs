/*
 * Holds one alert's heading, subject, address, kind and extra object, all set by the constructor
 * and only read back through getters afterwards.
 */
using System;

/// <summary>
/// An alert waiting for the alert timer to show it as a popup.
/// </summary>
public sealed class QueuedAlert
{
    public enum AlertType { NewThread, NewPost, Update, SiteAdded }

    private string heading;
    private string subject;
    private Uri uri;
    private AlertType kind;
    /// <summary>
    /// The tag is stored and returned as a plain object, so a reader has to cast it to whatever
    /// type the creator put in.
    /// </summary>
    private object tag;

    public QueuedAlert(string heading, string subject, Uri uri, AlertType kind, object tag)
    {
        this.heading = heading;
        this.subject = subject;
        this.uri = uri;
        this.kind = kind;
        this.tag = tag;
    }

    public AlertType GetKind()
    {
        return kind;
    }

    public string GetHeading()
    {
        return heading;
    }

    public string GetSubject()
    {
        return subject;
    }

    public Uri GetUri()
    {
        return uri;
    }

    public object GetTag()
    {
        return tag;
    }
}
