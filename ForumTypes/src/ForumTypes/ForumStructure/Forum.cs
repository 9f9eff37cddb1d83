using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;

using ForumTypes.Forums;

namespace ForumTypes.ForumStructure
{
    [Serializable]
    public class Forum : ForumPage, IXmlSerializable
    {
        private List<Forum> _subForums;
        private List<ForumThread> _forumThreads;

        #region Public Getter/Setters
        public List<Forum> SubForums
        {
            get { return _subForums; }
        }

        public List<ForumThread> ForumThreads
        {
            get { return _forumThreads; }
        }
        #endregion

        #region Constructor
        public Forum()
            : base()
        { }
        #endregion

        #region Public Methods
        /// <summary>
        /// This function fills a Forum object with SubForums and ForumThreads, but, it will not
        /// dig deeper to populate the threads.
        /// </summary>
        /// <returns>True if successful, false if not</returns>
        public bool GetForumStructure()
        {
            return GetForumStructure(null);
        }

        /// <summary>
        /// This function ill populate the the References, Names, URLs and locations.
        /// When processing a Thread on a ForumThread object.
        /// </summary>
        public bool GetForumStructure(Forum parent)
        {
            ClearLastError();//clears any outstanding error message
            string aRawHtml;
            try
            {
                // DownloadPage takes _URL by reference and may replace it, for example after a
                // redirect, so all later steps use the address it leaves behind.
                aRawHtml = NetAccess.Instance.DownloadPage(ref _URL);
            }
            catch (TimeoutException anException)
            {
                _lastError = ForumError.TimeoutDownloadFailure;
                LastException = anException;
                return false;
            }
            catch (Exception anException)
            {
                // A 403 is recognised only by its text in the message, so a differently worded
                // message is reported as a general DownloadFailure.
                if (anException.Message.Contains("(403) Forbidden"))
                    _lastError = ForumError.ForbiddenDownloadFailure;
                else
                    _lastError = ForumError.DownloadFailure;

                LastException = anException;
                return false;
            }

            FavIcon = NetAccess.Instance.DownloadIcon(_URL, aRawHtml);
            if (FavIcon == null)
                FavIcon = Resources.DefaultFavIcon();

            #region Identify the Forum
            // The type is detected only once; an object that already has a ForumType keeps it and
            // skips the reflection scan.
            if (ForumType == null)
            {
                try
                {
                    IdentifyForum(aRawHtml);
                }
                catch (Exception anException)
                {
                    // An identification failure is recorded here, but execution continues and the
                    // null check below returns false.
                    _lastError = ForumError.FailedToIdendify;
                    LastException = anException;
                }
            }
            #endregion
            
            #region Take appropriate action
            if (ForumType != null)
            {
                //Populate the parent object reference
                _parent = parent;
                switch (ForumType.TypeOfPage)
                {
                    //If this is a forum or sub-forum, populate collections appropriately               
                    case ForumType.IdentityType.Forum:
                    case ForumType.IdentityType.SubForum:
                        {
                            Reference = ForumType.GetPageReference(_URL.AbsoluteUri);
                            _name = ForumType.GetName(aRawHtml);
                            // These lists are replaced by the out parameters on the next line;
                            // they only guarantee non-null values before the call.
                            _subForums = new List<Forum>();
                            _forumThreads = new List<ForumThread>();
                            ForumType.GetForumsAndThreads(aRawHtml, this, out _subForums, out _forumThreads);
                            break;
                        }
                    case ForumType.IdentityType.Thread:
                        {
                            // A thread address is wrapped as a single-entry thread list, and the
                            // sub-forum list is not touched.
                            ForumThread aThread = new ForumThread();
                            aThread.ForumType = ForumType;
                            aThread.Reference = ForumType.GetPageReference(_URL.AbsoluteUri);
                            aThread.Name = ForumType.GetName(aRawHtml);
                            aThread.FavIcon = FavIcon;
                            aThread.URL = _URL;
                            _forumThreads = new List<ForumThread>();
                            _forumThreads.Add(aThread);
                            break;
                        }
                }

                return true;
            }
            #endregion
            _lastError = ForumError.FailedToIdendify;
            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds one instance of every type in the assembly whose direct base is ForumType, so a
        /// new board class needs a public parameterless constructor and must not derive from
        /// another board class.
        /// </summary>
        private bool IdentifyForum(string rawHtml)
        {
            bool anIdentityFound = false;
            if (rawHtml.Length > 0)
            {
                //Get a list of ForumType Classes
                System.Reflection.Assembly anAssembly = typeof(ForumType).Assembly;
                //get a list of all the types
                Type[] someTypes = anAssembly.GetTypes();
                //If there types are valid
                if (someTypes != null)
                {
                    //Create a list of forum types
                    List<ForumType> someTypeList = new List<ForumType>();
                    //And loop through the types populating our forum types
                    foreach (Type aType in someTypes)
                    {
                        //we are only interested in ForumTypes
                        if (aType.BaseType == typeof(ForumType))
                        {
                            ForumType aFT = (ForumType)Activator.CreateInstance(aType);
                            //Add them to the list of types;
                            someTypeList.Add(aFT);
                        }
                    }
                    //Use the overridden IComparer code to compare order (we do this once to save resources)
                    someTypeList.Sort();
                    //for each forum type check if its what we are after
                    foreach (ForumType aFT in someTypeList)
                    {
                        //this does the actual checking
                        if (aFT.IdentifyForum(rawHtml, _URL))
                        {
                            //populate the ForumType
                            ForumType = aFT;
                            //flag that we found it
                            anIdentityFound = true;
                            // The first matching type wins, so the sort order decides between
                            // types that could both match.
                            break;//A match has been found so break the loop
                        }
                    }
                }
            }
            return anIdentityFound;
        }

        /// <summary>
        /// This function is used to repopulate the New Threads List that this page can see
        /// and populate it in chronological order - for this to work the calling forum must have
        /// run the getforumstructure function previously
        /// </summary>
        public List<ForumThread> GetNewThreads()
        {
            ClearLastError();//clears any outstanding error message
            List<ForumThread> someNewThreads = new List<ForumThread>();
            // Unlike GetForumStructure, this method rethrows after recording the error, so
            // callers must catch it.
            string aRawHtml = DownloadPage(ref _URL);

            //There is currently not a list of threads, don't 
            //fire the event
            if (_forumThreads == null)
            {
                // On the first call the current threads become the baseline, and an empty list is
                // returned because every thread counts as already seen.
                ForumType.GetThreads(aRawHtml, this, out _forumThreads);
            }
            else
            {
                //Populate the Forum Threads
                ForumType.GetThreads(aRawHtml, this, out someNewThreads);

                //Iterate backwards through the new threads list (better approach)
                bool aThreadExists = false;
                // Walking backwards makes removing the current item safe, and inserting at index 0
                // leaves new threads in page order at the top of _forumThreads.
                for (int anIndex = (someNewThreads.Count - 1); anIndex > -1; anIndex--)
                {
                    ForumThread aNewThread = someNewThreads[anIndex];
                    //for each new thread check against the original threads
                    foreach (ForumThread anOriginalThread in _forumThreads)
                    {
                        //for confirmation that we have not seen it before we compare the name
                        if (aNewThread.Name == anOriginalThread.Name)
                        {
                            //if the thread is not new, its old and no action is performed
                            someNewThreads.RemoveAt(anIndex);
                            aThreadExists = true;
                            break;
                        }
                    }

                    //if no thread was found then its new and we proceed to add it to the list of Forum Threads
                    if (!aThreadExists)
                    {
                        _forumThreads.Insert(0, aNewThread);
                    }
                    else //Reset for new Thread Comparison
                        aThreadExists = false;
                }
            }

            return someNewThreads;
        }
        #endregion

        #region XML IO
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            //Write the _URL property
            base.WriteXml(writer);

            if (_subForums != null)
            {
                //For every subforum write an element around it
                foreach (Forum anItem in _subForums)
                {
                    writer.WriteStartElement("Forum");
                    //Send the write command to the subforum
                    anItem.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            //If this item has threads
            if (_forumThreads != null)
            {
                //For every forum thread write an element around it
                foreach (ForumThread anItem in _forumThreads)
                {
                    writer.WriteStartElement("ForumThread");
                    //Send the write command to the thread
                    anItem.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            //Read the _URL property
            base.ReadXml(reader);

            // IsEmptyElement must be read before ReadStartElement moves the reader on to the
            // children.
            bool anEmptyFlag = reader.IsEmptyElement;
            reader.ReadStartElement();

            if (!anEmptyFlag)
            {
                // This loop stops at this page's end tag.
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    if (reader.LocalName == "Forum")
                    {
                        if (_subForums == null)
                            _subForums = new List<Forum>();

                        Forum aForum = new Forum();
                        // Each child's ReadXml consumes its own element, which moves this loop
                        // forward.
                        aForum.ReadXml(reader);
                        _subForums.Add(aForum);
                    }
                    else if (reader.LocalName == "ForumThread")
                    {
                        if (_forumThreads == null)
                            _forumThreads = new List<ForumThread>();

                        ForumThread aThread = new ForumThread();
                        aThread.ReadXml(reader);
                        _forumThreads.Add(aThread);
                    }
                }
                reader.ReadEndElement();
            }
        }
        #endregion
    }
}
