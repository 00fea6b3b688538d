// Stand-in for the game's download server: the console program. Arguments: [folder] [port] [version file]; the folder
// defaults to the "files" folder beside the program, the port to 8080, the version file to VersionInfo.txt.
using System;
using System.IO;
using System.Threading;

namespace DownloadServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files");
            int port = args.Length > 1 ? int.Parse(args[1]) : 8080;
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (FileServer server = new FileServer(root, port))
            {
                server.VersionFile = args.Length > 2 ? args[2] : null;
                server.Served += (path, status) => Console.WriteLine("{0} {1}", status, path);
                server.Start();
                Console.WriteLine("Download stand-in on {0} serving {1}", server.Url, server.Root);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
