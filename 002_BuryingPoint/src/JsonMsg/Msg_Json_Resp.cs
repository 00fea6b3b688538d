/*
 * Decodes a reply frame. unpackMsgBody reads msgType, msgId, kind, sourceId, index, count and
 * jsonLen in that order, then reads jsonLen bytes into a 1009-byte json buffer.
 */
using BuryingPoint.Core;
using System;
using BuryingPoint.Network;

namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 回复消息基类
    /// </summary>
    class Msg_Json_Resp : Packer
    {
        public const int _SIZE = 1020;
        /// <summary>
        /// The fixed header is 1+2+2+2+1+1+2 = 11 bytes: one byte, three ushorts, two bytes and an
        /// Int16.
        /// </summary>
        protected const int MIN_MSG_LEN = 11;
        /// <summary>
        /// 1020 - 11 = 1009 bytes are left for JSON text.
        /// </summary>
        protected const int MAX_STR_LEN = _SIZE  - MIN_MSG_LEN;//1009

        public byte msgType;
        public ushort msgId;        //消息ID
        public ushort kind;        //回复消息的类型标识
        public ushort sourceId; 	//源ID，匹配源消息ID
        public byte index;    //若后面有多条，标识自己
        public byte count;    //Json会被分割为几段
        public Int16 jsonLen;    //json字符串
        /// <summary>
        /// Allocated up front because unpacking fills an existing array rather than creating one.
        /// </summary>
        public Byte[] json = new byte[MAX_STR_LEN];
        protected override void unpackMsgBody()
        {
            unpackField(ref msgType);
            unpackField(ref msgId);
            unpackField(ref kind);
            unpackField(ref sourceId);
            unpackField(ref index);
            unpackField(ref count);
            unpackField(ref jsonLen);
            unpackField(json, jsonLen);

        }

        public override string ToString()
        {
            // Any formatting exception is logged, and an empty string is returned instead of being
            // thrown.
            try
            {
                return string.Format("{0}, MsgType: {1}({2}), MsgId: {3}, Kind: {4}, SourceId: {5}, Index: {6}, Count: {7}, JsonLen: {8}, Json: {9}",
                    base.ToString(), "",msgType, msgId, kind,sourceId, index, count, jsonLen, json);
            }
            catch (Exception e)
            {
                Common.Log.Exception("转换异常：", e);
                return "";
            }
        }
    }
}
