// Stand-in for the forum web sites that the program watches, which cannot be reached from here.
// One HTTP server holds boards, forums, threads and posts in memory and renders them as the pages
// of each forum engine that ForumTypes can identify. It answers for any host name, so it is used
// as the program's proxy (NetAccess.Proxy = http://127.0.0.1:<port>/) and forum addresses keep
// their own host names. New threads and posts come in as requests:
//   http://<board host>/stub/add-thread?forum=<id>&title=<title>  (answers the new thread's id)
//   http://<board host>/stub/add-post?thread=<id>&text=<text>     (answers the new post's id)
// A host with no board gets 502, as from a proxy that cannot reach it; a private board gets 403.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace ForumServer
{
    /// <summary>
    /// A post keeps only an id and its text, so no rendered post shows an author or a time, which
    /// real forum engines print with each post.
    /// </summary>
    public class Post
    {
        public int Id;
        public string Text;
    }

    public class Topic
    {
        public int Id;
        public int ForumId;
        public string Title;
        public List<Post> Posts = new List<Post>();
    }

    public class Section
    {
        public int Id;
        public int ParentId;
        public string Name;
    }

    /// <summary>
    /// One forum site: its engine, its host name, and what it holds.
    /// </summary>
    public class Board
    {
        public string Host;
        public string Engine;
        public string Name;
        public bool Private;
        public byte[] Icon;
        public List<Section> Sections = new List<Section>();
        public List<Topic> Topics = new List<Topic>();
        private int lastId;

        /// <summary>
        /// Ids are multiples of ten on an Invision Power Board, whose fingerprints look for a 0 in
        /// them; elsewhere they hold no 0, so that no other board looks like one.
        /// </summary>
        public int NextId()
        {
            // One counter numbers sections, threads and posts alike, so no two of them share an id
            // within a board; real engines count each kind on its own and step by one.
            do lastId++; while (Engine == "InvisionPowerBoard" ? lastId % 10 != 0 : lastId.ToString().Contains("0"));
            return lastId;
        }

        public Section AddSection(int parentId, string name)
        {
            Section section = new Section { Id = NextId(), ParentId = parentId, Name = name };
            Sections.Add(section);
            return section;
        }

        public Topic AddTopic(int forumId, string title)
        {
            Topic topic = new Topic { Id = NextId(), ForumId = forumId, Title = title };
            Topics.Add(topic);
            AddPost(topic, title);
            return topic;
        }

        public Post AddPost(Topic topic, string text)
        {
            Post post = new Post { Id = NextId(), Text = text };
            topic.Posts.Add(post);
            return post;
        }
    }

    public class StubServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Board> boards = new Dictionary<string, Board>(StringComparer.OrdinalIgnoreCase);

        public StubServer(int port)
        {
            // Unlike a real proxy, this server forwards nothing and has no CONNECT tunnel for
            // https; each request is answered from the boards held here.
            listener.Prefixes.Add("http://*:" + port + "/");
        }

        public Board AddBoard(string engine, string host, string name)
        {
            Board board = new Board { Engine = engine, Host = host, Name = name };
            lock (boards)
                boards[host] = board;
            return board;
        }

        public Board GetBoard(string host)
        {
            lock (boards)
                return boards[host];
        }

        /// <summary>
        /// One board of every engine, each with two forums, a sub-forum, threads and posts.
        /// </summary>
        public void AddSampleBoards()
        {
            foreach (string engine in Styles.All.Keys)
            {
                Board board = AddBoard(engine, Styles.All[engine].SampleHost, engine + " Community");
                Section news = board.AddSection(0, "News and Announcements");
                Section help = board.AddSection(0, "Help & Support");
                board.AddSection(help.Id, "Installation");
                board.AddTopic(news.Id, "Welcome to the board").Posts.Add(new Post { Id = board.NextId(), Text = "Thanks!" });
                board.AddTopic(news.Id, "Rules of the forum");
                board.AddTopic(help.Id, "Cannot log in");
            }
            GetBoard(Styles.All["phpBB2"].SampleHost).Icon = MakeIcon(0xFFCC0000);
            lock (boards)
                boards["zetaboards.com"] = boards[Styles.All["Zetaboards"].SampleHost];
        }

        /// <summary>
        /// A 16x16 icon file in one colour (ARGB).
        /// </summary>
        public static byte[] MakeIcon(uint colour)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
            writer.Write((byte)16); writer.Write((byte)16); writer.Write((short)0);
            writer.Write((short)1); writer.Write((short)32); writer.Write(40 + 16 * 16 * 4 + 16 * 4); writer.Write(22);
            writer.Write(40); writer.Write(16); writer.Write(32); writer.Write((short)1); writer.Write((short)32);
            writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
            for (int i = 0; i < 16 * 16; i++)
                writer.Write(colour);
            writer.Write(new byte[16 * 4]);
            return stream.ToArray();
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                Serve(context);
            }
            catch (Exception e)
            {
                Answer(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
            }
        }

        private static void Answer(HttpListenerContext context, int status, string type, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private void Serve(HttpListenerContext context)
        {
            Uri url = context.Request.Url;
            Board board;
            lock (boards)
                boards.TryGetValue(url.Host, out board);
            if (board == null)
            {
                Answer(context, 502, "text/plain", Encoding.UTF8.GetBytes("No route to " + url.Host));
                return;
            }
            if (board.Private)
            {
                Answer(context, 403, "text/plain", Encoding.UTF8.GetBytes("Members only"));
                return;
            }
            if (url.AbsolutePath == "/favicon.ico")
            {
                if (board.Icon == null)
                    Answer(context, 404, "text/plain", new byte[0]);
                else
                    Answer(context, 200, "image/x-icon", board.Icon);
                return;
            }
            string page;
            lock (board)
                page = url.AbsolutePath.StartsWith("/stub/") ? Change(board, url) : Render(board, url);
            if (page == null)
                Answer(context, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            else
                Answer(context, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(page));
        }

        /// <summary>
        /// Adds a thread to a forum or a post to a thread.
        /// </summary>
        private static string Change(Board board, Uri url)
        {
            var query = HttpUtility.ParseQueryString(url.Query);
            if (url.AbsolutePath == "/stub/add-thread")
            {
                int forum = int.Parse(query["forum"]);
                if (!board.Sections.Any(s => s.Id == forum))
                    return null;
                return board.AddTopic(forum, query["title"]).Id.ToString();
            }
            if (url.AbsolutePath == "/stub/add-post")
            {
                Topic topic = board.Topics.FirstOrDefault(t => t.Id == int.Parse(query["thread"]));
                return topic == null ? null : board.AddPost(topic, query["text"]).Id.ToString();
            }
            return null;
        }

        private static string Render(Board board, Uri url)
        {
            Style style = Styles.All[board.Engine];
            string root = "http://" + board.Host;
            string address = HttpUtility.UrlDecode(url.PathAndQuery);
            StringBuilder body = new StringBuilder();
            string title = board.Name;
            int forumId = 0;

            Match thread = style.ThreadRoute.Match(address);
            Match forum = style.ForumRoute.Match(address);
            if (thread.Success)
            {
                Topic topic = board.Topics.FirstOrDefault(t => t.Id == int.Parse(thread.Groups["id"].Value));
                if (topic == null)
                    return null;
                title = topic.Title;
                body.Append("<div class=\"posts\">");
                // A thread is always one page holding every post with no page links, and a forum
                // page lists all its threads at once, whereas real engines split both into pages
                // of a set size.
                foreach (Post post in topic.Posts)
                    body.Append(style.Post(topic, post, HttpUtility.HtmlEncode(post.Text))).Append('\n');
                body.Append("</div>");
            }
            else
            {
                if (forum.Success)
                {
                    Section section = board.Sections.FirstOrDefault(s => s.Id == int.Parse(forum.Groups["id"].Value));
                    if (section == null)
                        return null;
                    forumId = section.Id;
                    title = section.Name;
                }
                else if (address != style.Index && !address.StartsWith(style.Index + "?"))
                    return null;
                body.Append("<ul class=\"forums\">\n");
                foreach (Section section in board.Sections.Where(s => s.ParentId == forumId))
                    body.Append("<li>").Append(style.ForumLink(root, section.Id, HttpUtility.HtmlEncode(section.Name))).Append("</li>\n");
                body.Append("</ul>\n<ul class=\"threads\">\n");
                IEnumerable<Topic> topics = forumId == 0 ? (style.LatestOnIndex ? board.Topics.Take(1) : new Topic[0]) :
                    board.Topics.Where(t => t.ForumId == forumId).Reverse();
                foreach (Topic topic in topics)
                    body.Append("<li>").Append(style.ThreadLink(root, topic.Id, HttpUtility.HtmlEncode(topic.Title))).Append("</li>\n");
                body.Append("</ul>");
            }

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>")
                .Append(HttpUtility.HtmlEncode(title)).Append("</title>\n");
            if (board.Icon != null)
                html.Append("<link rel=\"icon\" href=\"/favicon.ico\">\n");
            html.Append("</head>\n<body>\n<h1>").Append(HttpUtility.HtmlEncode(title)).Append("</h1>\n")
                .Append("<p class=\"navigation\">").Append(style.Marks).Append("</p>\n")
                .Append(body).Append("\n</body>\n</html>\n");
            return html.ToString();
        }
    }
}
