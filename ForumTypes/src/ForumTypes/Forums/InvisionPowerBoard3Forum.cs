/*
 * Configures recognition and parsing of forum addresses that carry showtopic, showforum, s, act
 * and st query parameters. The constructor sets the regexes that pick forum links, thread links
 * and post IDs out of page HTML. It also builds ForumFingerPrint sets for three ForumIdentity
 * objects (forum, sub-forum and thread), and some fingerprint instances are shared between them.
 * The overrides turn a thread address into its last-page address, turn post IDs found in a page
 * into findpost links, and reduce an address to its session, topic and offset pairs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

using ForumTypes;
using ForumTypes.Forums;

namespace ForumTypes.Forums
{
internal sealed class InvisionPowerBoard3Forum : ForumType
{
    public InvisionPowerBoard3Forum()
    {
        IdentificationOrderIndex = IdentificationOrder.InvisionPowerBoard3;

        //these are the names (or should I say URLs) for the threads and forums pages...
        _findForumLinkRegEx = "href=\"(?<URL>[^\"]*forum[^\"]*)\"[^>]*>(?<Name>.*?)</a>";
        _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline |
                                    RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

        // Like the forum-link pattern above, it captures the href as URL and the link text as
        // Name, here for any href containing 'topic'.
        _findThreadLinkRegEx = "href=\"(?<URL>[^\"]*topic[^\"]*)\"[^>]*>(?<Name>.*?)</a>";
        _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline |
                                    RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

        // Takes the digits that sit between an 'id<digits>' tag end (optionally quoted) and the
        // next '<'. In 'id7">345<' the ID group is 345.
        _findPostIDRegEx = @"(?<ID>(?<=(id[0-9]+[\x22]{0,1}>){1})\d+(?=[<]{1}))";
        _findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled |
                                    RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;


        //all my fingerprints

        ForumFingerPrint forumPrint1 = new ForumFingerPrint();
        // The character class covers letters, digits, underscore and all ASCII punctuation, and
        // there is no end anchor. Any page name starting with such a character matches, so the
        // optional index.php part narrows nothing.
        forumPrint1.PageName = @"^[\w!-/:-@\[-\`{-~]+(/index.php)?";

        ForumFingerPrintParameter forumPrintParameter1 = new ForumFingerPrintParameter("showforum", @"\d{1,}", false, 0);
        forumPrint1.AddParameter(forumPrintParameter1);

        ForumFingerPrint forumPrint2 = new ForumFingerPrint();
        forumPrint2.PageName = @"^[\w!-/:-@\[-\`{-~]+(/index.php)?";

        ForumFingerPrintParameter forumPrintParameter2 = new ForumFingerPrintParameter("showtopic", @"\d", true, 0);
        forumPrint2.AddParameter(forumPrintParameter2);

        ForumFingerPrint forumPrint3 = new ForumFingerPrint();
        forumPrint3.PageName = @"^[\w!-/:-@\[-\`{-~]+(/index.php)?";

        ForumFingerPrintParameter forumPrintParameter3 = new ForumFingerPrintParameter("s", @"\d{1,}", true, 0);
        forumPrint3.AddParameter(forumPrintParameter3);

        ForumFingerPrint forumPrint4 = new ForumFingerPrint();
        forumPrint4.PageName = @"^[\w!-/:-@\[-\`{-~]+(/index.php)?";

        ForumFingerPrintParameter forumPrintParameter4 = new ForumFingerPrintParameter("act", @"\d{1,}", true, 0);
        forumPrint4.AddParameter(forumPrintParameter4);

        // forumPrint2 belongs only to the forum identity. The sub-forum and thread identities
        // below start from their own showtopic print and reuse prints 1, 3 and 4.
        _forumIdentity = new ForumIdentity();
        _forumIdentity.AddPrint(forumPrint1);
        _forumIdentity.AddPrint(forumPrint2);
        _forumIdentity.AddPrint(forumPrint3);
        _forumIdentity.AddPrint(forumPrint4);
        _forumIdentity.Name = "InvisionPowerBoard3";

        ForumFingerPrint subforumPrint1 = new ForumFingerPrint();
        subforumPrint1.PageName = @"^[\w!-/:-@\[-\`{-~]+(/index.php)?";

        ForumFingerPrintParameter subforumPrintParameter3 = new ForumFingerPrintParameter("showtopic", @"\d", true, 0);
        subforumPrint1.AddParameter(subforumPrintParameter3);

        _subForumIdentity = new ForumIdentity("InvisionPowerBoard3", subforumPrint1);
        // These are the same objects held by _forumIdentity. AreParametersValid stores its result
        // in HasVerified, so that value reflects whichever identity checked the print last.
        _subForumIdentity.AddPrint(forumPrint1);
        _subForumIdentity.AddPrint(forumPrint3);
        _subForumIdentity.AddPrint(forumPrint4);

        ForumFingerPrint threadPrint1 = new ForumFingerPrint();
        threadPrint1.PageName = @"^[\w!-/:-@\[-\`{-~]+(/index.php)?";

        ForumFingerPrintParameter threadPrintParameter2 = new ForumFingerPrintParameter("showtopic", @"\d", true, 0);
        threadPrint1.AddParameter(threadPrintParameter2);

        _threadIdentity = new ForumIdentity("InvisionPowerBoard3", threadPrint1);
        _threadIdentity.AddPrint(forumPrint1);
        _threadIdentity.AddPrint(forumPrint3);
        _threadIdentity.AddPrint(forumPrint4);
    }

    public override Uri GetLastPageURL(string htmlSource, Uri uri)
    {
        // Appends st=2147483647 (int.MaxValue) as the post offset with '&', which presumes the
        // address already has a query string.
        return new Uri(uri.AbsoluteUri + "&st=2147483647");
    }

    public override List<ForumStructure.ForumPost> GetPosts(string htmlSource, Uri uri)
    {
        List<ForumStructure.ForumPost> list = new List<ForumStructure.ForumPost>();
        // Only the first showtopic pair is used, and the match keeps its leading '?' or '&'.
        // Without such a pair the method returns an empty list and never scans the HTML.
        Regex rx = new Regex(@"(\?|&)showtopic=(\d+)", RegexOptions.IgnoreCase);

        MatchCollection matches = rx.Matches(uri.AbsoluteUri);
        string topicIDString = string.Empty;
        if (matches.Count > 0)
        {
            topicIDString = matches[0].Value;

            Regex rx2 = new Regex(_findPostIDRegEx, _findPostIDOptions);
            MatchCollection matches2 = rx2.Matches(htmlSource);

            foreach (Match match in matches2)
            {
                int postID = int.MinValue;
                string idString = match.Groups["ID"].Value;
                if (idString.Length > 0)
                {
                    // An empty ID leaves postID at int.MinValue, and a failed parse, such as too
                    // many digits for an int, sets it to 0. The check below skips both.
                    int.TryParse(idString, out postID);
                }
                if (postID > 0)
                {
                    ForumStructure.ForumPost post = new ForumStructure.ForumPost();
                    post.ID = postID;
                    // For example, showtopic 12 and post 345 give path + "?showtopic=12" +
                    // "&findpost=345".
                    post.URL = new Uri(string.Format("{0}://{1}{2}{3}&findpost={4}",
                        uri.Scheme,
                        uri.Host,
                        uri.AbsolutePath,
                        topicIDString,
                        match.Groups["ID"].Value));
                    list.Add(post);
                }
            }
        }

        return list;
    }

    public override string GetPageReference(string rawAddress)
    {
        // The session value may be up to 32 letters or digits.
        Regex regex = new Regex(@"(\?|&)s=([a-zA-Z]|[0-9]){0,32}", RegexOptions.IgnoreCase);
        MatchCollection matches = regex.Matches(rawAddress);

        string sessionId = string.Empty;
        if (matches.Count > 0)
            sessionId = matches[0].Value;

        Regex regex2 = new Regex(@"(\?|&)showtopic=(\d+)", RegexOptions.IgnoreCase);
        MatchCollection matches2 = regex2.Matches(rawAddress);
        string topicIDString = string.Empty;
        if (matches2.Count > 0)
            topicIDString = matches2[0].Value;

        // Example: 'index.php?showtopic=12&st=20' gives '' + '?showtopic=12' + '&st=20', because
        // neither '?showtopic' nor '&st' is followed directly by 's='.
        Regex regex3 = new Regex(@"(\?|&)st={1}(\d){1,}", RegexOptions.IgnoreCase);
        MatchCollection matches3 = regex3.Matches(rawAddress);
        string pageIDString = string.Empty;
        if (matches3.Count > 0)
            pageIDString = matches3[0].Value;

        // Joins the first session, topic and offset matches found in the address; any that are not
        // found add an empty string.
        return sessionId + topicIDString + pageIDString;
    }
}
}
