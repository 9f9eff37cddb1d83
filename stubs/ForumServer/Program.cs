// Starts the stand-in forum server: ForumServer.exe [port], 8080 by default.
using System;
using System.Threading;

namespace ForumServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            StubServer server = new StubServer(port);
            server.AddSampleBoards();
            server.Start();
            Console.WriteLine("Forum stand-in serving as a proxy on http://127.0.0.1:" + port + "/");
            foreach (string engine in Styles.All.Keys)
                Console.WriteLine("  " + engine + ": http://" + Styles.All[engine].SampleHost + Styles.All[engine].Index);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
