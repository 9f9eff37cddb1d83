/*
 * Event data with no members beyond those of EventArgs.
 */
using System;

public sealed class NotificationEventArgs : System.EventArgs
{
}
