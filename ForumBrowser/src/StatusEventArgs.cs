using System;
public sealed partial class StatusEventArgs : EventArgs
{
    private int index;
    /// <summary>
    /// The index is stored unchanged, and any int value is accepted.
    /// </summary>
    public StatusEventArgs(int index)
    {
        SetIndex(index);
    }
    private void SetIndex(int index)
    {
        this.index = index;
    }
    /// <summary>
    /// The index of the new thread in the watcher's list, or int.MinValue for a new post.
    /// </summary>
    public int GetIndex()
    {
        return index;
    }
}
