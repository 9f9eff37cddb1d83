/*
 * Describes vBulletin forums whose addresses use folders such as "/f3/" for forums and "/t45/" for
 * threads. The constructor fills the inherited link and post regexes and builds forum, sub-forum
 * and thread identities from fingerprints checked against the entire address. The overrides append
 * a large page number, join page=, daysprune= and trailing-number parts into a page reference, and
 * list posts from HTML. GetBaseUrl cuts the parent's address back two folders when it carries a
 * page number.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    public class vBulletinModRewriteFriendly : ForumType
    {

        public vBulletinModRewriteFriendly()
        {
            this.IdentificationOrderIndex = ForumType.IdentificationOrder.vBulletinModRewriteFriendly;
            string baseTypeName = "vBulletinModRewriteFriendly";

            // Forum links are anchors whose href holds "/ft", "/fat" or "/vt" plus digits and a
            // slash; Name is the link text.
            this._findForumLinkRegEx = "<a[ ]href=\"(?<URL>.+?/(f|fa|v)t\\d+/.+?)\".+?>(?<Name>.+?)</a>";
            this._findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // Thread links need "/t", digits and a slash in the href.
            this._findThreadLinkRegEx = @"<a[ ]id=""thread_title_(?<ID>\d+)""[ ]href=""(?<URL>.+?/t\d+/.+?)"">(?<Name>.+?)</a>";
            this._findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            this._findPostIDRegEx = @"id=\""post_message_(?<ID>\d+)\""(.|\s)+?<div[ ]id=""gallery_message_\d+\""";
            this._findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            ForumFingerPrint forumPrint1 = new ForumFingerPrint(@"/f\d+/.+?/", ForumFingerPrint.SectionToCheck.EntireAddress);
            ForumFingerPrint forumPrint2 = new ForumFingerPrint(@"<div class=""forumbit_(nopost|post)|<li class=""forumbit_(nopost|post)");

            this._forumIdentity = new ForumIdentity(baseTypeName);
            this._forumIdentity.AddPrint(forumPrint1);
            this._forumIdentity.AddPrint(forumPrint2);

            // Sub-forums reuse the forum address pattern without the markup print.
            ForumFingerPrint subForumPrint1 = new ForumFingerPrint(@"/f\d+/.+?/", ForumFingerPrint.SectionToCheck.EntireAddress);
            this._subForumIdentity = new ForumIdentity(baseTypeName, subForumPrint1);

            // A thread's title folder may end the address, as "/t45/title/" does on its first page.
            ForumFingerPrint threadPrint1 = new ForumFingerPrint(@"/t\d+/.+?/.*", ForumFingerPrint.SectionToCheck.EntireAddress);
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
            // The "&" or "?" before page= is required here; the value runs to the next "&", which
            // is kept, or to the end.
            Regex regex1 = new Regex(@"(&|\?)page=.*?((?=&)&|$)", RegexOptions.IgnoreCase);
            Regex regex2 = new Regex(@"(&|\?)daysprune=.*?((?=&)&|$)", RegexOptions.IgnoreCase);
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
                            nextMatch.Groups["ID"].Value));
                    posts.Add(tempPost);
                }
            }

            return posts;
        }

        #endregion

        #region Protected

        /// <summary>
        /// Keeps the base result unless "page=" and digits follow an "&amp;" or "?" in the parent's
        /// address; the lazy tail adds nothing to the match.
        /// </summary>
        protected override string GetBaseUrl(Forum parent)
        {
            string baseUrl = base.GetBaseUrl(parent);

            Regex regex = new Regex(@"(?<=(&|\?))page=\d+.*?", RegexOptions.IgnoreCase);
            if (regex.IsMatch(parent.URL.AbsoluteUri))
            {
                baseUrl = string.Format("{0}://{1}", parent.URL.Scheme, parent.URL.Host);
                for (int i = 0; i < parent.URL.Segments.Length - 2; i++)
                {
                    baseUrl += parent.URL.Segments[i];
                }
            }

            return baseUrl;
        }

        #endregion

    }
}
