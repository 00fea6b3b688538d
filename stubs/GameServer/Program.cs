// Stand-in for the game's proxy/hall server: console entry; it also starts the activity and shop
// web stand-ins on the fixed ports PartIdConfig names.
// Usage: GameServer [--port N] [--quiet] name:password:userId[:nickName[:money]] ...
using System;
using System.Collections.Generic;
using System.Threading;
using RenbeRio.Modules;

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

            // The web services PartIdConfig names: web_activity_url on 7778, the shop's URLs on 7779.
            ActivityWebServer activityWeb = new ActivityWebServer(7778);
            activityWeb.Activities.Add(new WebActivity { ID = "1", ActiveName = "血流成河开局送金币", ImgLink = "jump?gameId=101", ImgUrl = "activity_xlch.png" });
            ShopWebServer shopWeb = new ShopWebServer(server, new BillingService(), 7779);
            shopWeb.Catalogue.ExchangeGoldRate = 1000;
            shopWeb.Catalogue.RechargeItems.Add(new RechargeItem { ProductId = "ingot_6", GoodName = "6元", Count = 6, Price = 6 });
            shopWeb.Catalogue.ShopItems.Add(new ShopItem { ProductId = "gold_100", ItemId = "10001", GoodName = "十万金币", Count = 100000, Price = 100 });
            if (!quiet)
            {
                activityWeb.Log = Console.Out;
                shopWeb.Log = Console.Out;
            }
            activityWeb.Start();
            shopWeb.Start();

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            shopWeb.Dispose();
            activityWeb.Dispose();
            server.Stop();
            return 0;
        }
    }
}
