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
}
