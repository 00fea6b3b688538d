/*
 * Supports a Lua-scripted Unity client. It wraps incoming messages for Lua, keeps a helper object
 * alive across scenes, builds storage paths for downloaded per-game asset bundles and built-in Lua
 * sources, zips and unzips folders with SharpZipLib, and draws a capped on-screen log. Classes
 * marked CustomLuaClass are exposed through SLua, so Lua scripts can call the message, path, zip
 * and logging helpers directly. ScreenLogger forwards every line to LuaDebug before adding it to
 * its own list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;

namespace Lunity
{
    [SLua.CustomLuaClass]
    public class MessageItem
    {
        public int mainId;
        public int subId;
        public System.Object data;

        /// <summary>
        /// Raw byte arrays are wrapped in SLua.ByteArray so Lua receives a buffer object it can
        /// read. Any other payload, including null, is stored as given.
        /// </summary>
        public MessageItem(int mainId, int subId, System.Object data)
        {
            this.mainId = mainId;
            this.subId = subId;
            if (data is Byte[])
            {
                this.data = new SLua.ByteArray((Byte[])data);
            }
            else
            {
                this.data = data;
            }
        }

        /// <summary>
        /// data is a public field, so this checks for both the wrapped buffer and a raw Byte[]
        /// assigned after construction. Either one means the payload is still unparsed bytes.
        /// </summary>
        public bool parsed
        {
            get
            {
                return !(this.data is Byte[] || this.data is SLua.ByteArray);
            }
        }
    }

    /// <summary>
    /// Lives on a GameObject that survives scene loads. It calls Messenger.Cleanup whenever the
    /// object is disabled and destroys the object when the application quits.
    /// </summary>
    public sealed class MessengerHelper : MonoBehaviour
    {
        void Awake()
        {
            // keep instance alive over all scenes
            DontDestroyOnLoad(this.gameObject);
        }

        public void OnDisable()
        {
            // It cleans up all event handlers -- but if Unity just unloaded a scene, shouldn't it do this itself?
            Messenger.Cleanup();
        }

        public void OnApplicationQuit()
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    [SLua.CustomLuaClass]
    public static class PathManager
    {
        public static readonly string GameAssetBundlePrefix = "game";
        
        public static string GetAssetBundleDir()
        {
            return Application.persistentDataPath + "/Games/";
        }

        public static string GetAssetBundlePackPathForGame(string gameName)
        {
            var lowerGameName = gameName.ToLower();
            return GetAssetBundleDir() + lowerGameName + ".zip";
        }

        public static string GetAssetBundleDirForGame(string gameName)
        {
            var lowerGameName = gameName.ToLower();
            return GetAssetBundleDir() + lowerGameName + "/";
        }

        public static string GetAssetBundleNameForGame(string gameName)
        {
            var lowerGameName = gameName.ToLower();
            return GameAssetBundlePrefix + "." + lowerGameName;
        }

        /// <summary>
        /// Downloaded content uses the lowercased game name. For "Abc" this gives
        /// persistentDataPath + "/Games/abc/game.abc", which is the bundle inside the game's
        /// extraction folder. The pack for the same game is "/Games/abc.zip".
        /// </summary>
        public static string GetAssetBundlePathForGame(string gameName)
        {
            return GetAssetBundleDirForGame(gameName) + GetAssetBundleNameForGame(gameName);
        }

        /// <summary>
        /// Unlike the download paths, built-in paths keep the game name's case and sit under
        /// Application.dataPath. For example, "Abc" gives dataPath + "/Games/Abc/Lua/".
        /// </summary>
        public static string GetBuiltinLuaDirForGame(string gameName)
        {
            return Application.dataPath + "/Games/" + gameName + "/Lua/";
        }

        public static string GetBuiltinLuaCommonDirForGame(string gameName)
        {
            return GetBuiltinLuaDirForGame(gameName) + "LuaCommon/";
        }

        public static string GetBuiltinLuaSubDirForGame(string gameName, string dirName = "Other")
        {
            return GetBuiltinLuaDirForGame(gameName) + dirName + "/";
        }

        public static string GetCompiledLuaDirForGame(string gameName)
        {
            return Application.dataPath + "/Games/" + gameName + "/LuaBuild/";
        }
    }

    [SLua.CustomLuaClass]
    public static class Utils
    {
        /// <summary>
        /// Zips the directory recursively into filename and keeps empty folders. fileFilter is
        /// handed to FastZip unchanged, and any failure propagates to the caller.
        /// </summary>
        public static void PackFiles(string filename, string directory, string fileFilter = "")
        {
            try
            {
                FastZip fz = new FastZip();
                fz.CreateEmptyDirectories = true;
                fz.CreateZip(filename, directory, true, fileFilter);
                fz = null;
            }
            catch (System.Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// If the zip is missing, the method only logs and returns without throwing. The
        /// destination folder is created when absent. The zip is deleted only after extraction
        /// finishes, because an exception skips the delete.
        /// </summary>
        public static void UnpackFiles(string zipFile, string destDir, bool deleteZip = false)
        {
            try
            {
                if (!File.Exists(zipFile))
                {
                    Debug.Log("Utils.UnpackFiles: Not found " + zipFile);
                    return;
                }
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }
                FastZip fz = new FastZip();
                fz.ExtractZip(zipFile, destDir, string.Empty);
                if (deleteZip)
                {
                    File.Delete(zipFile);
                }
            }
            catch (System.Exception e)
            {
                throw;
            }
        }
    }

    [SLua.CustomLuaClass]
    public class ScreenLogger : MonoBehaviour
    {
        public const string gameObjectName = "Lunity.ScreenLogger";

        List<string> logList = new List<string>();
        /// <summary>
        /// AddLog needs this limit to be at least 1, because with 0 its trim loop would keep
        /// removing from an empty list.
        /// </summary>
        public uint logCountLimit = 30;
        string log;

        private static GameObject _obj = null;
        private static ScreenLogger _instance;
        /// <summary>
        /// Lazily finds an object named gameObjectName or creates one with the component attached,
        /// then caches the component. A found object must already carry ScreenLogger, or
        /// GetComponent returns null.
        /// </summary>
        public static ScreenLogger Instance
        {
            get
            {
                if (_instance == null)
                {
                    _obj = GameObject.Find(gameObjectName);
                    if (_obj == null)
                    {
                        _obj = new GameObject(gameObjectName, typeof(ScreenLogger));
                    }
                    _instance = _obj.GetComponent<ScreenLogger>();
                }
                return _instance;
            }
        }

        public void AddLog(string newLog)
        {
            LuaDebug.Log(newLog);
            // Drops the oldest entries first. With the limit at 30 and 30 lines stored, one line
            // is removed, so the list holds 30 again after the add.
            while (logList.Count >= logCountLimit)
            {
                logList.RemoveAt(0);
            }
            logList.Add(newLog + "\n\r");
            log = string.Join(string.Empty, logList.ToArray());
        }

        public void Clear()
        {
            logList.Clear();
            log = string.Empty;
        }

        void OnGUI()
        {
            // The 40x24 button sits 5 pixels from the right edge and 6 from the bottom
            // (Screen.width - 45 + 40, Screen.height - 30 + 24).
            if (GUI.Button(new Rect((float)(Screen.width - 45), (float)(Screen.height - 30), 40f, 24f), "clean"))
            {
                Clear();
            }
            GUI.Label(new Rect(5, 0, Screen.width, Screen.height), log);
        }
    }
}
