/*
 * Event data carrying one DralaTia.HyperlinkListBoxItem. The item is set once in the constructor,
 * which stores a null item as given, and is read back through GetItem.
 */
using System;
public sealed class ItemSelectedEventArgs : EventArgs
{
    private DralaTia.HyperlinkListBoxItem item;
    public ItemSelectedEventArgs(DralaTia.HyperlinkListBoxItem item)
    {
        SetItem(item);
    }
    [System.Diagnostics.DebuggerNonUserCode()]
    public DralaTia.HyperlinkListBoxItem GetItem()
    {
        return this.item;
    }
    [System.Diagnostics.DebuggerNonUserCode()]
    private void SetItem(DralaTia.HyperlinkListBoxItem item)
    {
        this.item = item;
    }
}
