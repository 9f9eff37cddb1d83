using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ForumTypes;
using ForumStructure = ForumTypes.ForumStructure;
using ForumBrowser;

/// <summary>
/// A form that lets the user select which items should be monitored.
/// </summary>
public sealed partial class MonitoredItemSelection : Form
{
    // Contains some references and stuff.
    private Thread workThread;
    private ForumStructure.Forum prevForum;
    private ForumStructure.Forum forum;
    private TreeNode loadNode;
    private bool updateTree;
    private MonitoredItems monitoredItems;
    private Uri startAddr;

    /// <summary>
    /// Initializes a new instance of the MonitoredItemSelection class.
    /// </summary>
    public MonitoredItemSelection()
    {
        //
        // The InitializeComponent() call is required for Windows Forms designer support.
        //
        InitializeComponent();
        monitoredItems = new MonitoredItems();
    }

    /// <summary>
    /// Gets the browser's start page.
    /// </summary>
    private Uri GetStartUri()
    {
        return startAddr;
    }

    /// <summary>
    /// Sets the browser's start page.
    /// </summary>
    public void SetStartUri(Uri uri)
    {
        startAddr = uri;
    }

    /// <summary>
    /// Gets the monitored items.
    /// </summary>
    public MonitoredItems GetMonitoredItems()
    {
        return monitoredItems;
    }

    /// <summary>
    /// Sets the monitored items.
    /// </summary>
    public void SetMonitoredItems(MonitoredItems items)
    {
        monitoredItems = items;
    }

    /// <summary>
    /// Gets the structre of the forum, with the current one for updating.
    /// </summary>
    private void getstructure()
    {
        // Is the current forum different?
        if (prevForum != forum)
            this.updateTree = forum.GetForumStructure(prevForum);
        else
            // Nope. Return everything.
            this.updateTree = forum.GetForumStructure();
    }

    /// <summary>
    /// Starts reading the forum in the address box.
    /// </summary>
    private void button_Go_Click(object sender, EventArgs e)
    {
        openAddress();
    }

    /// <summary>
    /// Reads the structure of the forum at the entered address.
    /// </summary>
    private void openAddress()
    {
        if (urlComboBox_Addr.Text.Length > 0)
        {
            treeView_SubForums.Nodes.Clear();
            listView_Threads.Items.Clear();

            // A fresh Forum is passed to doForumAction, which stores it in forum too. getstructure
            // then sees prevForum == forum and reads the whole structure rather than updating.
            prevForum = new ForumStructure.Forum();

            // Make sure the address has its prefix.
            string prefix = StringResources.GetResourceString(-1017174607);
            // Addresses typed without the prefix get it added, so the Uri below can be built from
            // a bare host name.
            if (!urlComboBox_Addr.Text.StartsWith(prefix))
                urlComboBox_Addr.Text = prefix + urlComboBox_Addr.Text;

            try
            {
                // A malformed address throws here; the catch below leaves the dialog idle with
                // nothing started.
                prevForum.URL = new Uri(urlComboBox_Addr.Text);
                doForumAction(prevForum);

                // Wait until it's done.
                timer_CheckThread = new System.Windows.Forms.Timer();
                timer_CheckThread.Interval = 1000;
                timer_CheckThread.Tick += new EventHandler(checkthread);
                timer_CheckThread.Enabled = true;
            }
            catch
            {
                // Not a valid address, nothing to read.
            }
        }
    }

    /// <summary>
    /// Checks the thread to fill the tree with the forum's sub-forums.
    /// </summary>
    private void checkthread(object sender, EventArgs e)
    {
        // Finished parsing?
        if (this.workThread.IsAlive == false)
        {
            marqueeProgressBar.Animated = false;
            marqueeProgressBar.Visible = false;
            timer_CheckThread.Enabled = false;

            // updateTree is written by the worker and read only after IsAlive is false, so it
            // holds the result of the read just finished.
            if (this.updateTree)
            {
                // Got sub-forums?
                if (forum.SubForums != null)
                {
                    // Add to the tree.
                    foreach (ForumStructure.Forum f in forum.SubForums)
                    {
                        TreeNode node = new TreeNode(f.Name);
                        node.Tag = f;

                        // Add a sub-node
                        TreeNode sub = new TreeNode(string.Empty);
                        node.Nodes.Add(sub);

                        // Is this one monitored?
                        node.Checked = FindMonitoredItem(f) != null;

                        treeView_SubForums.Nodes.Add(node);
                    }
                }

                // Update the URL and icon. The icon is almost certainly cached, so refresh the bar.
                urlComboBox_Addr.Text = forum.URL.AbsoluteUri;
                urlComboBox_Addr.CurrentIcon = forum.FavIcon;
                urlComboBox_Addr.Refresh();

                Text = "Monitored Items for " + forum.Name;
            }
            else
                // Error!
                showParsingError();

            // Turn everything back on.
            treeView_SubForums.Enabled = true;
            listView_Threads.Enabled = true;
            button_Go.Enabled = true;
            button_Stop.Enabled = false;
        }
    }

