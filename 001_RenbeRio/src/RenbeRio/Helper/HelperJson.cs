/*
 * Converts objects to and from JSON with Newtonsoft.Json and reads or writes JSON files,
 * optionally encrypting the text with HelperFile's Rijndael routines and the fixed key
 * mRijndaelKey. Open reads a file through ToObject, which logs bad JSON and returns the type's
 * default. EncyptToJson serializes and then encrypts; DecyptToObject decrypts and then
 * deserializes. Files written by SaveEncyptJson must therefore be read back through DecyptToObject
 * with the same key.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Json工具类
    /// </summary>
    public static class HelperJson
    {
        /// <summary>
        /// Both the encrypt and the decrypt path use this key, so changing it leaves previously
        /// saved encrypted data unreadable by DecyptToObject.
        /// </summary>
        private const string mRijndaelKey = "RIJNDAEL_KEY_PLACEHOLDER_32CHARS";

        /// <summary>
        /// 打开一个json文件并转化为Reflection.object
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T Open<T>(string path) where T : class
        {
            // A missing file returns null rather than throwing. The lines are rejoined with
            // AppendLine, which may change line endings but not the JSON content.
            if (!File.Exists(path))
                return null;
            StringBuilder sb = new StringBuilder();
            string[] array = File.ReadAllLines(path);
            for (int i = 0; i < array.Length; i++)
            {
                sb.AppendLine(array[i]);
            }
            
            return ToObject<T>(sb.ToString());
        }

        /// <summary>
        /// 转化为json字段
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);

        }

        /// <summary>
        /// 用一个json字段转化为Reflection.object
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T ToObject<T>(string json)
        {
            // Malformed JSON is logged with its text, and default(T) is returned: null for
            // classes, 0 for int.
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e)
            {
                DebugLog.LogException("JsonConvert.DeserializeObject Fail:\n{0}",e, json);
            }
            return default(T);
        }

        /// <summary>
        /// 用一个json字段转化为Reflection.object
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static object ToObject(Type objectType, string json)
        {
            if(objectType==null)
            {
                DebugLog.LogException("objectType is invalid.");
                return null;
            }
            // Unlike the generic overload, this one does not catch, so a parse error reaches the
            // caller.
            return JsonConvert.DeserializeObject(json,objectType);
        }

        /// <summary>
        /// 储存为Json
        /// </summary>
        public static void SaveJson<T>(T Struct, String path) where T : class
        {
            // The old file is deleted first so the OpenOrCreate stream starts empty; otherwise a
            // shorter new JSON would leave trailing bytes of the old one.
            if (File.Exists(path))
                File.Delete(path);
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            FileStream FileStream = new FileStream(path, FileMode.OpenOrCreate);
            StreamWriter Writer = new StreamWriter(FileStream);
            Writer.Write(ToJson(Struct));
            Writer.Flush();
            Writer.Close();
            FileStream.Close();
        }

        /// <summary>
        /// 转化为json字段, 避免被轻易修改
        /// </summary>
        public static T DecyptToObject<T>(string json)
        {
            string u = HelperFile.RijndaelDecypt(json, mRijndaelKey);
            return ToObject<T>(u);
        }

        /// <summary>
        /// 转化为json字段, 避免被轻易修改
        /// </summary>
        public static string EncyptToJson(object jsonObj)
        {
            string json = ToJson(jsonObj);
            if (string.IsNullOrEmpty(json))
                return string.Empty;

            string u = HelperFile.RijndaelEncypt(json, mRijndaelKey);
            return u;
        }

        /// <summary>
        ///  存储为Decypt Json
        /// </summary>
        public static void SaveEncyptJson<T>(T Struct, String path) where T : class
        {
            // Deleted for the same reason as in SaveJson; the text written is the encrypted
            // string, not plain JSON.
            if (File.Exists(path))
                File.Delete(path);
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            FileStream FileStream = new FileStream(path, FileMode.OpenOrCreate);
            StreamWriter Writer = new StreamWriter(FileStream);
            Writer.Write(EncyptToJson(Struct));
            Writer.Flush();
            Writer.Close();
            FileStream.Close();
        }
    }
}
