/*
 * Requests and reads a match rank list. The request packs game ID, server ID, rank count and a
 * reserved int, 16 bytes. The reply holds game ID, server ID, a flag, a record count wNum and a
 * 1024-byte block. Items turns that block into RankInfo records, each laid out as user ID, rank,
 * money and a 33-byte nickname.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
	//请求积分排行榜
	public class WPServer_MatchRankReq : BasePacker
	{
		public const int _SIZE = sizeof(int) + sizeof(int) + sizeof(int)+sizeof(int);
		
		public int	iGameID;		//游戏ID
		public int	iServerID;	
		public int	rankNum;
		public int iReserved1;

        protected override void packMsgBody()
        {
            packField(iGameID);
            packField(iServerID);
            packField(rankNum);
            packField(iReserved1);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iGameID);
            unpackField(ref iServerID);
            unpackField(ref rankNum);
            unpackField(ref iReserved1);
        }
	}


    public class RankInfo : BasePacker
    {
        /// <summary>
        /// 4 + 2 + 4 + 33 = 43 bytes; at that size a 1024-byte block holds 23 whole records.
        /// </summary>
        public const int _SIZE = sizeof(uint) + sizeof(ushort) + sizeof(uint) + 33 * sizeof(byte);

        public uint dwUserID;
        /// <summary>
        /// NickName and Award are not set by unpackMsgBody. The nickname read from the wire is
        /// exposed through strNickName.
        /// </summary>
        public string NickName { get; set; }            //昵称
        public ushort iRank;
        public uint dwMoney;
        public string Award { get; set; }
        public byte[] _strNickName = new byte[33];//GB编码昵称解析

        protected override void unpackMsgBody()
        {
            unpackField(ref dwUserID);
            unpackField(ref iRank);
            unpackField(ref dwMoney);
            unpackField<byte[]>(ref _strNickName);
        }

        public string strNickName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(_strNickName);
            }
        }

    }

    //积分排行榜列表
    // 包名: RL
    public class WPServer_MatchRankList : BasePacker
    {
        public const int _SIZE = 4 + 4 + 2 + 2 + 1024;
        /// <summary>
        /// The values are distinct bits, so flag may hold several at once, such as 5 for Head plus
        /// Tail. Test them with a bitwise AND rather than equality.
        /// </summary>
        public enum eLFlag
        {
            eLFlag_Head = 1,
            eLFlag_Body = 2,
            eLFlag_Tail = 4,
        }

        public int iGameID;	//游戏ID
        public int iServerID;

        public byte[] chrDBOutput = new byte[1024];			//database out data

        public ushort flag;
        public ushort wNum;

        /// <summary>
        /// Hands the block and wNum to ItemsHelper.GetItems on every access. Nothing is cached
        /// here, so read it once and keep the list.
        /// </summary>
        public List<RankInfo> Items
        {
            get
            {
                return ItemsHelper.GetItems<RankInfo>(this.chrDBOutput, wNum);
            }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iGameID);
            unpackField(ref iServerID);

            unpackField(ref flag);
            unpackField(ref wNum);
            unpackField(chrDBOutput);
        }

    }
}
