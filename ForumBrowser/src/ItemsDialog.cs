using System;
using System.Drawing;
using System.Windows.Forms;
using ForumTypes.Forums;
using ForumTypes.ForumStructure;

/// <summary>
/// Adds a site or topic by its address to the watched forums and topics, which it lists. Browse
/// asks to pick from a board's tree, starting from the address typed or the selected watch; a
/// board index given to Add is browsed the same way.
/// </summary>
public sealed class ItemsDialog : Form
{
    private TextBox addressBox = new TextBox();
    private ListBox itemsList = new ListBox();
    private MonitoredItems monitoredItems;
    private bool browseRequested;

    public ItemsDialog()
    {
        addressBox.Location = new Point(12, 12);
        addressBox.Size = new Size(279, 20);
        Button addButton = new Button();
        addButton.Location = new Point(297, 10);
        addButton.Text = "Add";
        addButton.Click += new EventHandler(this.addButton_Click);
        AcceptButton = addButton;
        itemsList.Location = new Point(12, 40);
        itemsList.Size = new Size(360, 132);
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
        Controls.AddRange(new Control[] { addressBox, addButton, itemsList, browseButton, closeButton });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Watches";
    }

    public void SetMonitoredItems(MonitoredItems items)
    {
        monitoredItems = items;
        itemsList.Items.Clear();
        foreach (ForumWatcher watcher in items.GetList())
            itemsList.Items.Add(new ListViewItem(watcher.GetPage().Name) { Tag = watcher });
    }

    public bool IsBrowseRequested()
    {
        return browseRequested;
    }

    /// <summary>
    /// The address typed, or with nothing typed the address of the selected watch, or null.
    /// </summary>
    public Uri GetSelectedUri()
    {
        Uri typed;
        if (Uri.TryCreate(addressBox.Text, UriKind.Absolute, out typed))
            return typed;
        ListViewItem item = itemsList.SelectedItem as ListViewItem;
        return item == null ? null : ((ForumWatcher)item.Tag).GetPage().URL;
    }

    /// <summary>
    /// Reads the typed address as MainForm.AskToAddUrl does, within the same two-watch limit: a
    /// sub-forum or a topic is watched unless a watch of the same host, path and Reference exists;
    /// a board index is browsed.
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        // The caller checks the two-watch limit before the dialog opens; each Add keeps to it too.
        TrialLicenseManager license = new TrialLicenseManager();
        if (license.GetRegistrationStatus() != TrialLicenseManager.LicenseStatus.Registered && monitoredItems.GetList().Count >= 2)
        {
            MessageDialog limitDialog = new MessageDialog(StringResources.GetResourceString(-1017174634));
            limitDialog.Text = StringResources.GetResourceString(-1017173286);
            limitDialog.ShowDialog();
            return;
        }

        Uri uri;
        if (!Uri.TryCreate(addressBox.Text, UriKind.RelativeOrAbsolute, out uri))
            return;

        Forum forum = new Forum();
        forum.URL = uri;
        ForumWatcher watcher;
        if (!forum.GetForumStructure() || forum.ForumType.TypeOfPage == ForumType.IdentityType.Unknown)
        {
            MessageBox.Show(ErrorMessages.GetMessage(forum.LastError), "PelleTor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        if (forum.ForumType.TypeOfPage == ForumType.IdentityType.Forum)
        {
            browseButton_Click(sender, e);
            return;
        }
        if (forum.ForumType.TypeOfPage == ForumType.IdentityType.SubForum)
            watcher = new ForumWatcher(forum);
        else
            watcher = new ForumWatcher(forum.ForumThreads[0]);

        foreach (ForumWatcher other in monitoredItems.GetList())
            if (other.GetPage().URL.Host == watcher.GetPage().URL.Host && other.GetPage().URL.AbsolutePath == watcher.GetPage().URL.AbsolutePath &&
                other.GetPage().Reference == watcher.GetPage().Reference)
                return;

        monitoredItems.GetList().Add(watcher);
        itemsList.Items.Add(new ListViewItem(watcher.GetPage().Name) { Tag = watcher });
        addressBox.Clear();
    }

    private void browseButton_Click(object sender, EventArgs e)
    {
        browseRequested = true;
        DialogResult = DialogResult.OK;
    }
}
