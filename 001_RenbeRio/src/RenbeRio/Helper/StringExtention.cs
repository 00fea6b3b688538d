using Newtonsoft.Json;

namespace RenbeRio.Helper
{
    public static class StringExtention
    {
        /// <summary>
        /// The length of the text in the GBK bytes the server counts.
        /// </summary>
        public static int GetStringByteCount_GBK(this string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : Eldeto.Common.Utils.Utf8StringToGBKBytes(text).Length;
        }

        public static T ToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
