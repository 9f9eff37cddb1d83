/*
 * Edits the application's stored preferences in a tabbed dialog backed by the shared Settings
 * instance. When the form loads, LoadSettings copies each stored value into its control, fills the
 * browser list from what BrowserDetection reports as installed, and sets which controls are
 * enabled. While the dialog is open, change handlers keep the post interval equal to the refresh
 * interval when the toggle is checked. Whenever an hour spinner is 0 and its minute spinner is
 * below 30, the handlers raise the minute to 30. OK writes the controls back through SaveSettings
 * before closing, and Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ForumBrowser;

public sealed class SettingsForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage ForumsTab;
    private System.Windows.Forms.TabPage AlertTab;
    private System.Windows.Forms.Button ApplyButton;
    private System.Windows.Forms.Button CancelButton;
    private System.Windows.Forms.TabPage ManualTab;
    private System.Windows.Forms.TabPage BrowserTab;
    private System.Windows.Forms.Label label8;
    /// <summary>
    /// The pollFlood pair mirrors the pollTimeout pair while pollTimeToggle is checked. Both pairs
    /// share the same floor of hour 0, minute 30.
    /// </summary>
    private System.Windows.Forms.NumericUpDown pollFloodHour;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.NumericUpDown pollFloodMinute;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.NumericUpDown pollTimeoutHour;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.NumericUpDown pollTimeoutMinute;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label pollLabel;
    private System.Windows.Forms.CheckBox pollTimeToggle;
    private System.Windows.Forms.CheckBox startWatching;
    private System.Windows.Forms.CheckBox closeToTray;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown alertSeconds;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button notifyTestSoundBtn;
    private System.Windows.Forms.Button notifySoundBrowse;
    private System.Windows.Forms.Label notifySoundLabel;
    private System.Windows.Forms.TextBox notifySoundFile;
    private System.Windows.Forms.CheckBox playNotifySound;
    private System.Windows.Forms.Button soundPlayButton;
    private System.Windows.Forms.Button soundBrowse;
    private System.Windows.Forms.Label soundLabel;
    private System.Windows.Forms.TextBox soundFile;
    private System.Windows.Forms.CheckBox playSound;
    private System.Windows.Forms.ComboBox browserList;
    private System.Windows.Forms.Label browserLabel;
    private System.Windows.Forms.CheckBox startWithWindows;
    private System.Windows.Forms.Label proxyPortLabel;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox proxyHost;
    private System.Windows.Forms.CheckBox noProxy;
    private System.Windows.Forms.CheckBox firefoxOption;
    private System.Windows.Forms.CheckBox internetExplorerOption;
    private System.Windows.Forms.CheckBox operaOption;
    private System.Windows.Forms.NumericUpDown proxyPort;
    private System.Windows.Forms.CheckBox checkForUpdatesOnStart;
    #region Constructor
    /// <summary>
    /// Only builds the controls and attaches handlers. Stored values are not read until the Load
    /// event runs LoadSettings, so until then the controls hold the designer defaults.
    /// </summary>
    public SettingsForm()
    {
        InitializeComponent();
    }
    #endregion
    #region Windows Designer Generated Methods
    private void SettingsForm_Load(object sender, EventArgs e)
    {
        LoadSettings();

        return;
    }

    /// <summary>
    /// Reads each control back into the Settings singleton in one pass. It is called only from the
    /// OK handler, so nothing is written while the user edits.
    /// </summary>
    private void SaveSettings()
    {
        Settings settings = Settings.GetInstance();

        settings.CloseToTray(closeToTray.Checked);
        settings.StartWithWindows(startWithWindows.Checked);
        settings.StartWatching(startWatching.Checked);
        settings.CheckForUpdatesOnStart(checkForUpdatesOnStart.Checked);
        settings.UseRefreshForPosts(pollTimeToggle.Checked);
        settings.RefreshMinutes(Convert.ToInt32(pollTimeoutHour.Value));
        settings.RefreshSeconds(Convert.ToInt32(pollTimeoutMinute.Value));
        settings.PostRefreshMinutes(Convert.ToInt32(pollFloodHour.Value));
        settings.PostRefreshSeconds(Convert.ToInt32(pollFloodMinute.Value));
        settings.AlertSeconds(Convert.ToInt32(alertSeconds.Value));
        settings.PlaySound(playSound.Checked);
        settings.SoundFile(soundFile.Text);
        settings.PlayNotifySound(playNotifySound.Checked);
        settings.NotifySoundFile(notifySoundFile.Text);
        settings.NoProxy(noProxy.Checked);

        // Any exception from ProxyHost or ProxyPort is swallowed here, so the browser settings
        // below are still written.
        try
        {
            if (proxyHost.Text.Length > 0)
            {
                settings.ProxyHost(proxyHost.Text);
            }
            else
            {
                // With an empty host, NoProxy is forced to true and the stored host is left
                // unchanged. This overrides the NoProxy value saved above.
                settings.NoProxy(true);
            }
            // ProxyPort is saved only if nothing above it in this block threw.
            settings.ProxyPort(Convert.ToInt32(proxyPort.Value));
        }
        catch
        {
        }

        settings.InternetExplorerIntegration(internetExplorerOption.Checked);
        settings.FirefoxIntegration(firefoxOption.Checked);
        settings.OperaIntegration(operaOption.Checked);
        // The cast relies on LoadSettings having filled browserList and selected an item through
        // its index-0 fallback. A null selection would throw here, and the dialog would stay open.
        settings.PreferredBrowser((browserList.SelectedItem as BrowserOption).GetBrowser());

        return;
    }

    /// <summary>
    /// Copies each stored value to its control. Each assignment can fire that control's change
    /// handler, so the order of these lines matters.
    /// </summary>
    private void LoadSettings()
    {
        closeToTray.Checked = Settings.GetInstance().CloseToTray();
        startWithWindows.Checked = Settings.GetInstance().StartWithWindows();
        startWatching.Checked = Settings.GetInstance().StartWatching();
        checkForUpdatesOnStart.Checked = Settings.GetInstance().CheckForUpdatesOnStart();
        // The toggle is set before the interval values. Its CheckedChanged handler copies the
        // refresh interval into the post interval, and the post lines below then overwrite that copy with
        // the stored post values.
        pollTimeToggle.Checked = Settings.GetInstance().UseRefreshForPosts();
        // NumericUpDown.Value throws if it is assigned a value outside the control's Minimum and
        // Maximum, so stored values must fit the designer limits. Each assignment here also fires
        // the pollTime handlers, which may copy values into the pollFlood spinners.
        pollTimeoutHour.Value = Convert.ToInt32(Settings.GetInstance().RefreshMinutes());
        pollTimeoutMinute.Value = Convert.ToInt32(Settings.GetInstance().RefreshSeconds());
        pollFloodHour.Value = Convert.ToInt32(Settings.GetInstance().PostRefreshMinutes());
        pollFloodMinute.Value = Convert.ToInt32(Settings.GetInstance().PostRefreshSeconds());
        // CheckedChanged fires only on a change, and the designer starts the toggle checked. When
        // the stored value is also true, the handler never runs, so this line sets the enabled
        // state in either case.
        pollFloodHour.Enabled = pollFloodMinute.Enabled = label5.Enabled = label8.Enabled = label9.Enabled = !pollTimeToggle.Checked;
        // Applies the 30-minute floor directly, whether or not a ValueChanged event fired. For
        // example, stored 0 and 10 become 0 and 30, while stored 1 and 10 stay as they are.
        if (pollTimeoutHour.Value == 0 && pollTimeoutMinute.Value < 30)
        {
            pollTimeoutMinute.Value = 30;
        }
        if (pollFloodHour.Value == 0 && pollFloodMinute.Value < 30)
        {
            pollFloodMinute.Value = 30;
        }
        alertSeconds.Value = Convert.ToInt32(Settings.GetInstance().AlertSeconds());
        playSound.Checked = Settings.GetInstance().PlaySound();
        soundFile.Text = Settings.GetInstance().SoundFile();
        playNotifySound.Checked = Settings.GetInstance().PlayNotifySound();
        notifySoundFile.Text = Settings.GetInstance().NotifySoundFile();
        noProxy.Checked = Settings.GetInstance().NoProxy();
        // The proxy host and port only apply when noProxy is unchecked.
        label10.Enabled = proxyHost.Enabled = proxyPortLabel.Enabled = proxyPort.Enabled = !noProxy.Checked;
        proxyHost.Text = Settings.GetInstance().ProxyHost();
        proxyPort.Value = Convert.ToInt32(Settings.GetInstance().ProxyPort());

        BrowserDetection detection = new BrowserDetection();
        BrowserDetection.Browser preferred = Settings.GetInstance().PreferredBrowser();

        // The Default option is always added first, so index 0 is the fallback below.
        BrowserOption defaultOption = new BrowserOption(StringResources.GetResourceString(-1017170559), BrowserDetection.Browser.Default);
        browserList.Items.Add(defaultOption);
        if (preferred == BrowserDetection.Browser.Default)
        {
            browserList.SelectedItem = defaultOption;
        }

        // Each detected browser is appended after Default and selected if it matches the stored
        // preference. The list order is Default, Internet Explorer, Firefox, Opera, with any
        // undetected browser skipped.
        if (detection.IsInstalled(BrowserDetection.Browser.InternetExplorer))
        {
            BrowserOption internetExplorer = new BrowserOption(StringResources.GetResourceString(-1017170441), BrowserDetection.Browser.InternetExplorer);
            browserList.Items.Add(internetExplorer);
            if (preferred == BrowserDetection.Browser.InternetExplorer)
            {
                browserList.SelectedItem = internetExplorer;
            }
        }
        else
        {
            // The checkbox is only disabled, not cleared. Its checked state is still saved by
            // SaveSettings.
            internetExplorerOption.Enabled = false;
        }

        if (detection.IsInstalled(BrowserDetection.Browser.Firefox))
        {
            BrowserOption firefox = new BrowserOption(StringResources.GetResourceString(-1017170487), BrowserDetection.Browser.Firefox);
            browserList.Items.Add(firefox);
            if (preferred == BrowserDetection.Browser.Firefox)
            {
                browserList.SelectedItem = firefox;
            }
        }
        else
        {
            firefoxOption.Enabled = false;
        }

        if (detection.IsInstalled(BrowserDetection.Browser.Opera))
        {
            BrowserOption opera = new BrowserOption(StringResources.GetResourceString(-1017170369), BrowserDetection.Browser.Opera);
            browserList.Items.Add(opera);
            if (preferred == BrowserDetection.Browser.Opera)
            {
                browserList.SelectedItem = opera;
            }
        }
        else
        {
            operaOption.Enabled = false;
        }

        // If the preferred browser was not detected, nothing was selected and SelectedIndex is -1.
        // For example, if the preference is Opera but Opera is not installed, the Default entry at
        // index 0 is chosen.
        if (browserList.SelectedIndex < 0)
        {
            browserList.SelectedIndex = 0;
        }

        // These are loaded after the detection checks, so a box disabled above still shows its
        // stored value.
        internetExplorerOption.Checked = Settings.GetInstance().InternetExplorerIntegration();
        firefoxOption.Checked = Settings.GetInstance().FirefoxIntegration();
        operaOption.Checked = Settings.GetInstance().OperaIntegration();

        return;
    }

    /// <summary>
    /// When disposing managed resources, disposes the designer component container, then lets Form
    /// release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the handlers. Each ValueChanged or CheckedChanged handler is
    /// attached after that control's default Value or Checked is set, so these defaults do not run
    /// the handlers, but the later assignments in LoadSettings do.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.ForumsTab = new System.Windows.Forms.TabPage();
        this.checkForUpdatesOnStart = new System.Windows.Forms.CheckBox();
        this.startWithWindows = new System.Windows.Forms.CheckBox();
        this.startWatching = new System.Windows.Forms.CheckBox();
        this.closeToTray = new System.Windows.Forms.CheckBox();
        this.pollTimeToggle = new System.Windows.Forms.CheckBox();
        this.label8 = new System.Windows.Forms.Label();
        this.pollFloodHour = new System.Windows.Forms.NumericUpDown();
        this.label9 = new System.Windows.Forms.Label();
        this.pollFloodMinute = new System.Windows.Forms.NumericUpDown();
        this.label6 = new System.Windows.Forms.Label();
        this.pollTimeoutHour = new System.Windows.Forms.NumericUpDown();
        this.label7 = new System.Windows.Forms.Label();
        this.pollTimeoutMinute = new System.Windows.Forms.NumericUpDown();
        this.label5 = new System.Windows.Forms.Label();
        this.pollLabel = new System.Windows.Forms.Label();
        this.AlertTab = new System.Windows.Forms.TabPage();
        this.notifyTestSoundBtn = new System.Windows.Forms.Button();
        this.notifySoundBrowse = new System.Windows.Forms.Button();
        this.notifySoundLabel = new System.Windows.Forms.Label();
        this.notifySoundFile = new System.Windows.Forms.TextBox();
        this.playNotifySound = new System.Windows.Forms.CheckBox();
        this.soundPlayButton = new System.Windows.Forms.Button();
        this.soundBrowse = new System.Windows.Forms.Button();
        this.soundLabel = new System.Windows.Forms.Label();
        this.soundFile = new System.Windows.Forms.TextBox();
        this.playSound = new System.Windows.Forms.CheckBox();
        this.label1 = new System.Windows.Forms.Label();
        this.alertSeconds = new System.Windows.Forms.NumericUpDown();
        this.label4 = new System.Windows.Forms.Label();
        this.ManualTab = new System.Windows.Forms.TabPage();
        this.proxyPort = new System.Windows.Forms.NumericUpDown();
        this.proxyPortLabel = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.proxyHost = new System.Windows.Forms.TextBox();
        this.noProxy = new System.Windows.Forms.CheckBox();
        this.BrowserTab = new System.Windows.Forms.TabPage();
        this.operaOption = new System.Windows.Forms.CheckBox();
        this.firefoxOption = new System.Windows.Forms.CheckBox();
        this.internetExplorerOption = new System.Windows.Forms.CheckBox();
        this.browserList = new System.Windows.Forms.ComboBox();
        this.browserLabel = new System.Windows.Forms.Label();
        this.ApplyButton = new System.Windows.Forms.Button();
        this.CancelButton = new System.Windows.Forms.Button();
        this.tabControl1.SuspendLayout();
        this.ForumsTab.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pollFloodHour)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pollFloodMinute)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pollTimeoutHour)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pollTimeoutMinute)).BeginInit();
        this.AlertTab.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.alertSeconds)).BeginInit();
        this.ManualTab.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.proxyPort)).BeginInit();
        this.BrowserTab.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.ForumsTab);
        this.tabControl1.Controls.Add(this.AlertTab);
        this.tabControl1.Controls.Add(this.ManualTab);
        this.tabControl1.Controls.Add(this.BrowserTab);
        this.tabControl1.Location = new System.Drawing.Point(4, 4);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(456, 204);
        this.tabControl1.TabIndex = 0;
        // 
        // ForumsTab
        // 
        this.ForumsTab.Controls.Add(this.checkForUpdatesOnStart);
        this.ForumsTab.Controls.Add(this.startWithWindows);
        this.ForumsTab.Controls.Add(this.startWatching);
        this.ForumsTab.Controls.Add(this.closeToTray);
        this.ForumsTab.Controls.Add(this.pollTimeToggle);
        this.ForumsTab.Controls.Add(this.label8);
        this.ForumsTab.Controls.Add(this.pollFloodHour);
        this.ForumsTab.Controls.Add(this.label9);
        this.ForumsTab.Controls.Add(this.pollFloodMinute);
        this.ForumsTab.Controls.Add(this.label6);
        this.ForumsTab.Controls.Add(this.pollTimeoutHour);
        this.ForumsTab.Controls.Add(this.label7);
        this.ForumsTab.Controls.Add(this.pollTimeoutMinute);
        this.ForumsTab.Controls.Add(this.label5);
        this.ForumsTab.Controls.Add(this.pollLabel);
        this.ForumsTab.Location = new System.Drawing.Point(4, 22);
        this.ForumsTab.Name = "ForumsTab";
        this.ForumsTab.Padding = new System.Windows.Forms.Padding(3);
        this.ForumsTab.Size = new System.Drawing.Size(448, 178);
        this.ForumsTab.TabIndex = 0;
        this.ForumsTab.Text = StringResources.GetResourceString(-1017168017);
        this.ForumsTab.UseVisualStyleBackColor = true;
        // 
        // checkForUpdatesOnStart
        // 
        this.checkForUpdatesOnStart.AutoSize = true;
        this.checkForUpdatesOnStart.Checked = true;
        this.checkForUpdatesOnStart.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkForUpdatesOnStart.Location = new System.Drawing.Point(16, 85);
        this.checkForUpdatesOnStart.Name = StringResources.GetResourceString(-1017170326);
        this.checkForUpdatesOnStart.Size = new System.Drawing.Size(301, 17);
        this.checkForUpdatesOnStart.TabIndex = 14;
        this.checkForUpdatesOnStart.Text = StringResources.GetResourceString(-1017170351);
        this.checkForUpdatesOnStart.UseVisualStyleBackColor = true;
        // 
        // startWithWindows
        // 
        this.startWithWindows.AutoSize = true;
        this.startWithWindows.Checked = true;
        this.startWithWindows.CheckState = System.Windows.Forms.CheckState.Checked;
        this.startWithWindows.Location = new System.Drawing.Point(16, 39);
        this.startWithWindows.Name = StringResources.GetResourceString(-1017170287);
        this.startWithWindows.Size = new System.Drawing.Size(284, 17);
        this.startWithWindows.TabIndex = 2;
        this.startWithWindows.Text = StringResources.GetResourceString(-1017170181);
        this.startWithWindows.UseVisualStyleBackColor = true;
        // 
        // startWatching
        // 
        this.startWatching.AutoSize = true;
        this.startWatching.Checked = true;
        this.startWatching.CheckState = System.Windows.Forms.CheckState.Checked;
        this.startWatching.Location = new System.Drawing.Point(16, 62);
        this.startWatching.Name = StringResources.GetResourceString(-1017170120);
        this.startWatching.Size = new System.Drawing.Size(161, 17);
        this.startWatching.TabIndex = 3;
        this.startWatching.Text = StringResources.GetResourceString(-1017170133);
        this.startWatching.UseVisualStyleBackColor = true;
        // 
        // closeToTray
        // 
        this.closeToTray.AutoSize = true;
        this.closeToTray.Checked = true;
        this.closeToTray.CheckState = System.Windows.Forms.CheckState.Checked;
        this.closeToTray.Location = new System.Drawing.Point(16, 16);
        this.closeToTray.Name = StringResources.GetResourceString(-1017170161);
        this.closeToTray.Size = new System.Drawing.Size(283, 17);
        this.closeToTray.TabIndex = 1;
        this.closeToTray.Text = StringResources.GetResourceString(-1017170060);
        this.closeToTray.UseVisualStyleBackColor = true;
        // 
        // pollTimeToggle
        // 
        this.pollTimeToggle.AutoSize = true;
        this.pollTimeToggle.Checked = true;
        this.pollTimeToggle.CheckState = System.Windows.Forms.CheckState.Checked;
        this.pollTimeToggle.Location = new System.Drawing.Point(350, 119);
        this.pollTimeToggle.Name = "pollTimeToggle";
        this.pollTimeToggle.Size = new System.Drawing.Size(89, 17);
        this.pollTimeToggle.TabIndex = 6;
        this.pollTimeToggle.Text = StringResources.GetResourceString(-1017170010);
        this.pollTimeToggle.UseVisualStyleBackColor = true;
        this.pollTimeToggle.CheckedChanged += new System.EventHandler(this.pollTimeToggle_CheckedChanged);
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Enabled = false;
        this.label8.Location = new System.Drawing.Point(206, 147);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(43, 13);
        this.label8.TabIndex = 13;
        this.label8.Text = "Hour(s)";
        // 
        // pollFloodHour
        // 
        this.pollFloodHour.Enabled = false;
        this.pollFloodHour.Location = new System.Drawing.Point(154, 143);
        this.pollFloodHour.Maximum = new decimal(new int[] {
        10079,
        0,
        0,
        0});
        this.pollFloodHour.Name = "pollFloodHour";
        this.pollFloodHour.Size = new System.Drawing.Size(52, 20);
        this.pollFloodHour.TabIndex = 7;
        this.pollFloodHour.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.pollFloodHour.ValueChanged += new System.EventHandler(this.pollFlood_ValueChanged);
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Enabled = false;
        this.label9.Location = new System.Drawing.Point(290, 147);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(47, 13);
        this.label9.TabIndex = 11;
        this.label9.Text = "Minutes";
        // 
        // pollFloodMinute
        // 
        this.pollFloodMinute.Enabled = false;
        this.pollFloodMinute.Location = new System.Drawing.Point(254, 143);
        this.pollFloodMinute.Maximum = new decimal(new int[] {
        59,
        0,
        0,
        0});
        this.pollFloodMinute.Name = "pollFloodMinute";
        this.pollFloodMinute.Size = new System.Drawing.Size(36, 20);
        this.pollFloodMinute.TabIndex = 8;
        this.pollFloodMinute.ValueChanged += new System.EventHandler(this.pollFlood_ValueChanged);
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(206, 119);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(43, 13);
        this.label6.TabIndex = 7;
        this.label6.Text = "Hour(s)";
        // 
        // pollTimeoutHour
        // 
        this.pollTimeoutHour.Location = new System.Drawing.Point(154, 115);
        this.pollTimeoutHour.Maximum = new decimal(new int[] {
        10079,
        0,
        0,
        0});
        this.pollTimeoutHour.Name = "pollTimeoutHour";
        this.pollTimeoutHour.Size = new System.Drawing.Size(52, 20);
        this.pollTimeoutHour.TabIndex = 4;
        this.pollTimeoutHour.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.pollTimeoutHour.ValueChanged += new System.EventHandler(this.pollTimeHour_ValueChanged);
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(290, 119);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(47, 13);
        this.label7.TabIndex = 5;
        this.label7.Text = "Minutes";
        // 
        // pollTimeoutMinute
        // 
        this.pollTimeoutMinute.Location = new System.Drawing.Point(254, 115);
        this.pollTimeoutMinute.Maximum = new decimal(new int[] {
        59,
        0,
        0,
        0});
        this.pollTimeoutMinute.Name = "pollTimeoutMinute";
        this.pollTimeoutMinute.Size = new System.Drawing.Size(36, 20);
        this.pollTimeoutMinute.TabIndex = 5;
        this.pollTimeoutMinute.ValueChanged += new System.EventHandler(this.pollTimeMinute_ValueChanged);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Enabled = false;
        this.label5.Location = new System.Drawing.Point(6, 147);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(133, 13);
        this.label5.TabIndex = 1;
        this.label5.Text = StringResources.GetResourceString(-1017182198);
        // 
        // pollLabel
        // 
        this.pollLabel.AutoSize = true;
        this.pollLabel.Location = new System.Drawing.Point(6, 119);
        this.pollLabel.Name = "pollLabel";
        this.pollLabel.Size = new System.Drawing.Size(143, 13);
        this.pollLabel.TabIndex = 0;
        this.pollLabel.Text = StringResources.GetResourceString(-1017182102);
        // 
        // AlertTab
        // 
        this.AlertTab.Controls.Add(this.notifyTestSoundBtn);
        this.AlertTab.Controls.Add(this.notifySoundBrowse);
        this.AlertTab.Controls.Add(this.notifySoundLabel);
        this.AlertTab.Controls.Add(this.notifySoundFile);
        this.AlertTab.Controls.Add(this.playNotifySound);
        this.AlertTab.Controls.Add(this.soundPlayButton);
        this.AlertTab.Controls.Add(this.soundBrowse);
        this.AlertTab.Controls.Add(this.soundLabel);
        this.AlertTab.Controls.Add(this.soundFile);
        this.AlertTab.Controls.Add(this.playSound);
        this.AlertTab.Controls.Add(this.label1);
        this.AlertTab.Controls.Add(this.alertSeconds);
        this.AlertTab.Controls.Add(this.label4);
        this.AlertTab.Location = new System.Drawing.Point(4, 22);
        this.AlertTab.Name = "AlertTab";
        this.AlertTab.Padding = new System.Windows.Forms.Padding(3);
        this.AlertTab.Size = new System.Drawing.Size(448, 178);
        this.AlertTab.TabIndex = 1;
        this.AlertTab.Text = StringResources.GetResourceString(-1017182020);
        this.AlertTab.UseVisualStyleBackColor = true;
        // 
        // notifyTestSoundBtn
        // 
        this.notifyTestSoundBtn.Location = new System.Drawing.Point(352, 132);
        this.notifyTestSoundBtn.Name = "notifyTestSoundBtn";
        this.notifyTestSoundBtn.Size = new System.Drawing.Size(52, 23);
        this.notifyTestSoundBtn.TabIndex = 9;
        this.notifyTestSoundBtn.Text = "Test";
        this.notifyTestSoundBtn.UseVisualStyleBackColor = true;
        this.notifyTestSoundBtn.Click += new System.EventHandler(this.NotifyTestSoundBtn_Click);
        // 
        // notifySoundBrowse
        // 
        this.notifySoundBrowse.Location = new System.Drawing.Point(324, 132);
        this.notifySoundBrowse.Name = StringResources.GetResourceString(-1017182069);
        this.notifySoundBrowse.Size = new System.Drawing.Size(24, 23);
        this.notifySoundBrowse.TabIndex = 8;
        this.notifySoundBrowse.Text = StringResources.GetResourceString(-1017181964);
        this.notifySoundBrowse.UseVisualStyleBackColor = true;
        this.notifySoundBrowse.Click += new System.EventHandler(this.notifySoundBrowse_Click);
        // 
        // notifySoundLabel
        // 
        this.notifySoundLabel.AutoSize = true;
        this.notifySoundLabel.Location = new System.Drawing.Point(48, 136);
        this.notifySoundLabel.Name = StringResources.GetResourceString(-1017181970);
        this.notifySoundLabel.Size = new System.Drawing.Size(80, 13);
        this.notifySoundLabel.TabIndex = 10;
        this.notifySoundLabel.Text = "Sound Location";
        // 
        // notifySoundFile
        // 
        this.notifySoundFile.Location = new System.Drawing.Point(140, 132);
        this.notifySoundFile.Name = StringResources.GetResourceString(-1017182015);
        this.notifySoundFile.Size = new System.Drawing.Size(180, 20);
        this.notifySoundFile.TabIndex = 7;
        // 
        // playNotifySound
        // 
        this.playNotifySound.AutoSize = true;
        this.playNotifySound.Location = new System.Drawing.Point(16, 112);
        this.playNotifySound.Name = StringResources.GetResourceString(-1017181908);
        this.playNotifySound.Size = new System.Drawing.Size(217, 17);
        this.playNotifySound.TabIndex = 6;
        this.playNotifySound.Text = StringResources.GetResourceString(-1017181933);
        this.playNotifySound.UseVisualStyleBackColor = true;
        // 
        // soundPlayButton
        // 
        this.soundPlayButton.Location = new System.Drawing.Point(352, 76);
        this.soundPlayButton.Name = "soundPlayButton";
        this.soundPlayButton.Size = new System.Drawing.Size(52, 23);
        this.soundPlayButton.TabIndex = 5;
        this.soundPlayButton.Text = "Test";
        this.soundPlayButton.UseVisualStyleBackColor = true;
        this.soundPlayButton.Click += new System.EventHandler(this.soundPlayButton_Click);
        // 
        // soundBrowse
        // 
        this.soundBrowse.Location = new System.Drawing.Point(324, 76);
        this.soundBrowse.Name = "soundBrowse";
        this.soundBrowse.Size = new System.Drawing.Size(24, 23);
        this.soundBrowse.TabIndex = 4;
        this.soundBrowse.Text = StringResources.GetResourceString(-1017181964);
        this.soundBrowse.UseVisualStyleBackColor = true;
        this.soundBrowse.Click += new System.EventHandler(this.soundBrowse_Click);
        // 
        // soundLabel
        // 
        this.soundLabel.AutoSize = true;
        this.soundLabel.Location = new System.Drawing.Point(48, 80);
        this.soundLabel.Name = "soundLabel";
        this.soundLabel.Size = new System.Drawing.Size(80, 13);
        this.soundLabel.TabIndex = 5;
        this.soundLabel.Text = "Sound Location";
        // 
        // soundFile
        // 
        this.soundFile.Location = new System.Drawing.Point(140, 76);
        this.soundFile.Name = "soundFile";
        this.soundFile.Size = new System.Drawing.Size(180, 20);
        this.soundFile.TabIndex = 3;
        // 
        // playSound
        // 
        this.playSound.AutoSize = true;
        this.playSound.Location = new System.Drawing.Point(16, 56);
        this.playSound.Name = "playSound";
        this.playSound.Size = new System.Drawing.Size(227, 17);
        this.playSound.TabIndex = 2;
        this.playSound.Text = StringResources.GetResourceString(-1017181720);
        this.playSound.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(184, 20);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(110, 13);
        this.label1.TabIndex = 2;
        this.label1.Text = "(1 Page = 80+ Posts)";
        // 
        // alertSeconds
        // 
        this.alertSeconds.Location = new System.Drawing.Point(140, 16);
        this.alertSeconds.Maximum = new decimal(new int[] {
        60,
        0,
        0,
        0});
        this.alertSeconds.Name = "alertSeconds";
        this.alertSeconds.Size = new System.Drawing.Size(40, 20);
        this.alertSeconds.TabIndex = 1;
        this.alertSeconds.Value = new decimal(new int[] {
        2,
        0,
        0,
        0});
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(12, 20);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(124, 13);
        this.label4.TabIndex = 0;
        this.label4.Text = StringResources.GetResourceString(-1017181693);
        // 
        // ManualTab
        // 
        this.ManualTab.Controls.Add(this.proxyPort);
        this.ManualTab.Controls.Add(this.proxyPortLabel);
        this.ManualTab.Controls.Add(this.label10);
        this.ManualTab.Controls.Add(this.proxyHost);
        this.ManualTab.Controls.Add(this.noProxy);
        this.ManualTab.Location = new System.Drawing.Point(4, 22);
        this.ManualTab.Name = "ManualTab";
        this.ManualTab.Size = new System.Drawing.Size(448, 178);
        this.ManualTab.TabIndex = 2;
        this.ManualTab.Text = StringResources.GetResourceString(-1017181612);
        this.ManualTab.UseVisualStyleBackColor = true;
        // 
        // proxyPort
        // 
        this.proxyPort.Location = new System.Drawing.Point(280, 48);
        this.proxyPort.Maximum = new decimal(new int[] {
        9999,
        0,
        0,
        0});
        this.proxyPort.Name = StringResources.GetResourceString(-1017181627);
        this.proxyPort.Size = new System.Drawing.Size(48, 20);
        this.proxyPort.TabIndex = 5;
        this.proxyPort.Value = new decimal(new int[] {
        80,
        0,
        0,
        0});
        // 
        // proxyPortLabel
        // 
        this.proxyPortLabel.AutoSize = true;
        this.proxyPortLabel.Location = new System.Drawing.Point(244, 52);
        this.proxyPortLabel.Name = StringResources.GetResourceString(-1017181528);
        this.proxyPortLabel.Size = new System.Drawing.Size(29, 13);
        this.proxyPortLabel.TabIndex = 4;
        this.proxyPortLabel.Text = StringResources.GetResourceString(-1017181530);
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(16, 52);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(48, 13);
        this.label10.TabIndex = 2;
        this.label10.Text = StringResources.GetResourceString(-1017167974);
        // 
        // proxyHost
        // 
        this.proxyHost.Location = new System.Drawing.Point(68, 48);
        this.proxyHost.Name = "proxyHost";
        this.proxyHost.Size = new System.Drawing.Size(148, 20);
        this.proxyHost.TabIndex = 1;
        // 
        // noProxy
        // 
        this.noProxy.AutoSize = true;
        this.noProxy.Checked = true;
        this.noProxy.CheckState = System.Windows.Forms.CheckState.Checked;
        this.noProxy.Location = new System.Drawing.Point(16, 16);
        this.noProxy.Name = "noProxy";
        this.noProxy.Size = new System.Drawing.Size(245, 17);
        this.noProxy.TabIndex = 0;
        this.noProxy.Text = StringResources.GetResourceString(-1017181471);
        this.noProxy.UseVisualStyleBackColor = true;
        this.noProxy.CheckedChanged += new System.EventHandler(this.noProxy_CheckedChanged);
        // 
        // BrowserTab
        // 
        this.BrowserTab.Controls.Add(this.operaOption);
        this.BrowserTab.Controls.Add(this.firefoxOption);
        this.BrowserTab.Controls.Add(this.internetExplorerOption);
        this.BrowserTab.Controls.Add(this.browserList);
        this.BrowserTab.Controls.Add(this.browserLabel);
        this.BrowserTab.Location = new System.Drawing.Point(4, 22);
        this.BrowserTab.Name = StringResources.GetResourceString(-1017181387);
        this.BrowserTab.Size = new System.Drawing.Size(448, 178);
        this.BrowserTab.TabIndex = 3;
        this.BrowserTab.Text = StringResources.GetResourceString(-1017181414);
        this.BrowserTab.UseVisualStyleBackColor = true;
        // 
        // operaOption
        // 
        this.operaOption.AutoSize = true;
        this.operaOption.Location = new System.Drawing.Point(16, 123);
        this.operaOption.Name = StringResources.GetResourceString(-1017181428);
        this.operaOption.Size = new System.Drawing.Size(188, 17);
        this.operaOption.TabIndex = 4;
        this.operaOption.Text = StringResources.GetResourceString(-1017181323);
        this.operaOption.UseVisualStyleBackColor = true;
        this.operaOption.Visible = false;
        // 
        // firefoxOption
        // 
        this.firefoxOption.AutoSize = true;
        this.firefoxOption.Location = new System.Drawing.Point(16, 100);
        this.firefoxOption.Name = StringResources.GetResourceString(-1017181362);
        this.firefoxOption.Size = new System.Drawing.Size(190, 17);
        this.firefoxOption.TabIndex = 3;
        this.firefoxOption.Text = StringResources.GetResourceString(-1017181271);
        this.firefoxOption.UseVisualStyleBackColor = true;
        // 
        // internetExplorerOption
        // 
        this.internetExplorerOption.AutoSize = true;
        this.internetExplorerOption.Location = new System.Drawing.Point(16, 76);
        this.internetExplorerOption.Name = StringResources.GetResourceString(-1017181308);
        this.internetExplorerOption.Size = new System.Drawing.Size(236, 17);
        this.internetExplorerOption.TabIndex = 2;
        this.internetExplorerOption.Text = StringResources.GetResourceString(-1017181206);
        this.internetExplorerOption.UseVisualStyleBackColor = true;
        // 
        // browserList
        // 
        this.browserList.FormattingEnabled = true;
        this.browserList.Location = new System.Drawing.Point(16, 40);
        this.browserList.Name = StringResources.GetResourceString(-1017181121);
        this.browserList.Size = new System.Drawing.Size(200, 21);
        this.browserList.TabIndex = 1;
        // 
        // browserLabel
        // 
        this.browserLabel.AutoSize = true;
        this.browserLabel.Location = new System.Drawing.Point(12, 16);
        this.browserLabel.Name = StringResources.GetResourceString(-1017181151);
        this.browserLabel.Size = new System.Drawing.Size(387, 13);
        this.browserLabel.TabIndex = 0;
        this.browserLabel.Text = StringResources.GetResourceString(-1017181154);
        // 
        // ApplyButton
        // 
        this.ApplyButton.Location = new System.Drawing.Point(304, 212);
        this.ApplyButton.Name = "ApplyButton";
        this.ApplyButton.Size = new System.Drawing.Size(75, 23);
        this.ApplyButton.TabIndex = 99;
        this.ApplyButton.Text = "OK";
        this.ApplyButton.UseVisualStyleBackColor = true;
        this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
        // 
        // CancelButton
        // 
        this.CancelButton.Location = new System.Drawing.Point(384, 212);
        this.CancelButton.Name = "CancelButton";
        this.CancelButton.Size = new System.Drawing.Size(75, 23);
        this.CancelButton.TabIndex = 100;
        this.CancelButton.Text = "Cancel";
        this.CancelButton.UseVisualStyleBackColor = true;
        this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        // 
        // SettingsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(461, 240);
        this.Controls.Add(this.CancelButton);
        this.Controls.Add(this.ApplyButton);
        this.Controls.Add(this.tabControl1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResources.GetResourceString(-1017181116);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = StringResources.GetResourceString(-1017168796);
        this.Load += new System.EventHandler(this.SettingsForm_Load);
        this.tabControl1.ResumeLayout(false);
        this.ForumsTab.ResumeLayout(false);
        this.ForumsTab.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pollFloodHour)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pollFloodMinute)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pollTimeoutHour)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pollTimeoutMinute)).EndInit();
        this.AlertTab.ResumeLayout(false);
        this.AlertTab.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.alertSeconds)).EndInit();
        this.ManualTab.ResumeLayout(false);
        this.ManualTab.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.proxyPort)).EndInit();
        this.BrowserTab.ResumeLayout(false);
        this.BrowserTab.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// SaveSettings runs before DialogResult is set, so a caller that checks for OK finds the
    /// settings already written.
    /// </summary>
    private void ApplyButton_Click(object sender, EventArgs e)
    {
        SaveSettings();
        this.DialogResult = DialogResult.OK;
        this.Close();

        return;
    }

    /// <summary>
    /// Leaves Settings untouched, and any edits in the controls are discarded with the form.
    /// </summary>
    private void CancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();

        return;
    }

    /// <summary>
    /// Copies the refresh spinners into the post spinners on every toggle, whether checked or
    /// unchecked. For example, refresh 2 and 15 makes post 2 and 15, and pollFlood_ValueChanged
    /// then applies its floor.
    /// </summary>
    private void pollTimeToggle_CheckedChanged(object sender, EventArgs e)
    {
        pollFloodHour.Enabled = pollFloodMinute.Enabled = label5.Enabled = label8.Enabled = label9.Enabled = !pollTimeToggle.Checked;

        pollFloodHour.Value = pollTimeoutHour.Value;
        pollFloodMinute.Value = pollTimeoutMinute.Value;

        return;
    }

    /// <summary>
    /// Example with the toggle checked: the hour goes from 1 to 0 while the minute is 10. The
    /// minute is raised to 30, which fires pollTimeMinute_ValueChanged and copies 30 to the post
    /// minute. This method then copies 0 to the post hour, leaving the post interval at 0 and 30.
    /// </summary>
    private void pollTimeHour_ValueChanged(object sender, EventArgs e)
    {
        if (pollTimeoutHour.Value == 0 && pollTimeoutMinute.Value < 30)
        {
            pollTimeoutMinute.Value = 30;
        }

        if (pollTimeToggle.Checked)
        {
            pollFloodHour.Value = pollTimeoutHour.Value;
        }

        return;
    }

    /// <summary>
    /// Raising the minute to 30 re-enters this handler once. On that pass the floor already holds,
    /// so the recursion stops after copying 30.
    /// </summary>
    private void pollTimeMinute_ValueChanged(object sender, EventArgs e)
    {
        if (pollTimeoutHour.Value == 0 && pollTimeoutMinute.Value < 30)
        {
            pollTimeoutMinute.Value = 30;
        }

        if (pollTimeToggle.Checked)
        {
            pollFloodMinute.Value = pollTimeoutMinute.Value;
        }

        return;
    }

    /// <summary>
    /// Runs only when the box changes. LoadSettings sets the same state directly for the case where
    /// it does not change.
    /// </summary>
    private void noProxy_CheckedChanged(object sender, EventArgs e)
    {
        label10.Enabled = proxyHost.Enabled = proxyPortLabel.Enabled = proxyPort.Enabled = !noProxy.Checked;

        return;
    }

    /// <summary>
    /// CheckFileExists is the dialog's option, true by default, under which the dialog rejects
    /// names of missing files. The branch tests that option rather than the chosen path. Choosing a
    /// file also checks playSound.
    /// </summary>
    private void soundBrowse_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "(*.wav)|*.wav";

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            if (openFileDialog.CheckFileExists)
            {
                soundFile.Text = openFileDialog.FileName;
                playSound.Checked = true;
            }
        }

        return;
    }

    /// <summary>
    /// An empty path plays nothing. Errors from loading or playing are swallowed, so a bad path
    /// gives neither sound nor message. SoundPlayer.Play returns without waiting for the sound to
    /// finish.
    /// </summary>
    private void soundPlayButton_Click(object sender, EventArgs e)
    {
        if (soundFile.Text.Length > 0)
        {
            try
            {
                System.Media.SoundPlayer newsound = new System.Media.SoundPlayer();
                newsound.SoundLocation = soundFile.Text;
                newsound.Play();
            }
            catch
            {
            }
        }
        return;
    }

    /// <summary>
    /// Works the same as soundPlayButton_Click, using the notification sound path.
    /// </summary>
    private void NotifyTestSoundBtn_Click(object sender, EventArgs e)
    {
        if (notifySoundFile.Text.Length > 0)
        {
            try
            {
                System.Media.SoundPlayer newsound = new System.Media.SoundPlayer();
                newsound.SoundLocation = notifySoundFile.Text;
                newsound.Play();
            }
            catch
            {
            }
        }
        return;
    }

    /// <summary>
    /// Works the same as soundBrowse_Click, filling the notification path and checking
    /// playNotifySound.
    /// </summary>
    private void notifySoundBrowse_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "(*.wav)|*.wav";

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            if (openFileDialog.CheckFileExists)
            {
                notifySoundFile.Text = openFileDialog.FileName;
                playNotifySound.Checked = true;
            }
        }

        return;
    }

    /// <summary>
    /// Applies the floor to the post pair. For example, hour 0 and minute 15 becomes minute 30,
    /// while hour 2 and minute 15 stays as it is.
    /// </summary>
    private void pollFlood_ValueChanged(object sender, EventArgs e)
    {
        if (pollFloodHour.Value == 0 && pollFloodMinute.Value < 30)
        {
            pollFloodMinute.Value = 30;
        }

        return;
    }
    #endregion
}
