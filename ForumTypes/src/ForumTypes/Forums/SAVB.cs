/*
 * Recognises pages of one board style, parses them with regexes and builds addresses from a page
 * URL. The constructor sets the regexes and fingerprint identities that the ForumType base class
 * works with. GetPosts reads its anchor regex only when the page URL carries a topic marker such
 * as view=12, and it rebuilds each post link from that marker plus the anchor's number.
 * GetPageReference and GetLastPageURL work on the address alone and never read the HTML.
 */
using System;
using System.Collections.Generic;
using ForumTypes.ForumStructure;
using System.Text.RegularExpressions;

namespace ForumTypes.Forums
{
    public class SAVB : ForumType
    {
        public SAVB()
            : base()
        {
            base.IdentificationOrderIndex = IdentificationOrder.SAVB;

            #region Regexes

            // A forum link is either an href holding fid= and digits, or the first href after a
            // widestcell marker. Name is the link text up to </a>. Without Singleline, '.' stops
            // at line breaks, so a link split over lines is not found.
            _findForumLinkRegEx = @"(href=""(?<URL>.+?fid=\d+.*?)""|widestcell.*?href=""(?<URL>.*?)"")[^>]*>(?<Name>.*?)</a>";
            _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // This captures the tid number and an optional page number, written as &page= or
            // &amp;page=. The match must end at a quote, a space or '&', so tid=12 cannot match
            // inside tid=123.
            _findThreadLinkRegEx = @"href=""(?<URL>[^""]*(?<begining>view.*\.php\?)(?<middle>tid=)(?<thread>\d+)(?<page>(&|&amp;)page=)?(?<pNumber>\d+)?(?=\x22|[ ]|&(?!amp;)|&)[^""]*)""[^>]*>(?<Name>.*?)</a>";
            _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

            // IgnorePatternWhitespace would drop a plain space, so [ ] keeps the one space
            // required between a and name. Only an empty anchor whose name is all digits matches.
            _findPostIDRegEx = @"<a[ ]name=""(?<post>\d+?)""></a>";
            _findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;
            #endregion

            #region Identification

            ForumFingerPrint firstForumFingerPrint = new ForumFingerPrint("groupicon");
            firstForumFingerPrint.AddParameter(new ForumFingerPrintParameter("Expand forum", "nevertheless", true, 0));

            ForumFingerPrint secondForumFingerPrint = new ForumFingerPrint("sub");

            ForumFingerPrint thirdForumFingerPrint = new ForumFingerPrint("quickreply");

            this._forumIdentity = new ForumIdentity("Simple Invision Board");
            this._forumIdentity.AddPrint(firstForumFingerPrint);
            this._forumIdentity.AddPrint(secondForumFingerPrint);
            this._forumIdentity.AddPrint(thirdForumFingerPrint);

            ForumFingerPrint subForumFingerPrint = new ForumFingerPrint("quickreply");
            subForumFingerPrint.AddParameter(new ForumFingerPrintParameter("Expand forum", "nevertheless", true, 0));

            this._subForumIdentity = new ForumIdentity("Simple Invision Board", subForumFingerPrint);

            ForumFingerPrint threadFingerPrint = new ForumFingerPrint("view.php");
            threadFingerPrint.AddParameter(new ForumFingerPrintParameter("showtopic.php", "nevertheless", true, 0));

            this._threadIdentity = new ForumIdentity("Simple Invision Board", threadFingerPrint);

            #endregion
        }

        public override Uri GetLastPageURL(string rawHtml, Uri pageURL)
        {
            return new Uri(pageURL.AbsoluteUri + "&st=99999");
        }

        public override string GetPageReference(string rawAddress)
        {
            // Three separate matches are joined with no separators, and a part that is not found
            // adds nothing, so an address matching none yields an empty string. The first part is
            // the optional scheme and host, then the shortest path up to /php, or up to /index
            // followed by any character and php.
            Regex regex = new Regex(@"(http(s)?://([^/])+)?.*?(?=/((|index.)php))", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(rawAddress);
            string firstPart = string.Empty;
            if (matches.Count > 0)
            {
                firstPart = matches[0].Value;
            }

            regex = new Regex(@"(?<=.php[?])(.*?(fid=))", RegexOptions.IgnoreCase);
            matches = regex.Matches(rawAddress);
            string middlePart = string.Empty;
            if (matches.Count > 0)
            {
                middlePart = matches[0].Value;
            }

            regex = new Regex(@"((showtopic|showthread|showtopic|view|showtop)=\d+)", RegexOptions.IgnoreCase);
            matches = regex.Matches(rawAddress);
            string lastPart = string.Empty;
            if (matches.Count > 0)
            {
                lastPart = matches[0].Value;
            }

            return firstPart + middlePart + lastPart;
        }

        public override List<ForumPost> GetPosts(string rawHtml, Uri pageURL)
        {
            List<ForumPost> posts = new List<ForumPost>();

            // The topic marker must be in the page URL; without it no anchors are read and the
            // list stays empty.
            string postIndicatorRegEx = @"((showtopic|showthread|showtopic|view|showtop)=\d+)";
            Regex regex = new Regex(postIndicatorRegEx, this._findPostIDOptions);
            string postIndicator = regex.Match(pageURL.AbsoluteUri).Value;
            if (postIndicator.Length > 0)
            {
                regex = new Regex(this._findPostIDRegEx, this._findPostIDOptions);
                MatchCollection matches = regex.Matches(rawHtml);

                int postID = int.MinValue;
                string postIDInString = string.Empty;

                foreach (Match match in matches)
                {
                    // The reset clears the previous match's ID. TryParse leaves 0 when the digits
                    // overflow an int, so the postID > 0 test drops that anchor.
                    postID = int.MinValue;

                    postIDInString = match.Groups["post"].Value;
                    if (postIDInString.Length > 0)
                        int.TryParse(postIDInString, out postID);

                    if (postID > 0)
                    {
                        ForumPost post = new ForumPost();
                        post.ID = postID;
                        post.URL = new Uri(string.Format("{0}://{1}{2}?{3}&amp;#{4}", pageURL.Scheme, pageURL.Host, pageURL.AbsolutePath, postIndicator, match.Groups["post"].Value));
                        posts.Add(post);
                    }
                }
            }

            return posts;
        }
    }
}
