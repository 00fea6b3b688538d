/*
 * Holds one server entry decoded from a fixed 82-byte record (4+4+2+2+2+2+2+64). It is filled
 * either by the byte-array constructor or by unpackMsgBody, both in the same field order. Both
 * paths finish by building a ServerNodeFlag from wFlagId. The room-type and money-type properties
 * all read from that flag object, so they depend on one of those two paths having run. ServerName
 * and ServerIpPort turn the raw name bytes and address into text for display and logging.
 */
using System;
using UnityEngine;

namespace Eldeto.Common
{
    /// <summary>
    /// 服务器节点
    /// </summary>
	public class ServerNode : BasePacker
    {
        public const int _SIZE = 82;

        public UInt32 dwIP;
        public UInt32 dwPort;
        public UInt16 wUsers;
        public UInt16 wMaxUsers;
        public UInt16 wFlagId;
        /// <summary>
        /// Derived from wFlagId. It is built in unpackMsgBody and in the byte-array constructor,
        /// once wFlagId has been read.
        /// </summary>
        private ServerNodeFlag SNF;
        public UInt16 wActID;
        public UInt16 wGameID;
        public byte[] strName = new byte[64];
        public ServerNode() { }
        public ServerNode(byte[] data)
        {
            int ptr = 0;
            dwIP = (UInt32) unpackInt(data, ref ptr);
            dwPort = (UInt32) unpackInt(data, ref ptr);
            wUsers = (UInt16) unpackShort(data, ref ptr);
            wMaxUsers = (UInt16) unpackShort(data, ref ptr);
            wFlagId = (UInt16) unpackShort(data, ref ptr);
            wActID = (UInt16) unpackShort(data, ref ptr);
            wGameID = (UInt16) unpackShort(data, ref ptr);
            unpackByteAry(data, strName, 64, ref ptr);
            // Built last, after wFlagId has been read; building it earlier would wrap the default
            // 0 instead of the received flags.
            SNF = new ServerNodeFlag(wFlagId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dwIP);
            unpackField(ref dwPort);
            unpackField(ref wUsers);
            unpackField(ref wMaxUsers);
            unpackField(ref wFlagId);
            unpackField(ref wActID);
            unpackField(ref wGameID);
            unpackField(strName);
            
            SNF = new ServerNodeFlag(wFlagId);
        }

        public bool isScoreRoom
        {
            get
            {
                return SNF.isScoreRoom;
            }
        }
        public bool isJettonRoom
        {
            get
            {
                return SNF.isJettonRoom;
            }
        }
        public bool isMatchRoom
        {
            get
            {
                return SNF.isMatchRoom;
            }
        }
        public bool isJJRoom
        {
            get
            {
                return SNF.isJJRoom;
            }
        }

        public EMoneyType MoneyType
        {
            get
            {
                return SNF.MoneyType;
            }
        }

        public string ServerName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strName);
            }
        }

        public string ServerIpPort
        {
            get
            {
                // Produces "ip:port", where Utils formats the address text and the port prints as
                // a plain decimal number.
                return string.Format("{0}:{1}", Utils.IpStringFormated(dwIP), dwPort);
            }
        }

        public override string ToString()
        {
            // {7:X4} shows wFlagId as four hex digits, e.g. 18 prints as 0x 0012. Each flag pair
            // {8} to {11} prints "#" on both sides of its label when set and a space when not, so
            // a score room shows |#score#|.
            return string.Format(
                "{4}    wActID = {0}(cnt:{5}/{6}){4}dwIP:wPort = {1}{4}   wGameID = {2}{4}ServerName = {3}{4}   wFlagId = 0x {7:X4}(|{8}score{8}|{9}jetton{9}|{10}JJ{10}|{11}match{11}|), moneyType={12}"
                , wActID, ServerIpPort, wGameID, ServerName, Environment.NewLine, wUsers, wMaxUsers, wFlagId, isScoreRoom ? "#" : " ", isJettonRoom ? "#" : " ", isJJRoom ? "#" : " ", isMatchRoom ? "#" : " ", MoneyType
                );
        }
    }
}
