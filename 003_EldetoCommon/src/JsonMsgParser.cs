/*
 * Collects the byte segments of one JSON message into a single buffer and decodes the GBK bytes to
 * a string on demand. The unpacker calls Reset on a first segment, AddJsonBytes for each segment
 * it accepts, then Parse and Notify once the last segment arrives. index records which segment was
 * taken last.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class JsonMsgParser
    {
        //最小、每个消息的json字符串长度不小于11
        private const int MIN_MSG_LEN = 11;
        private const int MAX_STR_LEN = 1009;
        public string JsonStr;
        /// <summary>
        /// 当收到的消息缺失第index条后，才可以向该parser添加消息
        /// </summary>
        public int index;
        private byte[] m_buf;
        private int m_offset;
        private object parsedObj;

        public void Reset()
        {
            JsonStr = null;
            m_buf = null;
            m_offset = 0;
            index = 0;
        }

        public void AddJsonBytes(byte[] content, int len, int msgIndex, byte totalCount)
        {
            if (this.m_buf == null)
            {
                // Sized once, on the first segment after a Reset, to MAX_STR_LEN bytes per
                // segment: a count of 3 gives 3027 bytes. Later calls reuse this buffer whatever
                // totalCount they pass.
                this.m_buf = new byte[MAX_STR_LEN * totalCount];
            }
            index = msgIndex;
            for (int i = 0; i < len; i++)
            {
                // On overflow the error is logged and the rest of this segment is dropped, but
                // index already holds msgIndex.
                if (m_offset >= m_buf.Length)
                {
                    Debugger.LogTimeErr("m_buf.Length({0}) is not enough,msgIndex = {1}",m_buf.Length,msgIndex);
                    return;
                }
                m_buf[m_offset++] = content[i];
            }
        }

        /// <summary>
        /// The type argument is not read. The result comes from JsonUtils.ToObject, and success
        /// means only that the object is not null.
        /// </summary>
        public bool Parse<T>(ref T obj, EM_JsonMsgType type)
        {
            JsonStr = Utils.GBKBytesToUtf8String(m_buf);
            if(JsonStr == null)
            {
                Debugger.LogTime("Parse ({0}), JsonStr is null", typeof(T));
            }
            else
            {
                Debugger.LogTime("Parse ({0}), JsonStr = {1}", typeof(T), JsonStr);
            }
            obj = JsonUtils.ToObject<T>(JsonStr);
            return obj != null;
        }

        /// <summary>
        /// Decodes the buffer again and returns true only when a handler exists and accepts the
        /// string. A null decode is logged and skips the handler.
        /// </summary>
        public bool Notify(EM_JsonMsgType type, JsonMsgUnPacker.JsonMsgStrHandler handler)
        {
            JsonStr = Utils.GBKBytesToUtf8String(m_buf);
            
            if (JsonStr == null)
            {
                Debugger.LogTime("Handle({0}) failed, JsonStr is null", type);
                return false;
            }

            if(handler != null && handler(type,JsonStr))
            {
                return true;
            }
            return false;
        }
    }
}
