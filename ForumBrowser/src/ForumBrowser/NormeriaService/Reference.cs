namespace ForumBrowser.NormeriaService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.example")]
    public enum NormeriaType {
        
        /// <remarks/>
        Client,
        
        /// <remarks/>
        Database,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NormeriaServiceSoap", Namespace="http://webservice.example")]
    public partial class NormeriaService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback IsNewVersionAvailableOperationCompleted;
        
        /// <remarks/>
        public NormeriaService() {
        }
        
        /// <remarks/>
        public event IsNewVersionAvailableCompletedEventHandler IsNewVersionAvailableCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/IsNewVersionAvailable", RequestNamespace="http://webservice.example", ResponseNamespace="http://webservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VersionInfo IsNewVersionAvailable(string componentName, string currentVersion, string userID, string details) {
            object[] results = this.Invoke("IsNewVersionAvailable", new object[] {
                        componentName,
                        currentVersion,
                        userID,
                        details});
            return ((VersionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void IsNewVersionAvailableAsync(string componentName, string currentVersion, string userID, string details) {
            this.IsNewVersionAvailableAsync(componentName, currentVersion, userID, details, null);
        }
        
        /// <remarks/>
        public void IsNewVersionAvailableAsync(string componentName, string currentVersion, string userID, string details, object userState) {
            if ((this.IsNewVersionAvailableOperationCompleted == null)) {
                this.IsNewVersionAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsNewVersionAvailableOperationCompleted);
            }
            this.InvokeAsync("IsNewVersionAvailable", new object[] {
                        componentName,
                        currentVersion,
                        userID,
                        details}, this.IsNewVersionAvailableOperationCompleted, userState);
        }
        
        private void OnIsNewVersionAvailableOperationCompleted(object arg) {
            if ((this.IsNewVersionAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsNewVersionAvailableCompleted(this, new IsNewVersionAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.example")]
    public partial class VersionInfo {
        
        private System.DateTime releaseDateField;
        
        private string versionNumberField;
        
        private string fileAddressField;
        
        private int fileInformationField;
        
        private string releaseNotesField;
        
        private string minimumVersionRequiredField;
        
        /// <remarks/>
        public System.DateTime ReleaseDate {
            get {
                return this.releaseDateField;
            }
            set {
                this.releaseDateField = value;
            }
        }
        
        /// <remarks/>
        public string VersionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                this.versionNumberField = value;
            }
        }
        
        /// <remarks/>
        public string FileAddress {
            get {
                return this.fileAddressField;
            }
            set {
                this.fileAddressField = value;
            }
        }
        
        /// <remarks/>
        public int FileInformation {
            get {
                return this.fileInformationField;
            }
            set {
                this.fileInformationField = value;
            }
        }
        
        /// <remarks/>
        public string ReleaseNotes {
            get {
                return this.releaseNotesField;
            }
            set {
                this.releaseNotesField = value;
            }
        }
        
        /// <remarks/>
        public string MinimumVersionRequired {
            get {
                return this.minimumVersionRequiredField;
            }
            set {
                this.minimumVersionRequiredField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IsNewVersionAvailableCompletedEventHandler(object sender, IsNewVersionAvailableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsNewVersionAvailableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsNewVersionAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public VersionInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((VersionInfo)(this.results[0]));
            }
        }
    }
}
