using System;
public sealed partial class StatusEventArgs : EventArgs
{
    private int statusCode;
    /// <summary>
    /// The code is stored unchanged, and any int value is accepted.
    /// </summary>
    public StatusEventArgs(int code)
    {
        SetStatusCode(code);
    }
    private void SetStatusCode(int code)
    {
        statusCode = code;
    }
    /// <summary>
    /// The index of the new thread in the watcher's list, or int.MinValue for a new post.
    /// </summary>
    public int GetIndex()
    {
        return statusCode;
    }
}
