/*
 * Recognises Simple Machines Forum pages and builds topic and post addresses in two URL forms: the
 * query form ?topic=ID and the rewritten path ending -tID.html. GetTopicId pulls the topic number
 * from the page URL, and GetPageType chooses the form. GetLastPageURL and GetPosts call both and
 * format their result with the chosen pattern, while GetPageReference only reshapes the address.
 * The forum, sub-forum and thread identities reuse the same fingerprint objects.
 */
using System;
using System.Collections.Generic;
using ForumTypes.ForumStructure;
using System.Text.RegularExpressions;

namespace ForumTypes.Forums
{
    public class SMF : ForumType
    {
        /// <summary>
        /// Long is the ?topic= query form and Short the rewritten -t&lt;id&gt;.html path;
        /// GetPageType decides which.
        /// </summary>
        enum UrlStyle { Short, Long };

        public SMF()
            : base()
        {
            base.IdentificationOrderIndex = IdentificationOrder.SMF;

            #region Regexes

            _findForumLinkRegEx = @"(href=""(?<URL>.*?board=\d+[^""]*)|href=""(?<URL>.+?action=forum))""[^>]*>(?<Name>.*?)</a>";
            _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            _findThreadLinkRegEx = @"href=""(?<URL>[^""]*(?<begining>view(|thread|topic)\.(php|htm)\?)(?<argument>board=(|(|\?|!)\d+(|\.\d*?))\.)?(?<thread>\d+)[^""]*)""[^>]*>(?<Name>.*?)</a>";
            _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // A post ID is either a numeric name attribute, or an id or name of the form msg
            // followed by digits. Both alternatives fill the same post group.
            _findPostIDRegEx = @"(name=""(?<post>\d+)"">|(id|name)=""msg(?<post>\d+)"")";
            _findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;
            #endregion

            #region Forum Identity

            ForumFingerPrint firstForumFingerPrint = new ForumFingerPrint(@"<meta name=""keywords"" content=""Simple ");
            firstForumFingerPrint.AddParameter(new ForumFingerPrintParameter("animAdminControlContracted", "var animAdminControlContracted", true, 0));

            ForumFingerPrint secondForumFingerPrint = new ForumFingerPrint(@"<meta name=""keywords"" content=""Simple ");
            secondForumFingerPrint.AddParameter(new ForumFingerPrintParameter("Copyright © (|.{0,50}) SimpleMachines", "Copyright © <a href=\"http[^\"]+\">Simple Machines&nbsp;LLC</a>", true, 0));
            // The second and third prints are marked not required and carry score 5, the same
            // value as OverallExactScore below.
            secondForumFingerPrint.IsRequired = false;
            secondForumFingerPrint.Score = 5;

            ForumFingerPrint thirdForumFingerPrint = new ForumFingerPrint(@"SMF-version"">v1\.\d");
            thirdForumFingerPrint.IsRequired = false;
            thirdForumFingerPrint.Score = 5;

            this._forumIdentity = new ForumIdentity(@"Simple Machines Forum");
            this._forumIdentity.OverallExactScore = 5;
            this._forumIdentity.AddPrint(firstForumFingerPrint);
            this._forumIdentity.AddPrint(secondForumFingerPrint);
            this._forumIdentity.AddPrint(thirdForumFingerPrint);

            // The sub-forum identity reuses the three prints above: the first through AddPrint and
            // the other two through AddUrlPrint.
            this._subForumIdentity = new ForumIdentity(@"Simple Machines Forum");
            this._subForumIdentity.OverallExactScore = 5;
            this._subForumIdentity.AddPrint(firstForumFingerPrint);
            this._subForumIdentity.AddUrlPrint(secondForumFingerPrint);
            this._subForumIdentity.AddUrlPrint(thirdForumFingerPrint);

            ForumFingerPrint fourthForumFingerPrint = new ForumFingerPrint(@"<meta name=""keywords"" content=""Simple ");
            fourthForumFingerPrint.AddParameter(new ForumFingerPrintParameter("function reqOverlayDiv(sContainerId)", "nevertheless", true, 0));
            fourthForumFingerPrint.IsRequired = false;
            fourthForumFingerPrint.Score = 5;

            ForumFingerPrint fifthForumFingerPrint = new ForumFingerPrint(@"weblog_menu\[\d+\] = new Array");
            fifthForumFingerPrint.IsRequired = false;
            fifthForumFingerPrint.Score = 5;

            // The thread identity uses only the fourth and fifth prints, both not required and
            // with score 5.
            this._threadIdentity = new ForumIdentity(@"Simple Machines Forum");
            this._threadIdentity.OverallExactScore = 5;
            this._threadIdentity.AddUrlPrint(fourthForumFingerPrint);
            this._threadIdentity.AddUrlPrint(fifthForumFingerPrint);

            #endregion
        }

