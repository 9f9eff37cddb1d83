/*
 * Describes vBulletin forums whose addresses carry thread numbers in the path after a dash or
 * slash. The constructor fills the inherited link and post regexes and builds forum, sub-forum and
 * thread identities that share one address pattern, the forum one adding a forumbit markup print.
 * The overrides append a large page number, pull a page reference out of an address and list posts
 * from HTML. GetBaseUrl trims the parent's address to its folder when it carries a page= value.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    public class vBulletinAdvancedFriendly : ForumType
    {

        public vBulletinAdvancedFriendly()
        {
            this.IdentificationOrderIndex = ForumType.IdentificationOrder.vBulletinAdvancedFriendly;
            string baseTypeName = "vBulletinAdvancedFriendly";

            this._findForumLinkRegEx = @"(\b|<div>)Forum\:[ ]</td>.*?<a[ ]href=""(?<URL>.+?)""[ ]class=""(fjsel|fjdpth0|fjdpth1)"">(?<Name>.+?)</a>";
            // These options leave out Singleline, so unlike the plain vBulletin type the gap
            // between the "Forum:" cell and the link cannot cross a line break.
            this._findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // URL ends just after the separator that follows the thread number, so
            // "showthread.php/123-some-title" gives a URL ending in "showthread.php/123-".
            this._findThreadLinkRegEx = "<a[ ]id=\"thread_title_(?<ID>\\d+)\"[ ]href=\"(?<URL>.+?showthread.php(-|/|\\?)(\\d+)(-|/|\\?))(.+?)?\">(?<Name>.+?)</a>";
            this._findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            this._findPostIDRegEx = @"id=\""post_message_(?<ID>\d+)\""(.|\s)+?<div[ ]id=""gallery_message_\d+\""";
            this._findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // Forum, sub-forum and thread identities all use this same address pattern, so only
            // the markup print sets the forum identity apart.
            ForumFingerPrint forumPrint1 = new ForumFingerPrint(@"showthread/hybrid(-|/)(\d+)(-|/|\\?)", ForumFingerPrint.SectionToCheck.EntireAddress);
            ForumFingerPrint forumPrint2 = new ForumFingerPrint(@"<div class=""forumbit_(nopost|post)|<li class=""forumbit_(nopost|post)");

            this._forumIdentity = new ForumIdentity(baseTypeName);
            this._forumIdentity.AddPrint(forumPrint1);
            this._forumIdentity.AddPrint(forumPrint2);

            ForumFingerPrint subForumPrint1 = new ForumFingerPrint(@"showthread/hybrid(-|/)(\d+)(-|/|\\?)", ForumFingerPrint.SectionToCheck.EntireAddress);
            this._subForumIdentity = new ForumIdentity(baseTypeName, subForumPrint1);

            ForumFingerPrint threadPrint1 = new ForumFingerPrint(@"showthread/hybrid(-|/)(\d+)(-|/|\\?)", ForumFingerPrint.SectionToCheck.EntireAddress);
            this._threadIdentity = new ForumIdentity(baseTypeName, threadPrint1);
        }

        #region Public

        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            if (pageURL.AbsoluteUri.Contains("?"))
            {
                return new Uri(pageURL.AbsoluteUri + "&page=99999");
            }

            return new Uri(pageURL.AbsoluteUri + "?page=99999");
        }

        public override string GetPageReference(string rawAddress)
        {
            // In a verbatim string "\\?" is an optional backslash, so the prefix may match nothing
            // and any "s=" or "page=" followed later by "&" qualifies; "thread-title?page=3&s=abc"
            // gives "page=3&".
            Regex regex1 = new Regex(@"(-|\\?)(s|page)=.*?(?=&)(&)?", RegexOptions.IgnoreCase);
            Regex regex2 = new Regex(@"(-|\\?)daysprune=(-)?.*?(?=&)(&)?", RegexOptions.IgnoreCase);
            // The three first matches are joined in order below, a missing one adding nothing.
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
                    tempPost.URL = new Uri(string.Format("{0}://{1}{2}-{3}",
                            pageURL.Scheme,
                            pageURL.Host,
                            pageURL.AbsolutePath,
                            nextMatch.Groups["ID"].Value
                        ));
                    posts.Add(tempPost);
                }
            }
            return posts;
        }

        #endregion

        #region Protected

        /// <summary>
        /// Keeps the base class's result unless the parent's address matches the page pattern
        /// below; parent.URL is read, so it must be set.
        /// </summary>
        protected override string GetBaseUrl(Forum parent)
        {
            string baseUrl = base.GetBaseUrl(parent);

            // Needs "--page=" or "page=" after an optional backslash, followed later by "&";
            // without a later "&" there is no match and the parent folder is kept.
            Regex regex = new Regex(@"(--|\\?)page=.*?(&)(&)?", RegexOptions.IgnoreCase);
            if (regex.IsMatch(parent.URL.AbsoluteUri))
            {
                baseUrl = string.Format("{0}://{1}", parent.URL.Scheme, parent.URL.Host);
                for (int i = 0; i < parent.URL.Segments.Length - 1; i++)
                {
                    baseUrl += parent.URL.Segments[i];
                }
            }

            return baseUrl;
        }

        #endregion

    }
}
