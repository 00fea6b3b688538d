/*
 * Defines small command objects for the messaging layer: a connect target given as host text or a
 * numeric IP, a command that only names the acknowledgement IDs to wait for, and a text
 * accumulator that adds a line break after each piece.
 */
using System;

using Eldeto.Common;


namespace Eldeto.Common
{
    public class CmdConnect
    {
        public string host;
        public int port;
        /// <summary>
        /// Neither constructor sets this field, so it starts null.
        /// </summary>
        public string errorInfo;

        public CmdConnect(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        /// <summary>
        /// With no arguments this overload runs with ip 0 and port 0; Utils.IpString turns the
        /// numeric address into host text.
        /// </summary>
        public CmdConnect(UInt32 ip = 0, int port = 0)
        {
            this.host = Utils.IpString(ip);
            this.port = port;
        }
    }

    public class CmdNull
    {
        public Pub.TMsgIds[] AckMsgIdsAry;

        public bool IsNOP { get { return AckMsgIdsAry == null || AckMsgIdsAry.Length == 0; } }

        public CmdNull(params Pub.TMsgIds[] ackMsgIdsAry)
        {
            // A null or empty list leaves AckMsgIdsAry null, which makes IsNOP true. Otherwise the
            // IDs are copied, so later changes to the caller's array do not reach this command.
            if (ackMsgIdsAry == null || ackMsgIdsAry.Length == 0) return;

            AckMsgIdsAry = new Pub.TMsgIds[ackMsgIdsAry.Length];
            ackMsgIdsAry.CopyTo(AckMsgIdsAry, 0);
        }

        public void GetTypeBySelf(out Pub.TMsgTypeDelegate mtd)
        {
            mtd = new Pub.TMsgTypeDelegate(typeof(object), null, AckMsgIdsAry);
        }
    }


    public class UiServerNode
    {
    }

    public class CmdDebug
    {
        public string info;

        public CmdDebug(string info)
        {
            this.info = info + Environment.NewLine;
        }

        public string AddInfo(string info)
        {
            this.info = this.info + info + Environment.NewLine;
            return this.info;
        }

        public void Print() { }
    }
}
