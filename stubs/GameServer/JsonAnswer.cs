// Stand-in for the game's hall server: a JSON reply chunk packed the way Msg_Json_Resp unpacks it.
using Eldeto.Common;

namespace GameServer
{
    class JsonAnswer : Msg_Json_CS_Resp
    {
        public const int CHUNK_LEN = MAX_STR_LEN;

        public JsonAnswer(EM_JsonMsgType type, byte chunkIndex, byte chunkCount, byte[] data, int offset, int length)
        {
            msgType = (byte)type;
            index = chunkIndex;
            count = chunkCount;
            jsonLen = (short)length;
            json = new byte[length];
            System.Array.Copy(data, offset, json, 0, length);
        }

        protected override void packMsgBody()
        {
            packField(msgType);
            packField(msgId);
            packField(kind);
            packField(sourceId);
            packField(index);
            packField(count);
            packField(jsonLen);
            packField(json);
        }
    }
}
