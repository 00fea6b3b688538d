/*
 * Reads a JSON reply off the wire: unpackMsgBody fills seven header fields in a fixed order, then
 * hands jsonLen and the preallocated json buffer to unpackField.
 */
using System;
using UnityEngine;

namespace Eldeto.Common
{
    public class Msg_Json_Resp:BasePacker
    {
        public const int _SIZE = MIN_MSG_LEN + MAX_STR_LEN;
        /// <summary>
        /// The C# widths of the seven header fields, 1+2+2+2+1+1+2, add up to this 11.
        /// </summary>
        protected const int MIN_MSG_LEN = 11;
        /// <summary>
        /// 1024 - 11 - 4 = 1009, so _SIZE is 11 + 1009 = 1020, and the derived response classes
        /// repeat that sum.
        /// </summary>
        protected const int MAX_STR_LEN = 1024-11 - 4;

        public byte msgType;
        public ushort msgId;
        public ushort kind;
        public ushort sourceId;
        public byte index;
        public byte count;
        public Int16 jsonLen;
        public byte[]json=new byte[MAX_STR_LEN];

        public EM_JsonMsgType MsgType
        {
            get { return (EM_JsonMsgType)msgType; }
        }

        #region 消息解包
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

        #endregion

        public override string ToString()
        {
            return string.Format("{0}, MsgType: {1}({2}), MsgId: {3}, Kind: {4}, SourceId: {5}, Index: {6}, Count: {7}, JsonLen: {8}, Json: {9}", base.ToString(), MsgType, msgType, msgId, kind, sourceId, index, count, jsonLen, json);
        }

    }
}
