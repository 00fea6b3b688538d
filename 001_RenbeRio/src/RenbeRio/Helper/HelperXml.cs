using System;
using System.IO;
using System.Xml.Serialization;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Reads objects from xml text (the recharge config).
    /// </summary>
    public class HelperXml : Singleton<HelperXml>
    {
        /// <summary>
        /// Returns null when the text is not a T.
        /// </summary>
        public T Deserialize<T>(string xml) where T : class
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StringReader reader = new StringReader(xml))
                {
                    return serializer.Deserialize(reader) as T;
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException("HelperXml Deserialize<{0}> Fail", ex, typeof(T));
                return null;
            }
        }
    }
}
