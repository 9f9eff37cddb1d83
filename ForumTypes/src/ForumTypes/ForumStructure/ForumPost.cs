/*
 * Holds one forum post's ID, address, author, posting time, title and content, and stores them
 * through IXmlSerializable as attributes of a single element. Text values pass through
 * XmlConvert.EncodeName on write and DecodeName on read, and the time is written in UTC form.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ForumTypes.ForumStructure
{
    public class ForumPost : IXmlSerializable
    {
        private int _ID = int.MinValue;
        Uri _URL;
        string _author;
        DateTime _timePosted;
        string _title;
        string _content;
    
        #region Public Getters/Setters
        /// <summary>
        /// The ID of this Post, this is an INT and must be unique per thread
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public Uri URL
        {
            get { return _URL; }
            set { _URL = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public DateTime TimePosted
        {
            get { return _timePosted; }
            set { _timePosted = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        #endregion
        
        #region Constructor
        public ForumPost()
        { }
        #endregion

        #region XML IO
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter writer)
        {
            // ID is always written, while URL is skipped when null, so a reader has to cope with
            // the URL attribute being absent.
            writer.WriteAttributeString("ID", XmlConvert.ToString(_ID));

            if (_URL != null)
                writer.WriteAttributeString("URL", XmlConvert.EncodeName(_URL.AbsoluteUri));

            writer.WriteAttributeString("Author", XmlConvert.EncodeName(_author));
            writer.WriteAttributeString("TimePosted", XmlConvert.ToString(_timePosted, XmlDateTimeSerializationMode.Utc));
            writer.WriteAttributeString("Title", XmlConvert.EncodeName(_title));
            writer.WriteAttributeString("Content", XmlConvert.EncodeName(_content));
        }
        /// <summary>
        /// Function used for reading XML
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            //This call is important for advancing the Reader
            reader.MoveToContent();

            // TryParse stores 0 in _ID when the attribute is missing or not a number, so the
            // int.MinValue starting value does not survive a read.
            Int32.TryParse(reader.GetAttribute("ID"), out _ID);
            // A missing or relative URL leaves _URL null instead of throwing.
            Uri.TryCreate(XmlConvert.DecodeName(reader.GetAttribute("URL")), UriKind.Absolute, out _URL);
            _author = XmlConvert.DecodeName(reader.GetAttribute("Author"));
            // A missing or unparsable time leaves _timePosted at DateTime.MinValue.
            DateTime.TryParse(reader.GetAttribute("TimePosted"), out _timePosted);
            _title = XmlConvert.DecodeName(reader.GetAttribute("Title"));
            _content = XmlConvert.DecodeName(reader.GetAttribute("Content"));

            // WriteXml writes only attributes, so the element is normally empty and this single
            // call consumes it, leaving the reader on the following node.
            reader.ReadStartElement();
        }
        #endregion
    }
}
