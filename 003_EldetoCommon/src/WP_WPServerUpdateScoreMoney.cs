/*
 * Defines money, score and table-user messages and the settings lists the server sends. Fixed-size
 * records such as ST_Simple_TableUser_EX are unpacked field by field in wire order. List messages
 * hold a user count plus a 1024-byte raw buffer, and their Items property passes both to
 * ItemsHelper.GetItems on each access. The settings and VIP lists derive from NetMsg_List and only
 * fix their body size, and WP_MSG_ID_Request_UserMoney is the one outgoing message here.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
	public class WP_WPServerUpdateScoreMoney : BasePacker
	{
		/// <summary>
		/// 14 = uint id + two ints + one short, read in that order.
		/// </summary>
		public	const int	_SIZE = 14;

		public	uint					_userID;
		public	int						iScore;
		public	int						eMoney;
		public	short					sResult;

		public override string ToString()
		{
			return string.Format("{0} = {1}, {2}, {3}, {4}", base.ToString(), _userID, iScore, eMoney, sResult);
		}

		protected override void unpackMsgBody()
		{
			unpackField(ref _userID);
			unpackField(ref iScore);
			unpackField(ref eMoney);
			unpackField(ref sResult);
		}
	};

	public class WP_MSG_ID_Request_UserMoney : BasePacker
	{
		/// <summary>
		/// The enums are nested beside the two request bytes; packMsgBody writes the bytes exactly
		/// as they are set, with no conversion.
		/// </summary>
		public enum OP1 { EM_MONEY, EM_SCORE }
		public enum OP2 { EM_SEAT_USER, EM_ALL_USER }

		public const int _SIZE = 2;
		public byte byMoneyType;
		public byte byUserType;

		protected override void packMsgBody()
		{
			packField(byMoneyType);
			packField(byUserType);
		}
	}

	public class ST_Simple_UserMoney : BasePacker
	{
		public const int _SIZE = 8;
		public uint userID;
		public int Money;

		protected override void unpackMsgBody()
		{
			unpackField(ref userID);
			unpackField(ref Money);
		}
	}

	public class WP_MSG_ID_Resp_UserMoney : BasePacker
	{
		public class SInfo : BasePacker
		{
			public uint userID;
			public int Money;
		}
		public ushort wUserNum;
		/// <summary>
		/// Declares listInfo to marshal as an inline 1024-byte block after the 16-bit count.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] listInfo;
	}

	public class ST_Simple_TableUser : BasePacker
	{
		/// <summary>
		/// 9 = 4-byte id + 1 state byte + 4-byte money.
		/// </summary>
		public const int _SIZE = 9;
		public uint userID;
		public byte byStates;
		public int Money;

		protected override void unpackMsgBody()
		{
			unpackField(ref userID);
			unpackField(ref byStates);
			unpackField(ref Money);
		}
	}

	public class WP_MSG_ID_TableUSer : BasePacker
	{
		/// <summary>
		/// 1026 = 2-byte count + 1024-byte record buffer; at 9 bytes per ST_Simple_TableUser, at
		/// most 113 records fit.
		/// </summary>
		public const int _SIZE = 1026;
		public ushort wUserNum;
		public byte[] listInfo = new byte[1024];

		protected override void unpackMsgBody()
		{
			unpackField(ref wUserNum);
			unpackField(listInfo);
		}
		public List<ST_Simple_TableUser> Items
		{
			// Calls GetItems on every get, with wUserNum as the record count, so keep the list if
			// it is read repeatedly.
			get { return ItemsHelper.GetItems<ST_Simple_TableUser>(listInfo, wUserNum); }
		}
	}

    public class ST_Simple_TableUser_EX : BasePacker
	{
		/// <summary>
		/// 102 = 4-byte id + five status bytes + five 4-byte counters + 8-byte honour + four 4-byte
		/// user-data values + 49 nickname bytes; 10 such records fill 1020 of a 1024-byte list
		/// buffer.
		/// </summary>
		public const int _SIZE = 102;
		public uint userID;
		public byte byRoomStation;
		public byte byStates;
		public byte bSex;
		public byte bRunAway;
		public byte bCut;
		public int Money;
		public int iScore;
        public uint dwWinNum;
        public uint dwLoseNum;
        public uint dwTotalNum;
		public long i64Honour;
		private int iUserData0;
		public int iUserData1;
		private int iUserData2;
		private uint iUserData3;

        /// <summary>
        /// The nickname is stored as 49 UTF-8 bytes and read last in unpackMsgBody.
        /// </summary>
        private byte[] strNickName = new byte[49];

        public int HeadIndex
        {
            // HeadIndex is a view of iUserData2, not separate storage.
            get { return iUserData2; }
            set { iUserData2 = value; }
        }

		public bool IsVip
		{
			get
			{
				// The user counts as VIP when any bit of the top byte of iUserData3 is set; for
				// example, 0x01000005 reads as VIP.
				return (iUserData3 & 0xFF000000) != 0;
			}
			set
			{
				if (value)
				{
					// Setting ORs in the whole top byte, so 0x00000005 becomes 0xFF000005;
					// clearing keeps only the low 24 bits, giving 0x00000005 back.
					iUserData3 |= 0xFF000000;
				}
				else
				{
					iUserData3 &= 0x00FFFFFF;
				}
			}
		}

        public float WinRate
        {
            // A zero total divides by 1 instead, so 0 games gives 0; 3 wins of 12 gives 0.25,
            // which {11:P02} prints as 25.00%.
            get { return (float)dwWinNum / (dwTotalNum == 0 ? 1f : dwTotalNum); }
        }

        /// <summary>
        /// Casts the raw iUserData0 value, so numbers with no named member still cast.
        /// </summary>
        public EM_PlayerStatus PlayerStatus { get { return (EM_PlayerStatus)iUserData0; } }
		
		public override string ToString()
		{
			// NickName is argument 13 although it prints second; the argument list must stay in
			// step with the placeholders.
			return string.Format("{0}: user=[{1}]{13}, station={2}, ready={3}, sex={4}, runAway={5}, cut={6}, money={7}, score={8}, win/total={9}/{10}={11:P02}, lose={12}, Honor={14}, iUserData={15}({16})/{17}/{18}/{19}",
				base.ToString(), userID, byRoomStation, Ready, bSex, bRunAway, bCut, Money, iScore, dwWinNum, dwTotalNum, WinRate, dwLoseNum, NickName, i64Honour, iUserData0, PlayerStatus, iUserData1, iUserData2, iUserData3);
		}
		
		public bool Ready
		{
            // Only bit 7 of byStates means ready: 0x80 and 0x81 are ready, 0x7F is not.
            get { return (byStates & 0x80) != 0; }
		}
		
		public string NickName
		{
			get { return Utils.Utf8BytesToUtf8String(strNickName); }
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strNickName, 0); }
		}

		protected override void unpackMsgBody()
		{
			// This order defines the 102-byte record layout; reordering shifts every field of
			// every parsed record.
			unpackField(ref userID);
			unpackField(ref byRoomStation);
			unpackField(ref byStates);
			unpackField(ref bSex);
			unpackField(ref bRunAway);
			unpackField(ref bCut);
			unpackField(ref Money);
			unpackField(ref iScore);
			unpackField(ref dwWinNum);
			unpackField(ref dwLoseNum);
			unpackField(ref dwTotalNum);
			unpackField(ref i64Honour);
			unpackField(ref iUserData0);
			unpackField(ref iUserData1);
			unpackField(ref iUserData2);
			unpackField(ref iUserData3);
			unpackField(strNickName);
		}
	}

	public class WP_MSG_ID_TableUser_EX : BasePacker
	{
		public const int _SIZE = 1026;
		public ushort wUserNum;
		public byte[] listInfo = new byte[1024];

        public List<ST_Simple_TableUser_EX> Items
        {
            get
            {
                return ItemsHelper.GetItems<ST_Simple_TableUser_EX>(listInfo, wUserNum);
            }
        }

		protected override void unpackMsgBody()
		{
			unpackField(ref wUserNum);
			unpackField(listInfo);
		}

		public override string ToString()
		{
			// Formats the parsed Items, so logging this message also parses the buffer.
			return FmtHelper.ToString(base.ToString(), Items, true);
		}
	}

	public class WPServer_ClientVer : BasePacker
	{
		/// <summary>
		/// 40 = 32-byte channel + 4-byte hall version + two 2-byte fields; the channel goes first
		/// on the wire even though it is declared last.
		/// </summary>
		public const int _SIZE = 40;

		private const int LEN = 32;  //游戏公司单位的英文代码
		public uint dwHallVer;
		public ushort wCodeVer;
		public ushort wUserData;
		private byte[] strChannel = new byte[LEN];

        public WPServer_ClientVer() { } 

		public WPServer_ClientVer(string channel, uint hallVer, ushort userData = 0)
		{
			Channel = channel;
			dwHallVer = hallVer;
			// This constructor always sends code version 1.
			wCodeVer = 1;
			wUserData = userData;
		}

		public string Channel
		{
			get { return Utils.Utf8BytesToUtf8String(strChannel); }
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strChannel, 0); }
		}

		protected override void packMsgBody()
		{
			packField(strChannel);
			packField(dwHallVer);
			packField(wCodeVer);
			packField(wUserData);
		}

		public override string ToString()
		{
			return string.Format("{0}: Channel={1}, dwHallVer={2}, wCodeVer={3}, wUserData={4}",
				base.ToString(), Channel, dwHallVer, wCodeVer, wUserData);
		}
	}

	public class _GS_Table_Setting : BasePacker
	{
		/// <summary>
		/// 22 = 2-byte table count + five 4-byte ints.
		/// </summary>
		public const int _SIZE = 22;
		public short sTableNum;
		public int iServiceFee;
		public int iMinSitDownMoney;
		public int iMaxSitDownMoney;
		public int iKickMoney;
		public int iMaxBion;

		private bool IsEqual(_GS_Table_Setting lts)
		{
			// Compares all six fields by value.
			return sTableNum == lts.sTableNum
				   && iServiceFee == lts.iServiceFee
				   && iMinSitDownMoney == lts.iMinSitDownMoney
				   && iMaxSitDownMoney == lts.iMaxSitDownMoney
				   && iKickMoney == lts.iKickMoney
				   && iMaxBion == lts.iMaxBion;
		}

		protected override void unpackMsgBody()
		{
			unpackField(ref sTableNum);
			unpackField(ref iServiceFee);
			unpackField(ref iMinSitDownMoney);
			unpackField(ref iMaxSitDownMoney);
			unpackField(ref iKickMoney);
			unpackField(ref iMaxBion);
		}

		public override string ToString()
		{
			return string.Format("{0}: sTableNum={1}, iServiceFee={2},iMinSitDownMoney={3},iMaxSitDownMoney={4}], iKickMoney={5}, iKickMoney={6}",
				base.ToString(), sTableNum, iServiceFee, iMinSitDownMoney, iMaxSitDownMoney, iKickMoney, iMaxBion);
		}
	}
	public class _GS_Table_Setting_Ex : BasePacker
	{
		/// <summary>
		/// 20 = 11 name bytes + level byte + two ints.
		/// </summary>
		public const int _SIZE = 20;
		public byte[] strNameData = new byte[11];
		public byte byLevel;
		public int iRangeMoney;
		public int iBaseMoney;

		public string strName
		{
			get { return Utils.Utf8BytesToUtf8String(strNameData); }
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strNameData, 0); }
		}

		private bool IsEqual(_GS_Table_Setting_Ex lts)
		{
			// Compares decoded names, so two buffers that decode to the same string count as
			// equal.
			return strName == lts.strName
				   && byLevel == lts.byLevel
				   && iRangeMoney == lts.iRangeMoney
				   && iBaseMoney == lts.iBaseMoney;
		}

		protected override void unpackMsgBody()
		{
			unpackField(strNameData);
			unpackField(ref byLevel);
			unpackField(ref iRangeMoney);
			unpackField(ref iBaseMoney);
		}

		public override string ToString()
		{
			return string.Format("{0}: strName={1}, byLevel={2},iRangeMoney={3},iBaseMoney={4}]",
				base.ToString(), strName, byLevel, iRangeMoney, iBaseMoney);
		}
	}

	public class _MS_VIP_Level_Item : BasePacker
	{
		/// <summary>
		/// 32 = three ints + two floats + three reserved ints, read as one array.
		/// </summary>
		public const int _SIZE = 32;
		public int iVIPLevel;
		public int iNeedPoint;
		public int iNeedMoney;
		public float fVipBaseExtraRatio;
		public float fVipExtraRatio;
		public int[] Reserved = new int[3];

		protected override void unpackMsgBody()
		{
			unpackField(ref iVIPLevel);
			unpackField(ref iNeedPoint);
			unpackField(ref iNeedMoney);
			unpackField(ref fVipBaseExtraRatio);
			unpackField(ref fVipExtraRatio);
			unpackField(Reserved);
		}

		public override string ToString()
		{
			return string.Format("{0}: iVIPLevel={1}, iNeedPoint={2},iNeedMoney={3},fVipBaseExtraRatio={4},fVipExtraRatio={5}",
				base.ToString(), iVIPLevel, iNeedPoint, iNeedMoney, fVipBaseExtraRatio, fVipExtraRatio);
		}
	}

	public class WPServer_Table_Setting : NetMsg_List<_GS_Table_Setting>
	{
		/// <summary>
		/// The new constant hides the base list's _SIZE: code that names it through this type gets
		/// 1020, and code that names it through the base type gets the base value.
		/// </summary>
		public new const int _SIZE = 1020;
	}

	public class WPServer_Table_SettingEx : NetMsg_List<_GS_Table_Setting_Ex>
	{
		public new const int _SIZE = 1020;
	}

	public class WPServer_Room_BaseMoney : BasePacker
	{
		/// <summary>
		/// 8 = user id + base money.
		/// </summary>
		public const int _SIZE = 8;
		public uint userID;
		public int iBaseMoney;

		protected override void unpackMsgBody()
		{
			unpackField(ref userID);
			unpackField(ref iBaseMoney);
		}

        public override string ToString()
        {
            return string.Format("{0}: userID={1}, iBaseMoney={2}", base.ToString(), userID, iBaseMoney);
        }
	}

	public class WPServer_VIP_Level_List : NetMsg_List<_MS_VIP_Level_Item>
	{
		public new const int _SIZE = 1020;
	}
}
