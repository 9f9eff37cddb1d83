/*
 * Keeps the program's user settings in one shared instance and converts them to and from XML. Load
 * passes an XML string to the inherited DeserializeFromXmlString. When that yields a Settings
 * object, SetSettings copies its values into the shared instance and applies the refresh and alert
 * minimums; when it yields null, SetDefaults fills in defaults instead. WriteXml writes every
 * setting as an attribute of the root element, followed by one HTMLLog child element per URL
 * history entry. ReadXml reads the same attribute names back and collects the HTMLLog children
 * into the history list.
 */
namespace ForumBrowser {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using DralaTia;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    [Serializable]
    [XmlRoot("UserAgents")]
    public sealed class Settings : SaveableItem, IXmlSerializable {
        private bool _closeToTray;
        private bool _startWithWindows;
        private bool _startWatching;
        private bool _checkForUpdatesOnStart;
        private bool _useRefreshForPosts;
        /// <summary>
        /// The two refresh intervals are each kept as a minutes and seconds pair. SetSettings
        /// checks them together, so a zero-minute interval is only valid with at least 30 seconds.
        /// </summary>
        private int _refreshMinutes;
        private int _refreshSeconds;
        private int _postRefreshMinutes;
        private int _postRefreshSeconds;
        private int _alertSeconds;
        private bool _playSound;
        private string _soundFile;
        private bool _noProxy;
        private string _notifySoundFile;
        private bool _playNotifySound;
        private string _proxyHost;
        private int _proxyPort;
        private bool _internetExplorerIntegration;
        private bool _firefoxIntegration;
        private bool _operaIntegration;
        private BrowserDetection.Browser _browser;
        /// <summary>
        /// Holds the URL history. It is null until defaults, a copy, or the first HTMLLog element
        /// read by ReadXml sets it, so code that reads it must allow for null.
        /// </summary>
        private List<URLComboItem> _htmlLog;
        /// <summary>
        /// Startup flags. SetDefaults sets them to StartingUpForTheFirstTime, and so does ReadXml
        /// when the Flags attribute is missing or empty.
        /// </summary>
        private SettingFlags _flags;
        [DllImport("user32", EntryPoint="DestroyIcon")]
        public static extern int DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// Each setting is a pair of overloads. The parameterless one returns the field and the
        /// one-argument one stores its value without any checks. Clamping happens only in
        /// SetSettings, so a direct call such as RefreshSeconds(5) with 0 minutes is kept as is.
        /// </summary>
        public bool CloseToTray() {
            return this._closeToTray;
        }
        public void CloseToTray(bool closeToTray) {
            this._closeToTray = closeToTray;
        }
        public bool StartWithWindows() {
            return this._startWithWindows;
        }
        public void StartWithWindows(bool startWithWindows) {
            this._startWithWindows = startWithWindows;
        }
        public bool StartWatching() {
            return this._startWatching;
        }
        public void StartWatching(bool startWatching) {
            this._startWatching = startWatching;
        }
        public bool CheckForUpdatesOnStart() {
            return this._checkForUpdatesOnStart;
        }
        public void CheckForUpdatesOnStart(bool checkForUpdatesOnStart) {
            this._checkForUpdatesOnStart = checkForUpdatesOnStart;
        }
        public bool UseRefreshForPosts() {
            return this._useRefreshForPosts;
        }
        public void UseRefreshForPosts(bool useRefreshForPosts) {
            this._useRefreshForPosts = useRefreshForPosts;
        }
        public int RefreshMinutes() {
            return this._refreshMinutes;
        }
        public void RefreshMinutes(int refreshMinutes) {
            this._refreshMinutes = refreshMinutes;
        }
        public int RefreshSeconds() {
            return this._refreshSeconds;
        }
        public void RefreshSeconds(int refreshSeconds) {
            this._refreshSeconds = refreshSeconds;
        }
        public int PostRefreshMinutes() {
            return this._postRefreshMinutes;
        }
        public void PostRefreshMinutes(int postRefreshMinutes) {
            this._postRefreshMinutes = postRefreshMinutes;
        }
        public int PostRefreshSeconds() {
            return this._postRefreshSeconds;
        }
        public void PostRefreshSeconds(int postRefreshSeconds) {
            this._postRefreshSeconds = postRefreshSeconds;
        }
        public int AlertSeconds() {
            return this._alertSeconds;
        }
        public void AlertSeconds(int alertSeconds) {
            this._alertSeconds = alertSeconds;
        }
        public bool PlaySound() {
            return this._playSound;
        }
        public void PlaySound(bool playSound) {
            this._playSound = playSound;
        }
        public String SoundFile() {
            return this._soundFile;
        }
        public void SoundFile(String soundFile) {
            this._soundFile = soundFile;
        }
        public bool PlayNotifySound() {
            return this._playNotifySound;
        }
        public void PlayNotifySound(bool playNotifySound) {
            this._playNotifySound = playNotifySound;
        }
        public String NotifySoundFile() {
            return this._notifySoundFile;
        }
        public void NotifySoundFile(String notifySoundFile) {
            this._notifySoundFile = notifySoundFile;
        }
        public bool NoProxy() {
            return this._noProxy;
        }
        public void NoProxy(bool noProxy) {
            this._noProxy = noProxy;
        }
        public String ProxyHost() {
            return this._proxyHost;
        }
        public void ProxyHost(String proxyHost) {
            this._proxyHost = proxyHost;
        }
        public int ProxyPort() {
            return this._proxyPort;
        }
        public void ProxyPort(int proxyPort) {
            this._proxyPort = proxyPort;
        }
        public bool InternetExplorerIntegration() {
            return this._internetExplorerIntegration;
        }
        public void InternetExplorerIntegration(bool internetExplorerIntegration) {
            this._internetExplorerIntegration = internetExplorerIntegration;
        }
        public bool FirefoxIntegration() {
            return this._firefoxIntegration;
        }
        public void FirefoxIntegration(bool firefoxIntegration) {
            this._firefoxIntegration = firefoxIntegration;
        }
        public bool OperaIntegration() {
            return this._operaIntegration;
        }
        public void OperaIntegration(bool operaIntegration) {
            this._operaIntegration = operaIntegration;
        }
        public BrowserDetection.Browser PreferredBrowser() {
            return this._browser;
        }
        public void PreferredBrowser(BrowserDetection.Browser browser) {
            this._browser = browser;
        }
        /// <summary>
        /// Returns the stored list itself, not a copy, so adding or removing entries changes the
        /// settings that WriteXml will write out.
        /// </summary>
        public List<URLComboItem> UrlHistory() {
            return this._htmlLog;
        }
        public void UrlHistory(List<URLComboItem> htmlLog) {
            this._htmlLog = htmlLog;
        }
        public SettingFlags StartupFlags() {
            return this._flags;
        }
        public void StartupFlags(SettingFlags flags) {
            this._flags = flags;
        }
        /// <summary>
        /// Every caller gets the same object from the nested holder. Its fields keep C# default
        /// values (false, 0, null) until Load fills them.
        /// </summary>
        public static Settings GetInstance() {
            return SettingsHolder.Instance;
        }
        /// <summary>
        /// None (0) and StartingUpForTheFirstTime (1) can be combined as bits. ToString writes a
        /// combination as comma-separated names, and Enum.Parse in ReadXml accepts that form.
        /// </summary>
        [Flags()]
        public enum SettingFlags {
            
