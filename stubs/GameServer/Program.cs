// Stand-in for the game's proxy/hall server: console entry.
// Usage: GameServer [--port N] [--quiet] name:password:userId[:nickName[:money]] ...
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 0;
            bool quiet = false;
            List<HallAccount> accounts = new List<HallAccount>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--quiet")
                {
                    quiet = true;
                }
                else
                {
                    accounts.Add(HallAccount.Parse(args[i]));
                }
            }
            if (accounts.Count == 0)
            {
                Console.Error.WriteLine("usage: GameServer [--port N] [--quiet] name:password:userId[:nickName[:money]] ...");
                return 2;
            }

            HallServer server = new HallServer(accounts, port);
            server.Tables[MahjongTable.GameId] = new MahjongTable();
            server.Tables[Ddz4PTable.GameId] = new Ddz4PTable();
            server.Tables[Ddz3PTable.GameId] = new Ddz3PTable();
            if (!quiet)
            {
                server.Log = Console.Out;
            }
            server.AddBuiltInGames();
            server.Start();
            Console.WriteLine("hall stand-in listening on 127.0.0.1:{0}", server.Port);

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
