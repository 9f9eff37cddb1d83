/*
 * Runs each supported forum engine against sample boards served by a local HTTP server in this
 * process. The fixture starts the server once for the class, and NetAccess and Add both go through
 * it as a proxy, so the made-up host names resolve there. For each engine the tests read an index,
 * a forum and a thread page and check the detected engine and page kind. They add threads and
 * posts through server commands and check these are found, and they write pages to XML and read
 * them back. Other tests call engine methods directly on short HTML snippets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using ForumServer;
using ForumTypes;
using ForumTypes.Forums;
using ForumTypes.ForumStructure;
using Xunit;

namespace ForumBrowser.Tests
{
    /// <summary>
    /// Runs the stand-in forum server in this process and points NetAccess at it, as the program's
    /// proxy setting does.
    /// </summary>
    public sealed class ForumServerFixture : IDisposable
    {
        public readonly StubServer Server;
        public readonly WebProxy Proxy;

        /// <summary>
        /// A listener on port 0 is given a free loopback port. It is stopped so the server can bind
        /// that port, and the proxy address is built from the same number.
        /// </summary>
        public ForumServerFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new StubServer(port);
            Server.Start();
            Proxy = new WebProxy("http://127.0.0.1:" + port + "/");
        }

        /// <summary>
        /// xUnit disposes the class fixture once, after every test in the class has run, which
        /// stops the server.
        /// </summary>
        public void Dispose()
        {
            Server.Stop();
        }
    }

    public class ForumTypesTests : IClassFixture<ForumServerFixture>
    {
        private readonly ForumServerFixture stub;

        /// <summary>
        /// xUnit builds a new test class instance for each test but shares one fixture. So the
        /// sample boards are added and the global NetAccess proxy is set before every test.
        /// </summary>
        public ForumTypesTests(ForumServerFixture stub)
        {
            this.stub = stub;
            stub.Server.AddSampleBoards();
            NetAccess.Instance.Proxy = stub.Proxy;
        }

        // Each sample board: its index, its forum "Help & Support" and its thread "Welcome to the board".
        private static readonly Dictionary<string, string[]> Pages = new Dictionary<string, string[]>
        {
            { "InvisionPowerBoard", new[] { "http://ipb.forum.test/index.php", "http://ipb.forum.test/index.php?showforum=20", "http://ipb.forum.test/index.php?showtopic=40" } },
            { "InvisionPowerBoard3Forum", new[] { "http://ipb3.board.test/index.php", "http://ipb3.board.test/index.php?showforum=2", "http://ipb3.board.test/index.php?showtopic=4" } },
            { "InvisionPowerBoard3FurlForum", new[] { "http://ipb3furl.board.test/", "http://ipb3furl.board.test/forum2/", "http://ipb3furl.board.test/topic-entry4/" } },
            { "phpBB3", new[] { "http://phpbb3.forum.test/index.php", "http://phpbb3.forum.test/index.php?forum&viewforum&f=2", "http://phpbb3.forum.test/viewtopic.php?sid&t&id=4" } },
            { "phpBB2", new[] { "http://phpbb2.forum.test/index.php", "http://phpbb2.forum.test/viewforum.php?f&id=2&tab=topics&start=0", "http://phpbb2.forum.test/viewtopic.php?t&id=4" } },
            { "SAVB", new[] { "http://savb.forum.test/index.php", "http://savb.forum.test/index.php?fid=2", "http://savb.forum.test/view.php?tid=4&showtopic.php&view=4" } },
            { "SMF", new[] { "http://smf.forum.test/index.php", "http://smf.forum.test/index.php?board=2.0", "http://smf.forum.test/thread/viewtopic.php?4&topic=4.0" } },
            { "vBulletinAdvancedFriendly", new[] { "http://vbadv.forum.test/index.php", "http://vbadv.forum.test/forumdisplay.php/2/", "http://vbadv.forum.test/showthread/hybrid/4/" } },
            { "vBulletinBasicFriendly", new[] { "http://vbbasic.forum.test/index.php", "http://vbbasic.forum.test/forumdisplay.phpsid=2-f2?page-1", "http://vbbasic.forum.test/showthread.phpsid=4?page-1" } },
            { "vBulletinModRewriteFriendly", new[] { "http://vbmod.forum.test/index.php", "http://vbmod.forum.test/f2/forum/ft2/index.html", "http://vbmod.forum.test/t4/thread/index.html" } },
            { "Zetaboards", new[] { "http://www.zetaboards.com/index/", "http://www.zetaboards.com/index/?/f/2/", "http://www.zetaboards.com/index/?/t/4/" } },
        };

        /// <summary>
        /// Rows line up with Pages by engine name. The two kinds are compared with TypeOfPage after
        /// Pages[engine][1] and Pages[engine][2] are read.
        /// </summary>
        public static IEnumerable<object[]> Engines()
        {
            // The kind each engine gives its forum and thread page; some cannot tell a sub-forum or
            // a thread from a forum.
            yield return new object[] { "InvisionPowerBoard", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
            yield return new object[] { "InvisionPowerBoard3Forum", ForumType.IdentityType.Forum, ForumType.IdentityType.Thread };
            yield return new object[] { "InvisionPowerBoard3FurlForum", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
            yield return new object[] { "phpBB3", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
            yield return new object[] { "phpBB2", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
            yield return new object[] { "SAVB", ForumType.IdentityType.Forum, ForumType.IdentityType.Thread };
            yield return new object[] { "SMF", ForumType.IdentityType.Forum, ForumType.IdentityType.Forum };
            yield return new object[] { "vBulletinAdvancedFriendly", ForumType.IdentityType.Forum, ForumType.IdentityType.Thread };
            yield return new object[] { "vBulletinBasicFriendly", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
            yield return new object[] { "vBulletinModRewriteFriendly", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
            yield return new object[] { "Zetaboards", ForumType.IdentityType.SubForum, ForumType.IdentityType.Thread };
        }

        public static IEnumerable<object[]> EngineNames()
        {
            return Pages.Keys.Select(engine => new object[] { engine });
        }

        /// <summary>
        /// Reads the page's structure under an optional parent. If the read fails, the assertion
        /// message carries the engine's last error and exception.
        /// </summary>
        private static Forum Read(string url, Forum parent = null)
        {
            Forum forum = new Forum { URL = new Uri(url) };
            Assert.True(forum.GetForumStructure(parent), url + ": " + forum.LastError + " " + forum.LastException);
            return forum;
        }

        /// <summary>
        /// Fetches the page through NetAccess and returns the text between the first title tags
        /// with entities decoded, so "Help &amp;amp; Support" compares equal to "Help &amp;
        /// Support".
        /// </summary>
        private static string TitleOf(Uri url)
        {
            string html = NetAccess.Instance.DownloadPage(ref url);
            int start = html.IndexOf("<title>") + "<title>".Length;
            return WebUtility.HtmlDecode(html.Substring(start, html.IndexOf("</title>") - start));
        }

        /// <summary>
        /// Sends a command to the server for the given board host through the same proxy and
        /// returns its reply text, such as the id of a new post.
        /// </summary>
        private string Add(string host, string what)
        {
            using (WebClient client = new WebClient { Proxy = stub.Proxy })
                return client.DownloadString("http://" + host + "/stub/" + what);
        }

        /// <summary>
        /// Icons are compared only by their pixel at 8, 8.
        /// </summary>
        private static Color Pixel(Icon icon)
        {
            return icon.ToBitmap().GetPixel(8, 8);
        }

        [Theory]
        [MemberData(nameof(Engines))]
        public void ReadForum_IdentifiesEngineAndPageKind(string engine, ForumType.IdentityType forumKind, ForumType.IdentityType threadKind)
        {
            // The index page must come back as the Forum kind and be named after the engine plus "
            // Community", and the detected engine class must match the key.
            Forum index = Read(Pages[engine][0]);
            Assert.Equal(engine, index.ForumType.GetType().Name);
            Assert.Equal(ForumType.IdentityType.Forum, index.ForumType.TypeOfPage);
            Assert.Equal(engine + " Community", index.Name);

            Forum forum = Read(Pages[engine][1]);
            Assert.Equal(engine, forum.ForumType.GetType().Name);
            Assert.Equal(forumKind, forum.ForumType.TypeOfPage);
            Assert.Equal("Help & Support", forum.Name);

            Forum thread = Read(Pages[engine][2]);
            Assert.Equal(engine, thread.ForumType.GetType().Name);
            Assert.Equal(threadKind, thread.ForumType.TypeOfPage);
            // Only engines that recognise a thread page yield a single thread to check here.
            if (threadKind == ForumType.IdentityType.Thread)
            {
                Assert.Equal("Welcome to the board", thread.ForumThreads.Single().Name);
                Assert.Equal(new Uri(Pages[engine][2]), thread.ForumThreads.Single().URL);
            }
        }

        [Theory]
        [MemberData(nameof(EngineNames))]
        public void ReadForum_ListsSubForumsAndThreadsByNameAndAddress(string engine)
        {
            Forum index = Read(Pages[engine][0]);
            // The index lists exactly two sub-forums, in page order. The second one's address must
            // lead to a page with the matching title, which shows its link was resolved.
            Assert.Equal(new[] { "News and Announcements", "Help & Support" }, index.SubForums.Select(f => f.Name).ToArray());
            Assert.Equal("Help & Support", TitleOf(index.SubForums[1].URL));

            Forum forum = Read(Pages[engine][1], index);
            ForumThread thread = forum.ForumThreads.First(t => t.Name == "Cannot log in");
            Assert.True(thread.URL.IsAbsoluteUri);
            Assert.Equal("Cannot log in", TitleOf(thread.URL));
        }

        [Fact]
        public void ReadForum_TakesTheSiteFaviconOrTheDefault()
        {
            // One board serves its own icon, whose centre pixel is the expected opaque color. The
            // other gets a default icon whose centre pixel is fully transparent.
            Assert.Equal(Color.FromArgb(unchecked((int)0xFFCC0000)), Pixel(Read(Pages["phpBB2"][0]).FavIcon));
            Assert.Equal(0, Pixel(Read(Pages["InvisionPowerBoard"][0]).FavIcon).A);
        }

        [Theory]
        [MemberData(nameof(EngineNames))]
        public void NewThreads_ReturnsJustTheAddedThread(string engine)
        {
            Forum forum = Read(Pages[engine][1]);
            // Right after reading, every thread on the page counts as known, so none is reported
            // as new.
            Assert.Empty(forum.GetNewThreads());

            // The forum id matches the forum address in Pages: 20 for InvisionPowerBoard and 2 for
            // the rest.
            int forumId = engine == "InvisionPowerBoard" ? 20 : 2;
            Add(forum.URL.Host, "add-thread?forum=" + forumId + "&title=Brand+new+topic");
            List<ForumThread> found = forum.GetNewThreads();
            Assert.Equal("Brand new topic", found.Single().Name);
            Assert.Equal("Brand new topic", TitleOf(found.Single().URL));
            // A third call reports nothing, so each thread is returned as new only once.
            Assert.Empty(forum.GetNewThreads());
        }

        [Theory]
        [MemberData(nameof(EngineNames))]
        public void HasNewPost_TrueOnlyAfterAPostArrives(string engine)
        {
            // SMF takes every page for a forum, so its thread comes from the forum's list, as one
            // picked from the program's thread list does.
            ForumThread thread = engine == "SMF" ? Read(Pages[engine][1]).ForumThreads.Single(t => t.Name == "Cannot log in") : Read(Pages[engine][2]).ForumThreads.Single();
            // Neither of the first two calls reports a post. Afterwards LatestPost holds the
            // newest post that already exists.
            Assert.False(thread.HasNewPost());
            Assert.False(thread.HasNewPost());
            int seen = thread.LatestPost.ID;

            // Topic ids follow the thread addresses in Pages, 40 for InvisionPowerBoard and 4 for
            // most engines. SMF uses 9, the id of the thread it takes from the forum list.
            int topicId = engine == "InvisionPowerBoard" ? 40 : engine == "SMF" ? 9 : 4;
            int added = int.Parse(Add(thread.URL.Host, "add-post?thread=" + topicId + "&text=A+reply"));
            Assert.True(added > seen);
            Assert.True(thread.HasNewPost());
            Assert.Equal(added, thread.LatestPost.ID);
            Assert.Equal(thread.URL.Host, thread.LatestPost.URL.Host);
            // The new post is reported only once: the next call returns false again.
            Assert.False(thread.HasNewPost());
        }

        /// <summary>
        /// Wraps the page's XML in a ForumPage element, as a container would, and reads it back
        /// into a fresh Forum starting at that element.
        /// </summary>
        private static Forum Reload(Forum forum)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml))
            {
                writer.WriteStartElement("ForumPage");
                forum.WriteXml(writer);
                writer.WriteEndElement();
            }
            Forum read = new Forum();
            XmlReader reader = XmlReader.Create(new StringReader(xml.ToString()));
            reader.MoveToContent();
            read.ReadXml(reader);
            return read;
        }

        /// <summary>
        /// Two pages count as the same when name, address, reference, engine class and icon centre
        /// pixel all match.
        /// </summary>
        private static void AssertSame(ForumPage expected, ForumPage actual)
        {
            Assert.Equal(expected.Name, actual.Name);
            Assert.Equal(expected.URL, actual.URL);
            Assert.Equal(expected.Reference, actual.Reference);
            Assert.Equal(expected.ForumType.GetType(), actual.ForumType.GetType());
            Assert.Equal(Pixel(expected.FavIcon), Pixel(actual.FavIcon));
        }

        [Theory]
        [MemberData(nameof(Engines))]
        public void SaveAndReload_KeepsNamesUrlsReferencesEngineAndIcon(string engine, ForumType.IdentityType forumKind, ForumType.IdentityType threadKind)
        {
            Forum index = Read(Pages[engine][0]);
            // Reading the second sub-forum fills its thread list, so that list is also written out
            // and checked after the reload.
            if (index.SubForums.Count > 1)
                index.SubForums[1].GetForumStructure(index);
            Forum read = Reload(index);
            AssertSame(index, read);
            // An empty list is written as no elements, and comes back as none.
            Assert.Equal(index.SubForums.Count, read.SubForums == null ? 0 : read.SubForums.Count);
            for (int i = 0; i < index.SubForums.Count; i++)
                AssertSame(index.SubForums[i], read.SubForums[i]);
            if (index.SubForums.Count > 1)
                Assert.Equal(index.SubForums[1].ForumThreads.Select(t => t.Name), read.SubForums[1].ForumThreads.Select(t => t.Name));

            if (threadKind == ForumType.IdentityType.Thread)
            {
                Forum page = Read(Pages[engine][2]);
                // HasNewPost sets LatestPost, so the post id and address exist to be written and
                // compared.
                page.ForumThreads[0].HasNewPost();
                ForumThread thread = Reload(page).ForumThreads.Single();
                AssertSame(page.ForumThreads[0], thread);
                Assert.Equal(page.ForumThreads[0].LatestPost.ID, thread.LatestPost.ID);
                Assert.Equal(page.ForumThreads[0].LatestPost.URL, thread.LatestPost.URL);
            }
        }

        [Fact]
        public void SaveAndReload_KeepsAPageWhoseEngineIsNotKnownYet()
        {
            // A page that was never read has no engine. Its address alone is written, and the
            // engine reads back as null.
            Forum read = Reload(new Forum { URL = new Uri(Pages["phpBB2"][0]) });
            Assert.Equal(new Uri(Pages["phpBB2"][0]), read.URL);
            Assert.Null(read.ForumType);
        }

        [Fact]
        public void Engines_BuildPostLinksAndLastPagesFromPlainAddresses()
        {
            // The two IPB3 engines are internal, so they are made as Forum's own scan makes them.
            Func<string, ForumType> engine = name => (ForumType)Activator.CreateInstance(typeof(ForumType).Assembly.GetType("ForumTypes.Forums." + name));
            const string ipb3Post = "<span id=\"postid9\">9</span>";
            Assert.Equal(9, new InvisionPowerBoard().GetPosts("<a title=\"IPS Image Proxy\" href=\"index.php?showtopic=4&amp;view=findpost&amp;p=9\">#9</a>",
                new Uri("http://ipb.forum.test/index.php?showtopic=4")).Single().ID);
            // Both IPB3 engines parse the same postid9 span. The plain one adds a findpost=9
            // parameter to the topic address, while the friendly-URL one builds a path that keeps
            // the host's port 8080.
            Assert.Equal(new Uri("http://ipb3.board.test/index.php?showtopic=4&findpost=9"),
                engine("InvisionPowerBoard3Forum").GetPosts(ipb3Post, new Uri("http://ipb3.board.test/index.php?showtopic=4")).Single().URL);
            Assert.Equal(new Uri("http://ipb3furl.board.test:8080/forum/forum_fs__must_post_act_findpost__must_post_pid__9/"),
                engine("InvisionPowerBoard3FurlForum").GetPosts(ipb3Post, new Uri("http://ipb3furl.board.test:8080/forum/topic-entry4/")).Single().URL);
            // Last-page addresses use a page number beyond any real one: vBulletinBasicFriendly
            // adds page=99999, and SMF turns the topic offset 0 into 99990.
            Assert.Equal(new Uri("http://vbbasic.forum.test/showthread.php/4-title?page=99999"),
                new vBulletinBasicFriendly().GetLastPageURL(new Uri("http://vbbasic.forum.test/showthread.php/4-title")));
            Assert.Equal(new Uri("http://smf.forum.test/index.php?topic=12.99990"), new SMF().GetLastPageURL(new Uri("http://smf.forum.test/index.php?topic=12.0")));
        }

        [Fact]
        public void Engines_GiveEachPageItsOwnReference()
        {
            // Both vBulletin engines keep the query from its start through the page parameter and
            // its ampersand, and drop the order parameter after it.
            Assert.Equal("?page=3&", new vBulletinBasicFriendly().GetPageReference("http://vbbasic.forum.test/forumdisplay.php?page=3&order=desc"));
            Assert.Equal("?page=3&", new vBulletinModRewriteFriendly().GetPageReference("http://vbmod.forum.test/f2/forum/?page=3&order=desc"));
            SMF smf = new SMF();
            // SMF and Zetaboards must give different references for different board, forum or
            // topic numbers.
            Assert.NotEqual(smf.GetPageReference("http://smf.forum.test/index.php?board=1.0"), smf.GetPageReference("http://smf.forum.test/index.php?board=2.0"));
            Zetaboards zetaboards = new Zetaboards();
            Assert.NotEqual(zetaboards.GetPageReference("http://www.zetaboards.com/index/?/f/2/"), zetaboards.GetPageReference("http://www.zetaboards.com/index/?/f/3/"));
            Assert.NotEqual(zetaboards.GetPageReference("http://www.zetaboards.com/index/?/t/4/"), zetaboards.GetPageReference("http://www.zetaboards.com/index/?/t/5/"));
        }

        [Fact]
        public void Engines_ResolveLinksAndIdentifyEachPageAfresh()
        {
            List<Forum> forums;
            // The first link, followed by closing tags and an image, is not taken as a forum. Only
            // the link after it yields a forum, named General.
            new InvisionPowerBoard().GetForums("<a href=\"http://ipb.forum.test/index.php?showforum=1\">Powered by IPB</a></div></b></td><td><img src=\"ipb.gif\">" +
                "<a href=\"http://ipb.forum.test/index.php?showforum=2\">General</a>", new Forum { URL = new Uri(Pages["InvisionPowerBoard"][0]) }, out forums);
            Assert.Equal("General", forums.Single().Name);

            // A root-relative link is resolved against the host and replaces the page's whole
            // path.
            new SMF().GetForums("<a href=\"/other/index.php?board=3.0\">Other</a>", new Forum { URL = new Uri("http://smf.forum.test/board/index.php") }, out forums);
            Assert.Equal(new Uri("http://smf.forum.test/other/index.php?board=3.0"), forums.Single().URL);

            // A relative link is resolved against the page's last directory, and the page's query
            // is dropped.
            new vBulletinAdvancedFriendly().GetForums("<div>Forum: </td><a href=\"sub/\" class=\"fjsel\">Sub</a>",
                new Forum { URL = new Uri("http://vbadv.forum.test/forumdisplay.php/2/?page=2&order=desc") }, out forums);
            Assert.Equal(new Uri("http://vbadv.forum.test/forumdisplay.php/sub/"), forums.Single().URL);

            ForumType vbmod = new vBulletinModRewriteFriendly();
            // With no HTML at all, a path made of t and a number is identified as a thread. The
            // same instance then rejects an unrelated host, so an earlier match does not carry
            // over.
            Assert.True(vbmod.IdentifyForum(string.Empty, new Uri("http://vbmod.forum.test/t45/title/")));
            Assert.Equal(ForumType.IdentityType.Thread, vbmod.TypeOfPage);
            Assert.False(vbmod.IdentifyForum(string.Empty, new Uri("http://www.example.test/")));
            // A page with no title element gives the fixed fallback name.
            Assert.Equal("Unable to get name.", vbmod.GetName("<html><body>No title</body></html>"));
        }

        [Fact]
        public void ReadForum_ReportsUnreachableForbiddenAndUnknownPages()
        {
            // A host the server does not serve yields DownloadFailure, while a reachable page that
            // no engine recognises yields FailedToIdendify.
            Forum unreachable = new Forum { URL = new Uri("http://unreachable.forum.test/index.php") };
            Assert.False(unreachable.GetForumStructure());
            Assert.Equal(ForumPage.ForumError.DownloadFailure, unreachable.LastError);

            Forum unknown = new Forum { URL = new Uri("http://www.example.test/") };
            Assert.False(unknown.GetForumStructure());
            Assert.Equal(ForumPage.ForumError.FailedToIdendify, unknown.LastError);

            Forum forum = Read(Pages["phpBB2"][1]);
            // Marking the board private makes its next download forbidden. GetNewThreads rethrows
            // the WebException after recording the error, and a fresh read of the index fails with
            // the same error.
            stub.Server.GetBoard("phpbb2.forum.test").Private = true;
            Assert.Throws<WebException>(() => forum.GetNewThreads());
            Assert.Equal(ForumPage.ForumError.ForbiddenDownloadFailure, forum.LastError);
            Forum forbidden = new Forum { URL = new Uri(Pages["phpBB2"][0]) };
            Assert.False(forbidden.GetForumStructure());
            Assert.Equal(ForumPage.ForumError.ForbiddenDownloadFailure, forbidden.LastError);
        }

        [Fact]
        public void HasNewPost_RecordsAndRethrowsADownloadFailure()
        {
            // When a thread's download fails, the WebException reaches the caller and is also kept
            // in LastException, with LastError set.
            ForumThread thread = new ForumThread { URL = new Uri("http://unreachable.forum.test/viewtopic.php?t=4") };
            Assert.Throws<WebException>(() => thread.HasNewPost());
            Assert.Equal(ForumPage.ForumError.DownloadFailure, thread.LastError);
            Assert.IsType<WebException>(thread.LastException);
        }
    }
}
