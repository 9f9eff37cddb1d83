/*
 * Recognises phpBB3 pages and extracts forum links, thread links and post addresses. GetPosts uses
 * no post-ID regex: it walks the matches that ExtractLinks returns and takes each post number from
 * a #p fragment in the link address. GetLastPageURL and GetPageReference work on the address
 * alone, the latter with the same three-part matching as phpBB2.
 */
using System;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    public class phpBB3 : ForumType
    {
        public phpBB3()
            : base()
        {
            base.IdentificationOrderIndex = IdentificationOrder.phpBB3;
            
            #region Regexes

            // The first alternative takes viewforum links whose f= or f- is followed by digits,
            // with the link text as Name. The other two match the literal text phpBB Debug or
            // phpBB Mobile and leave URL and Name empty. \s stands for the space, which
            // IgnorePatternWhitespace would drop.
            _findForumLinkRegEx = "(href=\"(?<URL>(.*?)viewforum(|.php).*?[\"&].*?f(=|-)(\\d+))\"[^>]*>(?<Name>.*?)</a>|phpBB\\sDebug|phpBB\\sMobile)";
            _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // A thread link is marked by t= after viewtopic.php, written either HTML-encoded as
            // &amp;t= or raw as &t=, or by -t- in rewritten addresses.
            _findThreadLinkRegEx = @"href=""(?<URL>[^""]*(viewtopic.php.*?&amp;t=|viewtopic.php.*?&t=|-t-)[^""]*)""[^>]*>(?<Name>.*?)</a>";
            _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            _findPostIDRegEx = string.Empty;
            _findPostIDOptions = RegexOptions.None;

            #endregion

            #region Forum Identity

            ForumFingerPrint firstForumFingerPrint = new ForumFingerPrint();
            firstForumFingerPrint.PageName = "ucp";
            firstForumFingerPrint.AddParameter(new ForumFingerPrintParameter("mode", "nevertheless", false, 0));

            ForumFingerPrint secondForumFingerPrint = new ForumFingerPrint();
            secondForumFingerPrint.PageName = "index";
            secondForumFingerPrint.AddParameter(new ForumFingerPrintParameter("forum", "nevertheless", true, 0));

            this._forumIdentity = new ForumIdentity();
            this._forumIdentity.AddPrint(firstForumFingerPrint);
            this._forumIdentity.AddPrint(secondForumFingerPrint);
            this._forumIdentity.Name = "phpBB3";

            #endregion

            #region Sub Forum Identity

            ForumFingerPrint subForumFingerPrint = new ForumFingerPrint();
            subForumFingerPrint.PageName = "index";
            subForumFingerPrint.AddParameter(new ForumFingerPrintParameter("forum", "nevertheless", true, 0));

            this._subForumIdentity = new ForumIdentity("phpBB3", subForumFingerPrint);
            this._subForumIdentity.AddPrint(firstForumFingerPrint);

            #endregion

            #region Thread Identity

            // The thread and sub-forum identities also add the ucp print built for the forum
            // identity.
            ForumFingerPrint tff = new ForumFingerPrint();
            tff.PageName = "viewtopic";
            tff.ExactParameterScore = 12;
            tff.AddParameter(new ForumFingerPrintParameter("sid", "nevertheless", false, 4));
            tff.AddParameter(new ForumFingerPrintParameter("t", "nevertheless", false, 8));
            tff.AddParameter(new ForumFingerPrintParameter("fkjhsfs", "1299", false, 12));

            this._threadIdentity = new ForumIdentity("phpBB3", tff);
            this._threadIdentity.AddPrint(firstForumFingerPrint);

            #endregion
        }

        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            List<ForumPost> posts = new List<ForumPost>();

            int postID = int.MinValue;
            // ExtractLinks may return null, and in that case the list stays empty.
            MatchCollection matches = ExtractLinks(rawHtml);
            if (matches != null)
            {
                string address;
                int index;
                foreach (Match match in matches)
                {
                    // Reset on every match, so an address without #p cannot reuse the
                    // previous ID.
                    postID = int.MinValue;
                    address = match.Groups["URL"].Value;
                    if (address.Contains("#p"))
                    {
                        // Everything after the first #p must parse as an int.
                        // ./viewtopic.php?f=2&t=7#p345 gives 345, while trailing text such as
                        // #p345x fails TryParse, leaves 0 and is skipped.
                        index = address.IndexOf("#p", 0) + 2;
                        int.TryParse(address.Substring(index, address.Length - index), out postID);
                    }

                    if (postID > 0)
                    {
                        ForumPost post = new ForumPost();
                        post.ID = postID;
                        post.URL = new Uri(string.Format("{0}://{1}{2}?p={3}", pageURL.Scheme, pageURL.Host, pageURL.AbsolutePath, post.ID));
                        post.Author = string.Empty;
                        post.TimePosted = DateTime.MinValue;
                        post.Title = string.Empty;
                        post.Content = string.Empty;
                        posts.Add(post);
                    }
                }
            }

            return posts;
        }

        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            return new Uri(pageURL.AbsoluteUri + "&start=9999");
        }

        public override string GetPageReference(string rawAddress)
        {
            Regex regex = new Regex(@"(http(s)?://([^/])+)?.*?(?=/viewt(opic|hread)(\.php|-\d+\.htm))", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(rawAddress);
            string firstPart = string.Empty;
            if (matches.Count > 0)
            {
                firstPart = matches[0].Value;
            }

            regex = new Regex(@"(?<=/viewt(opic|hread))(\.php|-\d+\.htm)", RegexOptions.IgnoreCase);
            matches = regex.Matches(rawAddress);
            string middlePart = string.Empty;
            if (matches.Count > 0)
            {
                middlePart = matches[0].Value;
            }

            regex = new Regex(@"(?<=[?&])(t=\d+)(?=&)?", RegexOptions.IgnoreCase);
            matches = regex.Matches(rawAddress);
            string lastPart = string.Empty;
            if (matches.Count > 0)
            {
                lastPart = matches[0].Value;
            }

            return firstPart + middlePart + lastPart;
        }
    }
}
