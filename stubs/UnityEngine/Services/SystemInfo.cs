// Stand-in for the Unity engine: UnityEngine.SystemInfo, facts about the device the player runs on.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string operatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }

        public static string deviceModel
        {
            get { return EngineLoop.DeviceModel; }
        }

        // A stable id for this machine and user, unless the host sets one.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (EngineLoop.DeviceUniqueIdentifier == null)
                {
                    using (SHA1 sha = SHA1.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                        StringBuilder sb = new StringBuilder();
                        foreach (byte b in hash)
                        {
                            sb.Append(b.ToString("x2"));
                        }
                        EngineLoop.DeviceUniqueIdentifier = sb.ToString();
                    }
                }
                return EngineLoop.DeviceUniqueIdentifier;
            }
        }
    }
}
