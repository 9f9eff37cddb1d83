/*
 * Sorts ListView rows by the text of one column, case-insensitively. Callers pick the column and
 * the order with the setters. Compare reads both values on every call, so a change shows up at the
 * next sort.
 */
using System.Collections;
using System.Windows.Forms;

public sealed class ListViewColumnSorter : IComparer
{
    private int mColumn;
    private SortOrder mOrder;
    private CaseInsensitiveComparer mObjectCompare = new CaseInsensitiveComparer();
    public ListViewColumnSorter()
	{
		// Starts at column 0 with no order, so Compare treats every pair as equal until SetOrder
		// is called.
		mColumn = 0;
		mOrder = SortOrder.None;
	}
    public void SetColumn(int column)
	{
		mColumn = column;
	}
    public int GetColumn()
	{
        return mColumn;
	}
    public void SetOrder(SortOrder order)
	{
		mOrder = order;
	}
    public SortOrder GetOrder()
	{
		return mOrder;
	}
    /// <summary>
    /// Both arguments must be ListViewItem, and mColumn must be below each item's subitem count, or
    /// the indexer throws. Descending swaps the operands: "b" against "a" gives a positive result
    /// ascending and a negative one descending.
    /// </summary>
    public int Compare(object x, object y)
    {
        int compareResult;
        ListViewItem listviewX, listviewY;

        listviewX = (ListViewItem)x;
        listviewY = (ListViewItem)y;

        compareResult = 0;
        // Compare the two items
        switch (mOrder)
        {
            case SortOrder.Ascending:
                // Ascending sort is selected, compare normally
                compareResult = mObjectCompare.Compare(listviewX.SubItems[mColumn].Text, listviewY.SubItems[mColumn].Text);
                break;
            case SortOrder.Descending:
                // Descending sort is selected, compare in reverse
                compareResult = mObjectCompare.Compare(listviewY.SubItems[mColumn].Text, listviewX.SubItems[mColumn].Text); 
                break;
            case SortOrder.None:
                compareResult = 0;
                break;
        }

        // Return comparison result
        return compareResult;
    }
}
