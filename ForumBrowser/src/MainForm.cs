using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using DralaTia;
using ForumTypes;
using ForumTypes.ForumStructure;
using ForumBrowser;

/// <summary>
/// The Main Form for Normeria.
/// </summary>
public sealed partial class MainForm : Form
{
  #region Private Variables

  /// <summary>
  /// A Queue containing alerts scheduled to be shown.
  /// </summary>
  private Queue<QueuedAlert> alertQueue = new Queue<QueuedAlert>();

  /// <summary>
  /// The MonitoredItems that this Form controls.
  /// </summary>
  private MonitoredItems monitoredItems = new MonitoredItems();

  /// <summary>
  /// True if the Form is really closing, false otherwise.
  /// </summary>
  private bool mi_ReallyClosing = false;

  /// <summary>
  /// True while the Windows session is locked; no alerts are shown then.
  /// </summary>
  private bool mi_SessionLocked = false;

  /// <summary>
  /// Mutex used for checking for multiple instances of Normeria.
  /// </summary>
  private static System.Threading.Mutex staticMutex = null;

  /// <summary>
  /// True while a check for updates is in progress.
  /// </summary>
  private bool mi_Updating = false;

  #endregion
  #region MainForm Constructor

  /// <summary>
  /// The Constructor for MainForm.
  /// </summary>
  /// <param name="minimized">True if Normeria should start minimized, false if it should open.</param>
  /// <param name="param">URL given as a parameter</param>
  public MainForm(bool minimized, string param)
  {
    this.InitializeComponent();
    this.UpdateLicenseState();
    this.notifyIconSys.Icon = new Icon(this.Icon, 16, 16);

    // A minimized start hides the form, so only the tray icon is visible.
    if (minimized)        // Startminimized parameter found in command line
    {
      this.WindowState = FormWindowState.Minimized;
      this.Visible = false;
      this.ShowInTaskbar = false;
    }

    // Create an IPC server channel, so we can listen for connections from new instances.
    System.Collections.IDictionary channelProperties = new Hashtable();
    // A fixed port name lets a second instance reach this one through RemoteComms.
    channelProperties["portName"] = StringResources.GetResourceString(-1017171382);
    // With this setting the channel does not demand exclusive use of the pipe name.
    channelProperties["exclusiveAddressUse"] = "false";
    IpcServerChannel channel = new IpcServerChannel(channelProperties, null, null);
    ChannelServices.RegisterChannel(channel, true);

    // Register the remote interface, so a new Normeria instance can ask this one to open the url it was given.
    RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteComms), "RemoteComms", WellKnownObjectMode.Singleton);

    // React on new sites added remotely.
    RemoteComms.NewSiteAdded += new RemoteComms.NewSite(this.RemoteComms_NewSiteAdded);

    Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(this.onSessionSwitch);

    // Load Settings
    Settings.GetInstance().Load(StringResources.GetResourceString(-1017171207));
    this.monitoredItems.LoadFromFile(StringResources.GetResourceString(-1017171220));

    // Register for the watcher events.
    foreach (ForumWatcher watcher in this.monitoredItems.GetList())
    {
      watcher.AddThreadFound(new ForumWatcher.ThreadFoundHandler(this.OnThreadFound));
      watcher.AddStateChanged(new ForumWatcher.StateChangedHandler(this.OnWatcherStateChanged));
      watcher.AddLinkAdded(new ForumWatcher.LinkAddedHandler(this.OnLinkAdded));
    }

    if (param.Length > 0)
    {
      // A URL given on the command line is added once the watchers are loaded, so the duplicate
      // and limit checks see them.
      this.AskToAddUrl(param, true);
    }
  }

  /// <summary>
  /// Stores the Mutex used for checking for multiple instances of Normeria.
  /// </summary>
  /// <param name="mutex">The Mutex.</param>
  public void SetMutex(System.Threading.Mutex mutex)
  {
    staticMutex = mutex;
  }

  #endregion
  #region MainForm Events

  /// <summary>
  /// Event Handler for the MainForm Load event.
  /// </summary>
  /// <param name="sender">The object that fired the event</param>
  /// <param name="e">The events associated with loading MainForm.</param>
  private void onLoad(object sender, System.EventArgs e)
  {
    // Set the column sorter
    lvWatches.ListViewItemSorter = new ListViewColumnSorter();
    // A proxy is used only when this setting is false; otherwise the proxy is cleared.
    NetAccess.Instance.Proxy = (Settings.GetInstance().NoProxy() ? null :
            new System.Net.WebProxy(Settings.GetInstance().ProxyHost(), Settings.GetInstance().ProxyPort()));

    // Start the alert timer.
    if (Settings.GetInstance().AlertSeconds() > 0)
    {
      // Without this, the timer stays disabled at startup and queued alerts are never shown.
      this.checkInvokeTimer.Interval = Settings.GetInstance().AlertSeconds() * 1000;
      this.checkInvokeTimer.Enabled = true;
    }

    this.RebuildFolderTree();

    // set focus to the first folder
    this.tvFolders.SelectedNode = this.tvFolders.Nodes[0];

    // UpdateWatchFolder needs a selected node, which is why the selection is set just before it.
    this.UpdateWatchFolder();
  }

  /// <summary>
  /// When a parameter was passed to Normeria while running, the new instance will notify
  /// its main instance about the new url via a delegate call.
  /// </summary>
  private void RemoteComms_NewSiteAdded(object sender, NewSiteEventArgs e)
  {
    // Remoting calls arrive on a channel thread, so the work is marshalled to the UI thread.
    // Invoke blocks the calling instance until the dialog closes.
    this.Invoke(new StatusAction(this.AskToAddUrl), new object[] { e.NewSiteName, true });
  }

  /// <summary>
  /// Called when the state of a watched item has changed.
  /// </summary>
  private void OnWatcherStateChanged(object sender, NotificationEventArgs e)
  {
    ForumWatcher watcher = sender as ForumWatcher;

    if (this.lvWatches == null)
      return;

    // Events that arrive before the handle exists are dropped, because Invoke would throw without
    // a handle.
    if (this.lvWatches.IsHandleCreated)
    {
      if (lvWatches.InvokeRequired)
      {
        // Watchers report from their own threads; list items may only be changed on the UI thread.
        lvWatches.Invoke(new ItemAction(this.UpdateItemState), new object[] { watcher });
        return;
      }
      this.UpdateItemState(watcher);
    }
  }

  /// <summary>
  /// Called when a watched item has found a new thread or post.
  /// </summary>
  private void OnThreadFound(object sender, StatusEventArgs e)
  {
    ForumWatcher watcher = sender as ForumWatcher;

    if (!this.IsHandleCreated)
      return;

    if (this.InvokeRequired)
    {
      // The queue is touched only on the UI thread, so neither the enqueue here nor the dequeue in
      // the timer needs a lock.
      this.Invoke(new ItemIntAction(this.EnqueueThreadAlert), new object[] { watcher, e.GetIndex() });
      return;
    }
    this.EnqueueThreadAlert(watcher, e.GetIndex());
  }

  /// <summary>
  /// Called when a watched item has collected a new link.
  /// </summary>
  private void OnLinkAdded(object sender, ItemSelectedEventArgs e)
  {
    ForumWatcher watcher = sender as ForumWatcher;

    if (!this.IsHandleCreated)
      return;

    if (this.InvokeRequired)
    {
      this.Invoke(new ItemLinkAction(this.AddLinkToLog), new object[] { watcher, e.GetItem() });
      return;
    }
    this.AddLinkToLog(watcher, e.GetItem());
  }

  /// <summary>
  /// The event handler for the Normeria ToolStrip New Site event. This asks for adding a
  /// new site to the alert.
  /// </summary>
  private void onAddSite(object sender, System.EventArgs e)
  {
    TrialLicenseManager license = new TrialLicenseManager();
    // Unregistered copies may hold at most two watches; the same check guards AskToAddUrl.
    if (license.GetRegistrationStatus() != TrialLicenseManager.LicenseStatus.Registered &&
        this.monitoredItems.GetList().Count >= 2)
    {
      MessageDialog limitDialog = new MessageDialog(StringResources.GetResourceString(-1017174634));
      limitDialog.Text = StringResources.GetResourceString(-1017173286);
      limitDialog.ShowDialog();
      return;
    }

    ItemsDialog itemsDialog = new ItemsDialog();
    itemsDialog.SetMonitoredItems(this.monitoredItems);
    itemsDialog.ShowDialog();
    if (itemsDialog.IsBrowseRequested())
    {
      this.ShowAddDialog(itemsDialog.GetSelectedUri());
      return;
    }

    foreach (ForumWatcher watcher in this.monitoredItems.GetList())
    {
      // Removing before adding keeps a handler attached only once, even if the dialog kept or
      // re-created watchers that were already wired.
      watcher.RemoveThreadFound(new ForumWatcher.ThreadFoundHandler(this.OnThreadFound));
      watcher.AddThreadFound(new ForumWatcher.ThreadFoundHandler(this.OnThreadFound));
      watcher.RemoveStateChanged(new ForumWatcher.StateChangedHandler(this.OnWatcherStateChanged));
      watcher.AddStateChanged(new ForumWatcher.StateChangedHandler(this.OnWatcherStateChanged));
      watcher.RemoveLinkAdded(new ForumWatcher.LinkAddedHandler(this.OnLinkAdded));
      watcher.AddLinkAdded(new ForumWatcher.LinkAddedHandler(this.OnLinkAdded));
      // This starts or stops each watcher to match its stored status after the dialog may have
      // changed it.
      watcher.SetActive(watcher.GetStatus() != ForumWatcher.Status.Stopped);
    }

    this.RebuildFolderTree();
    this.UpdateWatchFolder();
  }

  /// <summary>
  /// The event handler for the Normeria ToolStrip New Topic event. This asks for adding a
  /// new topic to the alert.
  /// </summary>
  private void onAddTopic(object sender, System.EventArgs e)
  {
    this.ShowAddDialog(null);
  }

  /// <summary>
  /// The event handler for the Normeria ToolStrip Settings event. This displays the settings
  /// dialog, allows the user to change settings and applies them.
  /// </summary>
  private void onOpenSettings(object sender, System.EventArgs e)
  {
    SettingsForm sF = new SettingsForm();
    if (sF.ShowDialog() != DialogResult.OK)
      return;

    // Start with Windows, if requested.
    if (Settings.GetInstance().StartWithWindows())
      this.CreateStartupShortcut();
    else
      System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Startup) + StringResources.GetResourceString(-1017171118));

    NetAccess.Instance.Proxy = (Settings.GetInstance().NoProxy() ? null :
              new System.Net.WebProxy(Settings.GetInstance().ProxyHost(), Settings.GetInstance().ProxyPort()));

    // If the refresh span has been changed, make sure that the timer is effected accordingly.
    if (Settings.GetInstance().AlertSeconds() > 0)
    {
      // This interval is 1600 ms longer than the one set in onLoad. With a value of 5, onLoad
      // gives 5000 ms and this gives 6600 ms.
      this.checkInvokeTimer.Interval = 1600 + (Settings.GetInstance().AlertSeconds() * 1000);
      this.checkInvokeTimer.Enabled = true;
    }
    else
    {
      this.checkInvokeTimer.Enabled = false;
      this.alertQueue.Clear();
    }

    BrowserRegistration registration = new BrowserRegistration();
    registration.SetInstallDirectory(Application.StartupPath);
    if (Settings.GetInstance().InternetExplorerIntegration())
      registration.ApplyBrowserIntegration(BrowserDetection.Browser.InternetExplorer, BrowserRegistration.IntegrationOptions.Enable);
    else
      registration.ApplyBrowserIntegration(BrowserDetection.Browser.InternetExplorer, BrowserRegistration.IntegrationOptions.Disable);

    if (Settings.GetInstance().FirefoxIntegration())
    {
      registration.ApplyBrowserIntegration(BrowserDetection.Browser.Firefox, BrowserRegistration.IntegrationOptions.Enable);
      return;
    }
    registration.ApplyBrowserIntegration(BrowserDetection.Browser.Firefox, BrowserRegistration.IntegrationOptions.Disable);
  }

  /// <summary>
  /// The event handler for the Normeria About event. This displays the about box.
  /// </summary>
  private void onVersion(object sender, System.EventArgs e)
  {
    AboutDialog about = new AboutDialog();
    about.ShowDialog();
    this.UpdateLicenseState();
  }

  /// <summary>
  /// The event handler for the Normeria Clear Alert event. All queued alerts are dropped.
  /// </summary>
  private void onClearAlert(object sender, System.EventArgs e)
  {
    this.alertQueue.Clear();
  }

  /// <summary>
  /// The event handler for the Normeria Quit event. The Mainform is closed.
  /// </summary>
  private void onQuit(object sender, System.EventArgs e)
  {
    this.mi_ReallyClosing = true;
    this.Close();
  }

  /// <summary>
  /// The event handler for the Normeria Check For Update event.
  /// </summary>
  private void onCheckForUpdate(object sender, System.EventArgs e)
  {
    this.CheckForUpdate(true, false);
  }

  /// <summary>
  /// The event handler for the Normeria MainForm Closing event. If the form shouldn't really
  /// close, it is closed to the notification area instead.
  /// </summary>
  private void onClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
  {
    // When this setting is off, closing the window always ends the program instead of hiding it to
    // the tray.
    if (!Settings.GetInstance().CloseToTray())
      this.mi_ReallyClosing = true;

    // Shutdown, Task Manager and Application.Exit always close for real, even when the tray
    // behaviour is on.
    if (!this.mi_ReallyClosing &&
        e.CloseReason != CloseReason.TaskManagerClosing &&
        e.CloseReason != CloseReason.WindowsShutDown &&
        e.CloseReason != CloseReason.ApplicationExitCall)
    {
      this.Hide();
      e.Cancel = true;
      this.ShowInTaskbar = false;
      return;
    }

    // Save errors are swallowed so shutdown can never be blocked; the finally block still unhooks
    // the static SessionSwitch event, which would otherwise keep the form alive.
    try
    {
      Settings.GetInstance().Save(StringResources.GetResourceString(-1017171207));
      this.monitoredItems.SaveToFile(StringResources.GetResourceString(-1017171220));
    }
    catch
    {
    }
    finally
    {
      Microsoft.Win32.SystemEvents.SessionSwitch -= new Microsoft.Win32.SessionSwitchEventHandler(this.onSessionSwitch);
      // Only the first registered channel is unregistered, which here is the IPC server channel
      // registered in the constructor.
      if (ChannelServices.RegisteredChannels != null && ChannelServices.RegisteredChannels.Length > 0)
        ChannelServices.UnregisterChannel(ChannelServices.RegisteredChannels[0]); // <-- remoting channel cleanup
    }
  }

  /// <summary>
  /// Called when the form is shown for the first time. Shows the welcome dialog on the
  /// first start and checks for updates if wanted.
  /// </summary>
  private void onShown(object sender, System.EventArgs e)
  {
    if ((Settings.GetInstance().StartupFlags() & Settings.SettingFlags.StartingUpForTheFirstTime) == Settings.SettingFlags.StartingUpForTheFirstTime)
    {
      IE6Detected welcome = new IE6Detected();
      welcome.ShowDialog();
      Settings settings = Settings.GetInstance();
      // XOR clears the flag only because the check above proved it was set.
      settings.StartupFlags(settings.StartupFlags() ^ Settings.SettingFlags.StartingUpForTheFirstTime);
    }

    if (Settings.GetInstance().CheckForUpdatesOnStart())
      this.CheckForUpdate(false, true);
  }

  /// <summary>
  /// Called when the Windows session is locked or unlocked.
  /// </summary>
  private void onSessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
  {
    if (e.Reason == Microsoft.Win32.SessionSwitchReason.SessionLock)
    {
      this.mi_SessionLocked = true;
      return;
    }
    if (e.Reason == Microsoft.Win32.SessionSwitchReason.SessionUnlock)
      this.mi_SessionLocked = false;
  }

  /// <summary>
  /// The event handler for the Normeria watches Browse event. Opens the selected watch.
  /// </summary>
  private void onBrowse(object sender, System.EventArgs e)
  {
    this.BrowseSelected();
  }

  /// <summary>
  /// The event handler for the toolbar Start button.
  /// </summary>
  private void onToolStart(object sender, System.EventArgs e)
  {
    this.onStartWatch(sender, e);
  }

  /// <summary>
  /// The event handler for the toolbar Stop button.
  /// </summary>
  private void onToolStop(object sender, System.EventArgs e)
  {
    this.onStopWatch(sender, e);
  }

  /// <summary>
  /// The event handler for the toolbar Delete button.
  /// </summary>
  private void onToolDelete(object sender, System.EventArgs e)
  {
    this.onDeleteWatch(sender, e);
  }

  /// <summary>
  /// The event handler for the folder tree. Fills the list with the watches of the selected folder.
  /// </summary>
  private void onFolderChanged(object sender, System.Windows.Forms.TreeViewEventArgs e)
  {
    this.UpdateWatchFolder();
  }

  /// <summary>
  /// The event handler for the Normeria watches Column Clicked event. Sort the
  /// current selected folder by the column clicked.
  /// </summary>
  private void onWatchesColumnClicked(object sender, System.Windows.Forms.ColumnClickEventArgs e)
  {
    ListViewColumnSorter sorter = (ListViewColumnSorter)this.lvWatches.ListViewItemSorter;

    int clickedColumn = e.Column;

    if (clickedColumn == sorter.GetColumn())
    {
      if (sorter.GetOrder() == SortOrder.Ascending)
        sorter.SetOrder(SortOrder.Descending);
      else
        sorter.SetOrder(SortOrder.Ascending);
    }
    else
    {
      sorter.SetColumn(e.Column);
      sorter.SetOrder(SortOrder.Ascending);
    }

    lvWatches.Sort();
  }

  /// <summary>
  /// The event handler for the Normeria watches Key Down event. Enter opens the selected watch.
  /// </summary>
  private void onWatchesKeydown(object sender, System.Windows.Forms.KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
      this.BrowseSelected();
  }

  /// <summary>
  /// The event handler for the Normeria watches Selected Changed event. Sets the
  /// state of the current selection.
  /// </summary>
  private void onWatchesSelChanged(object sender, System.EventArgs e)
  {
    // MultiSelect is off, so there is at most one selected item.
    if (lvWatches.SelectedItems.Count > 0)
    {
      this.SetMenuEnabled(true);
      ForumWatcher selItem = lvWatches.SelectedItems[0].Tag as ForumWatcher;
      this.UpdateStatistics(selItem);
      this.UpdateChangeLog(selItem);
      return;
    }

    this.SetMenuEnabled(false);
    this.UpdateStatistics(null);
    this.cl_Log.Items.Clear();
  }

  /// <summary>
  /// The event handler for the refresh timer. Refreshes the
  /// info about the current selected item.
  /// </summary>
  private void onRefreshTick(object sender, System.EventArgs e)
  {
    if (lvWatches.SelectedItems.Count > 0)
    {
      ForumWatcher selItem = lvWatches.SelectedItems[0].Tag as ForumWatcher;
      this.UpdateStatistics(selItem);
    }
  }

  /// <summary>
  /// The event handler for the NotifyIcon Double Click and Show events. Puts
  /// Normeria to focus by bringing it to the foreground.
  /// </summary>
  private void onOpenMenu(object sender, System.EventArgs e)
  {
    this.BringToForeground();
  }

  /// <summary>
  /// Called when a link in the changelog is clicked.
  /// </summary>
  private void onTabLogLinkClicked(object sender, Uri uri)
  {
    BrowserDetection bd = new BrowserDetection();
    bd.OpenInDefaultBrowser(uri);
  }

  /// <summary>
  /// The event handler for the green menu items and the toolbar button.
  /// </summary>
  private void onUndo(object sender, EventArgs e)
  {
    this.OpenProductPage();
  }

  /// <summary>
  /// Called when the Start item is pressed.
  /// </summary>
  private void onStartWatch(object sender, System.EventArgs e)
  {
    if (this.lvWatches.SelectedItems.Count == 1)
    {
      // Retrieve the watch associated with clicked item in ListView
      ForumWatcher watcher = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;

      // The Running and Stopped counts in nodes 1 and 2 are adjusted by hand here instead of
      // rebuilding the tree. That only stays right if the status check guards against a second
      // press.
      if (watcher.GetStatus() == ForumWatcher.Status.Stopped)
      {
        // Increase 'running' folder count and decrease 'stopped' folder count.
        FolderNodeInfo info = this.tvFolders.Nodes[1].Tag as FolderNodeInfo;
        info.SetCount(info.GetCount() + 1);
        this.tvFolders.Nodes[1].Text = info.GetString();
        info = this.tvFolders.Nodes[2].Tag as FolderNodeInfo;
        info.SetCount(info.GetCount() - 1);
        this.tvFolders.Nodes[2].Text = info.GetString();

        // Start the check
        watcher.SetActive(true);

        // Update the list view to have the correct state.
        this.lvWatches.SelectedItems[0].SubItems[3].Text = System.Enum.GetName(typeof(ForumWatcher.Status), watcher.GetStatus());
      }
    }
  }

  /// <summary>
  /// Called when the Stop item is pressed.
  /// </summary>
  private void onStopWatch(object sender, System.EventArgs e)
  {
    if (this.lvWatches.SelectedItems.Count == 1)
    {
      // Retrieve the watch associated with clicked item in ListView
      ForumWatcher watcher = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;

      // Increase 'stopped' folder count and decrease 'running' folder count.
      if (watcher.GetStatus() != ForumWatcher.Status.Stopped)
      {
        FolderNodeInfo info = this.tvFolders.Nodes[1].Tag as FolderNodeInfo;
        info.SetCount(info.GetCount() - 1);
        this.tvFolders.Nodes[1].Text = info.GetString();
        info = this.tvFolders.Nodes[2].Tag as FolderNodeInfo;
        info.SetCount(info.GetCount() + 1);
        this.tvFolders.Nodes[2].Text = info.GetString();

        // Stop the check
        watcher.SetActive(false);

        // Update the list view to have the correct state.
        this.lvWatches.SelectedItems[0].SubItems[3].Text = System.Enum.GetName(typeof(ForumWatcher.Status), watcher.GetStatus());
      }
    }
  }

  /// <summary>
  /// Called when the delete item is pressed.
  /// </summary>
  private void onDeleteWatch(object sender, System.EventArgs e)
  {
    if (this.lvWatches.SelectedItems.Count == 1)
    {
      // Retrieve the watch associated with clicked item in ListView
      ForumWatcher watcher = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;
      this.monitoredItems.GetList().Remove(watcher);
      watcher.SetActive(false);
      // Tag is cleared before the item is removed so the watcher is no longer referenced by the
      // list.
      this.lvWatches.SelectedItems[0].Tag = null;

      this.lvWatches.SelectedItems[0].Remove();

      // Update the Folders
      this.RebuildFolderTree();
      // Update the Watches
      this.UpdateWatchFolder();
    }
  }

  /// <summary>
  /// Called when the Rename menu item is pressed.
  /// </summary>
  private void onRename(object sender, System.EventArgs e)
  {
    if (this.lvWatches.SelectedItems.Count == 1)
    {
      // Retrieve the watch associated with clicked item in ListView
      ForumWatcher watcher = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;

      RenameDialog rename = new RenameDialog();
      rename.SetOldName(watcher.GetPage().Name);

      if (rename.ShowDialog() == DialogResult.OK)
      {
        watcher.GetPage().Name = rename.GetNewName();
        UpdateWatchFolder();
      }
    }
  }

  /// <summary>
  /// Called when the clear links menu item is pressed.
  /// </summary>
  private void onClearLinks(object sender, System.EventArgs e)
  {
    if (this.lvWatches.SelectedItems.Count == 1)
    {
      ForumWatcher watcher = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;
      watcher.ClearHyperlinks();
      this.cl_Log.Items.Clear();
    }
  }

  /// <summary>
  /// Called when the interval menu item is pressed.
  /// </summary>
  private void onInterval(object sender, System.EventArgs e)
  {
    if (this.lvWatches.SelectedItems.Count != 1)
      return;
    // Retrieve the watch associated with clicked item in ListView
    ForumWatcher item = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;

    RangeDialog intervalForm = new RangeDialog();

    intervalForm.SetMinutes(item.GetInterval().Minutes);
    intervalForm.SetSeconds(item.GetInterval().Seconds);
    // Only minutes and seconds are edited, so any hours in an interval are lost on save.
    if (intervalForm.ShowDialog() == DialogResult.OK)
      item.SetInterval(new TimeSpan(0, intervalForm.GetMinutes(), intervalForm.GetSeconds()));
  }

  /// <summary>
  /// Shows the queued alert, if any, every time the alert timer ticks.
  /// </summary>
  private void onCheckTimerTick(object sender, System.EventArgs e)
  {
    // The timer is stopped first so a tick cannot fire again while a popup is shown. If the
    // setting is 0, the timer stays off.
    this.checkInvokeTimer.Enabled = false;

    if (Settings.GetInstance().AlertSeconds() > 0)
    {
      // While the session is locked, alerts stay queued rather than being dropped and are shown
      // one per tick after unlock.
      if (!this.mi_SessionLocked)
      {
        if (this.alertQueue.Count > 0)
        {
          QueuedAlert alert = alertQueue.Dequeue();
          if (alert != null)
            this.ShowAlert(alert);
        }
      }

      // The timer is re-armed with the popup time plus 1600 ms, so each alert stays visible for
      // its full time before the next one is dequeued. With a value of 3, popups last 3000 ms and
      // ticks come every 4600 ms.
      this.checkInvokeTimer.Interval = 1600 + (Settings.GetInstance().AlertSeconds() * 1000);
      this.checkInvokeTimer.Enabled = true;
    }
  }

  #endregion

  #region Private Functions

  /// <summary>
  /// Shows or hides the trial information depending on the registration state.
  /// </summary>
  private void UpdateLicenseState()
  {
    TrialLicenseManager license = new TrialLicenseManager();
    switch (license.GetRegistrationStatus())
    {
      case TrialLicenseManager.LicenseStatus.Registered:
        this.Text = "PelleTor";
        this.notifyIconSys.Text = "PelleTor";
        this.tsmi_ns_Copy.Visible = false;
        this.mi_Undo.Visible = false;
        this.mi_Help_Seperator1.Visible = false;
        this.tsb_ClearAlert.Visible = false;
        return;

      case TrialLicenseManager.LicenseStatus.Trial:
        string title = string.Format(StringResources.GetResourceString(-1017171243), license.GetTrialDays());
        this.Text = title;
        this.notifyIconSys.Text = title;
        this.tsmi_ns_Copy.Visible = true;
        this.mi_Undo.Visible = true;
        this.mi_Help_Seperator1.Visible = true;
        this.tsb_ClearAlert.Visible = true;
        return;

      default:
        return;
    }
  }

  /// <summary>
  /// Brings Normeria to the foreground.
  /// </summary>
  private void BringToForeground()
  {
    this.Show();
    this.ShowInTaskbar = true;
    if (this.WindowState == FormWindowState.Minimized)
      this.WindowState = FormWindowState.Normal;
    // Toggling TopMost pulls the window in front of others without leaving it always on top.
    this.TopMost = true; // always bring normeria to the foreground
    this.TopMost = false;
  }

  /// <summary>
  /// Updates the state column of the list item that belongs to the given watch.
  /// </summary>
  /// <param name="watcher">The watch whose state has changed.</param>
  private void UpdateItemState(ForumWatcher watcher)
  {
    foreach (ListViewItem item in this.lvWatches.Items)
    {
      if (watcher == (item.Tag as ForumWatcher))
      {
        item.SubItems[3].Text = System.Enum.GetName(typeof(ForumWatcher.Status), watcher.GetStatus());
        break;
      }
    }
  }

  /// <summary>
  /// Queues an alert for a new thread or a new post of a watch.
  /// </summary>
  /// <param name="watcher">The watch that found something new.</param>
  /// <param name="index">The index of the new thread.</param>
  private void EnqueueThreadAlert(ForumWatcher watcher, int index)
  {
    QueuedAlert alert = null;

    if (watcher.GetPage() is Forum)
    {
      string forumName = watcher.GetPage().Name;
      // The index must be valid in GetThreads at the time the call is marshalled.
      alert = new QueuedAlert(forumName, watcher.GetThreads()[index].Name,
        watcher.GetThreads()[index].URL, QueuedAlert.AlertType.NewThread, null);
    }
    else
    {
      alert = new QueuedAlert(watcher.GetPage().Name, string.Empty, watcher.GetLatestPost().URL,
        QueuedAlert.AlertType.NewPost, null);
    }

    this.alertQueue.Enqueue(alert);
  }

  /// <summary>
  /// Adds a link to the changelog if its watch is the selected one.
  /// </summary>
  private void AddLinkToLog(ForumWatcher watcher, HyperlinkListBoxItem item)
  {
    if (this.lvWatches.SelectedItems.Count > 0)
    {
      object selected = this.lvWatches.SelectedItems[0].Tag;
      // Links are shown only for the watch that is selected; the others keep them until they are
      // selected.
      if (selected == (object)watcher)
        this.cl_Log.AddItem(item);
    }
  }

  /// <summary>
  /// Shows a queued alert.
  /// </summary>
  /// <param name="alert">The alert to show.</param>
  private void ShowAlert(QueuedAlert alert)
  {
    switch (alert.GetKind())
    {
      case QueuedAlert.AlertType.NewThread:
        // Popups last the configured number of seconds, for example 4 becomes 4000 ms.
        PageNotifier pageNotifier = new PageNotifier(alert.GetSubject(), alert.GetHeading(), alert.GetUri().Host, alert.GetUri());
        pageNotifier.setVisiblePopupTime(Settings.GetInstance().AlertSeconds() * 1000);
        pageNotifier.ShowPopup();

        // Play a sound file.
        if (Settings.GetInstance().PlaySound() && Settings.GetInstance().SoundFile().Length > 0)
        {
          try
          {
            System.Media.SoundPlayer player = new System.Media.SoundPlayer();
            player.SoundLocation = Settings.GetInstance().SoundFile();
            player.Play();
          }
          catch
          {
          }
        }
        break;

      case QueuedAlert.AlertType.NewPost:
        LinkNotificationDialog linkNotifier = new LinkNotificationDialog(alert.GetHeading(), alert.GetUri().Host, alert.GetUri());
        linkNotifier.setVisiblePopupTime(Settings.GetInstance().AlertSeconds() * 1000);
        linkNotifier.ShowPopup();

        // Play a sound file.
        if (Settings.GetInstance().PlayNotifySound() && Settings.GetInstance().NotifySoundFile().Length > 0)
        {
          try
          {
            System.Media.SoundPlayer player = new System.Media.SoundPlayer();
            player.SoundLocation = Settings.GetInstance().NotifySoundFile();
            player.Play();
          }
          catch
          {
          }
        }
        break;

      case QueuedAlert.AlertType.Update:
        // The tag is the ClientSession queued by OnUpdateCheckCompleted.
        LoadingForm updateNotifier = new LoadingForm(alert.GetHeading(), (ClientSession)alert.GetTag());
        updateNotifier.AddResultHandler(new LoadingForm.ResultHandler(this.OnUpdateSessionSelected));
        updateNotifier.setVisiblePopupTime(Settings.GetInstance().AlertSeconds() * 1000);
        updateNotifier.ShowPopup();

        // Play a sound file.
        if (Settings.GetInstance().PlayNotifySound() && Settings.GetInstance().NotifySoundFile().Length > 0)
        {
          try
          {
            System.Media.SoundPlayer player = new System.Media.SoundPlayer();
            player.SoundLocation = Settings.GetInstance().NotifySoundFile();
            player.Play();
          }
          catch
          {
          }
        }
        break;

      case QueuedAlert.AlertType.SiteAdded:
        NotificationDialog addedNotifier = new NotificationDialog(alert.GetSubject(), alert.GetUri().Host);
        addedNotifier.setVisiblePopupTime(Settings.GetInstance().AlertSeconds() * 1000);
        addedNotifier.ShowPopup();
        break;
    }
  }

  /// <summary>
  /// Called when the update alert is clicked. Shows the update session.
  /// </summary>
  private void OnUpdateSessionSelected(object sender, ClientSession session)
  {
    this.BringToForeground();
    session.Show();
    session.BringToFront();
  }

  /// <summary>
  /// Initializes the Folder TreeView with the static and the site nodes.
  /// </summary>
  private void RebuildFolderTree()
  {
    int selIndex = 0;
    if (this.tvFolders.SelectedNode != null)
      selIndex = this.tvFolders.SelectedNode.Index;

    // Static folders are rebuilt before site folders because BuildSiteFolders walks every node's
    // Tag as a FolderNodeInfo, including nodes 0 to 2.
    this.BuildStaticFolders();
    this.BuildSiteFolders();

    // Deleting the last site can leave the old index past the end; the selection then falls back
    // to the last node, which is at least the Stopped folder.
    if (selIndex < this.tvFolders.Nodes.Count)
      this.tvFolders.SelectedNode = this.tvFolders.Nodes[selIndex];
    else
      this.tvFolders.SelectedNode = this.tvFolders.Nodes[this.tvFolders.Nodes.Count - 1];
  }

  /// <summary>
  /// This builds the Statistics, Running and Stopped Folders.
  /// </summary>
  private void BuildStaticFolders()
  {
    string statisticsName = "Statistics";

    FolderNodeInfo countVar = new FolderNodeInfo(
      statisticsName, this.monitoredItems.GetList().Count, FolderNodeInfo.FolderType.Statistics);

    tvFolders.Nodes[0].Tag = countVar;
    tvFolders.Nodes[0].Text = countVar.GetString();

    // Display the item numbers
    int numRunning = 0, numStopped = 0;
    foreach (ForumWatcher o in this.monitoredItems.GetList())
    {
      if (o.GetStatus() == ForumWatcher.Status.Stopped)
        numStopped++;
      else
        numRunning++;
    }

    FolderNodeInfo varRunning = new FolderNodeInfo("Running", numRunning, FolderNodeInfo.FolderType.Running);

    tvFolders.Nodes[1].Tag = varRunning;
    tvFolders.Nodes[1].Text = varRunning.GetString();

    FolderNodeInfo varStopped = new FolderNodeInfo("Stopped", numStopped, FolderNodeInfo.FolderType.Stopped);

    tvFolders.Nodes[2].Tag = varStopped;
    tvFolders.Nodes[2].Text = varStopped.GetString();
  }

  /// <summary>
  /// This builds the Site Nodes.
  /// </summary>
  private void BuildSiteFolders()
  {
    // Remove the old site folders and their images
    for (int index = this.tvFolders.Nodes.Count - 1; index > 2; --index)
    {
      this.tvFolders.Nodes.RemoveAt(index);
      // Site folders and their images are removed in step from index 3 upward, so node N always
      // keeps image N; images 0 to 2 belong to the static folders and must stay.
      this.imageListStatic.Images.RemoveAt(index);
    }

    // Site folder images start at 3 because the image list already holds the three static folder
    // images.
    int imageindex = 3;
    foreach (ForumWatcher mi in this.monitoredItems.GetList())
    {
      string searchHostName = mi.GetPage().URL.Host;

      bool foundDomain = false;

      foreach (TreeNode childNode in this.tvFolders.Nodes)
      {
        FolderNodeInfo varType = childNode.Tag as FolderNodeInfo;

        // The static folders are walked too; this only works because their domain never equals a
        // real host name.
        if (searchHostName == varType.GetDomain())
        {
          varType.SetCount(varType.GetCount() + 1);
          childNode.Text = varType.GetString();

          foundDomain = true;
          break;
        }
      }

      if (!foundDomain)
      {
        TreeNode newDomainFolder = new TreeNode(searchHostName);

        // Create a new Domain tree node, set images and counter.
        if (mi.GetPage().FavIcon != null)
          this.imageListStatic.Images.Add(mi.GetPage().URL.Host, mi.GetPage().FavIcon);
        else
          this.imageListStatic.Images.Add(this.imageListStatic.Images[0]);

        newDomainFolder.ImageIndex = imageindex;
        newDomainFolder.SelectedImageIndex = imageindex;
        ++imageindex;

        FolderNodeInfo varType = new FolderNodeInfo(mi.GetPage().URL.Host, 1, FolderNodeInfo.FolderType.TreeView);

        newDomainFolder.Tag = varType;
        newDomainFolder.Text = varType.GetString();

        this.tvFolders.Nodes.Add(newDomainFolder);
      }
    }
  }

  /// <summary>
  /// Fills the right hand side list view with the watches of the selected folder.
  /// </summary>
  private void UpdateWatchFolder()
  {
    // Cleanup Watchfolder
    this.lvWatches.Items.Clear();
    this.UpdateStatistics(null);
    this.cl_Log.Items.Clear();
    FolderNodeInfo info = (FolderNodeInfo)this.tvFolders.SelectedNode.Tag;

    foreach (ForumWatcher mi in this.monitoredItems.GetList())
    {
      ListViewItem newItem = null;
      switch (info.GetFolderType())
      {
        case FolderNodeInfo.FolderType.Statistics:
          newItem = new ListViewItem(mi.GetPage().Name);
          break;
        case FolderNodeInfo.FolderType.Running:
          if (mi.GetStatus() != ForumWatcher.Status.Stopped)
            newItem = new ListViewItem(mi.GetPage().Name);
          break;
        case FolderNodeInfo.FolderType.Stopped:
          if (mi.GetStatus() == ForumWatcher.Status.Stopped)
            newItem = new ListViewItem(mi.GetPage().Name);
          break;
        case FolderNodeInfo.FolderType.TreeView:
          FolderNodeInfo compare = this.tvFolders.SelectedNode.Tag as FolderNodeInfo;
          // The selected node's Tag is the same object as info.
          if (mi.GetPage().URL.Host == compare.GetDomain())
            newItem = new ListViewItem(mi.GetPage().Name);
          break;
      }

      if (newItem != null)
      {
        newItem.SubItems.Add(string.Format(StringResources.GetResourceString(-1017171178), mi.GetPage().URL.Scheme, mi.GetPage().URL.Host));
        newItem.SubItems.Add(mi.GetPageKind());
        newItem.SubItems.Add(System.Enum.GetName(typeof(ForumWatcher.Status), mi.GetStatus()));
        newItem.Tag = mi;
        // The image key is the host name, which matches the key used when a favicon is added;
        // hosts without a favicon get an image with no key.
        newItem.ImageKey = mi.GetPage().URL.Host;

        lvWatches.Items.Add(newItem);
      }
    }
  }

  /// <summary>
  /// Fills the Statistics panel with information about the watch argument
  /// </summary>
  /// <param name="item">The watch to display.</param>
  private void UpdateStatistics(ForumWatcher item)
  {
    if (item == null)
    {
      lb_PageName.Text = lb_PageUrl.Text = lb_PageKind.Text =
       lb_ForumType.Text = lb_Interval.Text = lb_LastRefresh.Text =
       lb_NextRefresh.Text = lb_Error.Text = lb_Status.Text = "-";
      return;
    }

    this.lb_PageName.Text = item.GetPage().Name;
    this.lb_PageUrl.Text = item.GetPage().URL.OriginalString.Replace("http://", "");
    this.lb_PageKind.Text = item.GetPageKind();
    this.lb_ForumType.Text = item.GetPage().ForumType.SubForumIdentity.Name;
    this.lb_Interval.Text = item.GetInterval().ToString();

    if (item.GetLastRefresh() == DateTime.MinValue)
      this.lb_LastRefresh.Text = "-";
    else
      this.lb_LastRefresh.Text = item.GetLastRefresh().ToString(StringResources.GetResourceString(-1017172597));

    // Negative or zero times until the next refresh are shown as a dash.
    if (item.GetTimeUntilRefresh() > new TimeSpan(0))
      this.lb_NextRefresh.Text = String.Format(StringResources.GetResourceString(-1017171081), item.GetTimeUntilRefresh().Hours,
        item.GetTimeUntilRefresh().Minutes, item.GetTimeUntilRefresh().Seconds);
    else
      this.lb_NextRefresh.Text = "-";

    if (item.GetPage().LastError == ForumPage.ForumError.None)
      this.lb_Error.Text = "-";
    else
      this.lb_Error.Text = ErrorMessages.GetMessage(item.GetPage().LastError);

    this.lb_Status.Text = System.Enum.GetName(typeof(ForumWatcher.Status), item.GetStatus());
  }

  /// <summary>
  /// Fills the Changelog panel with the links collected by a watch.
  /// </summary>
  /// <param name="item">The watch to display.</param>
  private void UpdateChangeLog(ForumWatcher item)
  {
    this.cl_Log.Items.Clear();
    // The log is cleared first so links from the previously selected watch do not stay.
    this.cl_Log.AddRange(item.GetHyperlinks().ToArray());
  }

  /// <summary>
  /// Shows the dialog for adding a site or topic.
  /// </summary>
  /// <param name="uri">The Uri to start with, or null.</param>
  private void ShowAddDialog(Uri uri)
  {
    // The list is copied before the dialog so watchers added by the dialog can be told apart and
    // wired afterwards.
    List<ForumWatcher> existing = new List<ForumWatcher>(this.monitoredItems.GetList());
    MonitoredItemSelection addForm = new MonitoredItemSelection();
    addForm.SetMonitoredItems(this.monitoredItems);
    addForm.SetStartUri(uri);
    addForm.ShowDialog(this);

    foreach (ForumWatcher watcher in this.monitoredItems.GetList())
    {
      if (!existing.Contains(watcher))
      {
        watcher.RemoveThreadFound(new ForumWatcher.ThreadFoundHandler(this.OnThreadFound));
        watcher.AddThreadFound(new ForumWatcher.ThreadFoundHandler(this.OnThreadFound));
        watcher.RemoveStateChanged(new ForumWatcher.StateChangedHandler(this.OnWatcherStateChanged));
        watcher.AddStateChanged(new ForumWatcher.StateChangedHandler(this.OnWatcherStateChanged));
        watcher.RemoveLinkAdded(new ForumWatcher.LinkAddedHandler(this.OnLinkAdded));
        watcher.AddLinkAdded(new ForumWatcher.LinkAddedHandler(this.OnLinkAdded));
        watcher.SetActive(watcher.GetStatus() != ForumWatcher.Status.Stopped);
      }
    }

    this.RebuildFolderTree();
    this.UpdateWatchFolder();
  }

  /// <summary>
  /// Adds the given url to the watches.
  /// </summary>
  /// <param name="url">The url of the site or topic.</param>
  /// <param name="notify">If true, an alert tells that the watch was added.</param>
  private void AskToAddUrl(string url, bool notify)
  {
    TrialLicenseManager license = new TrialLicenseManager();
    // This is the same two-watch limit as in onAddSite. The window is raised first because this
    // can run from a remote request while the form is hidden.
    if (license.GetRegistrationStatus() != TrialLicenseManager.LicenseStatus.Registered &&
        this.monitoredItems.GetList().Count >= 2)
    {
      this.TopMost = true;
      this.BringToFront();
      this.TopMost = false;
      MessageDialog limitDialog = new MessageDialog(StringResources.GetResourceString(-1017174634));
      limitDialog.Text = StringResources.GetResourceString(-1017173286);
      limitDialog.ShowDialog();
      return;
    }

    bool browse = false;
    Uri uri;
    // Input that does not parse is dropped without any message.
    if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
      return;

    Forum forum = new Forum();
    forum.URL = uri;
    ForumWatcher watcher = null;

    if (!forum.GetForumStructure())
    {
      MessageBox.Show(ErrorMessages.GetMessage(forum.LastError), "PelleTor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return;
    }

    switch (forum.ForumType.TypeOfPage)
    {
      case ForumTypes.Forums.ForumType.IdentityType.Forum:
        DialogResult answer = MessageBox.Show(StringResources.GetResourceString(-1017171130) + Environment.NewLine + Environment.NewLine +
          StringResources.GetResourceString(-1017170989), StringResources.GetResourceString(-1017170827),
          MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        switch (answer)
        {
          case DialogResult.Cancel:
            break;
          case DialogResult.Yes:
            browse = true;
            break;
          case DialogResult.No:
            watcher = new ForumWatcher(forum);
            break;
        }
        break;
      case ForumTypes.Forums.ForumType.IdentityType.SubForum:
        watcher = new ForumWatcher(forum);
        break;
      case ForumTypes.Forums.ForumType.IdentityType.Thread:
        // For a topic the first thread of the parsed structure is watched, so a topic page must
        // yield at least one thread.
        watcher = new ForumWatcher(forum.ForumThreads[0]);
        break;
      case ForumTypes.Forums.ForumType.IdentityType.Unknown:
        MessageBox.Show(ErrorMessages.GetMessage(forum.LastError), "PelleTor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        break;
    }

    if (watcher != null)
    {
      bool exists = false;
      foreach (ForumWatcher other in this.monitoredItems.GetList())
      {
        // A watch counts as a duplicate when host, path and Reference all match; the scheme and
        // query are ignored.
        if (other.GetPage().URL.Host == watcher.GetPage().URL.Host &&
            other.GetPage().URL.AbsolutePath == watcher.GetPage().URL.AbsolutePath &&
            other.GetPage().Reference == watcher.GetPage().Reference)
        {
          exists = true;
          break;
        }
      }

      if (!exists)
      {
        this.monitoredItems.GetList().Add(watcher);
        watcher.AddThreadFound(new ForumWatcher.ThreadFoundHandler(this.OnThreadFound));
        watcher.AddStateChanged(new ForumWatcher.StateChangedHandler(this.OnWatcherStateChanged));
        watcher.AddLinkAdded(new ForumWatcher.LinkAddedHandler(this.OnLinkAdded));
        watcher.SetActive(watcher.GetStatus() != ForumWatcher.Status.Stopped);
        this.RebuildFolderTree();
        this.UpdateWatchFolder();

        if (notify)
          this.alertQueue.Enqueue(new QueuedAlert(string.Empty, watcher.GetPage().Name, watcher.GetPage().URL, QueuedAlert.AlertType.SiteAdded, null));
      }
    }
    else if (browse)
    {
      this.ShowAddDialog(uri);
    }
  }

  /// <summary>
  /// Creates the shortcut that starts Normeria with Windows.
  /// </summary>
  private void CreateStartupShortcut()
  {
    using (StartupShortcut shortcut = new StartupShortcut())
    {
      shortcut.SetTargetPath(Application.ExecutablePath);
      shortcut.SetArguments(StringResources.GetResourceString(-1017175258));
      shortcut.SetWorkingDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
      shortcut.SetDescription("PelleTor");
      shortcut.SetIconLocation(Application.ExecutablePath);
      shortcut.SetIconIndex(0);
      shortcut.SetShowCommand(StartupShortcut.ShowCommand.Normal);
      shortcut.Save(Environment.GetFolderPath(Environment.SpecialFolder.Startup) + StringResources.GetResourceString(-1017171118));
    }
  }

  /// <summary>
  /// Checks for updates to Normeria.
  /// </summary>
  /// <param name="showmessage">If true, a message is shown when no update is available.</param>
  /// <param name="automatic">If true, the check was started automatically.</param>
  private void CheckForUpdate(bool showmessage, bool automatic)
  {
    // A second check is ignored while one is running; the flag is cleared in
    // OnUpdateCheckCompleted.
    if (this.mi_Updating)
      return;

    this.mi_Updating = true;
    ClientSession session = new ClientSession();
    session.AddCheckCompleted(new ClientSession.CheckCompletedHandler(this.OnUpdateCheckCompleted));
    session.SetCurrentVersion(System.Reflection.Assembly.GetEntryAssembly().GetName().Version);
    session.SetLatestVersion(ForumTypes.VersionInfo.Version);
    session.SetShowMessage(showmessage);
    session.SetAutomatic(automatic);
    TrialLicenseManager license = new TrialLicenseManager();
    session.SetUserID(license.GetStoredKeyValue().ToString());
    session.StartCheck();
  }

  /// <summary>
  /// Called when the check for updates has finished.
  /// </summary>
  /// <param name="session">The finished update session.</param>
  private void OnUpdateCheckCompleted(ClientSession session)
  {
    this.mi_Updating = false;

    if (!session.IsInstallPending() && !session.IsUpdateAvailable())
    {
      if (session.GetShowMessage())
        MessageBox.Show(StringResources.GetResourceString(-1017170864), StringResources.GetResourceString(-1017170781),
          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      return;
    }

    string updates = string.Empty;
    if (session.IsUpdateAvailable())
      updates = StringResources.GetResourceString(-1017175964);

    if (session.IsInstallPending())
    {
      if (updates.Length > 0)
        updates += StringResources.GetResourceString(-1017170807);
      else
        updates = StringResources.GetResourceString(-1017175769);
    }

    // Automatic checks never show a dialog; they queue an Update alert that carries the session in
    // its tag for OnUpdateSessionSelected.
    if (session.IsAutomatic())
    {
      this.alertQueue.Enqueue(new QueuedAlert(session.GetUpdateVersion().ToString(), string.Empty,
        new Uri(StringResources.GetResourceString(-1017170691)), QueuedAlert.AlertType.Update, session));
      return;
    }

    string message = string.Format(StringResources.GetResourceString(-1017170724), updates);
    if (MessageBox.Show(message, StringResources.GetResourceString(-1017170781), MessageBoxButtons.YesNo,
        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
      session.ShowDialog();
  }

  /// <summary>
  /// Enables the Watch Menu Items.
  /// </summary>
  /// <param name="state">if set to <c>true</c> [enable].</param>
  private void SetMenuEnabled(bool state)
  {
    this.mi_Watches_Browse.Enabled = state;
    this.mi_Watches_Start.Enabled = state;
    this.mi_Watches_Stop.Enabled = state;
    this.mi_Watches_Delete.Enabled = state;
    this.mi_Watches_Rename.Enabled = state;
    this.mi_Watches_ClearLinks.Enabled = state;
    this.mi_Watches_Interval.Enabled = state;
  }

  /// <summary>
  /// Opens the selected watch in the default browser.
  /// </summary>
  private void BrowseSelected()
  {
    if (this.lvWatches.SelectedItems.Count != 1)
      return;

    ForumWatcher watcher = this.lvWatches.SelectedItems[0].Tag as ForumWatcher;
    if (watcher.GetPage().URL != null)
      new BrowserDetection().OpenInDefaultBrowser(watcher.GetPage().URL);
  }

  /// <summary>
  /// Opens the product page in the default browser.
  /// </summary>
  private void OpenProductPage()
  {
    new BrowserDetection().OpenInDefaultBrowser(new Uri(StringResources.GetResourceString(-1017172962)));
  }

  private delegate void ItemAction(ForumWatcher watcher);
  private delegate void ItemIntAction(ForumWatcher watcher, int index);
  private delegate void ItemLinkAction(ForumWatcher watcher, HyperlinkListBoxItem item);
  private delegate void StatusAction(string url, bool notify);

  #endregion
}
