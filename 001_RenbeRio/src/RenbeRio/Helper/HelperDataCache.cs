/*
 * Caches objects both in a static in-memory dictionary and in files under the persistent data
 * folder's Cache directory. Each key maps to one file. Values are written in one of three ways:
 * DataCacheSerialize subclasses supply raw bytes that are XOR-masked with a fixed key, plain
 * objects go through HelperProtobuf, and JSON goes through HelperJson's encrypt and decrypt calls.
 * Reads check the dictionary first, then the file, and store whatever decodes. A file that fails
 * to decode is deleted and the caller's default is returned. Passing null to a setter deletes the
 * file.
 */
using System;
using System.IO;
using RenbeRio;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Subclasses only turn themselves into bytes and back; Serialize and UnSerialize add and
    /// remove the mask, so each pair must use the same KEY.
    /// </summary>
    public abstract class DataCacheSerialize
    {
        private const string KEY = "$Example.Game$";
        protected DataCacheSerialize() { }
        public byte[] Serialize()
        {
            // The mask is written into the very array GetBytes returned, so a subclass that hands
            // back a buffer it keeps will find that buffer altered.
            var data = GetBytes();
            var key = GetKey();
            var dl = data.Length;
            var kl = key.Length;
            // Byte i is XORed with key[i % kl], so the key repeats along the data: with kl = 14,
            // byte 16 uses key[2]. Applying the same XOR twice restores the original byte, which
            // is what UnSerialize relies on.
            for (var i = 0; i < dl; i++)
            {
                data[i] = (byte)(data[i] ^ key[i % kl]);
            }
            return data;
        }
        public bool UnSerialize(byte[] bytes)
        {
            var key = GetKey();
            var dl = bytes.Length;
            var kl = key.Length;
            // Unmasks the caller's array in place before passing it to SetBytes.
            for (var i = 0; i < dl; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ key[i % kl]);
            }
            // A false result from SetBytes makes Get delete the cache file and return its default.
            return SetBytes(bytes);
        }
        public abstract byte[] GetBytes();
        public abstract bool SetBytes(byte[] bytes);
        private byte[] GetKey()
        {
            return ToBytes(KEY);
        }

        public byte[] ToBytes(string str)
        {
            return System.Text.Encoding.UTF8.GetBytes(str);
        }

        public string ToString(byte[] bytes)
        {
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
    public class HelperDataCache
    {
        /// <summary>
        /// Shared by every method here, whatever the value type; a mismatched (T) cast on a hit
        /// throws InvalidCastException, which the Get methods catch and answer with def.
        /// </summary>
        private static Dictionary<string, object> Data = new Dictionary<string, object>();

        public HelperDataCache() { }
        /// <summary>
        /// Once set, later calls skip the Directory.Exists check entirely.
        /// </summary>
        private static bool IsCreatDir = false;
        private static string Path(string name)
        {
            string dir = Application.persistentDataPath + "/Cache/";
            if (!IsCreatDir && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                IsCreatDir = true;
            }
            // The file name is the lower-case hex hash of the trimmed key plus ".dat", so keys
            // that differ only by leading or trailing spaces share one file.
            string path = dir + MD5(name).ToLower() + ".dat";
            return path;
        }
        public static bool Set(string key, DataCacheSerialize obj)
        {
            try
            {
                // Memory is updated before the disk write, so if the write throws, the new object
                // stays cached even though false is returned.
                Data[key] = obj;
                if (obj == null)
                {
                    if (File.Exists(Path(key)))
                    {
                        File.Delete(Path(key));
                    }
                }
                else
                {
                    WriteFile(key, obj.Serialize());
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugLog.LogException("DataCache Set Error: type : {0}, ", ex, obj != null ? obj.GetType().ToString() : "DataCacheSerialize is null");
                return false;
            }
        }

        public static bool SetPB(string key, object obj)
        {
            try
            {
                // HelperProtobuf.Serialize returns an empty array on failure, so an empty file is
                // written and true is still returned.
                Data[key] = obj;
                if (obj == null)
                {
                    if (File.Exists(Path(key)))
                    {
                        File.Delete(Path(key));
                    }
                }
                else
                {
                    WriteFile(key, HelperProtobuf.Serialize(obj));
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugLog.UnityLogException(ex);
                Log("DataCache Set Error:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Unlike Get, this skips the dictionary and gates on the fixed test.dat path; that path is
        /// also what gets deleted when unmasking fails.
        /// </summary>
        public static T GetTest<T>(string key, T def) where T : DataCacheSerialize, new()
        {
            try
            {
                string path = Application.persistentDataPath + "/Cache/" + "test.dat";
                if (File.Exists(path))
                {
                    byte[] data = ReadFile(key);
                    DataCacheSerialize obj = new T();
                    if (obj.UnSerialize(data))
                    {
                        Data[key] = obj;
                    }
                    else
                    {
                        File.Delete(path);
                        return def;
                    }
                    return (T)(object)obj;
                }
            }
            catch (Exception ex)
            {
                DebugLog.UnityLogException(ex);
                Log("DataCahe Get Error:" + ex.Message);
            }
            return def;
        }

        public static T Get<T>(string key, T def = null) where T : DataCacheSerialize, new()
        {
            try
            {
                string path = Path(key);
                // A hit returns without touching disk. After Set(key, null) the key is still
                // present with a null value, so null comes back here, not def.
                if (Data.ContainsKey(key))
                {
                    return (T)Data[key];
                }
                if (File.Exists(path))
                {
                    byte[] data = ReadFile(key);
                    DataCacheSerialize obj = new T();
                    if (obj.UnSerialize(data))
                    {
                        Data[key] = obj;
                    }
                    else
                    {
                        // Removing the undecodable file stops every later Get from failing on it
                        // again.
                        File.Delete(path);
                        return def;
                    }
                    // The object was built as T, so the round trip through object always succeeds.
                    return (T)(object)obj;
                }
            }
            catch (Exception ex)
            {
                DebugLog.UnityLogException(ex);
                Log("DataCahe Get Error:" + ex.Message);
            }
            return def;
        }
        public static T GetPB<T>(string key, T def) where T : class
        {
            try
            {
                string path = Path(key);
                if (Data.ContainsKey(key))
                {
                    return (T)Data[key];
                }
                if (File.Exists(path))
                {
                    byte[] data = ReadFile(key);
                    // Deserialize swallows protobuf errors and returns null, which leads to the
                    // delete branch below.
                    var obj = HelperProtobuf.Deserialize<T>(data);
                    if (obj == null)
                    {
                        File.Delete(path);
                        return def;
                    }
                    else
                    {
                        Data[key] = obj;
                        return obj;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException("DataCahe GetPB Error:", ex);
            }
            return def;
        }
        /// <summary>
        /// Deletion is Set with null: the file is removed and the key stays in Data holding null.
        /// </summary>
        public static bool Del(string key)
        {
            return Set(key, null);
        }

        private static byte[] ReadFile(string name)
        {
            return System.IO.File.ReadAllBytes(Path(name));
        }
        private static void WriteFile(string name, byte[] data)
        {
            File.WriteAllBytes(Path(name), data);
        }
        private static string MD5(string data)
        {
            // The key is trimmed before hashing; see the note on file names above.
            return MD5(Encoding.Default.GetBytes(data.Trim()));
        }
        private static string MD5(byte[] data)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(data);
            md5.Clear();
            StringBuilder sb = new System.Text.StringBuilder();
            // Walks hash.Length - 1 of the 16 MD5 bytes, so the name is 30 hex characters; PadLeft
            // turns a byte such as 0x0a into "0a" rather than "a".
            for (int i = 0; i < hash.Length - 1; i++)
            {
                sb.Append(hash[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        private static void Log(string log)
        {

            DebugLog.UnityLog(log);
        }
        /// <summary>
        /// 保存Json信息
        /// </summary>
        public static bool SaveJson<T>(string key, T jsonObj) where T : class
        {
            string path = Path(key);
            try
            {
                // As in Set, the in-memory value changes first and remains even if the encrypted
                // write throws.
                Data[key] = jsonObj;
                if (jsonObj == null)
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
                else
                {
                    //加密保存
                    HelperJson.SaveEncyptJson<T>(jsonObj, path);
                }

                return true;
            }
            catch (Exception ex)
            {
                DebugLog.LogException("SaveJsonDataCache Error: type : {0},path ={1} ", ex, jsonObj != null ? jsonObj.GetType().ToString() : "jsonObj is null", path);
                return false;
            }
        }
        /// <summary>
        /// 读取Json信息
        /// </summary>
        public static T LoadJson<T>(string key, T jsonObj = null) where T : class
        {
            string path = Path(key);
            try
            {
                if (Data.ContainsKey(key))
                {
                    return (T)Data[key];
                }
                string jsonContent = string.Empty;
                if (File.Exists(path))
                {
                    var jsonBuilder = new StringBuilder();
                    // Lines are rejoined with AppendLine, so the text passed to the decrypter ends
                    // with a newline and uses the platform line ending.
                    var arr = File.ReadAllLines(path);
                    if (arr.Length > 0)
                    {
                        arr.ToList().ForEach(x =>
                        {
                            jsonBuilder.AppendLine(x);
                        });
                    }
                    jsonContent = jsonBuilder.ToString();
                }
                //如果文件已存在默认格式，Json字符串为空或Json格式解析错误，就创建新的原因，防止服务器添加新的字段，太麻烦
                if (string.IsNullOrEmpty(jsonContent))
                {
                    // File.Delete does not throw when the file is absent, so a missing file and an
                    // empty file both end here and return the caller's default.
                    File.Delete(path);
                    return jsonObj;
                }
                else
                {
                    // A null result from the decrypter is treated as unreadable: the file is
                    // removed and the default returned.
                    var friJson = HelperJson.DecyptToObject<T>(jsonContent);
                    if (friJson == null)
                    {
                        File.Delete(path);
                        return jsonObj;
                    }
                    else
                    {
                        Data[key] = friJson;
                        return friJson;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException("LoadJson Error: type : {0},path ={1} ", ex, jsonObj != null ? jsonObj.GetType().ToString() : "jsonObj is null", path);
                return jsonObj;
            }
        }
    }
}

/// <summary>
/// Static wrappers around ProtoBuf.Serializer that log and return a fallback instead of throwing.
/// </summary>
public class HelperProtobuf
{
    public HelperProtobuf()
    {
    }
    /// <summary>
    /// 序列化对象为字节
    /// </summary>
    public static byte[] Serialize(object obj)
    {
        using (var stream = new MemoryStream())
        {
            try
            {
                ProtoBuf.Serializer.Serialize(stream, obj);
                // ToArray copies only the written bytes, not the stream's whole internal buffer.
                return stream.ToArray();
            }
            catch (Exception ex)
            {
                DebugLog.LogException("Serialize Fail:{0}", ex, obj.GetType());
                // An empty array is returned on failure, so callers cannot tell a failed write
                // from an empty message by the return value alone.
                return new byte[] { };
            }
        }
    }
    /// <summary>
    /// 反序列化对象
    /// </summary>
    public static T Deserialize<T>(byte[] bytes, T def = null) where T : class
    {
        // The MemoryStream is built outside the try, so a null array throws to the caller instead
        // of returning def.
        using (MemoryStream stream = new MemoryStream(bytes))
        {
            try
            {
                return ProtoBuf.Serializer.Deserialize<T>(stream);
            }
            catch (Exception ex)
            {
                DebugLog.LogException("Deserialize Fail:{0}", ex, typeof(T));
                // def is null unless given, which is how GetPB detects a failed read.
                return def;
            }
        }
    }
}
