using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    /// <summary>
    /// Board type for ZetaBoards sites, supplying the link, post and address patterns that the
    /// shared ForumType logic uses.
    /// </summary>
    public class Zetaboards : ForumType
    {
        public Zetaboards()
            : base()
        {
            // Places this type in the order used when IdentifyForum sorts the candidate types, so
            // earlier types get the first chance to claim a page.
            IdentificationOrderIndex = ForumType.IdentificationOrder.ZetaBoards;

            _findForumLinkRegEx = "<a[ ]href=\"(?<URL>http://zetaboards\\.com/(/(?<Path>([^./]*))/)?)\">(?<Name>([^<]*))</a>";
            _findForumLinkOptions = RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled;

            _findThreadLinkRegEx = "<a[ ]href=\"(?<URL>http://zetaboards\\.com/(/(?<Path>([^./]*))/)?)\">(?<Name>[^<]*)</a>";
            _findThreadLinkOptions = RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled;

            _findPostIDRegEx = "<tr[ ]class=\"postrow\\d+\"[ ]id=\"post(?<ID>(\\d+))\">";
            _findPostIDOptions = RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled;

            //Setup the identity of a ZetaBoards thread
            ForumFingerPrint aThreadFingerPrint = new ForumFingerPrint("\\#\\w+", ForumFingerPrint.SectionToCheck.EntireAddress);
            // The root print requires a subdomain of zetaboards.com followed by a path segment, so
            // the bare zetaboards.com host does not match it.
            ForumFingerPrint aThreadRootDomain = new ForumFingerPrint("^http://[\\w\\.]+\\.zetaboards\\.com/[\\w\\.]+", ForumFingerPrint.SectionToCheck.EntireAddress);
            // The forum, sub-forum and thread identities share the anchor print; only the first
            // print each is built with differs.
            _forumIdentity = new ForumIdentity("ZetaBoards Forum Identity", aThreadRootDomain);
            _forumIdentity.AddPrint(aThreadFingerPrint);

            // Sub-forum addresses carry "?/f/" and thread addresses carry "?/t/"; these prints
            // tell the two page kinds apart.
            ForumFingerPrint aSubPrint = new ForumFingerPrint("\\?/f/", ForumFingerPrint.SectionToCheck.EntireAddress);
            _subForumIdentity = new ForumIdentity("ZetaBoards Forum Identity", aSubPrint);
            _subForumIdentity.AddPrint(aThreadFingerPrint);

            ForumFingerPrint aThreadPrint = new ForumFingerPrint("\\?/t/", ForumFingerPrint.SectionToCheck.EntireAddress);
            _threadIdentity = new ForumIdentity("ZetaBoards Forum Identity", aThreadPrint);
            _threadIdentity.AddPrint(aThreadFingerPrint);
        }

        /// <summary>
        /// This function will find the URL of the last page in a forum
        /// </summary>
        /// <param name="rawHtml">The HTML text of the Web page</param>
        /// <param name="pageURL">The URL of the page being read</param>
        /// <returns>A Uri of the address of the last page</returns>
        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            Uri anURL = null;
            if (rawHtml.Length > 0)
            {
                // Singleline lets the content group run across line breaks, and the greedy ".*"
                // reaches the last "</span>" in the page, not the one that closes fast-nav.
                Regex someInput = new Regex("<span[ ]id=\"fast-nav\"[^>]*>(?<Content>.*)</span>", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled);
                MatchCollection someMatches = someInput.Matches(rawHtml);
                if (someMatches.Count > 0)
                    anURL = new Uri(someMatches[0].Groups["Content"].Value);
                else
                    anURL = pageURL;//return the passed pageURL as there is only 1 page to the Forum
            }
            // Null is returned for an empty page, so callers must handle null as well as a Uri.
            return anURL;
        }

        /// <summary>
        /// Get the reference to the specific page we are requesting from the Forum
        /// </summary>
        /// <param name="rawAddress">The address of the web page</param>
        /// <returns>string - The reference</returns>
        public override string GetPageReference(string rawAddress)
        {
            // The forum part matches "zetaboards.com/<name>/f/<id>" or "?/f/<id>", which is why
            // the returned reference does not start with the scheme or subdomain.
            Regex someInput = new Regex("zetaboards\\.com/[\\w]+/f/[\\w]+|\\?/f/[\\w]+", RegexOptions.IgnoreCase);
            MatchCollection someMatches = someInput.Matches(rawAddress);
            string aRoot = string.Empty;
            if (someMatches.Count > 0)
                aRoot = someMatches[0].Value;

            Regex someThreadInput = new Regex("showtopic-[\\w]+\\.html|\\?/t/[\\w]+", RegexOptions.IgnoreCase);
            someMatches = someThreadInput.Matches(rawAddress);
            string aThread = string.Empty;
            if (someMatches.Count > 0)
                aThread = someMatches[0].Value;

            // The two parts are joined with no separator; if neither pattern matches, the result
            // is an empty string.
            return aRoot + aThread;
        }

        /// <summary>
        /// This function will take the Raw HTML of a Thread and gather the forum posts
        /// </summary>
        /// <param name="rawHtml">The HTML text of the Web page</param>
        /// <param name="pageURL">The URL of the Forum if a thread</param>
        /// <returns>List of ForumPost</returns>
        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            List<ForumPost> someForumPosts = new List<ForumPost>();

            // A single pattern is run through the loop, so more post patterns can be added to the
            // array without changing the body.
            foreach (Regex anRegEx in new Regex[] { new Regex(_findPostIDRegEx, _findPostIDOptions) })
            {
                MatchCollection someMatches = anRegEx.Matches(rawHtml);
                foreach (Match anID in someMatches)
                {
                    // The int.MinValue start and the greater-than-zero check below drop empty
                    // captures, failed parses and numbers too large for an int.
                    int aPostID = int.MinValue;
                    string anIDString = anID.Groups["ID"].Value;
                    if (anIDString.Length > 0)
                        int.TryParse(anIDString, out aPostID);

                    if (aPostID > 0)
                    {
                        ForumPost aPost = new ForumPost();
                        aPost.ID = aPostID;
                        // Every post gets the address of the page it was found on, not a link to
                        // the post itself.
                        aPost.URL = pageURL;
                        someForumPosts.Add(aPost);
                    }
                }
            }
            return someForumPosts;
        }
    }
}
