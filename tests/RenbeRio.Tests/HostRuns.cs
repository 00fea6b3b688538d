using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using GameServer;
using Eldeto.Common;
using Host;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What the tests that run the host's loop share: its settings, a fresh application domain of
    /// this process for each run (so each start begins with the game's static state new, as a new
    /// player process would), the scenes it printed and the --play taps up to a table list.
    /// </summary>
    internal static class HostRuns
    {
        public static string Bin
        {
            get { return Path.GetDirectoryName(new Uri(typeof(HostRuns).Assembly.CodeBase).LocalPath); }
        }

        public static HostSettings Settings(string urlPrefix, int serverPort, string persistent, string account, string password)
        {
            HostSettings settings = new HostSettings();
            settings.UrlPrefix = urlPrefix;
            settings.ServerPort = (ushort)serverPort;
            settings.PersistentDataPath = persistent;
            settings.DataPath = Path.Combine(Path.GetDirectoryName(persistent), "Data");
            settings.SavedAccount = account;
            settings.SavedPassword = password;
            return settings;
        }

        /// <summary>
        /// The host's loop on those settings (the rest filled in), started, writing to output.
        /// </summary>
        public static HostLoop Start(string urlPrefix, int serverPort, string persistent, string account, string password, TextWriter output)
        {
            HostSettings settings = Settings(urlPrefix, serverPort, persistent, account, password);
            settings.FillDefaults();
            HostLoop host = new HostLoop(settings, output);
            host.Start();
            return host;
        }

        /// <summary>
        /// Makes a T in a new application domain, hands it to run and unloads the domain after.
        /// </summary>
        public static R InOwnDomain<T, R>(Func<T, R> run) where T : MarshalByRefObject
        {
            AppDomain domain = AppDomain.CreateDomain(typeof(T).Name + "-" + Guid.NewGuid().ToString("N"), null, new AppDomainSetup { ApplicationBase = Bin });
            try
            {
                return run((T)domain.CreateInstanceFromAndUnwrap(Path.Combine(Bin, "RenbeRio.Tests.dll"), typeof(T).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Ends the host's run and waits for the analytics socket, which closes on a thread of its
        /// own a moment after its object goes.
        /// </summary>
        public static void Shutdown(HostLoop host)
        {
            host.Shutdown();
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// The scene changes the host printed, in order.
        /// </summary>
        public static List<string> Scenes(string output)
        {
            List<string> scenes = new List<string>();
            foreach (string line in output.Split('\n'))
            {
                if (line.StartsWith("[host] scene: "))
                {
                    scenes.Add(line.Substring("[host] scene: ".Length).Trim());
                }
            }
            return scenes;
        }

        /// <summary>
        /// The toasts up and those still queued.
        /// </summary>
        public static List<string> Toasts()
        {
            List<string> toasts = new List<string>();
            foreach (Toast toast in UnityEngine.Object.FindObjectsOfType<Toast>())
            {
                toasts.Add(toast.Msg);
            }
            foreach (System.Collections.Hashtable queued in ToastMgr.Singleton.MsgQueue)
            {
                toasts.Add((string)queued[Toast.KEY_MSG]);
            }
            return toasts;
        }

        /// <summary>
        /// A tap on the view's button as the event system hands it on: the placeholder button
        /// gets the project's click relay, which finds its view when it starts, then the click.
        /// </summary>
        public static void Tap(HostLoop host, string panel, string button)
        {
            GameObject target = GameObject.Find(LobbyScene.PanelRootPath + "/" + panel).transform.Find(button).gameObject;
            target.GetComponent<UGUIClickTrigger>();
            TapObject(host, target);
        }

        /// <summary>
        /// A tap as the event system hands it on, a frame after the relay was added.
        /// </summary>
        public static void TapObject(HostLoop host, GameObject target)
        {
            host.RunUntil(() => false, 0.1);
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.pointerPress = target;
            ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
        }

        /// <summary>
        /// The host's loop with --play gameId, started for the saved player1, and the hall's taps on to
        /// that game's table; false when the hall or the table is not reached in time.
        /// </summary>
        public static bool ToTable(string urlPrefix, int serverPort, string persistent, ushort gameId, TextWriter output, out HostLoop host)
        {
            HostSettings settings = Settings(urlPrefix, serverPort, persistent, "player1", "secret");
            settings.PlayGameId = gameId;
            settings.FillDefaults();
            HostLoop loop = new HostLoop(settings, output);
            host = loop;
            loop.Start();
            return loop.RunUntil(() => loop.HallIsUp, 60) && new PlayGame(gameId, output).Run(loop, 60);
        }

        /// <summary>
        /// From the hall, the host's own --play taps until the Table scene shows the room's tables.
        /// </summary>
        public static bool ToTableList(HostLoop host, ushort gameId, TextWriter output)
        {
            PlayGame play = new PlayGame(gameId, output);
            return host.RunUntil(() => host.HallIsUp, 60) && host.RunUntil(() =>
            {
                play.Step();
                return HelperScene.TableSceneControl != null && TableModel.Singleton.GetTableDatasBySection(SectionType.Normal).Count > 0;
            }, 60);
        }

        /// <summary>
        /// The mahjong game with the room given, and a second room beyond the purse, so that the
        /// hall goes to the Room scene.
        /// </summary>
        public static void AddMahjongRooms(HallServer hall, HallRoom room)
        {
            hall.Games.Add(new HallGame(HallGame.XlchMahjongId, "hbxlchmj", "血流成河", 1));
            hall.Rooms.Add(room);
            hall.Rooms.Add(new HallRoom((ushort)(room.ServerId + 1), HallGame.XlchMahjongId, "血流成河高手场", 10000));
        }

        /// <summary>
        /// A download server and a T in its own domain, which run gives the server's url prefix and a
        /// persistent folder (a run that makes its hall in its own domain).
        /// </summary>
        public static R WithDownload<T, R>(Func<T, string, string, R> run) where T : MarshalByRefObject
        {
            string scratch = Path.Combine(Path.GetTempPath(), typeof(T).Name + "-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (FileServer download = new FileServer(Path.Combine(Bin, "files"), 0))
                {
                    download.Start();
                    return InOwnDomain<T, R>(domainRun => run(domainRun, download.Url + "mobile/", Path.Combine(scratch, "persistent")));
                }
            }
            finally
            {
                if (Directory.Exists(scratch))
                {
                    Directory.Delete(scratch, true);
                }
            }
        }

        /// <summary>
        /// A download server and a hall holding player1 with the purse given, which setUp fills before
        /// it starts; run gets the hall, the download server's url prefix and a persistent folder.
        /// </summary>
        public static R InHall<R>(int purse, Action<HallServer> setUp, Func<HallServer, string, string, R> run)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "HostRuns-" + Guid.NewGuid().ToString("N"));
            R result;
            using (FileServer download = new FileServer(Path.Combine(Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", purse) }))
            {
                download.Start();
                setUp(hall);
                hall.Start();
                result = run(hall, download.Url + "mobile/", Path.Combine(scratch, "persistent"));
            }
            Directory.Delete(scratch, true);
            return result;
        }

        /// <summary>
        /// A download server and a hall whose mahjong table room (3 tables of 4) has player2 at chair 1 of
        /// the table given; check sees what player1's run in its own domain returned (given the url
        /// prefix, the hall's port and a persistent folder) and the room while the hall is up.
        /// </summary>
        public static void InTableRoom<T, R>(int otherTable, Func<T, string, int, string, R> run, Action<R, HallRoom> check) where T : MarshalByRefObject
        {
            string scratch = Path.Combine(Path.GetTempPath(), typeof(T).Name + "-" + Guid.NewGuid().ToString("N"));
            HallAccount other = new HallAccount("player2", "secret", 700201u, "Other", 1000);
            using (FileServer download = new FileServer(Path.Combine(Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 1000), other }))
            {
                download.Start();
                HallRoom room = new HallRoom(1013, HallGame.XlchMahjongId, "血流成河", 0, 3, 4);
                room.TableRoom = true;
                room.SeatAt(other.UserId, otherTable, 1);
                AddMahjongRooms(hall, room);
                hall.Start();

                check(InOwnDomain<T, R>(domainRun => run(domainRun, download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent"))), room);
            }
            Directory.Delete(scratch, true);
        }
    }
}
