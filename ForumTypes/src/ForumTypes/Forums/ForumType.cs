using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    /// <summary>
    /// Forum types sort by IdentificationOrderIndex, so a sorted list tries them in the order of
    /// the IdentificationOrder enum. Subclasses must set the link regexes and all three identities
    /// in their constructor, because IdentifyForum dereferences the thread and subforum identities
    /// whenever the forum identity is set.
    /// </summary>
    public abstract class ForumType : IComparable 
    {
        #region Fields (11) 

        // Forum identity structure
        /// <summary>
        /// Stores the uniques features of this forum type that may be used to identify if a page is from this forum type
        /// </summary>
        protected ForumIdentity _forumIdentity;

        /// <summary>
        /// Stores the uniques features of this forum's subforum if different from the main forum
        /// </summary>
        protected ForumIdentity _subForumIdentity;
        
        /// <summary>
        /// Stores the uniques features of this forum's threads if different from the main forum
        /// </summary>
        protected ForumIdentity _threadIdentity;
        
        /// <summary>
        /// Stores the page type that was last visited (if processed). This is used to determine what to search for.
        /// </summary>
        protected IdentityType _identityType = IdentityType.Unknown;

        /// <summary>
        /// stores the regex used to find forum links on a page
        /// </summary>
        protected string _findForumLinkRegEx;
        /// <summary>
        /// Options for _findForumLinkRegEx. The pattern must define named groups "URL" and "Name",
        /// because GetForums reads both and gets empty strings when they are missing.
        /// </summary>
        protected RegexOptions _findForumLinkOptions;
        /// <summary>
        /// stores the regex used to find thread links on a page
        /// </summary>
        protected string _findThreadLinkRegEx;
        /// <summary>
        /// Options for _findThreadLinkRegEx. Like the forum pattern, it needs the named groups
        /// "URL" and "Name".
        /// </summary>
        protected RegexOptions _findThreadLinkOptions;
        /// <summary>
        /// stores the regex used to find post IDs on a page
        /// </summary>
        protected string _findPostIDRegEx;
        /// <summary>
        /// Options for _findPostIDRegEx, whose post number is read from a named group by
        /// the subclass.
        /// </summary>
        protected RegexOptions _findPostIDOptions;

        /// <summary>
        /// Sort key used by CompareTo. A lower enum value sorts earlier.
        /// </summary>
        protected IdentificationOrder _identificationOrderIndex; 

        /// <summary>
        /// Built on first use and then reused for every title cleaned by this instance.
        /// </summary>
        private Regex titleCleaner;


        #endregion Fields 

        #region Properties (6) 

        /// <summary>
        /// Identifies the various features of the first page of a forum
        /// </summary>
        public ForumIdentity ForumIdentity
        {
            get { return _forumIdentity; }
        }

        /// <summary>
        /// Identifies the various features of the subforum page of this forum
        /// </summary>
        public ForumIdentity SubForumIdentity
        {
            get { return _subForumIdentity; }
        }

        /// <summary>
        /// Identifies the various features of a thread of a forum
        /// </summary>
        public ForumIdentity ThreadIdentity
        {
            get { return _threadIdentity; }
        }

        /// <summary>
        /// Type of page detected the last time IdentifyForum was called
        /// </summary>
        public IdentityType TypeOfPage
        {
            get { return _identityType; }
        }

        /// <summary>
        /// Return identification order 
        /// </summary>
        protected IdentificationOrder IdentificationOrderIndex
        {
            get { return _identificationOrderIndex; }
            set { _identificationOrderIndex = value; }
        }


        #endregion Properties 

        #region Delegates and Events (0) 


        #endregion Delegates and Events 

        #region Methods (30) 

        // Protected Methods (26) 

        /// <summary>
        /// Function that can be used to do pre-processing on the raw HTML to fix certain problems included for ease of use.
        /// Base type returns the original raw HTML without modifications
        /// </summary>
        /// <param name="rawHtml">Original raw HTML of a page</param>
        /// <returns>Raw text with any changes necessary to make adding the forums easier.</returns>
        protected virtual string RawHtmlPreProcessing(string rawHtml)
        {
            // A subclass can strip page regions that would produce false link matches. GetForums,
            // GetThreads and GetPosts all call this before matching.
            return rawHtml;
        }

        #region PublicInterface

        /// <summary>
        /// Extracts a list of forums and threads for an HTML page's address
        /// </summary>
        /// <param name="rawHtml">All the HTML content found on a page</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <param name="forums">List of forums created by processing the raw HTML</param>
        /// <param name="threads">List of threads created by processing the raw HTML</param>
        public virtual void GetForumsAndThreads(string rawHtml, Forum parent, out List<Forum> forums, out List<ForumThread> threads)
        {
            // Each call preprocesses the HTML again and builds its own regex, so the page is
            // scanned twice.
            GetForums(rawHtml, parent, out forums);
            GetThreads(rawHtml, parent, out threads);
        }

        /// <summary>
        /// Extracts a list of forums a HTML page's address
        /// </summary>
        /// <param name="rawHtml">All the HTML content found on a page</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <param name="forums">List of forums created by processing the raw HTML</param>
        public virtual void GetForums(string rawHtml, Forum parent, out List<Forum> forums)
        {
            forums = new List<Forum>();
            // Preprocessing runs before matching, so the matched URLs come only from the
            // preprocessed text.
            rawHtml = RawHtmlPreProcessing(rawHtml);

            // Parse the links on the page
            Regex regex = new Regex(_findForumLinkRegEx, _findForumLinkOptions);

            MatchCollection matches = regex.Matches(rawHtml);

            string url;
            string name;

            foreach (Match match in matches)
            {
                // pull out the forums link and name
                url = match.Groups["URL"].Value;
                name = match.Groups["Name"].Value;

                // Duplicates are dropped here by absolute URL, both within this page and against
                // the parent's ancestors.
                AddNewForum(name, url, parent, forums);
            }
        }

        /// <summary>
        /// Extract a list of threads for an HTML page's address
        /// </summary>
        /// <param name="rawHtml">All the HTML content found on a page</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <param name="threads">List of threads created by processing the raw HTML</param>
        public virtual void GetThreads(string rawHtml, Forum parent, out List<ForumThread> threads)
        {
            threads = new List<ForumThread>();
            rawHtml = RawHtmlPreProcessing(rawHtml);

            // Parse the links on the page
            Regex regex = new Regex(_findThreadLinkRegEx, _findThreadLinkOptions);

            MatchCollection matches = regex.Matches(rawHtml);

            string url;
            string name;

            foreach (Match match in matches)
            {
                // pull out the forums link and name
                url = match.Groups["URL"].Value;
                name = match.Groups["Name"].Value;
                
                // Threads are not checked for duplicates, so a thread linked twice on a page
                // appears twice.
                AddNewThread(name, url, parent, threads);
            }
        }

        /// <summary>
        /// Pulls out the name of the forum or thread from the title of the page
        /// </summary>
        /// <param name="rawHtml">All the HTML content found on a page</param>
        /// <returns>A string with the Forum or Thread name extracted</returns>
        public virtual string GetName(string rawHtml)
        {
            // Returned unchanged when the page has no title element.
            string pageName = "Unable to get name.";

            // The lookarounds keep the tags out of the match, so the match value is the bare title
            // text.
            string title = @"(?<=<title>).*?(?=</title>)";

            Regex titleMatcher = new Regex(title, RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

            Match match = titleMatcher.Match(rawHtml);
            if (match.Success)
            {
                pageName = RemoveTagsFromTitles(match.Value);
            }

            return pageName;
        }

        /// <summary>
        /// For a given URL it will return the last page of a thread
        /// </summary>
        /// <param name="pageURL">URL to get the last page of a thread</param>
        /// <returns>The last page of a thread</returns>
        public virtual Uri GetLastPageURL(Uri pageURL)
        {
            // Passes an empty HTML string, so this only suits subclasses that can build the last
            // page from the URL alone.
            return GetLastPageURL(string.Empty, pageURL);
        }

        /// <summary>
        /// Used to try and determine the specific forum implementation this url and raw html refer to.
        /// It uses the unqiue fingerprints defined and if a match is found it will return TRUE otherwise FALSE.
        /// </summary>
        /// <param name="rawHtml">All the HTML content found on a page</param>
        /// <param name="forumURL">The URL of the forum or subforum</param>
        /// <returns>Boolean True if matches otherwise false</returns>
        public bool IdentifyForum(string rawHtml, Uri forumURL)
        {
            // Each call starts from Unknown, so an earlier page's kind never carries over. When no
            // forum identity is set, nothing is checked and the result is false.
            _identityType = IdentityType.Unknown;
            if (_forumIdentity != null)
            {
                // A list is used to track the links for now, but can be replaced with another method to track the found links
                // or can be passed as a parameter
                List<string> allLinks = new List<string>();

                // All href links are collected once and given to each identity check.
                MatchCollection hrefList = ExtractLinks(rawHtml);
                if ((hrefList != null) && (hrefList.Count > 0))
                {
                    foreach (Match match in hrefList)
                    {
                        allLinks.Add(match.Groups["URL"].Value);
                    }
                }

                // Identify the type of page that is passed based on the URL and RAW HTML
                if (_threadIdentity.VerifyIdentity(allLinks.ToArray(), forumURL)) { _identityType = IdentityType.Thread; }
                // The checks run from most to least specific: thread, then subforum, then forum.
                // The first match wins because later checks need Unknown.
                if ((_identityType == IdentityType.Unknown) && (_subForumIdentity.VerifyIdentity(allLinks.ToArray(), forumURL))) { _identityType = IdentityType.SubForum; }
                if ((_identityType == IdentityType.Unknown) && (_forumIdentity.VerifyIdentity(allLinks.ToArray(), forumURL))) { _identityType = IdentityType.Forum; }
            }

            // If a match was found then return TRUE
            return _identityType != IdentityType.Unknown;
        }

        /// <summary>
        /// For a given raw HTML of a page it will return the last page (absolute URL)
        /// </summary>
        /// <param name="rawHtml">The HTML retrieved for a page</param>
        /// <param name="pageURL">URL to get the last page of a thread</param>
        /// <returns>The last page of a thread</returns>
        public abstract Uri GetLastPageURL(string rawHtml, Uri pageURL);

        /// <summary>
        /// Find all the links with the a specific forum or thread reference. This reference will not have all the query
        /// parameters required by a certain forum type. In many cases this could just be the Thread or Forum ID. It does not
        /// include the Domain, any relative path variable or page name.
        /// </summary>
        /// <param name="rawAddress">Absolute URL</param>
        /// <returns>Parameter combination that contains the Forum or Thread ID</returns>
        public abstract string GetPageReference(string rawAddress);

        /// <summary>
        /// Finding all the links with the specific post reference. This reference will not have all the query parameters
        /// required by a certain forum type. 
        /// </summary>
        /// <param name="rawHtml">The HTML retrieved for a page</param>
        /// <param name="pageURL">URL of the thread page</param>
        /// <returns>List of posts found on the page</returns>
        public abstract List<ForumPost> GetPosts(string rawHtml, Uri pageURL);

        #endregion

        #region HelperMethods

        /// <summary>
        /// Add a new forum to the list of forums specified while verifying that the forum  does not exist in the specified list
        /// and if not adding it.
        /// </summary>
        /// <param name="name">Name of forum as displayed in the link</param>
        /// <param name="url">URL to the forum page (Could be relative or absolute URL)</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <param name="forums">List of forums to verify membership</param>
        protected void AddNewForum(string name, string url, Forum parent, List<Forum> forums)
        {
            // Throws when parent is null, because GenerateURL and the FavIcon copy both
            // dereference it.
            Uri currentURL = GenerateURL(url, parent);
            // if the forum is not already in the list then the add it to the provided list
            if (!ForumExists(currentURL, parent, forums))
            {
                forums.Add(new Forum()
                {
                    ForumType = this,
                    Name = RemoveTagsFromTitles(name),
                    FavIcon = parent.FavIcon,
                    URL = currentURL,
                    Reference = GetPageReference(url)
                });
            }
        }

        /// <summary>
        /// Add a new thread to the list of threads specified
        /// </summary>
        /// <param name="name">Name of thread as displayed in the link</param>
        /// <param name="url">URL to the thread (Could be relative or absolute URL)</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <param name="threads">List of threads to add to</param>
        protected void AddNewThread(string name, string url, Forum parent, List<ForumThread> threads)
        {
            ForumThread new_thread = new ForumThread()
                                         {
                                             ForumType = this,
                                             Name = RemoveTagsFromTitles(name),
                                             FavIcon = parent.FavIcon,
                                             URL = GenerateURL(url, parent),
                                             Reference = GetPageReference(url)
                                         };
            threads.Add(new_thread);
        }

        /// <summary>
        /// Combines the base url of a forum with the link to form an absolute URL
        /// </summary>
        /// <param name="url">URL that needs to be made absolute</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <returns>Absolute URL created by adding the forum URL to the current URL</returns>
        private Uri GenerateURL(string url, Forum parent)
        {
            string absoluteURL = string.Empty;

            if (url.Contains(parent.URL.Host.Replace("www.", string.Empty)))
            {
                // HTML-decodes the link so that &amp; in an href becomes a real & in the query.
                absoluteURL = System.Web.HttpUtility.HtmlDecode(url); 
            }
            else if (url.StartsWith("/"))
            {
                // A root-relative link goes under the host, not under the parent's folder.
                absoluteURL = parent.URL.GetLeftPart(UriPartial.Authority) + System.Web.HttpUtility.HtmlDecode(url);
            }
            else
            {
                absoluteURL = GetBaseUrl(parent) + System.Web.HttpUtility.HtmlDecode(url);
            }

            // Throws UriFormatException when the combined text is not a valid absolute URI.
            return new Uri(absoluteURL);
        }

        /// <summary>
        /// Get the base url (current directory) of the parent forum
        /// </summary>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <returns>The URL of the parent forum up to and including its last '/'</returns>
        protected virtual string GetBaseUrl(Forum parent)
        {
            // The query is left out first, so a '/' inside it is never the cut point.
            string baseUrl = parent.URL.GetLeftPart(UriPartial.Path);

            int lastSlash = baseUrl.LastIndexOf('/');

            return baseUrl.Substring(0, lastSlash + 1);  // (Size in length not index)
        }

        /// <summary>
        /// Walks through the provided list of forum verifying that the specifed URL is not found anywhere in the
        /// forum listing. If found then return true else return false.
        /// </summary>
        /// <param name="url">The URL to verifiy exists or not</param>
        /// <param name="parent">The parent forum (if any) used to build absolute URLs</param>
        /// <param name="subForums">List of forums to check to see if URL exists</param>
        /// <returns>True if forum with the same URL is found in the list of forums</returns>
        private bool ForumExists(Uri url, Forum parent, List<Forum> subForums)
        {
            bool parentExists = false;
            foreach (Forum forum in subForums)
            {
                // Compares whole absolute URIs, so the same page with a different session or query
                // parameter counts as a new forum.
                if (forum.URL.AbsoluteUri == url.AbsoluteUri)
                {
                    return true;
                }
            }
            // Walks up the ancestors, checking each grandparent's SubForums, so a link back to a
            // sibling or ancestor level is not added again.
            if (parent != null)
            {
                if (parent.Parent != null)
                {
                    parentExists = ForumExists(url, parent.Parent, parent.Parent.SubForums);
                }
            }

            return parentExists;
        }

        /// <summary>
        /// Extracts a list of "href" links found for a particular forum
        /// </summary>
        /// <param name="rawHtml">All the raw HTML of a page</param>
        /// <returns>MatchCollection of all the links that are contained in the raw HTML</returns>
        protected MatchCollection ExtractLinks(string rawHtml)
        {
            // Create a general regex to pull out all the links found on a page
            Regex regex = new Regex(@"href=""(?<URL>.*?)""[ ]{0,}>(?<Name>.*?)[ ]{0,}<[ ]{0,}/[ ]{0,}[aA][ ]{0,}>",
                    RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

            return regex.Matches(rawHtml);
        }

        /// <summary>
        /// Returns a proper title for the forum, thread, post or user by removing any unwanted tags such as
        /// font tags often seen in the titles.
        /// </summary>
        /// <param name="title">The title of the forum, thread, post or user we need to cleanup</param>
        /// <returns>A cleanedup title for the message</returns>
        protected string RemoveTagsFromTitles(string title)
        {
            // [^a-zA-Z]  - This is good but resulting titles end up looking like F A Q asn an example 
            //              when the acronym is seperated by HTML (F<i></i>A<b></b>Q)

            if (titleCleaner == null)
            {
                titleCleaner = new Regex(@"<[^>]*>",
                        RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            }

            // Tags are stripped before decoding, so an encoded "&lt;b&gt;" survives as literal
            // "<b>" text.
            return System.Web.HttpUtility.HtmlDecode(titleCleaner.Replace(title, string.Empty));
        }

        #endregion

        #region ForumComparision

        protected enum IdentificationOrder
        {
            InvisionPowerBoard,
            InvisionPowerBoard3,
            InvisionPowerBoard3FURL,
            phpBB3,
            phpBB2,
            SAVB,
            SMF,
            vBulletinAdvancedFriendly,
            vBulletinBasicFriendly,
            vBulletinModRewriteFriendly,
            vBulletin,
            ZetaBoards,
            Template,
        }

        /// <summary>
        /// Orders by IdentificationOrderIndex. Any argument that is not a ForumType, including
        /// null, throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            int retValue = 0;
            if (obj is ForumType)
            {
                IdentificationOrder objDetectionOrder = (obj as ForumType).IdentificationOrderIndex;
                if (IdentificationOrderIndex == objDetectionOrder) { retValue = 0; }
                else if (IdentificationOrderIndex < objDetectionOrder) { retValue = -1; }
                else if (IdentificationOrderIndex > objDetectionOrder) { retValue = +1; }
            }
            else
            {
                throw new InvalidCastException("The object to be compared to must be of type 'ForumType'");
            }
            return retValue;
        }

        #endregion

        #endregion Methods 

        #region Nested Classes (1) 

        /// <summary>
        /// Enumeration that represents the various types of pages that may be provided or identified
        /// </summary>
        public enum IdentityType
        {
            Unknown,
            Forum,
            SubForum,
            Thread,
        }
        #endregion Nested Classes 

    }
}
