using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    /// <summary>
    /// Represents identification of a IPB forum.
    /// </summary>
    public class InvisionPowerBoard : ForumType
    {
        #region Constructors (1) 

        /// <summary>
        /// Constructor that setups up an IPB forum
        /// </summary>
        public InvisionPowerBoard()
            : base()
        {
            // Sets this type's place in the identification order. It is first in the enum, so it
            // sorts first.
            IdentificationOrderIndex = ForumType.IdentificationOrder.InvisionPowerBoard;

            #region Regular Expressions

            // regex to find forum links for IPB
            _findForumLinkRegEx = @"<[aA] [ ]{0,}href=""(?<URL>http://[^>]*showforum=[0-9]{1,}[^>]*)""[ ]{0,}>(?<Name>.*?)[ ]{0,}<[ ]{0,}/[ ]{0,}[aA][ ]{0,}>";
            _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // regex to find thread links for IPB
            _findThreadLinkRegEx = @"<[aA] [ ]{0,}href=""(?<URL>http://[^>]*showtopic=[0-9]{1,}[^>]*)""[ ]{0,}>(?<Name>.*?)[ ]{0,}<[ ]{0,}/[ ]{0,}[aA][ ]{0,}>";
            _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // regex to find post IDs for IPB
            _findPostIDRegEx = @"title=[""' ]{0,}IPS[ ]{0,}Image[ ]{0,}Proxy[""' ]{0,}href=[""' ]{0,}index[.]php[?]showtopic=[0-9]{0,}(&amp;|&)?[0-9]{0,}(&amp;|&)?view=findpost(&amp;|&)?p=(?<POSTID>[0-9]{1,})[""']";
            // Each ampersand may be written plain or as the entity "&amp;".
            _findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            #endregion
            #region Forum Definitions
            // FINGERPRINT DEFINITIONS

            // Fingerprint 1 - Find URLs that contain "index.php" and Paremeter: "showforum=" having a 0 value 
            //                 Will allow for finding links that are not relative.
            //                 Result - http://forums.bungie.net/index.php?showforum=71&sid=9a2a9b5fc7365461958e23a35f46c485
            ForumFingerPrint print1 = new ForumFingerPrint();
            print1.PageName = "index.php";
            // The third argument appears to invert the value test: false here pairs with the
            // "showforum=0" comment, and true with "other than 0" below.
            print1.AddParameter(new ForumFingerPrintParameter("showforum", "0", false));

            // Fingerprint 2 - Find URLs that contain "index.php" and Paremeter: "showforum=" other than 0
            //                 Will allow for finding links that are not relative.
            ForumFingerPrint print2 = new ForumFingerPrint();
            print2.PageName = "index.php";
            print2.AddParameter(new ForumFingerPrintParameter("showforum", "0", true));

            // Fingerprint 3 - Find URLs that contain "index.php" and Paremeter: "showtopic"
            //                 Will allow for finding links that are not relative.
            //                 Result - http://forums.bungie.net/index.php?showtopic=0&sid=d728c464df0bddd590855fd048cc89e7
            ForumFingerPrint print3 = new ForumFingerPrint();
            print3.PageName = "index.php";
            print3.AddParameter(new ForumFingerPrintParameter("showtopic", "0", true));

            _forumIdentity = new ForumIdentity();
            _forumIdentity.AddPrint(print1);
            _forumIdentity.AddPrint(print2);
            _forumIdentity.AddPrint(print3);
            _forumIdentity.Name = "InvisionPowerBoard";
            #endregion
            #region SubForum Definition
            // Fingerprint 4 - Find URLs that contain "index.php" and Paremeter: "showforum=1"  // Cant be 0 since main forum list page uses 0
            //                 Will allow for finding links that are not relative.
            //                 Result - http://forums.bungie.net/index.php?showforum=71&sid=9a2a9b5fc7365461958e23a35f46c485
            ForumFingerPrint print4 = new ForumFingerPrint();
            print4.PageName = "index.php";
            print4.AddParameter(new ForumFingerPrintParameter("showforum", "0", true));     // Main forum uses showforum=0

            // Subforum pages reuse print1 and print3 from the main forum, along with their own
            // print4.
            _subForumIdentity = new ForumIdentity(_forumIdentity.Name, print4);
            _subForumIdentity.AddPrint(print1);
            _subForumIdentity.AddPrint(print3);
            #endregion
            #region Thread Definition
            // Fingerprint 5 - Find URLs that contain "index.php" and Paremeter: "showtopic=1"  // Cant be 0 since main forum list page uses 0
            //                 Will allow for finding links that are not relative.
            //                 Result - http://forums.bungie.net/index.php?showtopic=1295470&hl=prodigy&sid=89856abf2b386633176fd2bf2259b18f
            ForumFingerPrint print5 = new ForumFingerPrint();
            print5.PageName = "index.php";
            print5.AddParameter(new ForumFingerPrintParameter("showtopic", "0", true));     // Main forum uses showtopic=0

            // Thread pages also reuse print1 and print3, so a page can pass several identities.
            // IdentifyForum settles this by checking the thread identity first.
            _threadIdentity = new ForumIdentity(_forumIdentity.Name, print5);
            _threadIdentity.AddPrint(print1);
            _threadIdentity.AddPrint(print3);
            #endregion
        }

        #endregion Constructors 
        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// For a given raw HTML of a page it will return the last page (absolute URL)
        /// </summary>
        /// <param name="rawHtml">The HTML retrieved for a page</param>
        /// <param name="pageURL">URL to get the last page of a thread</param>
        /// <returns>The last page of a thread</returns>
        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            // IPB returns the last page when a start offset beyond the end of the thread (st=999999) is sent
            return new Uri(pageURL.AbsoluteUri + "&st=999999");
        }

        /// <summary>
        /// Finding all the links with the specific post reference. This reference will not have all the query parameters
        /// required by a certain forum type. 
        /// </summary>
        /// <param name="rawHtml">The HTML retrieved for a page</param>
        /// <param name="pageURL">URL of the thread page</param>
        /// <returns>List of posts found on the page</returns>
        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            List<ForumPost> posts = new List<ForumPost>();

            Regex threadMatcher = new Regex(@"showtopic=[0-9]{0,}", RegexOptions.IgnoreCase);

            // Should be only one thread per page
            string threadURL = string.Empty;

            // Extract the thread if it exists
            MatchCollection matches = threadMatcher.Matches(pageURL.AbsoluteUri);
            // Without a showtopic parameter in the URL, no posts are extracted and an empty list
            // is returned.
            if (matches.Count > 0)
            {
                // Should only be one but if there are more its fine
                threadURL = matches[0].Value;

                rawHtml = RawHtmlPreProcessing(rawHtml);

                // Parse the links on the page
                Regex postMatcher = new Regex(_findPostIDRegEx, _findPostIDOptions);

                MatchCollection postMatches = postMatcher.Matches(rawHtml);

                foreach (Match match in postMatches)
                {
                    // Get the post ID if all conditions are met else dont add this post
                    int postID = int.MinValue;
                    string postIDString = match.Groups["POSTID"].Value;
                    if (postIDString.Length > 0)
                    {
                        // A value that overflows Int32 makes TryParse fail and set postID to 0, so
                        // that post is skipped by the check below.
                        Int32.TryParse(postIDString, out postID);
                    }
                    // Skips zero, unparsed and overflowing IDs.
                    if (postID > 0)
                    {
                        ForumPost post = new ForumPost();

                        post.ID = postID;
                        post.URL = new Uri( string.Format("{0}://{1}{2}?{3}&view=findpost&p={4}",pageURL.Scheme, pageURL.Host, pageURL.AbsolutePath, threadURL, match.Groups["POSTID"].Value) );

                        posts.Add(post);
                    }
                }

            }

            return posts;
        }

        /// <summary>
        /// Find all the links with the a specific forum or thread reference. This reference will not have all the query
        /// parameters required by a certain forum type. In many cases this could just be the Thread or Forum ID. It does not
        /// include the Domain, any relative path variable or page name.
        /// </summary>
        /// <param name="rawAddress">Absolute URL</param>
        /// <returns>Parameter combination that contains the Forum or Thread ID</returns>
        public override string GetPageReference(string rawAddress)
        {
            Regex forumMatcher = new Regex(@"showforum=[0-9]{0,}", RegexOptions.IgnoreCase);
            Regex threadMatcher = new Regex(@"showtopic=[0-9]{0,}", RegexOptions.IgnoreCase);
            // "p=" also matches inside longer names such as "sp=" or "hlp=", and "#" matches a
            // fragment. Only the first hit is used.
            Regex postMatcher = new Regex(@"(p=|#)[0-9]{0,}", RegexOptions.IgnoreCase);

            MatchCollection matches = forumMatcher.Matches(rawAddress);

            string forum = string.Empty;

            if (matches.Count > 0)
            {
                forum = matches[0].Value;
            }

            string thread = string.Empty;

            matches = threadMatcher.Matches(rawAddress);
            if (matches.Count > 0)
            {
                thread = matches[0].Value;
            }

            string post = string.Empty;

            matches = postMatcher.Matches(rawAddress);
            if (matches.Count > 0)
            {
                post = matches[0].Value;
            }

            // The parts are joined with no separator. For example, "showtopic=5" and "p=77" give
            // "showtopic=5p=77". A part that is absent adds nothing, and if none match the result
            // is empty.
            return forum + thread + post;
        }
        #endregion 

        #region Methods
        /// <summary>
        /// Function that cleans up the raw forums HTML so that forum titles including the raspect acronym "IPB" are not identified.
        /// </summary>
        /// <param name="rawHtml">Original raw HTML of a page</param>
        /// <returns>Raw text with any changes necessary to make adding the forums easier.</returns>
        protected override string RawHtmlPreProcessing(string rawHtml)
        {
            string fixedHTML = rawHtml;

            // remove any Copyright text since it interferes with the extraction of links
            //
            // Since this is time consuming we remove it only if it is there otherwise we just return the same string
            // Find a string near the copyright notice if it exists accordingly extract the rest to the end
            string copyrightEnd = @"></div></b></td><td><[iI][mM][gG]";

            Match copyright = Regex.Match(fixedHTML, copyrightEnd);
            if (copyright.Success)
            {
                // Keeps only the text after the marker, so links before the marker are discarded
                // as well.
                fixedHTML = rawHtml.Substring(copyright.Index + copyright.Length);
            }

            return fixedHTML;
        }

        #endregion Methods 
    }
}
