/*
 * Recognises phpBB2 pages and extracts threads and posts from them with regexes set in the
 * constructor. GetForumsAndThreads calls GetThreads first and falls back to GetForums only when no
 * thread is found, so a page yields either threads or forums, never both. GetThreads narrows regex
 * matches further with plain string checks before handing each one to AddNewThread. GetPosts
 * rebuilds a p= link for each post number found, while GetLastPageURL and GetPageReference work on
 * the address alone.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using ForumTypes.ForumStructure;
using System.Text.RegularExpressions;

namespace ForumTypes.Forums
{
    public class phpBB2 : ForumType
    {
        public phpBB2()
            : base()
        {
            base.IdentificationOrderIndex = IdentificationOrder.phpBB2;

            #region Regexes

            // Forum links come in two forms: an href whose query ends in tab=topics, with its link
            // text as the name, or the first href after a topicdesc marker. Both forms capture the
            // address in the URL group.
            _findForumLinkRegEx = "\\bhref=\"(?<URL>[^\"]+?tab=topics[^\"]+)\"[^>]*>(?<Name>[^<]+)|topicdesc[^>]+?href=\"(?<URL>[^\"]+)";
            _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // Thread links are href values ending in ?t= followed by digits. The quotes are
            // optional, so unquoted attributes also match, and the value stops at a space or '>'.
            // The address is captured in "URL" and the link text, the title, in "Name".
            _findThreadLinkRegEx = "\\bhref=\"?(?<URL>[^ >]+\\?t=\\d+\\b)\"?>(?<Name>[^<]+)";
            _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // Under IgnorePatternWhitespace an unescaped # starts a comment, so it is written \#.
            // The regex matches either a p=digits#digits fragment or a viewtopic.php?p=digits
            // link, and both fill the post group; the lazy digits still run up to the #.
            _findPostIDRegEx = @"(?<p>p=(?<post>\d+?)\#(?<comment>\d+)|viewtopic\.php\?p=(?<post>\d+))";
            _findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;
            #endregion

            #region Forum Identity

            ForumFingerPrint firstForumFingerPrint = new ForumFingerPrint();
            firstForumFingerPrint.PageName = "index";
            firstForumFingerPrint.AddParameter(new ForumFingerPrintParameter("forum", "nevertheless", true, 0));

            ForumFingerPrint secondForumFingerPrint = new ForumFingerPrint();
            secondForumFingerPrint.PageName = "viewforum";
            secondForumFingerPrint.AddParameter(new ForumFingerPrintParameter("f", "nevertheless", true, 0));

            this._forumIdentity = new ForumIdentity();
            this._forumIdentity.AddPrint(firstForumFingerPrint);
            this._forumIdentity.AddPrint(secondForumFingerPrint);
            this._forumIdentity.Name = "phpBB2";

            #endregion

            #region Sub Forum Identity

            ForumFingerPrint subForumFingerPrint = new ForumFingerPrint();
            subForumFingerPrint.PageName = "viewforum";
            subForumFingerPrint.AddParameter(new ForumFingerPrintParameter("f", "nevertheless", true, 0));

            this._subForumIdentity = new ForumIdentity("phpBB2", subForumFingerPrint);

            #endregion

            #region Thread Identity

            ForumFingerPrint threadFingerPrint = new ForumFingerPrint();
            threadFingerPrint.PageName = "viewtopic";
            threadFingerPrint.AddParameter(new ForumFingerPrintParameter("t", "nevertheless", true, 0));

            this._threadIdentity = new ForumIdentity("phpBB2", threadFingerPrint);

            #endregion
        }

        public override void GetForumsAndThreads(string rawHtml, Forum parent, out System.Collections.Generic.List<Forum> forums, out System.Collections.Generic.List<ForumThread> threads)
        {
            // When threads are found, forums is set to null rather than to an empty list, so
            // callers must check for null.
            GetThreads(rawHtml, parent, out threads);

            if (threads.Count == 0)
            {
                this.GetForums(rawHtml, parent, out forums);
                return;
            }

            forums = null;
        }

        public override void GetThreads(string rawHtml, Forum parent, out List<ForumThread> threads)
        {
            threads = new List<ForumThread>();

            // The regex is rebuilt from the constructor's pattern and options on each call.
            Regex regex = new Regex(this._findThreadLinkRegEx, this._findThreadLinkOptions);
            MatchCollection matches = regex.Matches(rawHtml);
            string title, address;

            foreach (Match match in matches)
            {
                if (match.Groups["Name"].Value.Length > 0)
                {
                    title = match.Groups["Name"].Value;
                    address = match.Groups["URL"].Value;

                    // Check the validity of thread without regex. Lets keep the regex as
                    // simple as possible to optimise performance.
                    if (address.Contains("viewtopic.php?t="))
                    {
                        // Links carrying highlight=, start= or postdays= are dropped, so
                        // viewtopic.php?t=7 is added while viewtopic.php?t=7&start=15 is skipped.
                        if (!address.Contains("highlight="))
                        {                            
                            if (!address.Contains("start="))
                            {
                                if (!address.Contains("postdays="))
                                {
                                    AddNewThread(title, address, parent, threads);
                                }
                            }
                        }
                    }                    
                }
            }
        }

        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            List<ForumPost> posts = new List<ForumPost>();

            Regex reqFindPostID = new Regex(this._findPostIDRegEx, this._findPostIDOptions);
            MatchCollection matches = reqFindPostID.Matches(rawHtml);

            int postID = int.MinValue;
            string postIDInString = string.Empty;

            foreach (Match match in matches)
            {
                postID = int.MinValue;

                postIDInString = match.Groups["post"].Value;
                if (postIDInString.Length > 0)
                    int.TryParse(postIDInString, out postID);

                if (postID > 0)
                {
                    ForumPost post = new ForumPost();
                    post.ID = postID;
                    post.URL = new Uri(string.Format("{0}://{1}{2}?p={3}#{3}", pageURL.Scheme, pageURL.Host, pageURL.AbsolutePath, match.Groups["post"].Value));
                    posts.Add(post);
                }
            }

            return posts;
        }

        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            // The suffix follows the whole address, and an address with no query gets the &
            // straight after the path.
            return new Uri(pageURL.AbsoluteUri + "&postdays=0&postorder=asc&start=9999");
        }

        public override string GetPageReference(string rawAddress)
        {
            // Three separate matches are joined with no separators, and a part that is not found
            // adds nothing. The first part is the optional scheme and host plus the path before
            // /viewtopic or /viewthread, followed by .php or -digits.htm.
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
