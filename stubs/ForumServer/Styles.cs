// Part of the stand-in forum server: how each forum engine lays out its addresses and pages, with
// the marks that ForumTypes' fingerprints and link patterns look for. "Website" is a site that is
// no forum at all.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ForumServer
{
    public class Style
    {
        public string SampleHost;
        /// <summary>The address of the board index, from the root.</summary>
        public string Index;
        /// <summary>Addresses of a forum and of a thread, each with its id in the group "id".</summary>
        public Regex ForumRoute;
        public Regex ThreadRoute;
        /// <summary>(site root, id, name) to a link.</summary>
        public Func<string, int, string, string> ForumLink;
        public Func<string, int, string, string> ThreadLink;
        /// <summary>(thread, post, text) to the post's markup.</summary>
        public Func<Topic, Post, string, string> Post;
        /// <summary>Links every page carries, as the engine's own navigation does.</summary>
        public string Marks = string.Empty;
        /// <summary>The index also links its latest thread.</summary>
        public bool LatestOnIndex;
    }

    public static class Styles
    {
        private static Regex Route(string pattern)
        {
            return new Regex(pattern, RegexOptions.IgnoreCase);
        }

        private static string VBulletinPost(Topic topic, Post post, string text)
        {
            return "<div id=\"post_message_" + post.Id + "\">" + text + "</div><div id=\"gallery_message_" + post.Id + "\"></div>";
        }

        private static string InvisionPost(Topic topic, Post post, string text)
        {
            return "<div class=\"post\"><span id=\"postid" + post.Id + "\">" + post.Id + "</span> " + text + "</div>";
        }

        private const string ForumBit = "<a href=\"&lt;div class=&quot;forumbit_post\">Forums</a> ";

        /// <summary>
        /// Some addresses differ from the engines' own: a real phpBB2 forum is
        /// viewforum.php?f=&lt;id&gt; (here viewforum.php?f&amp;id=&lt;id&gt;), real phpBB3 pages
        /// are viewforum.php?f=&lt;id&gt; and viewtopic.php?f=&lt;forum&gt;&amp;t=&lt;thread&gt;
        /// (here index.php?forum&amp;viewforum&amp;f=&lt;id&gt; and
        /// /topic-t-&lt;id&gt;/viewtopic.php?sid&amp;t&amp;id=&lt;id&gt;), and a real SMF thread is
        /// index.php?topic=&lt;id&gt;.0 (here
        /// /thread/viewtopic.php?&lt;id&gt;&amp;topic=&lt;id&gt;.0).
        /// </summary>
        public static readonly Dictionary<string, Style> All = new Dictionary<string, Style>
        {
            { "InvisionPowerBoard", new Style {
                SampleHost = "ipb.forum.test", Index = "/index.php",
                ForumRoute = Route(@"showforum=(?<id>\d+)"), ThreadRoute = Route(@"showtopic=(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/index.php?showforum=" + id + "\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/index.php?showtopic=" + id + "\">" + name + "</a>",
                Post = (topic, post, text) => "<div class=\"post\"><a title=\"IPS Image Proxy\" href=\"index.php?showtopic=" + topic.Id +
                    "&view=findpost&p=" + post.Id + "\">#" + post.Id + "</a> " + text + "</div>",
                Marks = "<a href=\"index.php\">Board index</a>", LatestOnIndex = true } },
            { "InvisionPowerBoard3Forum", new Style {
                SampleHost = "ipb3.board.test", Index = "/index.php",
                ForumRoute = Route(@"showforum=(?<id>\d+)"), ThreadRoute = Route(@"showtopic=(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/index.php?showforum=" + id + "\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/index.php?showtopic=" + id + "\">" + name + "</a>",
                Post = InvisionPost,
                Marks = "<a href=\"index.php?act=1\">Help</a> <a href=\"index.php?s=1\">Board index</a>", LatestOnIndex = true } },
            { "InvisionPowerBoard3FurlForum", new Style {
                SampleHost = "ipb3furl.board.test", Index = "/",
                ForumRoute = Route(@"^/forum(?<id>\d+)/"), ThreadRoute = Route(@"^/topic-entry(?<id>\d+)/"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/forum" + id + "/\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/topic-entry" + id + "/\">" + name + "</a>",
                Post = InvisionPost,
                Marks = "<a href=\"/index.php?act=1&s=1\">Help</a>" } },
            { "phpBB3", new Style {
                SampleHost = "phpbb3.forum.test", Index = "/index.php",
                ForumRoute = Route(@"^/index\.php\?forum&viewforum&f=(?<id>\d+)"), ThreadRoute = Route(@"^(/topic-t-\d+)?/viewtopic\.php\?sid&t&id=(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/index.php?forum&viewforum&f=" + id + "\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/topic-t-" + id + "/viewtopic.php?sid&t&id=" + id + "\">" + name + "</a>",
                Post = (topic, post, text) => "<div class=\"post\" id=\"p" + post.Id + "\"><a href=\"./viewtopic.php?p=" + post.Id + "#p" + post.Id + "\">#" +
                    post.Id + "</a> " + text + "</div>",
                Marks = "<a href=\"ucp.php\">User Control Panel</a> <a href=\"index.php?forum\">Board index</a>" } },
            { "phpBB2", new Style {
                SampleHost = "phpbb2.forum.test", Index = "/index.php",
                ForumRoute = Route(@"^/viewforum\.php\?f&id=(?<id>\d+)"), ThreadRoute = Route(@"^/viewtopic\.php\?t(=|&id=)(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/viewforum.php?f&id=" + id + "&tab=topics&start=0\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/viewtopic.php?t=" + id + "\">" + name + "</a>",
                Post = (topic, post, text) => "<div class=\"post\"><a href=\"viewtopic.php?p=" + post.Id + "#" + post.Id + "\">#" + post.Id + "</a> " + text + "</div>",
                Marks = "<a href=\"index.php?forum\">Board index</a> <a href=\"viewforum.php?f\">Forums</a>" } },
            { "SAVB", new Style {
                SampleHost = "savb.forum.test", Index = "/index.php",
                ForumRoute = Route(@"fid=(?<id>\d+)"), ThreadRoute = Route(@"^/view\.php\?tid=\d+&showtopic\.php&view=(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/index.php?fid=" + id + "\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/view.php?tid=" + id + "&showtopic.php&view=" + id + "\">" + name + "</a>",
                Post = (topic, post, text) => "<div class=\"post\"><a name=\"" + post.Id + "\"></a>" + text + "</div>",
                Marks = "<a href=\"groupicon.php?Expand&#32;forum\">Expand</a> <a href=\"subscriptions.php\">Subscriptions</a> <a href=\"quickreply.php\">Quick reply</a>" } },
            { "SMF", new Style {
                SampleHost = "smf.forum.test", Index = "/index.php",
                ForumRoute = Route(@"board=(?<id>\d+)"), ThreadRoute = Route(@"topic=(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/index.php?board=" + id + ".0\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/thread/viewtopic.php?" + id + "&topic=" + id + ".0\">" + name + "</a>",
                Post = (topic, post, text) => "<div class=\"post\" id=\"msg" + post.Id + "\">" + text + "</div>",
                Marks = "<a href=\"&lt;meta name=&quot;keywords&quot; content=&quot;Simple ?animAdminControlContracted\">Admin</a> " +
                    "<a href=\"SMF-version&quot;&gt;v1.1\">SMF 1.1</a>" } },
            { "vBulletinAdvancedFriendly", new Style {
                SampleHost = "vbadv.forum.test", Index = "/index.php",
                ForumRoute = Route(@"^/forumdisplay\.php/(?<id>\d+)/"), ThreadRoute = Route(@"^/showthread(\.php|/hybrid)/(?<id>\d+)/"),
                ForumLink = (root, id, name) => "<table><tr><td>Forum: </td><td><a href=\"" + root + "/forumdisplay.php/" + id +
                    "/\" class=\"fjdpth0\">" + name + "</a></td></tr></table>",
                ThreadLink = (root, id, name) => "<a id=\"thread_title_" + id + "\" href=\"" + root + "/showthread.php/" + id + "/index.html\">" + name + "</a>",
                Post = VBulletinPost,
                Marks = ForumBit + "<a href=\"showthread/hybrid/1\">Hybrid view</a>" } },
            { "vBulletinBasicFriendly", new Style {
                SampleHost = "vbbasic.forum.test", Index = "/index.php",
                ForumRoute = Route(@"^/forumdisplay\.phpsid=(?<id>\d+)"), ThreadRoute = Route(@"^/showthread\.phpsid=(?<id>\d+)"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/forumdisplay.phpsid=" + id + "-f" + id + "?page-1\" class=\"forum\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a id=\"thread_title_" + id + "\" href=\"" + root + "/showthread.phpsid=" + id + "?page-1\">" + name + "</a>",
                Post = VBulletinPost,
                Marks = ForumBit + "<a href=\"forumdisplay.phpsid=1?page-1\">Forum home</a>" } },
            { "vBulletinModRewriteFriendly", new Style {
                SampleHost = "vbmod.forum.test", Index = "/index.php",
                ForumRoute = Route(@"^/f(?<id>\d+)/"), ThreadRoute = Route(@"^/t(?<id>\d+)/"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/f" + id + "/forum/ft" + id + "/index.html\" class=\"forum\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a id=\"thread_title_" + id + "\" href=\"" + root + "/t" + id + "/thread/index.html\">" + name + "</a>",
                Post = VBulletinPost,
                Marks = ForumBit } },
            { "Zetaboards", new Style {
                SampleHost = "www.zetaboards.com", Index = "/index/",
                ForumRoute = Route(@"(\?/f/|^//forum-)(?<id>\d+)/"), ThreadRoute = Route(@"(\?/t/|^//topic-)(?<id>\d+)/"),
                ForumLink = (root, id, name) => "<a href=\"http://zetaboards.com//forum-" + id + "/\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"http://zetaboards.com//topic-" + id + "/\">" + name + "</a>",
                Post = (topic, post, text) => "<table><tr class=\"postrow1\" id=\"post" + post.Id + "\"><td>" + text + "</td></tr></table>",
                Marks = "<a href=\"#top\">Top</a>" } },
            { "Website", new Style {
                SampleHost = "www.example.test", Index = "/",
                ForumRoute = Route(@"^/page(?<id>\d+)\.html"), ThreadRoute = Route(@"^/article(?<id>\d+)\.html"),
                ForumLink = (root, id, name) => "<a href=\"" + root + "/page" + id + ".html\">" + name + "</a>",
                ThreadLink = (root, id, name) => "<a href=\"" + root + "/article" + id + ".html\">" + name + "</a>",
                Post = (topic, post, text) => "<p>" + text + "</p>" } },
        };
    }
}
