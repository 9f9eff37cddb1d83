/*
 * ForumPage holds one forum page's name, URL, reference, owning Forum, favicon, detected forum
 * type and last download error, and saves and restores these as XML attributes. Downloads go
 * through NetAccess.Instance. A failure is sorted into a ForumError code and stored with its
 * exception before being rethrown, and ClearLastError resets both. WriteXml and ReadXml use the
 * same attribute names, encoding each value with XmlConvert.EncodeName and decoding it with
 * DecodeName. Two pages are equal when their Reference strings match, whatever their other fields.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using ForumTypes.Forums;
using System.Web;

namespace ForumTypes.ForumStructure {

    [Serializable]
    public class ForumPage : IEquatable<ForumPage>, IXmlSerializable {
        protected string _name;
        protected string _pageSource;
        protected Forum _parent;
        protected Uri _URL;
        protected DateTime _lastRefresh;
        protected ForumError _lastError;

        /// <summary>
        /// Codes are saved by member name, not number, so renaming a member makes saved XML fall
        /// back to None when read.
        /// </summary>
        public enum ForumError {
            None = 0,
            InvalidURL = 1,
            DownloadFailure = 2,
            TimeoutDownloadFailure = 3,
            HtmlAgilityPackFailure = 4,
            FailedToConvertToXML = 5,
            FailedToIdendify = 6,
            NoSubForums = 7,
            NoThreads = 8,
            NoSubForumsOrThreads = 9,
            FailedToContactVersionServer = 10,
            ForbiddenDownloadFailure = 11
        }

        public ForumPage() {
        }

        public string Name {
            get { return _name; }
            // Names arrive HTML-encoded; for example "&amp;" is stored as "&".
            set { _name = HttpUtility.HtmlDecode(value); }
        }

        public Uri URL {
            get { return _URL; }
            set { _URL = value; }
        }

        public Forum Parent {
            get { return _parent; }
            set { _parent = value; }
        }

        private string _reference;
        public string Reference {
            get { return _reference; }
            set { _reference = value; }
        }

        /// <summary>
        /// There is no setter; in this class only ReadXml assigns the value.
        /// </summary>
        public DateTime LastRefresh {
            get { return _lastRefresh; }
        }

        private ForumTypes.Forums.ForumType _forumType = null;
        public ForumTypes.Forums.ForumType ForumType {
            get { return _forumType; }
            set { _forumType = value; }
        }

        private Icon _favIcon = null;
        public Icon FavIcon {
            get { return _favIcon; }
            set { _favIcon = value; }
        }

        public ForumError LastError {
            get { return _lastError; }
            protected set { _lastError = value; }
        }

        private Exception _lastException = null;
        public Exception LastException {
            get { return _lastException; }
            protected set { _lastException = value; }
        }

        public void ClearLastError() {
            _lastError = ForumError.None;
            LastException = null;
        }

        /// <summary>
        /// Downloads a page; a failure is recorded in LastError and LastException and rethrown.
        /// </summary>
        protected string DownloadPage(ref Uri aUri) {
            try {
                // The Uri is passed by ref, so the caller sees any change NetAccess makes to it.
                return NetAccess.Instance.DownloadPage(ref aUri);
            }
            catch (Exception anException) {
                // Order matters: a TimeoutException is checked first, then the message text is
                // searched for "(403) Forbidden", and anything else becomes a generic
                // DownloadFailure.
                if (anException is TimeoutException)
                    _lastError = ForumError.TimeoutDownloadFailure;
                else if (anException.Message.Contains("(403) Forbidden"))
                    _lastError = ForumError.ForbiddenDownloadFailure;
                else
                    _lastError = ForumError.DownloadFailure;

                LastException = anException;
                // A bare throw keeps the original stack trace, so callers must still handle the
                // exception after the error fields are set.
                throw;
            }
        }

        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema() { return null; }
        public virtual void WriteXml(System.Xml.XmlWriter writer) {
            writer.WriteAttributeString("ClassName", XmlConvert.EncodeName(GetType().Name));
            writer.WriteAttributeString("Name", XmlConvert.EncodeName(_name));
            // A null URL is written as an empty string, which ReadXml's TryCreate rejects, leaving
            // URL null again.
            writer.WriteAttributeString("URL", (URL == null) ? string.Empty : XmlConvert.EncodeName(_URL.AbsoluteUri));
            writer.WriteAttributeString("Reference", XmlConvert.EncodeName(Reference));
            writer.WriteAttributeString("LastRefresh", XmlConvert.ToString(_lastRefresh, XmlDateTimeSerializationMode.Utc));
            if (FavIcon != null) {
                // The icon is stored as PNG bytes in base64. The characters +, / and = are not
                // valid in XML names, so EncodeName escapes them as _xHHHH_ sequences, and
                // DecodeName restores them.
                using (Bitmap iconBitmap = FavIcon.ToBitmap())
                using (MemoryStream stream = new MemoryStream()) {
                    iconBitmap.Save(stream, ImageFormat.Png);
                    string iconBase64 = System.Convert.ToBase64String(stream.ToArray());
                    writer.WriteAttributeString("FavIcon", XmlConvert.EncodeName(iconBase64));
                }
            }
            writer.WriteAttributeString("LastError", XmlConvert.EncodeName(Enum.GetName(typeof(ForumError), _lastError)));
            // Only the namespace and type name are written, with no assembly, which limits what
            // ReadXml can resolve.
            writer.WriteAttributeString("ForumType", (ForumType == null) ? string.Empty : XmlConvert.EncodeName(ForumType.GetType().Namespace + "." + ForumType.GetType().Name));
        }

        /// <summary>
        /// This releases the native icon handle that Bitmap.GetHicon creates in ReadXml.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int DestroyIcon(IntPtr hIcon);

        public virtual void ReadXml(System.Xml.XmlReader reader) {
            _name = XmlConvert.DecodeName(reader.GetAttribute("Name"));
            // If the attribute is missing or not an absolute URI, TryCreate fails and sets _URL to
            // null.
            Uri.TryCreate(XmlConvert.DecodeName(reader.GetAttribute("URL")), UriKind.Absolute, out _URL);
            Reference = XmlConvert.DecodeName(reader.GetAttribute("Reference"));
            // If parsing fails, TryParse sets _lastRefresh to DateTime.MinValue.
            DateTime.TryParse(XmlConvert.DecodeName(reader.GetAttribute("LastRefresh")), out _lastRefresh);
            string favIcon = XmlConvert.DecodeName(reader.GetAttribute("FavIcon"));
            if (!string.IsNullOrEmpty(favIcon)) {
                byte[] iconBytes = System.Convert.FromBase64String(favIcon);
                using (MemoryStream stream = new MemoryStream(iconBytes))
                using (Bitmap iconBitmap = new Bitmap(stream)) {
                    // GetHicon allocates an unmanaged handle that Icon.FromHandle does not take
                    // ownership of.
                    IntPtr ptr = iconBitmap.GetHicon();

                    // The clone owns its own data, so the handle can be destroyed on the next line
                    // without invalidating FavIcon.
                    FavIcon = (Icon)(Icon.FromHandle(ptr).Clone());
                    DestroyIcon(ptr);
                }
            }
            try {
                // Enum.Parse throws on a missing or unknown name, and the catch maps either case
                // to None.
                LastError = (ForumError)Enum.Parse(typeof(ForumError), XmlConvert.DecodeName(reader.GetAttribute("LastError")));
            } catch {
                LastError = ForumError.None;
            }
            string className = XmlConvert.DecodeName(reader.GetAttribute("ForumType"));
            // With no assembly qualifier, Type.GetType searches only the calling assembly and
            // mscorlib; an empty or unresolved name leaves ForumType unchanged.
            Type type = System.Type.GetType(className);
            if (type != null) {
                // The type needs a public parameterless constructor. A fresh instance is created,
                // so no ForumType state is restored beyond its type.
                ForumType = (ForumTypes.Forums.ForumType)Activator.CreateInstance(type);
            }
        }
        #endregion

        public override bool Equals(object obj) {
            return Equals(obj as ForumPage);
        }

        /// <summary>
        /// Only Reference is compared, so two pages whose Reference is null count as equal.
        /// </summary>
        public bool Equals(ForumPage other) {
            if (other != null) {
                return this.Reference == other.Reference;
            }
            return false;
        }
    }
}
