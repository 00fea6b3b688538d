using System;
using System.IO;

namespace Host
{
    /// <summary>
    /// What the player would take from its build and device, given as arguments:
    /// --url-prefix URL (download server), --server IP:PORT (main and register server), --proxy IP:PORT (defaults to the server),
    /// --persistent DIR, --data DIR (scratch folders by default), --resources DIR (the project's Resources folder by default),
    /// --timeout SECONDS, --saved-login ACCOUNT:PASSWORD (the account record a previous session left in the prefs),
    /// --play GAMEID (the game the player picks in the hall once it is up).
    /// </summary>
    public sealed class HostSettings
    {
        public string UrlPrefix = "http://127.0.0.1:8080/mobile/";
        public string ServerIp = "127.0.0.1";
        public ushort ServerPort = 7777;
        public string ProxyIp;
        public ushort ProxyPort;
        public string PersistentDataPath;
        public string DataPath;
        public string ResourcesPath;
        public double TimeoutSeconds = 120;
        public string SavedAccount;
        public string SavedPassword;
        public ushort PlayGameId;

        public static HostSettings Parse(string[] args)
        {
            HostSettings settings = new HostSettings();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--url-prefix":
                        settings.UrlPrefix = value.EndsWith("/") ? value : value + "/";
                        break;
                    case "--server":
                        SplitAddress(value, out settings.ServerIp, out settings.ServerPort);
                        break;
                    case "--proxy":
                        SplitAddress(value, out settings.ProxyIp, out settings.ProxyPort);
                        break;
                    case "--persistent":
                        settings.PersistentDataPath = value;
                        break;
                    case "--data":
                        settings.DataPath = value;
                        break;
                    case "--resources":
                        settings.ResourcesPath = value;
                        break;
                    case "--saved-login":
                        int colon = value.IndexOf(':');
                        settings.SavedAccount = value.Substring(0, colon);
                        settings.SavedPassword = value.Substring(colon + 1);
                        break;
                    case "--play":
                        settings.PlayGameId = ushort.Parse(value);
                        break;
                    case "--timeout":
                        settings.TimeoutSeconds = double.Parse(value);
                        break;
                    default:
                        throw new ArgumentException("Unknown argument " + args[i]);
                }
            }
            settings.FillDefaults();
            return settings;
        }

        public void FillDefaults()
        {
            if (ProxyIp == null)
            {
                ProxyIp = ServerIp;
                ProxyPort = ServerPort;
            }
            if (PersistentDataPath == null || DataPath == null)
            {
                string scratch = Path.Combine(Path.GetTempPath(), "RenbeRioHost-" + Guid.NewGuid().ToString("N"));
                PersistentDataPath = PersistentDataPath ?? Path.Combine(scratch, "persistent");
                DataPath = DataPath ?? Path.Combine(scratch, "Data");
            }
            if (ResourcesPath == null)
            {
                ResourcesPath = FindProjectResources(AppDomain.CurrentDomain.BaseDirectory) ?? FindProjectResources(Directory.GetCurrentDirectory());
            }
        }

        private static void SplitAddress(string value, out string ip, out ushort port)
        {
            int colon = value.LastIndexOf(':');
            ip = value.Substring(0, colon);
            port = ushort.Parse(value.Substring(colon + 1));
        }

        // The project's data folder, 001_RenbeRio/Resources, in the folder given or one above it.
        private static string FindProjectResources(string start)
        {
            for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(Path.Combine(dir.FullName, "001_RenbeRio"), "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
