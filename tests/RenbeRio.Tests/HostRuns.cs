using System;
using System.Collections.Generic;
using System.IO;
using GameServer;
using Eldeto.Common;
using Host;
using RenbeRio.Helper;
using RenbeRio.Modules;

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
        /// From the hall, the host's own --play taps until the Table scene shows the room's tables.
        /// </summary>
        public static bool ToTableList(HostLoop host, ushort gameId, TextWriter output)
        {
            PlayGame play = new PlayGame(gameId, output);
            return host.RunUntil(() => host.HallIsUp, 60) && host.RunUntil(() =>
            {
                play.Step();
                return VelnoLix.TableSceneControl != null && TableModel.Singleton.GetTableDatasBySection(SectionType.Normal).Count > 0;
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
    }
}
