/*
 * Builds the sit-down and watch requests a client sends for a table seat, with or without a
 * password, and reads the server's join-failure and leave messages. Request classes fill their
 * fields in a constructor, and packMsgBody writes the table id, the seat and then any password
 * buffer. Incoming classes cast their single byte to an enum, and a static lookup turns the
 * join-failure code into display text. WPServer_YouLeftRoom_Score splits its byte into two values
 * while unpacking.
 */
using Eldeto.Common;

namespace Eldeto.Common
{
	public class WP_WPServer_ComeInRoom :BasePacker
	{
		public  			ushort	roomID;
		public  			byte	roomStation;

		/// <summary>
		/// 3 = 2-byte table id + 1-byte seat.
		/// </summary>
		public 	const int		_SIZE = 3;

		public WP_WPServer_ComeInRoom(ushort idTable, byte idChair)
		{
			roomID		= idTable;
			roomStation	= idChair;
		}
		public WP_WPServer_ComeInRoom()
		{
		}
		
		protected override void packMsgBody()
		{
			packField(roomID);
			packField(roomStation);
		}

		public override string ToString()
		{
			return string.Format("{0}: room={1}, station={2}", base.ToString(), roomID, roomStation);
		}
	};

	public class WP_WPServer_ComeInRoom_PSW : BasePacker
	{
		public  			ushort	roomID;
		public  			byte	roomStation;
		/// <summary>
		/// Fixed 33-byte password buffer, sent whole whatever the password length.
		/// </summary>
		public				byte[]	gamePSW	= new byte[33];

		/// <summary>
		/// 36 = 2 + 1 + 33.
		/// </summary>
		public 	const int		_SIZE = 36;

		public WP_WPServer_ComeInRoom_PSW(ushort idTable, byte idChair, byte[] psw)
		{
			roomID		= idTable;
			roomStation	= idChair;
            // Copies psw.Length bytes with no cap, so psw must be at most 33 bytes or the loop
            // throws IndexOutOfRangeException; a null psw throws at psw.Length, and a shorter
            // password leaves the remaining bytes zero.
            for (int i = 0; i < psw.Length; i++)
                gamePSW[i] = psw[i];
		}
		public WP_WPServer_ComeInRoom_PSW()
		{
		}
		
		protected override void packMsgBody()
		{
			packField(roomID);
			packField(roomStation);
			packField(gamePSW);
		}

		public override string ToString()
		{
            // gamePSW is formatted with the array's own ToString, so the password bytes do not
            // appear in the text.
            return string.Format("{0}: room={1}, station={2},psw={3}", base.ToString(), roomID, roomStation, gamePSW);
		}
	};

	public class WP_WPServer_WatchComeInRoom : BasePacker
	{
		public  			ushort	roomID;
		public  			byte	roomStation;

		public 	const int		_SIZE = 3;

		/// <summary>
		/// Uses the same 3-byte layout as WP_WPServer_ComeInRoom; the two classes share a layout
		/// and differ only in class.
		/// </summary>
		public WP_WPServer_WatchComeInRoom(ushort idTable, byte idChair)
		{
			roomID		= idTable;
			roomStation	= idChair;
		}
		public WP_WPServer_WatchComeInRoom()
		{
		}
		
		protected override void packMsgBody()
		{
			packField(roomID);
			packField(roomStation);
		}

		public override string ToString()
		{
			return string.Format("{0}: room={1}, station={2}", base.ToString(), roomID, roomStation);
		}
	};

	public class WP_WPServer_WatchComeInRoom_PSW : BasePacker
	{
		public  			ushort	roomID;
		public  			byte	roomStation;
		public				byte[]	gamePSW	= new byte[33];

		public 	const int		_SIZE = 36;

		public WP_WPServer_WatchComeInRoom_PSW(ushort idTable, byte idChair, byte[] psw)
		{
			roomID		= idTable;
			roomStation	= idChair;
            // Same uncapped copy as the sit-down variant, so psw may hold at most 33 bytes.
            for (int i = 0; i < psw.Length; i++)
                gamePSW[i] = psw[i];
		}
		public WP_WPServer_WatchComeInRoom_PSW()
		{
		}
		