    /// <summary>
    /// Finds a monitored item that matches the given page.
    /// </summary>
    /// <param name="f">Page to search for.</param>
    /// <returns>Null if not found, the monitored item instead.</returns>
    private ForumWatcher FindMonitoredItem(ForumStructure.ForumPage f)
    {
        ForumWatcher found = null;

        // Go through all monitored items.
        foreach (ForumWatcher m in monitoredItems.GetList())
        {
            // A match needs the same page type, host and Reference. The scheme and path are not
            // compared, so http and https copies of one page count as the same item.
            if (m.GetPage().GetType() == f.GetType() && m.GetPage().URL.Host == f.URL.Host && m.GetPage().Reference == f.Reference)
            {
                // Match!
                found = m;
                break;
            }
        }

        return found;
    }

    /// <summary>
    /// Displays an error box about parsing.
    /// </summary>
    private void showParsingError()
    {
        MessageBox.Show(ErrorMessages.GetMessage(forum.LastError), "Normeria Monitor Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Returns a forum's sub-forums when expanding.
    /// </summary>
    private void treeView_SubForums_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
        if (e.Node != null && e.Node.Nodes.Count > 0)
        {
            // If we've expanded, but the node isn't anything, we need to update and create the children.
            if (e.Node.Nodes[0].Text == string.Empty)
            {
                // We should be able to return everything without problems, it's all stored.
                ForumStructure.Forum f = e.Node.Tag as ForumStructure.Forum;

                // Got sub-forums?
                if (f != null && f.SubForums == null)
                {
                    loadNode = e.Node;
                    // Here forum becomes f while prevForum still holds the root, so getstructure
                    // calls the update overload with the root as context.
                    doForumAction(f);

                    // Start the update check thread.
                    timer_CheckThread = new System.Windows.Forms.Timer();
                    timer_CheckThread.Interval = 1000;
                    timer_CheckThread.Tick += new EventHandler(worker_Completed);
                    timer_CheckThread.Enabled = true;
                }
                else
                    // Nope, just traverse the tree.
                    buildSubTree(e.Node);
            }
        }
    }

    /// <summary>
    /// Updates the threads list.
    /// </summary>
    private void treeView_SubForums_AfterSelect(object sender, TreeViewEventArgs e)
    {
        if (e.Node != null)
        {
            // Get the forum node for this.
            ForumStructure.Forum f = e.Node.Tag as ForumStructure.Forum;

            // Got some thread info?
            if (f.ForumThreads == null)
            {
                // Grab the thread info.
                loadNode = e.Node;
                // A null ForumThreads means the threads were never fetched; once fetched, they
                // come from the cache on later selections.
                doForumAction(f);

                // Wait until it's done.
                timer_CheckThread = new System.Windows.Forms.Timer();
                timer_CheckThread.Interval = 1000;
                timer_CheckThread.Tick += new EventHandler(checkselectdone);
                timer_CheckThread.Enabled = true;
            }
            else
                // Cached.
                buildThreadTree(e.Node);
        }
    }

    /// <summary>
    /// Forks of a new work thread.
    /// </summary>
    private void doForumAction(ForumStructure.Forum forum)
    {
        // Only one work thread runs at a time. A request made while it is still running is dropped
        // without notice, so callers must not assume the read started.
        if (this.workThread == null || (this.workThread != null && this.workThread.ThreadState == ThreadState.Stopped))
        {
            // Setup the work job.
            this.forum = forum;
            this.workThread = new Thread(new ThreadStart(getstructure));
            // The worker runs in a single-threaded apartment; the forum reader may need one. Keep
            // this before Start, since the apartment cannot be set afterwards.
            this.workThread.SetApartmentState(ApartmentState.STA);

            // Kickstart the animation going.
            marqueeProgressBar.Value = -1;
            marqueeProgressBar.Visible = true;
            marqueeProgressBar.Animated = true;

            // Switch on the stop button.
            button_Go.Enabled = false;
            button_Stop.Enabled = true;
            treeView_SubForums.Enabled = false;
            listView_Threads.Enabled = false;

            // Get going.
            workThread.Start();
        }
    }

    /// <summary>
    /// Fills in the expanded node once parsing the forum structure has completed.
    /// </summary>
    private void worker_Completed(object sender, EventArgs e)
    {
        if (this.workThread.IsAlive == false)
        {
            marqueeProgressBar.Animated = false;
            marqueeProgressBar.Visible = false;

            timer_CheckThread.Enabled = false;

            if (this.updateTree)
            {
                // Update the tree.
                buildSubTree(this.loadNode);
                // Threads are rebuilt too, because a read for an expanded node also fills the
                // thread list of that forum.
                buildThreadTree(this.loadNode);
            }
            else
            {
                // Error! The placeholder child stays, so expanding the node again retries.
                showParsingError();
            }

            // loadNode is cleared so a later poll cannot rebuild a stale node.
            this.loadNode = null;

            treeView_SubForums.Enabled = true;
            listView_Threads.Enabled = true;
            button_Go.Enabled = true;
            button_Stop.Enabled = false;
        }
    }

    /// <summary>
    /// Fills in the selected node once parsing the forum structure has completed.
    /// </summary>
    private void checkselectdone(object sender, EventArgs e)
    {
        if (this.workThread.IsAlive == false)
        {
            marqueeProgressBar.Animated = false;
            marqueeProgressBar.Visible = false;
            timer_CheckThread.Enabled = false;

            if (this.updateTree)
            {
                buildSubTree(this.loadNode);
                buildThreadTree(this.loadNode);

                this.loadNode = null;
            }
            else
            {
                // Error!
                showParsingError();
                // Clearing the selection after a failed read lets the user pick the same node
                // again to retry; AfterSelect fires only when the selection changes.
                treeView_SubForums.SelectedNode = null;
            }

            treeView_SubForums.Enabled = true;
            listView_Threads.Enabled = true;
            button_Go.Enabled = true;
            button_Stop.Enabled = false;
        }
    }

    /// <summary>
    /// Builds the sub-tree for a given forum.
    /// </summary>
    private void buildSubTree(TreeNode node)
    {
        // Don't build it again,
        if (node.Nodes.Count > 0)
            node.Nodes.Clear();

        // Get the forum node for this.
        ForumStructure.Forum f = node.Tag as ForumStructure.Forum;
        
        // Got sub-forums?
        if (f.SubForums != null)
        {
            // Add to the tree.
            foreach (ForumStructure.Forum i in f.SubForums)
            {
                TreeNode n = new TreeNode(i.Name);
                n.Tag = i;

                // Add a sub-node
                TreeNode sub = new TreeNode(string.Empty);
                n.Nodes.Add(sub);

                // Update the state.
                n.Checked = FindMonitoredItem(i) != null;

                // Add to the tree.
                node.Nodes.Add(n);
            }
        }
    }

    /// <summary>
    /// Builds the thread-tree for a given forum.
    /// </summary>
    private void buildThreadTree(TreeNode node)
    {
        // Get the forum node for this.
        ForumStructure.Forum f = node.Tag as ForumStructure.Forum;

        // Unregister the item checked event.
        TreeView tv = this.treeView_SubForums;
        // Handlers are detached while items are filled. Setting Checked would otherwise raise the
        // check events and add every monitored thread a second time, which also counts against the
        // two-item limit.
        tv.AfterCheck -= treeView_SubForums_AfterCheck;
        
        // Go on.
        listView_Threads.ItemChecked -= listView_Threads_ItemChecked;
        // The item list is cleared with the handler detached, so removing checked items does not
        // unmonitor them.
        listView_Threads.Items.Clear();

        // Got forum threads?
        if (f.ForumThreads != null)
        {
            // Add to the list.
            foreach (ForumStructure.ForumThread thread in f.ForumThreads)
            {
                ListViewItem item = new ListViewItem(thread.Name);
                item.Tag = thread;
                item.Checked = FindMonitoredItem(thread) != null;
                listView_Threads.Items.Add(item);
            }
        }

        // Reattach only after filling, so only the user's own ticks change monitoredItems.
        tv.AfterCheck += treeView_SubForums_AfterCheck;
        listView_Threads.ItemChecked += listView_Threads_ItemChecked;
    }

    /// <summary>
    /// Checks and unchecks a sub-forum for monitoring.
    /// </summary>
    private void treeView_SubForums_AfterCheck(object sender, TreeViewEventArgs e)
    {
        // Got a node?
        if (e.Node != null)
        {
            monitorNode(e.Node);
        }
    }

    /// <summary>
    /// Checks and unchecks a thread for monitoring.
    /// </summary>
    private void listView_Threads_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // Got a node?
        if (e.Item != null)
        {
            monitorNode(e.Item);
        }
    }

