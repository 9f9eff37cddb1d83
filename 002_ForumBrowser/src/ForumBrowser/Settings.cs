namespace ForumBrowser {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using DralaTia;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    /// <summary>
    /// This holds the application's preferences as one shared instance. It reads and writes them as
    /// attributes on a single root element, with URL history as child elements.
    /// </summary>
    [Serializable]
    [XmlRoot("UserAgents")]
    public sealed class Settings : SaveableItem, IXmlSerializable {
        private bool _deleteIECacheOnExit;
        private bool _deleteAllIEFilesOnExit;
        private bool _deleteCookiesOnExit;
        private bool _deleteFlashCacheOnExit;
        private bool _deleteFilesStoredForOfflineUse;
        private int _maxPostsPerPageThreshold;
        private int _maxPagesPerTopicThreshold;
        private int _maxThreadsPerPageThreshold;
        private int _maxPagesPerForumThreshold;
        private int _defaultProviderIndex;
        private bool _keepConnectionAlive;
        private string _proxyUri;
        private bool _useProxyPassword;
        private string _proxyUserName;
        private bool _useProxyCredentials;
        private string _proxyPassword;
        private int _proxyTimeout;
        private bool _showFlyingThreadAd;
        private bool _showFlyingThreadAd2;
        private bool _showNormeriaInTray;
        private BrowserDetection.Browser _browser;
        private List<URLComboItem> _htmlLog;
        private SettingFlags _flags;
        /// <summary>
        /// P/Invoke to user32 DestroyIcon, which releases a native icon handle that the garbage
        /// collector does not free on its own.
        /// </summary>
        [DllImport("user32", EntryPoint="DestroyIcon")]
        public static extern int DestroyIcon(IntPtr hWnd);
        public bool ShowSignatures() {
            return this._deleteIECacheOnExit;
        }
        public void ShowSignatures(bool deleteIECacheOnExit) {
            this._deleteIECacheOnExit = deleteIECacheOnExit;
        }
        public bool ShowAvatars() {
            return this._deleteAllIEFilesOnExit;
        }
        public void ShowAvatars(bool deleteAllIEFilesOnExit) {
            this._deleteAllIEFilesOnExit = deleteAllIEFilesOnExit;
        }
        public bool ShowImages() {
            return this._deleteCookiesOnExit;
        }
        public void ShowImages(bool deleteCookiesOnExit) {
            this._deleteCookiesOnExit = deleteCookiesOnExit;
        }
        public bool ShowSmilies() {
            return this._deleteFlashCacheOnExit;
        }
        public void ShowSmilies(bool deleteFlashCacheOnExit) {
            this._deleteFlashCacheOnExit = deleteFlashCacheOnExit;
        }
        public bool ShowSidebar() {
            return this._deleteFilesStoredForOfflineUse;
        }
        public void ShowSidebar(bool deleteFilesStoredForOfflineUse) {
            this._deleteFilesStoredForOfflineUse = deleteFilesStoredForOfflineUse;
        }
        public int RefreshMode() {
            return this._maxPostsPerPageThreshold;
        }
        public void RefreshMode(int maxPostsPerPageThreshold) {
            this._maxPostsPerPageThreshold = maxPostsPerPageThreshold;
        }
        public int RefreshInterval() {
            return this._maxPagesPerTopicThreshold;
        }
        public void RefreshInterval(int maxPagesPerTopicThreshold) {
            this._maxPagesPerTopicThreshold = maxPagesPerTopicThreshold;
        }
        public int PostRefreshMode() {
            return this._maxThreadsPerPageThreshold;
        }
        public void PostRefreshMode(int maxThreadsPerPageThreshold) {
            this._maxThreadsPerPageThreshold = maxThreadsPerPageThreshold;
        }
        public int PostRefreshInterval() {
            return this._maxPagesPerForumThreshold;
        }
        public void PostRefreshInterval(int maxPagesPerForumThreshold) {
            this._maxPagesPerForumThreshold = maxPagesPerForumThreshold;
        }
        public int ZoomLevel() {
            return this._defaultProviderIndex;
        }
        public void ZoomLevel(int defaultProviderIndex) {
            this._defaultProviderIndex = defaultProviderIndex;
        }
        public bool OpenLinksInNewTab() {
            return this._keepConnectionAlive;
        }
        public void OpenLinksInNewTab(bool keepConnectionAlive) {
            this._keepConnectionAlive = keepConnectionAlive;
        }
        public String HomePage() {
            return this._proxyUri;
        }
        public void HomePage(String proxyUri) {
            this._proxyUri = proxyUri;
        }
        public bool ProxyEnabled() {
            return this._useProxyCredentials;
        }
        public void ProxyEnabled(bool useProxyCredentials) {
            this._useProxyCredentials = useProxyCredentials;
        }
        public String ProxyHost() {
            return this._proxyUserName;
        }
        public void ProxyHost(String proxyUserName) {
            this._proxyUserName = proxyUserName;
        }
        public bool ConfirmExit() {
            return this._useProxyPassword;
        }
        public void ConfirmExit(bool useProxyPassword) {
            this._useProxyPassword = useProxyPassword;
        }
        public String UserName() {
            return this._proxyPassword;
        }
        public void UserName(String proxyPassword) {
            this._proxyPassword = proxyPassword;
        }
        public int FontSize() {
            return this._proxyTimeout;
        }
        public void FontSize(int proxyTimeout) {
            this._proxyTimeout = proxyTimeout;
        }
        public bool PlaySounds() {
            return this._showFlyingThreadAd;
        }
        public void PlaySounds(bool showFlyingThreadAd) {
            this._showFlyingThreadAd = showFlyingThreadAd;
        }
        public bool ShowNotifications() {
            return this._showFlyingThreadAd2;
        }
        public void ShowNotifications(bool showFlyingThreadAd2) {
            this._showFlyingThreadAd2 = showFlyingThreadAd2;
        }
        public bool AutoUpdate() {
            return this._showNormeriaInTray;
        }
        public void AutoUpdate(bool showNormeriaInTray) {
            this._showNormeriaInTray = showNormeriaInTray;
        }
        public BrowserDetection.Browser PreferredBrowser() {
            return this._browser;
        }
        public void PreferredBrowser(BrowserDetection.Browser browser) {
            this._browser = browser;
        }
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
        /// All callers share this one instance, so changes made through it are visible
        /// program-wide.
        /// </summary>
        public static Settings GetInstance() {
            return SettingsHolder.Instance;
        }
        /// <summary>
        /// This is a bit-flag enum, so new members need distinct powers of two to combine
        /// correctly.
        /// </summary>
        [Flags()]
        public enum SettingFlags {
            
            None = 0,
            
            StartingUpForTheFirstTime = 1,
        }
        private sealed class SettingsHolder {
            /// <summary>
            /// Holding the instance in a nested class means the CLR creates it when the holder type
            /// is first initialised, which is thread-safe without explicit locking.
            /// </summary>
            internal static readonly Settings Instance = new Settings();
        }
        // <summary>
        //sets program defaults</summary>
        private void SetDefaults() {
            this.ShowSignatures(true);
            this.ShowAvatars(true);
            this.ShowImages(true);
            this.ShowSmilies(true);
            this.ShowSidebar(true);
            // Refresh modes default to 5 with interval 0. Unlike SetSettings, no 30-second minimum
            // is applied here, because it only matters for mode 0.
            this.RefreshMode(5);
            this.PostRefreshMode(5);
            this.RefreshInterval(0);
            this.PostRefreshInterval(0);
            this.ZoomLevel(3);
            this.OpenLinksInNewTab(true);
            // The home page and proxy host both start from the same resource string.
            this.HomePage(StringResources.GetResourceString(-1017182260));
            this.ProxyEnabled(true);
            this.ProxyHost(StringResources.GetResourceString(-1017182260));
            this.ConfirmExit(true);
            // The user name and URL history start as null, not as empty values, so readers of
            // these accessors must handle null.
            this.UserName(null);
            this.FontSize(0);
            this.PlaySounds(true);
            this.ShowNotifications(true);
            this.AutoUpdate(false);
            this.PreferredBrowser(BrowserDetection.Browser.Default);
            this.UrlHistory(null);
            // Defaults mark the next run as a first start. Loaded settings carry whatever flag was
            // stored instead.
            this.StartupFlags(SettingFlags.StartingUpForTheFirstTime);
        }
        // <summary>
        //helper method to set Settings from another one</summary>
        private void SetSettings(Settings settings) {
            this.ShowSignatures(settings.ShowSignatures());
            this.ShowAvatars(settings.ShowAvatars());
            this.ShowImages(settings.ShowImages());
            this.ShowSmilies(settings.ShowSmilies());
            this.ShowSidebar(settings.ShowSidebar());
            this.RefreshMode(settings.RefreshMode());
            this.PostRefreshMode(settings.PostRefreshMode());
            this.RefreshInterval(settings.RefreshInterval());
            this.PostRefreshInterval(settings.PostRefreshInterval());
            // Refresh mode 0 requires an interval of at least 30. For example, mode 0 with a
            // stored interval of 10 becomes 30, while mode 5 with interval 0 stays 0. The check
            // runs after both values are copied, so it sees the incoming pair.
            if (RefreshMode() == 0 && RefreshInterval() < 30) {
                RefreshInterval(30);
            }
            if (PostRefreshMode() == 0 && PostRefreshInterval() < 30) {
                PostRefreshInterval(30);
            }
            // A zoom of 0 is never kept and is turned into 1. Any other value, including a
            // negative one, passes through unchanged.
            this.ZoomLevel((settings.ZoomLevel() == 0 ? 1 : settings.ZoomLevel()));
            this.OpenLinksInNewTab(settings.OpenLinksInNewTab());
            this.HomePage(settings.HomePage());
            this.ProxyEnabled(settings.ProxyEnabled());
            this.ProxyHost(settings.ProxyHost());
            this.ConfirmExit(settings.ConfirmExit());
            this.UserName(settings.UserName());
            this.FontSize(settings.FontSize());
            this.PlaySounds(settings.PlaySounds());
            this.ShowNotifications(settings.ShowNotifications());
            this.AutoUpdate(settings.AutoUpdate());
            this.PreferredBrowser(settings.PreferredBrowser());
            // The list reference is shared with the source instance, so later changes through
            // either object show in both.
            this.UrlHistory(settings.UrlHistory());
            this.StartupFlags(settings.StartupFlags());
        }
        /// <summary>
        /// This replaces every setting in place rather than swapping the shared instance, so
        /// references taken from GetInstance stay valid.
        /// </summary>
        public void Load(String settingsXml) {
            // Anything that comes back null from deserialization falls back to the defaults rather
            // than leaving the previous values in place.
            Settings settings = ((Settings)(DeserializeFromXmlString(settingsXml)));
            if ((settings != null)) {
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
            // Returning null from GetSchema is the usual IXmlSerializable convention when no
            // schema is supplied.
            return null;
        }
        public void WriteXml(XmlWriter writer) {
            // These attribute names are the stored file format and must match those read in
            // ReadXml. They are independent of the accessor names, so renaming an accessor must
            // not change them.
            writer.WriteAttributeString("DeleteIECacheOnExit", XmlConvert.ToString(this.ShowSignatures()));
            writer.WriteAttributeString("DeleteAllIEFilesOnExit", XmlConvert.ToString(this.ShowAvatars()));
            writer.WriteAttributeString("DeleteCookiesOnExit", XmlConvert.ToString(this.ShowImages()));
            writer.WriteAttributeString("DeleteFlashCacheOnExit", XmlConvert.ToString(this.ShowSmilies()));
            writer.WriteAttributeString("DeleteFilesStoredForOfflineUse", XmlConvert.ToString(this.ShowSidebar()));
            writer.WriteAttributeString("MaxPostsPerPageThreshold", XmlConvert.ToString(this.RefreshMode()));
            writer.WriteAttributeString("MaxThreadsPerPageThreshold", XmlConvert.ToString(this.PostRefreshMode()));
            writer.WriteAttributeString("MaxPagesPerTopicThreshold", XmlConvert.ToString(this.RefreshInterval()));
            writer.WriteAttributeString("MaxPagesPerForumThreshold", XmlConvert.ToString(this.PostRefreshInterval()));
            writer.WriteAttributeString("DefaultProviderIndex", XmlConvert.ToString(this.ZoomLevel()));
            writer.WriteAttributeString("KeepConnectionAlive", XmlConvert.ToString(this.OpenLinksInNewTab()));
            // EncodeName escapes characters that are not valid in an XML name, and ReadXml
            // reverses this with DecodeName. Both sides must stay paired or stored strings change
            // on a round trip.
            writer.WriteAttributeString("ProxyURI", XmlConvert.EncodeName(this.HomePage()));
            writer.WriteAttributeString("UseProxyCredentials", XmlConvert.ToString(this.ProxyEnabled()));
            writer.WriteAttributeString("ProxyUserName", XmlConvert.EncodeName(this.ProxyHost()));
            writer.WriteAttributeString("UseProxyPassword", XmlConvert.ToString(this.ConfirmExit()));
            writer.WriteAttributeString("ProxyPassword", XmlConvert.EncodeName(this.UserName()));
            writer.WriteAttributeString("ProxyTimeout", XmlConvert.ToString(this.FontSize()));
            writer.WriteAttributeString("ShowFlyingThreadAd", XmlConvert.ToString(this.PlaySounds()));
            writer.WriteAttributeString("ShowFlyingThreadAd2", XmlConvert.ToString(this.ShowNotifications()));
            writer.WriteAttributeString("ShowNormeriaInTray", XmlConvert.ToString(this.AutoUpdate()));
            // browser stuff
            writer.WriteAttributeString("UserAgent", XmlConvert.EncodeName(Enum.GetName(typeof(BrowserDetection.Browser), this.PreferredBrowser())));
            // Flags are stored as the enum's ToString text, for example "None" or
            // "StartingUpForTheFirstTime", and read back with Enum.Parse.
            writer.WriteAttributeString("Flags", XmlConvert.EncodeName(this.StartupFlags().ToString()));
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
        /// This expects the reader positioned at or before the root element. It leaves the reader
        /// after the root's end tag, or right after a self-closing root.
        /// </summary>
        public void ReadXml(XmlReader reader) {
            reader.MoveToContent();
            // advance to the root node
            this.ShowSignatures(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteIECacheOnExit"))));
            this.ShowAvatars(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteAllIEFilesOnExit"))));
            this.ShowImages(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteCookiesOnExit"))));
            this.ShowSmilies(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteFlashCacheOnExit"))));
            this.ShowSidebar(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("DeleteFilesStoredForOfflineUse"))));
            this.RefreshMode(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxPostsPerPageThreshold"))));
            this.PostRefreshMode(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxThreadsPerPageThreshold"))));
            this.RefreshInterval(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxPagesPerTopicThreshold"))));
            this.PostRefreshInterval(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("MaxPagesPerForumThreshold"))));
            this.ZoomLevel(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("DefaultProviderIndex"))));
            this.OpenLinksInNewTab(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("KeepConnectionAlive"))));
            this.HomePage(XmlConvert.DecodeName(reader.GetAttribute("ProxyURI")));
            this.ProxyEnabled(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("UseProxyCredentials"))));
            this.ProxyHost(XmlConvert.DecodeName(reader.GetAttribute("ProxyUserName")));
            this.ConfirmExit(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("UseProxyPassword"))));
            this.UserName(XmlConvert.DecodeName(reader.GetAttribute("ProxyPassword")));
            this.FontSize(int.Parse(XmlConvert.DecodeName(reader.GetAttribute("ProxyTimeout"))));
            this.PlaySounds(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("ShowFlyingThreadAd"))));
            this.ShowNotifications(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("ShowFlyingThreadAd2"))));
            this.AutoUpdate(Boolean.Parse(XmlConvert.DecodeName(reader.GetAttribute("ShowNormeriaInTray"))));
            this.PreferredBrowser(((BrowserDetection.Browser)(Enum.Parse(typeof(BrowserDetection.Browser), XmlConvert.DecodeName(reader.GetAttribute("UserAgent"))))));
            String flagStr = XmlConvert.DecodeName(reader.GetAttribute("Flags"));
            // A missing or empty Flags attribute counts as a first start, the same as the
            // defaults.
            if (!String.IsNullOrEmpty(flagStr)) {
                this.StartupFlags(((SettingFlags)(Enum.Parse(typeof(SettingFlags), flagStr))));
            }
            else {
                this.StartupFlags(SettingFlags.StartingUpForTheFirstTime);
            }
            // IsEmptyElement has to be captured before ReadStartElement moves the reader off the
            // root. A self-closing root has no end tag, so ReadEndElement must not be called for
            // it.
            bool wasEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            // (2) parse children
            if (!wasEmpty) {
                // Child nodes are read until the root's end tag, named UserAgents, comes up. Each
                // HTMLLog item's own ReadXml advances the reader past its element; any other node
                // is skipped.
                while ((reader.LocalName != "UserAgents")) {
                    if (reader.LocalName == "HTMLLog") {
                        // The list is created only when the first HTMLLog child is found, so a
                        // file without history leaves UrlHistory as it was before reading.
                        if (this.UrlHistory() == null) {
                            this.UrlHistory(new List<URLComboItem>());
                        }
                        URLComboItem item = new URLComboItem();
                        item.ReadXml(reader);
                        this.UrlHistory().Add(item);
                    }
                    else {
                        reader.Skip();
                    }
                }
                // (3) move past </settings>
                reader.ReadEndElement();
            }
        }
    }
}