        public override string GetPageReference(string rawAddress)
        {
            Regex regex = new Regex(@"(http(s)?://([^/])+)?.*?(?=/(index|thread)(\.php|\d|-\d+\.htm))", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(rawAddress);
            string firstPart = string.Empty;
            if (matches.Count > 0)
            {
                firstPart = matches[0].Value;
            }

            regex = new Regex(@"(?<=(thread|index)(-(t|b)|)).*", RegexOptions.IgnoreCase);
            matches = regex.Matches(rawAddress);
            string lastPart = string.Empty;
            if (matches.Count > 0)
            {
                lastPart = matches[0].Value;
            }

            return firstPart + lastPart;
        }

        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            // This is the result built from pageURL, returned as is when the URL holds no topic
            // number.
            Uri lastPageUrl = new Uri(pageURL, string.Empty);

            string topicId = GetTopicId(pageURL);
            if (topicId.Length > 0)
            {
                switch (GetPageType(pageURL))
                {
                    case UrlStyle.Long:
                        lastPageUrl = new Uri(string.Format("{0}://{1}{2}?topic={3}.99990", pageURL.Scheme, pageURL.Host, pageURL.AbsolutePath, topicId));
                        break;
                    case UrlStyle.Short:
                        // GetPageType returns Short only when the path holds -t, so LastIndexOf
                        // finds it here. /forum/board-t42.html becomes
                        // /forum/board-d10-p99990-t42.html.
                        string beginningOfURL = pageURL.AbsolutePath.Substring(0, pageURL.AbsolutePath.LastIndexOf("-t"));
                        lastPageUrl = new Uri(string.Format("{0}://{1}{2}-d10-p99990-t{3}.html", pageURL.Scheme, pageURL.Host, beginningOfURL, topicId));
                        break;
                }
            }

            return lastPageUrl;
        }

        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            // The topic number is read once for the page, and every post URL below uses it.
            string topicId = GetTopicId(pageURL);

            List<ForumPost> posts = new List<ForumPost>();

            Regex reqFindPostID = new Regex(this._findPostIDRegEx, this._findPostIDOptions);
            MatchCollection matches = reqFindPostID.Matches(rawHtml);

            int postID = int.MinValue;
            string postIDInString = string.Empty;

            foreach (Match match in matches)
            {
                postID = int.MinValue;

                // A number that overflows an int leaves postID at 0, which the positive check
                // below drops.
                postIDInString = match.Groups["post"].Value;
                if (postIDInString.Length > 0)
                    int.TryParse(postIDInString, out postID);

                if (postID > 0)
                {
                    ForumPost post = new ForumPost();
                    post.ID = postID;

                    switch (GetPageType(pageURL))
                    {
                        case UrlStyle.Long:
                            post.URL = new Uri(string.Format("{0}://{1}{2}?topic={3}.0;msg={4}#msg{4}", pageURL.Scheme, pageURL.Host, pageURL.AbsolutePath, topicId, match.Groups["post"].Value));
                            break;
                        case UrlStyle.Short:
                            string beginningOfUrl = pageURL.AbsolutePath.Substring(0, pageURL.AbsolutePath.LastIndexOf("-t"));
                            post.URL = new Uri(string.Format("{0}://{1}{2}-d0-p0-t{3}.html#msg{4}", pageURL.Scheme, pageURL.Host, beginningOfUrl, topicId, match.Groups["post"].Value));
                            break;
                    }

                    posts.Add(post);
                }
            }

            return posts;
        }

        /// <summary>
        /// A URI containing /thread is Long even when its path also holds -t.
        /// </summary>
        private UrlStyle GetPageType(Uri pageURL)
        {
            // Only a path holding "-t" has the Short form; any other address takes topic=.
            if (pageURL.AbsoluteUri.Contains("/thread") || pageURL.AbsolutePath.LastIndexOf("-t") < 0)
                return UrlStyle.Long;

            return UrlStyle.Short;
        }

        private string GetTopicId(Uri pageURL)
        {
            string topicId = string.Empty;
            // Takes the digits between -t and .html, or the digits after topic=, stopping at the
            // first non-digit: board-t42.html and topic=42.15 both give 42. An empty string means
            // neither form was found.
            Regex regex = new Regex(@"(?<=(.+?)-t)(?<topic>\d+)(?=\.html)|(?<=(.+?)topic=)(?<topic>\d+)", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(pageURL.AbsoluteUri);
            if (matches.Count > 0)
            {
                topicId = matches[0].Groups["topic"].Value;
            }

            return topicId;
        }
    }
}