    /// <summary>
    /// Monitors a tree node (used when the user checks a node).
    /// </summary>
    private void monitorNode(TreeNode node)
    {
        // Check if we've got a slot
        TrialLicenseManager license = new TrialLicenseManager();
        // The limit applies only when ticking. Unticking is always allowed. With two items
        // watched, an unregistered copy refuses a third and reverts the tick.
        if (license.GetRegistrationStatus() != TrialLicenseManager.LicenseStatus.Registered && monitoredItems.GetList().Count >= 2 && node.Checked == true)
        {
            // If the user's trying to exceed 2 items, give them a little notice about upgrading, then uncheck the item.
            MessageDialog upgrade = new MessageDialog(StringResources.GetResourceString(-1017174634));
            upgrade.Text = StringResources.GetResourceString(-1017173286);
            upgrade.ShowDialog();

            // Unticking here raises AfterCheck again. That call takes the removal path, finds no
            // matching item and changes nothing.
            node.Checked = false;
        }
        else
        {
            // If there are slots, everyone's happy!
            ForumWatcher item = new ForumWatcher(node.Tag as ForumStructure.ForumPage);
            // node.Checked decides between adding and removing the page in Tag.
            monitorNode(item, node.Checked);
        }
    }

    /// <summary>
    /// Monitors a list item.
    /// </summary>
    private void monitorNode(ListViewItem item)
    {
        // Check if we've got a slot
        TrialLicenseManager license = new TrialLicenseManager();
        if (license.GetRegistrationStatus() != TrialLicenseManager.LicenseStatus.Registered && monitoredItems.GetList().Count >= 2 && item.Checked == true)
        {
            // If the user's trying to exceed 2 items, give them a little notice about upgrading, then uncheck the item.
            MessageDialog upgrade = new MessageDialog(StringResources.GetResourceString(-1017174634));
            upgrade.Text = StringResources.GetResourceString(-1017173286);
            upgrade.ShowDialog();

            // As with tree nodes, this raises ItemChecked again. The removal path finds nothing to
            // remove.
            item.Checked = false;
        }

        else
        {
            // If there are slots, everyone's happy!
            ForumWatcher mit = new ForumWatcher(item.Tag as ForumStructure.ForumPage);
            monitorNode(mit, item.Checked);
        }
    }