		protected override void packMsgBody()
		{
			packField(roomID);
			packField(roomStation);
			packField(gamePSW);
		}

		public override string ToString()
		{
            return string.Format("{0}: room={1}, station={2},psw={3}", base.ToString(), roomID, roomStation, gamePSW);
		}
	};

	public class WPServer_RoomMaster : BasePacker
	{
		public			byte	roomStation;	// 房间号
	};
}

namespace Eldeto.Common
{
	public class WPServer_ComeInRoomFail : BasePacker
	{
		public 	const int _SIZE = 1;
		public	byte	bState;

		protected override void unpackMsgBody()
		{
			unpackField(ref bState);
		}

		/// <summary>
		/// Casts the raw byte; codes outside the enum fall through to the default text in
		/// GetStateInfo.
		/// </summary>
		public EM_COME_IN_ROOM_STATE State
		{
            get { return (EM_COME_IN_ROOM_STATE)bState; }
		}
		
		public string StateInfo
		{
			get { return GetStateInfo(State); }
		}

		/// <summary>
		/// FAIL_NALLOW_IP_H, FAIL_YOURSCORE_L and FAIL_NO_TIP map to an empty string, so callers
		/// get no text for them; any unlisted value gets the undefined-error text.
		/// </summary>
		public static string GetStateInfo(EM_COME_IN_ROOM_STATE state)
		{
			switch (state)
			{
			case EM_COME_IN_ROOM_STATE.SUCCESS:						return "成功";
			case EM_COME_IN_ROOM_STATE.FAIL_ALREADYUSER:			return "已经有用户坐下了";
			case EM_COME_IN_ROOM_STATE.FAIL_NALLOW_SCORE_L:			return "有用户觉得您积分过低";
			case EM_COME_IN_ROOM_STATE.FAIL_NALLOW_SCORE_H:			return "有用户觉得您积分过高";
			case EM_COME_IN_ROOM_STATE.FAIL_NALLOW_RUNAWAY_H:		return "有用户觉得您逃跑率过高";
			case EM_COME_IN_ROOM_STATE.FAIL_NALLOW_CUT_H:			return "有用户觉得您掉线率过高";
			case EM_COME_IN_ROOM_STATE.FAIL_NALLOW_NETSPEED_H:		return "有用户觉得您网速过高";
			case EM_COME_IN_ROOM_STATE.FAIL_NALLOW_IP_H:			return "";
			case EM_COME_IN_ROOM_STATE.FAIL_USER_SCORE_L:			return "有用户觉得您积分过低";			
			case EM_COME_IN_ROOM_STATE.FAIL_USER_SCORE_H:			return "有用户觉得您积分过高";			
			case EM_COME_IN_ROOM_STATE.FAIL_USER_RUNAWAY_H:			return "有用户觉得您逃跑率过高";		
			case EM_COME_IN_ROOM_STATE.FAIL_USER_CUT_H:				return "有用户觉得您掉线率过高";		
			case EM_COME_IN_ROOM_STATE.FAIL_USER_NETSPEED_H:		return "有用户觉得您网速过高";			
			case EM_COME_IN_ROOM_STATE.FAIL_USER_IP_H:				return "IP和本桌某用户相同，本桌有用户不和IP相同的玩家游戏！";			
			case EM_COME_IN_ROOM_STATE.FAIL_PSW_FAIL:				return "密码错误";			
			case EM_COME_IN_ROOM_STATE.FAIL_YOURSCORE_L:			return "";			
			case EM_COME_IN_ROOM_STATE.FAIL_NOPLAYING:				return "游戏还没开始";			
			case EM_COME_IN_ROOM_STATE.FAIL_LOWPOINT:				return "点数不够";			
			case EM_COME_IN_ROOM_STATE.FAIL_GAMEBEGIN:				return "游戏已经开始";			
			case EM_COME_IN_ROOM_STATE.FAIL_NOUSER:					return "该座位没有用户";		
			case EM_COME_IN_ROOM_STATE.FAIL_WATCHERSFULL:			return "旁观用户已经满了";		
			case EM_COME_IN_ROOM_STATE.FAIL_QUENEING:				return "玩家排队中";			
			case EM_COME_IN_ROOM_STATE.FAIL_MUST_QUENE:				return "您好！，请通过“排队”进入随机游戏桌";
			case EM_COME_IN_ROOM_STATE.FAIL_FULL:					return "手机登陆,当前服务器的桌子坐满了";
			case EM_COME_IN_ROOM_STATE.FAIL_SITDOWN_FAIL:			return "订桌失败，不能坐下，银子不够或过多！";
			case EM_COME_IN_ROOM_STATE.FAIL_SUBSCRIBED:				return "订桌失败，该座位已被订！";
			case EM_COME_IN_ROOM_STATE.FAIL_ALREADYINTABLE:			return "换桌太频繁，请重新尝试！";
            case EM_COME_IN_ROOM_STATE.FAIL_NO_TIP:                 return "";

			default:												return "未定义错误";
			}
		}

