using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Lists the watched forums and topics; Browse asks to add one, starting from the selected page.
/// </summary>
public sealed class ItemsDialog : Form
{
    private ListBox itemsList = new ListBox();
    private bool browseRequested;

    public ItemsDialog()
    {
        itemsList.Location = new Point(12, 12);
        itemsList.Size = new Size(360, 160);
        itemsList.DisplayMember = "Text";
        Button browseButton = new Button();
        browseButton.Location = new Point(216, 180);
        browseButton.Text = "Browse...";
        browseButton.Click += new EventHandler(this.browseButton_Click);
        Button closeButton = new Button();
        closeButton.DialogResult = DialogResult.Cancel;
        closeButton.Location = new Point(297, 180);
        closeButton.Text = "Close";
        CancelButton = closeButton;
        ClientSize = new Size(384, 215);
        Controls.AddRange(new Control[] { itemsList, browseButton, closeButton });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Watches";
    }

    public void SetMonitoredItems(MonitoredItems items)
    {
        itemsList.Items.Clear();
        foreach (ForumWatcher watcher in items.GetList())
            itemsList.Items.Add(new ListViewItem(watcher.GetPage().Name) { Tag = watcher });
    }

    public bool IsBrowseRequested()
    {
        return browseRequested;
    }

    /// <summary>
    /// The address of the selected watch, or null when none is selected.
    /// </summary>
    public Uri GetSelectedUri()
    {
        ListViewItem item = itemsList.SelectedItem as ListViewItem;
        return item == null ? null : ((ForumWatcher)item.Tag).GetPage().URL;
    }

    private void browseButton_Click(object sender, EventArgs e)
    {
        browseRequested = true;
        DialogResult = DialogResult.OK;
    }
}