    /// <summary>
    /// Monitors a specific item.
    /// </summary>
    private void monitorNode(ForumWatcher item, bool Checked)
    {
        if (Checked)
        {
            // Add the item.
            this.monitoredItems.GetList().Add(item);
        }
        else
        {
            // Remove it!
            ForumWatcher i = FindMonitoredItem(item.GetPage());

            // Removal goes by page identity from FindMonitoredItem, not by reference, since the
            // watcher passed in is newly created. The removed watcher is stopped, as a deleted
            // watch is.
            if (i != null)
            {
                monitoredItems.GetList().Remove(i);
                i.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the user's changes.
    /// </summary>
    private void button_OK_Click(object sender, EventArgs e)
    {
        // Return the monitored items and close.
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Opens the selected url in the user's default browser.
    /// </summary>
    private void viewInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ForumStructure.ForumPage item = null;
        // The menu is hidden first so it is not left open while the browser starts.
        this.contextMenuStrip1.Hide();

        if (this.contextMenuStrip1.SourceControl is TreeView)
        {
            // SelectedNode is the node under the right click, set in the MouseDown handler.
            item = this.treeView_SubForums.SelectedNode.Tag as ForumStructure.Forum;
        }
        else if (this.contextMenuStrip1.SourceControl is ListView)
        {
            // The Opening handler enables this item only when exactly one thread is selected, so
            // index 0 exists.
            item = this.listView_Threads.SelectedItems[0].Tag as ForumStructure.ForumThread;
        }

        if (item != null && item.URL.AbsoluteUri.Length > 0)
        {
            new BrowserDetection().OpenInDefaultBrowser(item.URL);
        }
    }

    /// <summary>
    /// Monitors or unmonitors the selected item.
    /// </summary>
    private void checkedToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (this.contextMenuStrip1.SourceControl is TreeView)
        {
            TreeNode node = this.treeView_SubForums.SelectedNode;
            // Setting Checked raises AfterCheck, which applies the licence limit and updates
            // monitoredItems.
            node.Checked = this.checkedToolStripMenuItem.Checked;
        }
        else if (this.contextMenuStrip1.SourceControl is ListView)
        {
            this.listView_Threads.SelectedItems[0].Checked = this.checkedToolStripMenuItem.Checked;
        }
    }

    /// <summary>
    /// Updates the state of the toolstrip items, if needed.
    /// </summary>
    private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
    {
        ContextMenuStrip c = sender as ContextMenuStrip;

        // Turn off all controls.
        this.viewInBrowserToolStripMenuItem.Enabled = false;
        // Both items start disabled and are enabled only when there is a target under the menu.
        this.checkedToolStripMenuItem.Enabled = false;

        // Update if needed.
        if (c != null)
        {
            if (c.SourceControl is TreeView)
            {
                if (this.treeView_SubForums.SelectedNode != null)
                {
                    this.viewInBrowserToolStripMenuItem.Enabled = true;
                    this.checkedToolStripMenuItem.Enabled = true;
                    this.checkedToolStripMenuItem.Checked = this.treeView_SubForums.SelectedNode.Checked;
                }
            }
            else if (c.SourceControl is ListView)
            {
                // Both commands act on a single thread, so a multiple selection leaves them
                // disabled.
                if (this.listView_Threads.SelectedItems.Count == 1 && this.listView_Threads.SelectedItems[0] != null)
                {
                    this.viewInBrowserToolStripMenuItem.Enabled = true;
                    this.checkedToolStripMenuItem.Enabled = true;
                    this.checkedToolStripMenuItem.Checked = this.listView_Threads.SelectedItems[0].Checked;
                }
            }
        }
    }

    /// <summary>
    /// Selects the node under the mouse on a right click.
    /// </summary>
    private void treeView_SubForums_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            // GetNodeAt returns null over empty space, which clears the selection and leaves the
            // menu items disabled.
            this.treeView_SubForums.SelectedNode = this.treeView_SubForums.GetNodeAt(e.Location);
        }
    }