		public override string ToString()
		{
			// Shows the raw byte, the enum name and the text together.
			return string.Format("{0}: {1}({2})[{3}]", base.ToString(), bState, State, StateInfo);
		}
	};

	public class WPServer_RoomLeft : BasePacker
	{
		public const int _SIZE = 1;
		public byte	byRequest;	

		/// <summary>
		/// The only constructor takes the request byte, so an instance cannot be built without one.
		/// </summary>
		public WPServer_RoomLeft(byte request)
		{
			byRequest = request;
		}

		protected override void packMsgBody()
		{
			packField(byRequest);
		}
	}

	public class WPServer_YouLeftRoom : BasePacker	
	{
		public 	const int _SIZE = 1;
		public	byte	byReason;

		/// <summary>
		/// Both pack and unpack are overridden, so this byte can be sent as well as read.
		/// </summary>
		protected override void packMsgBody()
		{
			packField(byReason);
		}
		protected override void unpackMsgBody()
		{
			unpackField(ref byReason);
		}
		
		/// <summary>
		/// The getter and setter both go through byReason, so the enum and the byte stay in step.
		/// </summary>
		public EM_YOU_LEFT_ROOM LeftReson
		{
            get { return (EM_YOU_LEFT_ROOM)byReason; }
			set { byReason = (byte)value; }
		}

		public override string ToString()
		{
			return string.Format("{0}: byRequest={1}({2})", base.ToString(), byReason, LeftReson);
		}
	};

	public class WPServer_YouLeftRoom_Score : BasePacker
	{
		public 	const int _SIZE = 1;
		public	byte	bShowChargeDialog;

        public bool NeedShowRechargeDialog { get; private set; }
        public EM_LeftRoom_ScoreReason LeftReason { get; private set; }
        public enum EM_LeftRoom_ScoreReason 
        { 
            lrsrLow, 
            lrsrHigh 
        }

        protected override void unpackMsgBody()
		{
            unpackField(ref bShowChargeDialog);
            // ParseField must run after the byte is read, because the two properties are set only
            // there.
            ParseField();
		}

        private void ParseField()
        {
            // Bit 0 is the recharge-dialog flag, and the remaining bits shifted down give the
            // reason: 0x01 is low with the dialog, 0x02 is high without it, and 0x03 is high with
            // it; values from 0x04 up give reasons with no named member.
            NeedShowRechargeDialog = (bShowChargeDialog & 0x01) != 0;
            LeftReason = (EM_LeftRoom_ScoreReason)(bShowChargeDialog >>1);
        }

		public override string ToString()
		{
            return string.Format("{0}, BShowChargeDialog: {1}, NeedShowRechargeDialog: {2}, LeftReason: {3}", 
                base.ToString(), bShowChargeDialog, NeedShowRechargeDialog, LeftReason);
		}
	};
}
