using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ForumTypes.ForumStructure
{
    /// <summary>
    /// A thread of a forum. It remembers the latest post it has seen, so a later look at the
    /// thread's last page tells whether a newer post came in.
    /// </summary>
    [Serializable]
    public class ForumThread : ForumPage, IXmlSerializable
    {
        private ForumPost _latestPost;

        #region Public Getter/Setters
        public ForumPost LatestPost
        {
            get { return _latestPost; }
        }
        #endregion

        #region Constructor
        public ForumThread()
            : base()
        { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the last page of the thread and compares its newest post with the one seen before.
        /// The first call only records the newest post, so it returns false.
        /// </summary>
        /// <returns>True if a post newer than the last one seen was found</returns>
        public bool HasNewPost()
        {
            ClearLastError();//clears any outstanding error message
            string aRawHtml = DownloadPage(ref _URL);
            Uri aLastPage = ForumType.GetLastPageURL(aRawHtml, _URL);
            if (aLastPage != null && aLastPage != _URL)
                aRawHtml = DownloadPage(ref aLastPage);
            else
                aLastPage = _URL;

            ForumPost aNewest = null;
            foreach (ForumPost aPost in ForumType.GetPosts(aRawHtml, aLastPage))
            {
                if (aNewest == null || aPost.ID > aNewest.ID)
                    aNewest = aPost;
            }
            if (aNewest == null)
                return false;

            bool aNewPost = _latestPost != null && aNewest.ID > _latestPost.ID;
            if (_latestPost == null || aNewPost)
                _latestPost = aNewest;
            return aNewPost;
        }
        #endregion

        #region XML IO
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            if (_latestPost != null)
            {
                writer.WriteStartElement("ForumPost");
                _latestPost.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            bool anEmptyFlag = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!anEmptyFlag)
            {
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.LocalName == "ForumPost")
                    {
                        _latestPost = new ForumPost();
                        _latestPost.ReadXml(reader);
                    }
                    else
                        reader.Skip();
                }
                reader.ReadEndElement();
            }
        }
        #endregion
    }
}
