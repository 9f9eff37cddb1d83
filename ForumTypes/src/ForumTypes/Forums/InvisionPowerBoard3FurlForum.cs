/*
 * Configures recognition and parsing of addresses where topics and forums appear as path segments
 * rather than only as query parameters. The constructor sets the same link and post-ID regexes as
 * the query-string variant. It also adds prints that search the whole address for topic-entry or
 * forum segments, alongside query-string prints, to the forum, sub-forum and thread identities.
 * The overrides append a page segment for the last page, build findpost segment links for each
 * post ID in a page, and reduce an address to tokens that end just before a slash.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

using ForumTypes;
using ForumTypes.Forums;

namespace ForumTypes.Forums
{
internal sealed class InvisionPowerBoard3FurlForum : ForumType
{
    public InvisionPowerBoard3FurlForum()
    {
        IdentificationOrderIndex = IdentificationOrder.InvisionPowerBoard3FURL;

        string forumName = "InvisionPowerBoard3FURL";

        //these are the names (or should I say URLs) for the threads and forums pages...
        _findForumLinkRegEx = "href=\"(?<URL>[^\"]*forum[^\"]*)\"[^>]*>(?<Name>.*?)</a>";
        _findForumLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline |
                                    RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

        _findThreadLinkRegEx = "href=\"(?<URL>[^\"]*topic[^\"]*)\"[^>]*>(?<Name>.*?)</a>";
        _findThreadLinkOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline |
                                    RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

        _findPostIDRegEx = @"(?<ID>(?<=(id[0-9]+[\x22]{0,1}>){1})\d+(?=[<]{1}))";
        _findPostIDOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled |
                                    RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant;

        // Passing the pattern to the constructor has the same effect as setting PageName.
        ForumFingerPrint forumPrint1 = new ForumFingerPrint(@"^[\w!-/:-@\[-\`{-~]+(/index.php)?");

        ForumFingerPrintParameter forumPrintParameter1 = new ForumFingerPrintParameter("showforum", @"\d{1,}", false, 0);
        forumPrint1.AddParameter(forumPrintParameter1);

        ForumFingerPrint forumPrint2 = new ForumFingerPrint(@"^[\w!-/:-@\[-\`{-~]+(/index.php)?");

        // A showtopic key with a digit value adds -100, which falls below the minimum of 0 set
        // below, so this print rejects any address that carries showtopic. Without that key the
        // sum stays 0 and the print passes.
        ForumFingerPrintParameter forumPrintParameter2 = new ForumFingerPrintParameter("showtopic", @"\d", false, -100);
        forumPrint2.AddParameter(forumPrintParameter2);

        forumPrint2.MinimumParameterScore = 0;

        ForumFingerPrint forumPrint3 = new ForumFingerPrint(@"^[\w!-/:-@\[-\`{-~]+(/index.php)?");

        ForumFingerPrintParameter forumPrintParameter3 = new ForumFingerPrintParameter("s", @"\d{1,}", true, 0);
        forumPrint3.AddParameter(forumPrintParameter3);

        ForumFingerPrint forumPrint4 = new ForumFingerPrint(@"^[\w!-/:-@\[-\`{-~]+(/index.php)?");

        ForumFingerPrintParameter forumPrintParameter4 = new ForumFingerPrintParameter("act", @"\d{1,}", true, 0);
        forumPrint4.AddParameter(forumPrintParameter4);

        // EntireAddress searches the whole decoded link, so addresses containing 'forum12' or
        // 'topic-entry45' match. No parameters are added, so the pattern match alone decides.
        ForumFingerPrint printN = new ForumFingerPrint(@"(topic-entry[0-9]+|forum[0-9]+[/]{0,1})", ForumFingerPrint.SectionToCheck.EntireAddress);
        _forumIdentity = new ForumIdentity(forumName);
        _forumIdentity.AddPrint(forumPrint1);
        _forumIdentity.AddPrint(forumPrint2);
        _forumIdentity.AddPrint(forumPrint3);
        _forumIdentity.AddPrint(forumPrint4);
        _forumIdentity.AddPrint(printN);

        ForumFingerPrint subforumPrintN = new ForumFingerPrint(@"(topic-entry[0-9]+|forum[0-9]+[/]{0,1})", ForumFingerPrint.SectionToCheck.EntireAddress);
        _subForumIdentity = new ForumIdentity(forumName, subforumPrintN);
        _subForumIdentity.AddPrint(forumPrint1);
        _subForumIdentity.AddPrint(forumPrint3);
        _subForumIdentity.AddPrint(forumPrint4);
        _subForumIdentity.OverallMinimumScore = 0;

        // Thread addresses need a topic-entry segment; a forum<digits> segment alone does not
        // count here.
        ForumFingerPrint threadPrintN = new ForumFingerPrint(@"(topic-entry[0-9]+[/]{0,1})", ForumFingerPrint.SectionToCheck.EntireAddress);
        _threadIdentity = new ForumIdentity(forumName, threadPrintN);
        _threadIdentity.AddPrint(forumPrint1);
        _threadIdentity.AddPrint(forumPrint3);
        _threadIdentity.AddPrint(forumPrint4);
    }

    public override Uri GetLastPageURL(string htmlSource, Uri uri)
    {
        // Inserts '/' only when the address lacks a trailing one: '.../12-name/' becomes
        // '.../12-name/page__pp__1000'.
        if (uri.AbsoluteUri.EndsWith("/"))
            return new Uri(uri.AbsoluteUri + "page__pp__1000");

        return new Uri(uri.AbsoluteUri + "/page__pp__1000");
    }

    public override List<ForumStructure.ForumPost> GetPosts(string htmlSource, Uri uri)
    {
        List<ForumStructure.ForumPost> list = new List<ForumStructure.ForumPost>();

        // No topic parameter is required here; every ID match in the HTML becomes a post.
        foreach (Match match in new Regex(_findPostIDRegEx, _findPostIDOptions).Matches(htmlSource))
        {
            int postID = int.MinValue;
            string idString = match.Groups["ID"].Value;
            if (idString.Length > 0)
            {
                int.TryParse(idString, out postID);
            }
            if (postID > 0)
            {
                ForumStructure.ForumPost post = new ForumStructure.ForumPost();
                post.ID = postID;
                // Authority keeps any non-default port.
                string baseAddress = string.Format("{0}://{1}", uri.Scheme, uri.Authority);
                // Rebuilds the address up to, but not including, the last path segment;
                // Segments[0] is the "/" after the host and its port.
                for(int i = 0; i < uri.Segments.Length - 1; i++)
                {
                    baseAddress += uri.Segments[i];
                }
                if(uri.Query != string.Empty)
                {
                    // Keeps the query only up to and including its last '/'. A query without '/'
                    // gives LastIndexOf -1 and adds nothing.
                    baseAddress += uri.Query.Substring(0, uri.Query.LastIndexOf('/') + 1);
                }
                post.URL = new Uri(string.Format("{0}forum_fs__must_post_act_findpost__must_post_pid__{1}/", baseAddress, match.Groups["ID"].Value));
                list.Add(post);
            }
        }

        return list;
    }

    public override string GetPageReference(string rawAddress)
    {
        // Each of the three patterns takes its first token of letters, underscores and digits 1-9
        // that ends in a digit and is directly followed by '/'. The first must start with 'page_',
        // the second with 'p' and the third with any letter.
        Regex regex = new Regex(@"page_[_a-zA-Z1-9]*\d(?=\/)", RegexOptions.IgnoreCase);
        MatchCollection matches = regex.Matches(rawAddress);

        string pagePair1 = string.Empty;
        if (matches.Count > 0)
            pagePair1 = matches[0].Value;

        regex = new Regex(@"p[_a-zA-Z1-9]*\d(?=\/)", RegexOptions.IgnoreCase);
        matches = regex.Matches(rawAddress);
        string pagePair2 = string.Empty;
        if (matches.Count > 0)
            pagePair2 = matches[0].Value;

        regex = new Regex(@"[a-zA-Z][_a-zA-Z1-9]*\d{1,}(?=\/)", RegexOptions.IgnoreCase);
        matches = regex.Matches(rawAddress);
        string threadPair = string.Empty;
        if (matches.Count > 0)
            threadPair = matches[0].Value;

        // A pattern that found nothing contributes an empty string.
        return pagePair1 + pagePair2 + threadPair;
    }
}
}
