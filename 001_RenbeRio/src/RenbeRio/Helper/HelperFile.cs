/*
 * Builds platform- and channel-specific paths for downloads, writable storage and StreamingAssets.
 * It also wraps file copy and delete, size sums, file hashing, Rijndael string encryption and
 * comma-joined string lists kept in ObscuredPrefs. Download paths are layered: GetRuntimePlatform
 * gives the platform folder, Platform_ChannelPath appends the channel, and the download members
 * add VersionManager's URL prefix and, for the version variants, the local internal app version.
 * GetWritePath and GetStreamingPath compute their base once and cache it in static fields. The
 * prefs helpers share one format, values joined by commas under a key, so Add and Remove read
 * through GetStringListFromPlayerPrefs and write back through SaveStringArrayToPlayerPrefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace RenbeRio.Helper
{
    public static class HelperFile
    {
        public static string AssetSuffix = ".assetbundle";
        public static string SceneSuffix = ".unity3d";
        /// <summary>
        /// Folder names returned by GetRuntimePlatform; they form the first segment of every
        /// channel, download and config path.
        /// </summary>
        public static string PlatformWin = "windows";
        public static string PlatformOSX = "osx";
        public static string PlatformAndroid = "android";
        public static string PlatformIOS = "ios";

        /// <summary>
        /// 外部下载路径
        /// </summary>
        /// <param name="fileName">文件名或相对路径</param>
        /// <returns>外部下载路径</returns>
        public static string GetDownloadPath(string fileName)
        {
            // Appends fileName after the channel folder, which already ends in a slash, so
            // fileName should be relative with no leading slash; e.g. prefix + android/<channel>/
            // + a.txt.
            return  Eldeto.Common.StringUtils.Contact(Platform_DownloadPathWithSlash, fileName);
        }

        /// <summary>
        /// Like GetDownloadPath, but the file sits under the local internal app version folder, so
        /// each app version fetches from its own directory.
        /// </summary>
        public static string GetDownloadVersionPath(string fileName)
        {
            return Eldeto.Common.StringUtils.Contact(Platform_DownloadVersionPathWithSlash, fileName);
        }

        /// <summary>
        /// Download URL prefix followed by platform/channel/; the trailing slash comes from
        /// Platform_ChannelPath.
        /// </summary>
        public static string Platform_DownloadPathWithSlash
        {
            get
            {
                return Eldeto.Common.StringUtils.Contact(VersionManager.Instance.DownloadUrlPrefix, Platform_ChannelPath);
            }
        }

        /// <summary>
        /// 返回下载路径
        /// eg:android/0/
        /// </summary>
        public static string Platform_DownloadVersionPathWithSlash
        {
            get
            {
                // Joins prefix, platform/channel/, InternalAppVersion and a final slash; with
                // version 0 on Android this gives prefix + android/<channel>/0/ as in the summary.
                return Eldeto.Common.StringUtils.Contact(VersionManager.Instance.DownloadUrlPrefix , Platform_ChannelPath , VersionManager.Instance.LocalVersionInfo.InternalAppVersion , '/');
            }
        }

        /// <summary>
        /// Same platform/channel pair as Platform_ChannelPath but without the trailing slash, for
        /// callers that add their own separator.
        /// </summary>
        public static string Platform_ChannelPathWithoutSlash
        {
            get
            {
                var ChannelName = HelperPlatform.GetChannelName();
                // The beta channel is replaced by a fixed channel name, so beta builds resolve to
                // that channel's folder instead of their own.
                if (UtilPartUrl.Channel == EM_Channel.javgame_beta) {
                ChannelName = "javgame";
                }
                return Eldeto.Common.StringUtils.Contact(GetRuntimePlatform() , '/' , ChannelName);
            }
        }
        /// <summary>
        /// platform/channel/ with a trailing slash; the base of both download path properties.
        /// </summary>
        public static string Platform_ChannelPath
        {
            get
            {

                var ChannelName = HelperPlatform.GetChannelName();
                if (UtilPartUrl.Channel == EM_Channel.javgame_beta)
                {
                  ChannelName = "javgame";
                }
                return Eldeto.Common.StringUtils.Contact(GetRuntimePlatform() , '/' , ChannelName , '/');
            }
        }

        /// <summary>
        /// platform/channel/version with no trailing slash, e.g.
        /// ios/&lt;channel&gt;/&lt;InternalAppVersion&gt;.
        /// </summary>
        public static string Platform_Channel_VerPathWithoutSlash
        {
            get
            {
                var ChannelName = HelperPlatform.GetChannelName();
                if (UtilPartUrl.Channel == EM_Channel.javgame_beta)
                {
                    ChannelName = "javgame";
                }
                return Eldeto.Common.StringUtils.Contact(GetRuntimePlatform() , '/' , ChannelName , '/' , VersionManager.Instance.LocalVersionInfo.InternalAppVersion);
            }
        }

        /// <summary>
        /// 平台名
        /// </summary>
        /// <returns></returns>
        public static string GetRuntimePlatform()
        {
            // Editor and player of the same OS map to one folder, so the editor reads the same
            // paths as the desktop build.
            if (Application.platform == RuntimePlatform.Android)
                return PlatformAndroid;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                return PlatformIOS;
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                return PlatformWin;
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
                return PlatformOSX;
            // Any other platform gives an empty segment, so derived paths start with a bare slash,
            // e.g. /<channel>/.
            return string.Empty;
        }

        /// <summary>
        /// Same platform mapping as GetRuntimePlatform, returned as the version-update enum;
        /// unmatched platforms give Unknow.
        /// </summary>
        public static EM_VersionUpdatePlatform GetRuntimePlatformType()
        {
            if (Application.platform == RuntimePlatform.Android)
                return EM_VersionUpdatePlatform.Android;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                return EM_VersionUpdatePlatform.iOS;
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                return EM_VersionUpdatePlatform.Windows;
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
                return EM_VersionUpdatePlatform.OSX;
            return EM_VersionUpdatePlatform.Unknow;
        }

        /// <summary>
        /// 获取带平台的配置路径
        /// </summary>
        public static string GetConfigPathWithPlatform(string name)
        {
            // e.g. name cfg.json on Windows gives windows/cfg.json; unlike the download paths it
            // has no channel segment.
            return Eldeto.Common.StringUtils.Contact(GetRuntimePlatform(), '/', name);
        }

        /// <summary>
        /// Cached base of GetWritePath, filled on the first call made on a handled platform.
        /// </summary>
        private static string mWritePath;
        /// <summary>
        /// 获得可写路径
        /// </summary>
        /// <param name="Path">为null</param>
        /// <returns></returns>
        public static string GetWritePath(string Path = null)
        {
            // The platform is checked only while the cache is null; once set, the base stays the
            // same for the rest of the process.
            if (mWritePath == null)
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXPlayer:
                        break;
                    case RuntimePlatform.WindowsEditor:
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.OSXEditor:
                        // In the editor dataPath is the Assets folder, so its parent is the
                        // project root; in a desktop player it is the folder holding the data
                        // folder.
                        mWritePath = Application.dataPath + "/../";
                        break;
                    case RuntimePlatform.IPhonePlayer:
                        mWritePath = Application.persistentDataPath + "/";
                        break;
                    case RuntimePlatform.Android:
                        // Android uses a fixed external-storage folder, the same value as
                        // Path_apk.
                        mWritePath = "/sdcard/JavGamelobby/apk/";
                        break;
                }
            }
            // Path is appended without a separator, so it must be relative; every base set above
            // already ends in a slash.
            return Path != null ? mWritePath + Path : mWritePath;
        }

        // 内部热更新 或者 base data 打包资源 android 是 SD卡 的 JavGamelobby/apk/
        public static string Path_apk = "/sdcard/JavGamelobby/apk/";


        /// <summary>
        /// Cached base of GetStreamingPath, filled the same way as mWritePath.
        /// </summary>
        private static string mStreamingPath;
        /// <summary>
        /// 获取StreamingAssets文件路径
        /// </summary>
        /// <param name="Path">文件在streamingassets文件夹中的路径</param>
        /// <returns></returns>
        public static string GetStreamingPath(string Path = null)
        {
            if (mStreamingPath == null)
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXPlayer:
                        break;
                    case RuntimePlatform.WindowsEditor:
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.OSXEditor:
                        mStreamingPath = Application.dataPath + "/StreamingAssets/";
                        break;
                    case RuntimePlatform.IPhonePlayer:
                        // iOS players keep StreamingAssets under Data/Raw inside the app bundle.
                        mStreamingPath = Application.dataPath + "/Raw/";
                        break;
                    case RuntimePlatform.Android:
                        // On Android the assets stay packed inside the APK, so this is a jar:file
                        // URL that System.IO cannot open; it has to be read through a web request.
                        mStreamingPath = "jar:file://" + Application.dataPath + "!/assets/";
                        break;
                }
            }
            return Path != null ? mStreamingPath + Path : mStreamingPath;
        }

        /// <summary>
        /// 格式化路径
        /// 统一 path 路径风格
        /// </summary>
        public static string Format(string path)
        {
            // Turns backslashes into forward slashes, e.g. a\b\c becomes a/b/c; a null path
            // throws.
            return path.Replace("\\", "/");
        }

        /// <summary>
        /// 移动文件
        /// </summary>
        public static void MoveFile(string oldPath, string newPath, bool deleteOld = true)
        {
            // Copy then delete rather than File.Move: an existing destination is overwritten, and
            // a missing source does nothing.
            if (File.Exists(oldPath))
            {
                CopyFile(oldPath, newPath);
                // With deleteOld false this is a plain overwriting copy.
                if (deleteOld) DeleteFile(oldPath);
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 删除目录下的所有文件
        /// </summary>
        public static void DeleteAllFilesOfDirectory(string dirPath)
        {
            // Empties the directory but keeps it; the first I/O or permission error is logged and
            // ends the loop, so later entries remain.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(dirPath);
                if (!dir.Exists)
                {
                    return;
                }

                FileSystemInfo[] fileSystemInfo = dir.GetFileSystemInfos();
                foreach (FileSystemInfo fsInfo in fileSystemInfo)
                {
                    if (fsInfo is DirectoryInfo) //判断是否为文件夹  
                    {
                        DirectoryInfo subDir = new DirectoryInfo(fsInfo.FullName);
                        // Recursive delete removes the subfolder with all of its content in one
                        // call.
                        subDir.Delete(true); //删除子目录和文件  
                    }
                    else
                    {
                        File.Delete(fsInfo.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                DebugLog.LogException("DeleteAllFilesOfDirectory Fail", e);
            }
        }

        /// <summary>
        /// Non-recursive Directory.Delete throws IOException if the folder still has entries, so
        /// empty it with DeleteAllFilesOfDirectory first.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path);
            }
        }

        public static void CopyFile(string oldPath, string newPath)
        {
            if (!File.Exists(oldPath))
            {
                return;
            }

            // Overwrite is true, so an existing newPath is replaced; the target folder must
            // already exist.
            File.Copy(oldPath, newPath, true);
        }

        #region 计算文件大小

        /// <summary>
        /// Single counts only the given level; Deep also walks subdirectories.
        /// </summary>
        public enum FileOfDirectory
        {
            Single = 0,
            Deep = 1,
        }

        /// <summary>
        /// 获得文件大小
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="mode"> mode(0,只判断本层，1，递归，搜索子目录，判断目录下所有文件大小和)</param>
        /// <returns></returns>
        public static long GetFileSize(string filePath, FileOfDirectory mode = FileOfDirectory.Single)
        {
            // A file path returns its length in either mode. A non-file path returns 0 in Single
            // mode; in Deep mode it is treated as a directory and summed recursively, so a missing
            // path throws DirectoryNotFoundException there.
            long temp = 0;
            if (File.Exists(filePath) == false)
            {
                switch (mode)
                {
                    case FileOfDirectory.Single:
                        break;
                    case FileOfDirectory.Deep:
                        // Entries mix files and folders; each recursive call returns a file's
                        // length or walks a folder.
                        string[] fileList = Directory.GetFileSystemEntries(filePath);
                        //遍历所有的文件和目录
                        foreach (string fileName in fileList)
                        {
                            //递归扫描下级文件夹的内容
                            temp += GetFileSize(fileName, FileOfDirectory.Deep);
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                //存在则返回文件大小
                return new FileInfo(filePath).Length;
            }
            return temp;
        }

        /// <summary>
        /// 获得文件夹的大小
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="mode"> mode(0,只判断本层，1，递归，搜索子目录，判断目录下所有文件大小和)</param>
        /// <returns></returns>
        public static long GetDirectorySize(string directoryPath, FileOfDirectory mode)
        {
            // A missing directory gives 0 instead of an exception.
            if (Directory.Exists(directoryPath) == false)
            {
                return 0;
            }
            long total = 0;
            DirectoryInfo directory = new DirectoryInfo(directoryPath);
            // Files of this level are always counted; e.g. 10- and 20-byte files plus a subfolder
            // with a 5-byte file give 30 in Single and 35 in Deep.
            foreach (FileInfo item in directory.GetFiles())
            {
                total += item.Length;
            }
            switch (mode)
            {
                case FileOfDirectory.Single:
                    break;
                case FileOfDirectory.Deep:
                    DirectoryInfo[] subDirectory = directory.GetDirectories();
                    for (int k = 0; k < subDirectory.Length; k++)
                    {
                        //递归调用函数自身，把函数的返回值累加在一起
                        total += GetDirectorySize(subDirectory[k].FullName, mode);
                    }
                    break;
                default:
                    break;
            }
            return total;
        }

        #endregion

        #region 文件Hash

        /// <summary>
        /// 文件Hash
        /// </summary>    
        /// <param name="fileName">文件路径</param>
        /// <returns>文件Hash值</returns>
        public static string HashFile(string fileName, HashAlgorithm algorithm)
        {
            // A missing file returns an empty string rather than throwing.
            if (!File.Exists(fileName))
            {
                return string.Empty;
            }

            var file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
            var retVal = HashData(file, algorithm);
            file.Close();

            // BitConverter gives uppercase hex pairs joined by dashes, which are removed, e.g.
            // bytes 0A-1B become 0A1B; MD5 yields 32 characters and SHA1 yields 40.
            return BitConverter.ToString(retVal).Replace("-", string.Empty);
        }

        /// <summary>
        /// This nested enum hides System.Security.Cryptography.HashAlgorithm inside the class,
        /// which is why HashData names the framework type fully qualified.
        /// </summary>
        public enum HashAlgorithm
        {
            Md5 = 0,
            Sha1 = 1,
        }

        /// <summary>
        /// Creates the chosen hash and reads the stream from its current position to the end.
        /// </summary>
        private static byte[] HashData(System.IO.Stream stream, HashAlgorithm hashAlgorithm)
        {
            System.Security.Cryptography.HashAlgorithm algorithm = null;

            switch (hashAlgorithm)
            {
                case HashAlgorithm.Md5:
                    algorithm = System.Security.Cryptography.MD5.Create();
                    break;
                case HashAlgorithm.Sha1:
                    algorithm = System.Security.Cryptography.SHA1.Create();
                    break;
            }
            return algorithm.ComputeHash(stream);
        }

        #endregion

        #region 文件加解密


        /// <summary>
        /// 加密文件
        /// </summary>
        public static string RijndaelEncypt(string str, string key)
        {
            // The UTF-8 bytes of the key must total 16, 24 or 32, or setting Key throws before the
            // try block; e.g. a 16-character ASCII key gives a 128-bit key.
            var toEncryptArray = System.Text.Encoding.UTF8.GetBytes(str);
            var keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            var rDel = new System.Security.Cryptography.RijndaelManaged();
            rDel.Key = keyArray;
            // ECB with PKCS7 uses no IV, so the same text and key always give the same Base64
            // output, and RijndaelDecypt reverses it with only the key.
            rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
            rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            var cTransform = rDel.CreateEncryptor();
            try
            {
                // Errors while encrypting are logged and turned into an empty string.
                var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogException(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        public static string RijndaelDecypt(string str, string key)
        {
            // Invalid Base64 throws here, outside the try, so only decryption errors such as a
            // wrong key or bad padding become an empty string.
            var toDecryptArray = System.Convert.FromBase64String(str);
            var keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            var rDel = new System.Security.Cryptography.RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
            rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            var cTransform = rDel.CreateDecryptor();
            try
            {
                var resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

                return System.Text.Encoding.UTF8.GetString(resultArray);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogException(e);
                return string.Empty;
            }
        }

        #endregion

        #region 保存修改 重要的玩家数据
        /// <summary>
        /// 保存string[]数组 到 内存预存变量
        /// </summary>
        /// <param name="key">预存变量</param>
        /// <param name="args"></param>
        public static void SaveStringArrayToPlayerPrefs(string key, params string[] args)
        {
            // Null or empty args or an empty key does nothing, so an empty list cannot be stored
            // here; RemoveStringFromPlayerPrefs writes an empty string itself for that case.
            if (args == null || args.Length <= 0 || string.IsNullOrEmpty(key))
                return;
            var str = new StringBuilder();
            foreach (var id in args)
            {
                // Each item gets a trailing comma that TrimEnd strips; e.g. a and b are saved as
                // a,b. An item that contains a comma is split into two on read.
                str.Append(id).Append(',');
            }
            string sArray = str.ToString().TrimEnd(',');
            ObscuredPrefs.SetString(key, sArray);
        }


        /// <summary>
        /// 从缓存中取出来数据 转化为list<string>数据 注意例外抛出处理
        /// </summary>
        /// <param name="key">预存变量</param>
        /// <returns>从预存变量取出string 转化为 list数组</returns>
        public static List<string> GetStringListFromPlayerPrefs(string key)
        {
            // Returns null only for a null or empty key; otherwise wraps the split array in a new
            // list.
            var s = GetStringArrayFromPlayerPrefs(key);
            if (s == null) return null; else
            return s.ToList();
        }
        /// <summary>
        /// 从缓存中取出来数据string 转化为string数组数据 注意例外抛出处理
        /// </summary>
        /// <param name="key">预存变量</param>
        /// <returns>从预存变量取出 转化的 string[]数组</returns>
        public static string[] GetStringArrayFromPlayerPrefs(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            // Split on an empty stored string returns one empty element, not an empty array.
            var str = ObscuredPrefs.GetString(key);
            string[] sArray = str.Split(',');
            return sArray;
        }
        /// <summary>
        /// 判断预存变量是否包含某个 value
        /// </summary>
        /// <param name="key">预存变量名字</param>
        /// <param name="value">检查的 string 变量</param>
        /// <returns></returns>
        public static bool IsContainsValueFromPlayerPrefs(string key,string value)
        {
            if (string.IsNullOrEmpty(key))
                return false;
            var str = ObscuredPrefs.GetString(key);
            string[] sArray = str.Split(',');
            for (int i = 0; i < sArray.Length; i++)
            {
                // CompareTo compares culture-sensitively, so a match follows the current culture
                // rather than ordinal equality.
                if (sArray[i].CompareTo(value) == 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 从string 中 移除 string value 并保存
        /// </summary>
        public static void RemoveStringFromPlayerPrefs(string key, string remove)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(remove))
                return;
            // The whole list is loaded, edited and saved back; only the first matching entry is
            // removed, and nothing is written when remove is absent.
            var list = GetStringListFromPlayerPrefs(key);
            if (list.Contains(remove))
            {
                list.Remove(remove);
                // An emptied list is stored as an empty string because
                // SaveStringArrayToPlayerPrefs ignores empty arrays and would leave the old value
                // in place.
                if (list.Count == 0)
                    ObscuredPrefs.SetString(key, string.Empty);
                else
                    SaveStringArrayToPlayerPrefs(key,list.ToArray());
            }
        }

        /// <summary>
        /// 添加string 到 string 中 并保存
        /// </summary>
        public static void AddStringToPlayerPrefs(string key, string add)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(add))
                return;
            var list = GetStringListFromPlayerPrefs(key);
            // Values already present are skipped, so this method never adds a duplicate entry.
            if (!list.Contains(add))
            {
                list.Add(add);
                SaveStringArrayToPlayerPrefs(key, list.ToArray());
            }
        }

        #endregion

    }
}