    /// <summary>
    /// Does things to the form when opening.
    /// </summary>
    private void MonitoredItemSelection_Load(object sender, EventArgs e)
    {
        this.urlComboBox_Addr.MaxDropDownItems = 10;

        // Show the default icon in the address bar.
        this.urlComboBox_Addr.CurrentIcon = AppResources.GetFormErrorIcon();

        // Setup the homepage and the history.
        this.urlComboBox_Addr.Items.Clear();

        // The history may be null on first use; the close handler creates it.
        if (Settings.GetInstance().UrlHistory() != null)
        {
            foreach (DralaTia.URLComboItem item in Settings.GetInstance().UrlHistory())
                this.urlComboBox_Addr.Items.Add(item);
        }

        if (GetStartUri() != null)
        {
            this.urlComboBox_Addr.Text = GetStartUri().AbsoluteUri;
            // A start page given via SetStartUri is opened at once, as if Go had been pressed.
            button_Go_Click(null, null);
        }
    }

    /// <summary>
    /// Treats the enter key for the combobox.
    /// </summary>
    private void urlComboBox_Addr_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            // Enter is ignored while a read is in progress, because Go is disabled then.
            if (this.button_Go.Enabled == true)
            {
                this.button_Go.Focus();
                button_Go_Click(sender, null);
            }

            // Marking Enter handled stops it reaching the form's default handling.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Stores the address history when the form closes.
    /// </summary>
    private void MonitoredItemSelection_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Wipe the URLs.
        if (Settings.GetInstance().UrlHistory() == null)
            Settings.GetInstance().UrlHistory(new List<DralaTia.URLComboItem>());
        else
            Settings.GetInstance().UrlHistory().Clear();

        // Stick them back in.
        foreach (object i in this.urlComboBox_Addr.Items)
            Settings.GetInstance().UrlHistory().Add((DralaTia.URLComboItem)i);
    }
}