            None = 0,
            
            StartingUpForTheFirstTime = 1,
        }
        /// <summary>
        /// The instance is built by this nested class's static initializer. CLR type initialization
        /// runs it once, even if several threads ask for it at the same time.
        /// </summary>
        private sealed class SettingsHolder {
            internal static readonly Settings Instance = new Settings();
        }
        // <summary>
        //sets program defaults</summary>
        private void SetDefaults() {
            this.CloseToTray(true);
            this.StartWithWindows(true);
            this.StartWatching(true);
            this.CheckForUpdatesOnStart(true);
            this.UseRefreshForPosts(true);
            // Refresh minutes default to 5 with seconds 0. Unlike SetSettings, no 30-second minimum
            // is applied here, because it only matters for 0 minutes.
            this.RefreshMinutes(5);
            this.PostRefreshMinutes(5);
            this.RefreshSeconds(0);
            this.PostRefreshSeconds(0);
            this.AlertSeconds(3);
            this.PlaySound(true);
            // The two sound files both start from the same resource string.
            this.SoundFile(StringResources.GetResourceString(-1017182260));
            this.PlayNotifySound(true);
            this.NotifySoundFile(StringResources.GetResourceString(-1017182260));
            this.NoProxy(true);
            // The proxy host and URL history start as null, not as empty values, so readers of
            // these accessors must handle null.
            this.ProxyHost(null);
            this.ProxyPort(0);
            this.InternetExplorerIntegration(true);
            this.FirefoxIntegration(true);
            this.OperaIntegration(false);
            this.PreferredBrowser(BrowserDetection.Browser.Default);
            this.UrlHistory(null);
            this.StartupFlags(SettingFlags.StartingUpForTheFirstTime);
        }
        // <summary>
        //helper method to set Settings from another one</summary>
        private void SetSettings(Settings settings) {
            // Every field is assigned from the source object, so nothing from the previous state
            // survives. Strings and the URL history list are assigned by reference, which means
            // both objects then share the same list.
            this.CloseToTray(settings.CloseToTray());
            this.StartWithWindows(settings.StartWithWindows());
            this.StartWatching(settings.StartWatching());
            this.CheckForUpdatesOnStart(settings.CheckForUpdatesOnStart());
            this.UseRefreshForPosts(settings.UseRefreshForPosts());
            this.RefreshMinutes(settings.RefreshMinutes());
            this.PostRefreshMinutes(settings.PostRefreshMinutes());
            this.RefreshSeconds(settings.RefreshSeconds());
            this.PostRefreshSeconds(settings.PostRefreshSeconds());
            // 0 minutes requires at least 30 seconds. For example, 0 minutes with a
            // stored 10 seconds becomes 30, while 5 minutes with 0 seconds stays 0. The check
            // runs after both values are copied, so it sees the incoming pair.
            if (RefreshMinutes() == 0 && RefreshSeconds() < 30) {
                RefreshSeconds(30);
            }
            if (PostRefreshMinutes() == 0 && PostRefreshSeconds() < 30) {
                PostRefreshSeconds(30);
            }
            // An alert time of 0 is never kept and is turned into 1. Any other value, including a
            // negative one, passes through unchanged.
            this.AlertSeconds((settings.AlertSeconds() == 0 ? 1 : settings.AlertSeconds()));
            this.PlaySound(settings.PlaySound());
            this.SoundFile(settings.SoundFile());
            this.PlayNotifySound(settings.PlayNotifySound());
            this.NotifySoundFile(settings.NotifySoundFile());
            this.NoProxy(settings.NoProxy());
            this.ProxyHost(settings.ProxyHost());
            this.ProxyPort(settings.ProxyPort());
            this.InternetExplorerIntegration(settings.InternetExplorerIntegration());
            this.FirefoxIntegration(settings.FirefoxIntegration());
            this.OperaIntegration(settings.OperaIntegration());
            this.PreferredBrowser(settings.PreferredBrowser());
            this.UrlHistory(settings.UrlHistory());
            this.StartupFlags(settings.StartupFlags());
        }
        /// <summary>
        /// Loads settings into this instance. Values are either copied from a successfully
        /// deserialized object or replaced entirely by defaults; the two are never mixed.
        /// </summary>
        public void Load(String settingsXml) {
            // The cast throws if the deserializer returns an object of another type. Only a null
            // result leads to the defaults branch.
            Settings settings = ((Settings)(DeserializeFromXmlString(settingsXml)));
            if ((settings != null)) {
                // Copying through SetSettings rather than using the new object directly keeps this
                // shared instance the one that GetInstance returns. It also applies the 30-second
                // and 1-second minimums to the loaded values.
                this.SetSettings(settings);
            }
            else {
                this.SetDefaults();
            }
        }
        // <summary>
        //Interface Implementation</summary>
        // *** SAVING ***
        public System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }
        public void WriteXml(XmlWriter writer) {
            // Each setting is written under an attribute name that is not the setting's own name.
            // For example, CloseToTray is stored as DeleteIECacheOnExit and RefreshMinutes as
            // MaxPostsPerPageThreshold. ReadXml must use exactly the same names. All attributes
            // are written before any child element, because WriteAttributeString applies to
            // whatever element is currently open.
            writer.WriteAttributeString("DeleteIECacheOnExit", XmlConvert.ToString(this.CloseToTray()));
            writer.WriteAttributeString("DeleteAllIEFilesOnExit", XmlConvert.ToString(this.StartWithWindows()));
            writer.WriteAttributeString("DeleteCookiesOnExit", XmlConvert.ToString(this.StartWatching()));
            writer.WriteAttributeString("DeleteFlashCacheOnExit", XmlConvert.ToString(this.CheckForUpdatesOnStart()));
            writer.WriteAttributeString("DeleteFilesStoredForOfflineUse", XmlConvert.ToString(this.UseRefreshForPosts()));
            writer.WriteAttributeString("MaxPostsPerPageThreshold", XmlConvert.ToString(this.RefreshMinutes()));
            writer.WriteAttributeString("MaxThreadsPerPageThreshold", XmlConvert.ToString(this.PostRefreshMinutes()));
            writer.WriteAttributeString("MaxPagesPerTopicThreshold", XmlConvert.ToString(this.RefreshSeconds()));
            writer.WriteAttributeString("MaxPagesPerForumThreshold", XmlConvert.ToString(this.PostRefreshSeconds()));
            writer.WriteAttributeString("DefaultProviderIndex", XmlConvert.ToString(this.AlertSeconds()));
            writer.WriteAttributeString("KeepConnectionAlive", XmlConvert.ToString(this.PlaySound()));
            // String settings go through EncodeName, so characters that are not allowed in XML
            // names are written as escape sequences. For example, a space in a sound file path
            // becomes _x0020_. ReadXml undoes this with DecodeName.
            writer.WriteAttributeString("ProxyURI", XmlConvert.EncodeName(this.SoundFile()));
            writer.WriteAttributeString("UseProxyCredentials", XmlConvert.ToString(this.PlayNotifySound()));
            writer.WriteAttributeString("ProxyUserName", XmlConvert.EncodeName(this.NotifySoundFile()));
            writer.WriteAttributeString("UseProxyPassword", XmlConvert.ToString(this.NoProxy()));
            writer.WriteAttributeString("ProxyPassword", XmlConvert.EncodeName(this.ProxyHost()));
            writer.WriteAttributeString("ProxyTimeout", XmlConvert.ToString(this.ProxyPort()));
            writer.WriteAttributeString("ShowFlyingThreadAd", XmlConvert.ToString(this.InternetExplorerIntegration()));
            writer.WriteAttributeString("ShowFlyingThreadAd2", XmlConvert.ToString(this.FirefoxIntegration()));
            writer.WriteAttributeString("ShowNormeriaInTray", XmlConvert.ToString(this.OperaIntegration()));
            // browser stuff
            writer.WriteAttributeString("UserAgent", XmlConvert.EncodeName(Enum.GetName(typeof(BrowserDetection.Browser), this.PreferredBrowser())));
            // Flags are written as their enum name. A stored None stays None when read back,
            // because only a missing or empty attribute makes ReadXml fall back to the first-time
            // flag.
            writer.WriteAttributeString("Flags", XmlConvert.EncodeName(this.StartupFlags().ToString()));
            // A null history writes no HTMLLog elements at all, and an empty list does the same.
            if (this.UrlHistory() != null) {
                foreach (URLComboItem item in this.UrlHistory()) {
                    // NOTE: Need to write out a start/end tag since item.WriteXml() doesn't write one out
                    writer.WriteStartElement("HTMLLog");
                    item.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// Expects the reader to be on or just before the root element that WriteXml produced.
        /// </summary>
        public void ReadXml(XmlReader reader) {
            reader.MoveToContent();
            // advance to the root node
            this.CloseToTray(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteIECacheOnExit"))));
            this.StartWithWindows(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteAllIEFilesOnExit"))));
            this.StartWatching(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteCookiesOnExit"))));
            this.CheckForUpdatesOnStart(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteFlashCacheOnExit"))));
            this.UseRefreshForPosts(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteFilesStoredForOfflineUse"))));
            // The numbers are read back without range checks. The zero-minute and zero-alert
            // minimums are applied only later, when Load passes the result through SetSettings.
            this.RefreshMinutes(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxPostsPerPageThreshold"))));
            this.PostRefreshMinutes(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxThreadsPerPageThreshold"))));
            this.RefreshSeconds(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxPagesPerTopicThreshold"))));
            this.PostRefreshSeconds(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxPagesPerForumThreshold"))));
            this.AlertSeconds(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("DefaultProviderIndex"))));
            this.PlaySound(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("KeepConnectionAlive"))));
            // A missing string attribute does not throw here; the setting simply becomes null.
            this.SoundFile(XmlConvert.DecodeName(reader.GetAttribute("ProxyURI")));
            this.PlayNotifySound(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("UseProxyCredentials"))));
            this.NotifySoundFile(XmlConvert.DecodeName(reader.GetAttribute("ProxyUserName")));
            this.NoProxy(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("UseProxyPassword"))));
            this.ProxyHost(XmlConvert.DecodeName(reader.GetAttribute("ProxyPassword")));
            this.ProxyPort(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("ProxyTimeout"))));
            this.InternetExplorerIntegration(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("ShowFlyingThreadAd"))));
            this.FirefoxIntegration(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("ShowFlyingThreadAd2"))));
            this.OperaIntegration(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("ShowNormeriaInTray"))));
            // The decoded text must match the name of a Browser member exactly, otherwise
            // Enum.Parse throws.
            this.PreferredBrowser(((BrowserDetection.Browser)(Enum.Parse(typeof(BrowserDetection.Browser), XmlConvert.DecodeName(reader.GetAttribute("UserAgent"))))));
            String flagStr = XmlConvert.DecodeName(reader.GetAttribute("Flags"));
            if (!String.IsNullOrEmpty(flagStr)) {
                this.StartupFlags(((SettingFlags)(Enum.Parse(typeof(SettingFlags), flagStr))));
            }
            else {
                this.StartupFlags(SettingFlags.StartingUpForTheFirstTime);
            }
            // An empty root element such as <UserAgents ... /> has no separate end tag, so the
            // flag is captured before ReadStartElement moves past it. The children loop and
            // ReadEndElement then run only for a non-empty root.
            bool wasEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            // (2) parse children
            if (!wasEmpty) {
                // Child nodes are read until the root's end tag, named UserAgents, comes up. Each
                // HTMLLog item's own ReadXml advances the reader past its element; any other node
                // is skipped.
                while ((reader.LocalName != "UserAgents")) {
                    // The history list is created only when the first HTMLLog element appears, so
                    // a document with no entries leaves UrlHistory as it was. On an instance that
                    // already holds a list, the entries read here are appended to it.
                    if (reader.LocalName == "HTMLLog") {
                        if (this.UrlHistory() == null) {
                            this.UrlHistory(new List<URLComboItem>());
                        }
                        URLComboItem item = new URLComboItem();
                        item.ReadXml(reader);
                        this.UrlHistory().Add(item);
                    }
                    else {
                        // Skipping every unrecognized node, including whitespace and unknown
                        // elements, keeps the loop moving forward so it can reach the root's end
                        // tag.
                        reader.Skip();
                    }
                }
                // (3) move past </settings>
                reader.ReadEndElement();
            }
        }
    }
}
