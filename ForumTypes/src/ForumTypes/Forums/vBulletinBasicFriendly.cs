/*
 * Describes vBulletin forums whose forum links carry "-f" and a number. The constructor fills the
 * inherited link and post regexes and builds forum, sub-forum and thread identities from
 * fingerprints, the forum one also holding a forumbit markup print. The overrides append a large
 * page number to an address, join the page=, daysprune= and trailing-number parts of an address
 * into a page reference, and list posts found in a page's HTML.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    public class vBulletinBasicFriendly : ForumType
    {

        public vBulletinBasicFriendly()
        {
            this.IdentificationOrderIndex = ForumType.IdentificationOrder.vBulletinBasicFriendly;
            string baseTypeName = "vBulletinBasicFriendly";

            // Any anchor whose href has "-f", digits and more text counts as a forum link; without
            // Singleline, "." stops at line breaks, so the whole anchor must sit on one line.
            this._findForumLinkRegEx = @"<a[ ]href=""(?<URL>.+?-f(\d+).+?)"".+?>(?<Name>.+?)</a>";
            this._findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // URL is the whole href of any thread_title_ anchor, with no address shape required.
            this._findThreadLinkRegEx = @"<a[ ]id=""thread_title_(?<ID>\d+)""[ ]href=""(?<URL>.+?)"">(?<Name>.+?)</a>";
            this._findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            this._findPostIDRegEx = @"id=\""post_message_(?<ID>\d+)\""(.|\s)+?<div[ ]id=""gallery_message_\d+\""";
            this._findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // The same address pattern as the plain vBulletin type, but checked with JustTheEnd
            // and with an empty second argument to the page parameter.
            ForumFingerPrint forumPrint1 = new ForumFingerPrint("forumdisplay.php?(s|ss)?id=(\\d+)(&amp;)?(daysprune=-\\d+)?", ForumFingerPrint.SectionToCheck.JustTheEnd);
            forumPrint1.AddParameter(new ForumFingerPrintParameter(@"page-(?<Page>\d+)", string.Empty, true));
            ForumFingerPrint forumPrint2 = new ForumFingerPrint(@"<div class=""forumbit_(nopost|post)|<li class=""forumbit_(nopost|post)");

            this._forumIdentity = new ForumIdentity(baseTypeName);
            this._forumIdentity.AddPrint(forumPrint1);
            this._forumIdentity.AddPrint(forumPrint2);

            ForumFingerPrint subForumPrint1 = new ForumFingerPrint("forumdisplay.php?(s|ss)?id=(\\d+)(&amp;)?(daysprune=-\\d+)?", ForumFingerPrint.SectionToCheck.JustTheEnd);
            subForumPrint1.AddParameter(new ForumFingerPrintParameter(@"page-(?<Page>\d+)", string.Empty, true));
            this._subForumIdentity = new ForumIdentity(baseTypeName, subForumPrint1);

            // Threads keep the showthread pattern but take a page-N parameter rather than post=.
            ForumFingerPrint threadPrint1 = new ForumFingerPrint("showthread.php?(s|ss)?id=(\\d+)(&amp;threadid=(\\d+))?(p=(\\d+))?");
            threadPrint1.AddParameter(new ForumFingerPrintParameter(@"page-(?<Page>\d+)", string.Empty, true));
            this._threadIdentity = new ForumIdentity(baseTypeName, threadPrint1);
        }

        #region Public

        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            return new Uri(pageURL.AbsoluteUri + (pageURL.Query.Length > 0 ? "&" : "?") + "page=99999");
        }

        /// <summary>
        /// Joins the first match of each regex in order: "forum-f3/?page=2&amp;daysprune=-1" gives
        /// "?page=2&amp;" and "&amp;daysprune=-1", which runs to the end, and no trailing number,
        /// so "?page=2&amp;&amp;daysprune=-1".
        /// </summary>
        public override string GetPageReference(string rawAddress)
        {
            // The separator is optional, so a bare "page=" anywhere matches; the value runs up to
            // the next "&", which is kept, or to the end of the string.
            Regex regex1 = new Regex(@"(&|\?)?page=.*?((?=&)&|$)", RegexOptions.IgnoreCase);
            Regex regex2 = new Regex(@"(&|\?)?daysprune=.*?((?=&)&|$)", RegexOptions.IgnoreCase);
            // Takes a trailing "?" and digits, with an optional "&" before them.
            Regex regex3 = new Regex(@"(&)?(\?)(\d+)$", RegexOptions.IgnoreCase);

            MatchCollection matches = regex1.Matches(rawAddress);
            string part1 = string.Empty;
            if (matches.Count > 0)
            {
                part1 = matches[0].Value;
            }

            matches = regex2.Matches(rawAddress);
            string part2 = string.Empty;
            if (matches.Count > 0)
            {
                part2 = matches[0].Value;
            }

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
                // TryParse writes 0 when the digits overflow an int, so the > 0 test skips such
                // posts.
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
                    tempPost.URL = new Uri(string.Format("{0}://{1}{2}/post-{3}",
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
