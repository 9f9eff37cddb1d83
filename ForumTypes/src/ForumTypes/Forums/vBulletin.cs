/*
 * Describes vBulletin forums reached through forumdisplay.php and showthread.php scripts. The
 * constructor fills the inherited regex strings and options for finding forum, thread and post
 * links, and builds forum, sub-forum and thread identities from fingerprints. The overrides work
 * only on the strings and address passed in plus those fields. Two of them reshape addresses, and
 * GetPosts turns each post match in a page's HTML into a post with its ID and address.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    public class vBulletin : ForumType
    {

        public vBulletin()
        {
            this.IdentificationOrderIndex = ForumType.IdentificationOrder.vBulletin;
            string baseTypeName = "vBulletin";

            // Captures the link that follows the "Forum: </td>" cell and has class fjsel, fjdpth0
            // or fjdpth1; with Singleline in the options below, the gap before that link may span
            // lines.
            this._findForumLinkRegEx = "(\\b|<div>)Forum\\:[ ]</td>.*?<a[ ]href=\"(?<URL>.+?)\"[ ]class=\"(fjsel|fjdpth0|fjdpth1)\">(?<Name>.+?)</a>";
            this._findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant | RegexOptions.Singleline;

            // URL stops right after the p= or t= number, so any further query text falls into the
            // unnamed group and is left out.
            this._findThreadLinkRegEx = @"<a[ ]id=""thread_title_(?<ID>\d+)""[ ]href=""(?<URL>.+?showthread.php\?(p=\d+|t=\d+))(.+?)?"">(?<Name>.+?)</a>";
            this._findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;
            
            // The ID group holds the post_message number; the gallery_message div ends the post.
            this._findPostIDRegEx = @"id=\""post_message_(?<ID>\d+)\""(.|\s)+?<div[ ]id=\""gallery_message_\d+\""";
            this._findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // The forum identity gets two prints, this address pattern with a page-number
            // parameter and the forumbit div or li markup; sub-forums reuse only the address
            // pattern.
            ForumFingerPrint forumPrint1 = new ForumFingerPrint("forumdisplay.php?(s|ss)?id=(\\d+)(&amp;)?(daysprune=-\\d+)?");
            forumPrint1.AddParameter(new ForumFingerPrintParameter(@"page-(?<Page>\d+)", ".*?", true));
            ForumFingerPrint forumPrint2 = new ForumFingerPrint(@"<div class=""forumbit_(nopost|post)|<li class=""forumbit_(nopost|post)");
            
            this._forumIdentity = new ForumIdentity(baseTypeName);
            this._forumIdentity.AddPrint(forumPrint1);
            this._forumIdentity.AddPrint(forumPrint2);

            ForumFingerPrint subForumPrint1 = new ForumFingerPrint("forumdisplay.php?(s|ss)?id=(\\d+)(&amp;)?(daysprune=-\\d+)?");
            subForumPrint1.AddParameter(new ForumFingerPrintParameter(@"page-(?<Page>\d+)", ".*?", true));
            this._subForumIdentity = new ForumIdentity(baseTypeName, subForumPrint1);

            ForumFingerPrint threadPrint1 = new ForumFingerPrint("showthread.php?(s|ss)?id=(\\d+)(&amp;threadid=(\\d+))?(p=(\\d+))?");
            threadPrint1.AddParameter(new ForumFingerPrintParameter(@"post=\d+(\S)*", ".*?", true));
            this._threadIdentity = new ForumIdentity(baseTypeName, threadPrint1);
        }

        #region Public

        /// <summary>
        /// Appends "page=99999" to the query, starting one when the address has none; the large
        /// page number is there to land on the last page.
        /// </summary>
        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            return new Uri(pageURL.AbsoluteUri + (pageURL.Query.Length > 0 ? "&" : "?") + "page=99999");
        }

        /// <summary>
        /// Joins the first match of each of three patterns in order, a missing one adding nothing.
        /// "forumdisplay.php?s=abc&amp;daysprune=-1&amp;f=3" gives "?s=abc&amp;" and
        /// "&amp;daysprune=-1&amp;" and no trailing number, so "?s=abc&amp;&amp;daysprune=-1&amp;".
        /// </summary>
        public override string GetPageReference(string rawAddress)
        {
            // The lookahead needs a later "&", so an s= value at the end of the address does not
            // match.
            Regex regex1 = new Regex(@"(\?|&)s=.*?(?=&)(&)?", RegexOptions.IgnoreCase);

            MatchCollection matches = regex1.Matches(rawAddress);
            string part1 = string.Empty;
            if (matches.Count > 0)
            {
                part1 = matches[0].Value;
            }

            Regex regex2 = new Regex(@"(\?|&)daysprune=(-)?.*?(?=&)(&)?", RegexOptions.IgnoreCase);
            matches = regex2.Matches(rawAddress);
            string part2 = string.Empty;
            if (matches.Count > 0)
            {
                part2 = matches[0].Value;
            }

            // Takes a "?" followed only by digits at the very end, with an optional "&" before it.
            Regex regex3 = new Regex(@"(&)?(\?)(\d+)$", RegexOptions.IgnoreCase);
            matches = regex3.Matches(rawAddress);
            string part3 = string.Empty;
            if (matches.Count > 0)
            {
                part3 = matches[0].Value;
            }

            return part1 + part2 + part3;
        }

        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            List<ForumPost> posts = new List<ForumPost>(); 
            Regex regex = new Regex(this._findPostIDRegEx, this._findPostIDOptions);

            MatchCollection matches = regex.Matches(rawHtml);
            foreach (Match nextMatch in matches)
            {
                // int.MinValue is kept only if the ID group is empty, and TryParse writes 0 when
                // the digits overflow an int, so the > 0 test skips both cases.
                int tempID = int.MinValue;
                string tempIDString = nextMatch.Groups["ID"].Value;
                if (tempIDString.Length > 0)
                {
                    int.TryParse(tempIDString, out tempID);
                }

                if (tempID > 0)
                {
                    ForumPost tempPost = new ForumPost();
                    tempPost.ID = tempID;
                    tempPost.URL = new Uri(string.Format("{0}://{1}{2}?p={3}",
                            pageURL.Scheme,
                            pageURL.Host,
                            pageURL.AbsolutePath,
                            nextMatch.Groups["ID"].Value));
                    posts.Add(tempPost);
                }
            }

            return posts;
        }
        #endregion

    }
}
