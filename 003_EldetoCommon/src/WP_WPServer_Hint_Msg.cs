/*
 * Reads server hint messages and builds the confirmation sent back. The plain hint is a 256-byte
 * UTF-8 text. The extended hint reads a flag word, string and style IDs, two parameter bytes and a
 * 999-byte GBK text. SetHintStr then derives HintString, HintStringAfterSplit and DeltaMoney once,
 * so those three are valid only after unpacking. The confirmation carries the flag, IDs and
 * parameters with a result code and a variable-length reply string.
 */
using System;
using System.Linq;

namespace Eldeto.Common
{
    /// <summary>
    /// 强迫退出的提示
    /// </summary>
	public class WP_WPServer_Hint_Msg : BasePacker
	{
		public const int _SIZE	= 256;

		//提示信息,UTF-8编码
		private byte[]	hintStr = new byte[256];

		protected override void unpackMsgBody()
		{
			base.unpackField(hintStr);
		}
		public string HintString
		{
			get
			{
				return Utils.Utf8BytesToUtf8String(hintStr);
			}
		}

		public override string ToString()
		{
			return string.Format("{0}: {1}", base.ToString(), HintString);
		}
	}	// WP_WPServer_Hint_Msg

	// 包名: HX
	public class WP_WPServer_Hint_Msg_Ex : BasePacker
    {
        /// <summary>
        /// 2 + 1 + 1 + 1 + 1 + 999 = 1005 bytes.
        /// </summary>
        public const int _SIZE = 1005;

        //提示信息,GBK编码
        private byte[] hintStr = new byte[999];
        public ushort flag;
        public byte strid; // EM_HTEX_STRID
        public byte styleid; // EM_HTEX_STYLEID
        public byte param1;//低位在右，高位在左，8位支持256个。在EM_HTEX_STYLEID中表示锁定房间号。
        public byte param2;

        /// <summary>
        /// A bit test against HTEX_OP_CUT. WillGameServeCut combines it with the room-closing
        /// string ID.
        /// </summary>
        public bool isCutReason // Whether a reason caused cut.
        {
            get { return ((ushort)EM_HTEX_OP.HTEX_OP_CUT & flag) != 0; }
        }

        public string HintString { get; private set; }
        public string HintStringAfterSplit { get; private set; }
        public EM_HTEX_STRID StrId
        {
            get { return (EM_HTEX_STRID)strid; }
        }
        public EM_HTEX_STYLEID StyleId
        {
            get { return (EM_HTEX_STYLEID)styleid; }
        }

        /// <summary>
        /// 是否被服务器踢出房间
        /// </summary>
        public bool WasKickedFromRoom
        {
            get
            {
                return (flag & (ushort)EM_HTEX_OP.HTEX_OP_KICK_OUT_FROMROOM) != 0;
            }
        }

        /// <summary>
        /// 是否是重登陆返回的提示信息
        /// </summary>
        public bool WasReloginHintMsg
        {
            get
            {
                // Here and below, the check is "> 0" rather than "!= 0". The AND of two ushorts is
                // never negative, so both forms agree.
                return (flag & (ushort)EM_HTEX_OP.HTEX_OP_RELOAD_HINTMSG) > 0;
            }
        }

        /// <summary>
        /// 被GM踢出
        /// </summary>
        public bool WasKickedOutByGM
        {
            get
            {
                return (flag & (ushort)EM_HTEX_OP.HTEX_OP_KCIK_OUT_BY_GM) > 0;
            }
        }
        public bool IsViewCustom
        {
            get
            {
                return (flag & (ushort)EM_HTEX_OP.HTEX_OP_CUSTOM_VIEW) > 0;
            }
        }

        /// <summary>
        /// Needs both the custom-view bit in flag and the judge-money style. SetHintStr uses it to
        /// decide whether to pull a money amount out of the text.
        /// </summary>
        public bool IsJudgeMoneyHint
        {
            get
            {
                return ((ushort)EM_HTEX_OP.HTEX_OP_CUSTOM_VIEW & flag) != 0
                        && EM_HTEX_STYLEID.HTEX_STYLE_JUDGE_MONEY == StyleId;
            }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref flag);
            unpackField(ref strid);
            unpackField(ref styleid);
            unpackField(ref param1);
            unpackField(ref param2);
            unpackField(hintStr);

            // Must run after flag, strid, styleid and hintStr are read, because it uses all of
            // them.
            SetHintStr();
        }

        private void SetHintStr()
        {
            // This is equality, not a bit test: the text is appended only when flag equals
            // HTEX_OP_CUSTOM exactly, with no other bit set, and the count it shows is strid.
            if ((ushort)EM_HTEX_OP.HTEX_OP_CUSTOM == flag) // 供运营用的，点击异地登陆出现提示窗口，窗口上的按钮用strid,styleId。
            {
                HintString = Utils.GBKBytesToUtf8String(hintStr) + " 对你使用了共" + strid + "个禁言令。今天不能说话了。";
                
            }
            else
            {
                HintString = Utils.GBKBytesToUtf8String(hintStr);
            }
            // Defaults to the full text, so it is set even when the money branch below does not
            // run.
            HintStringAfterSplit = HintString;

            if (IsJudgeMoneyHint 
                && StrId == EM_HTEX_STRID.HTEX_STRID_RECHARGE 
                && HintString.Contains('$')) // 提示框中显示破产补助的金币数量。
            {
                // For example, "Bonus $500" splits into "Bonus " and "500". The last '$' is at
                // index 6, so HintStringAfterSplit becomes "Bonus " and DeltaMoney becomes 500.
                var segments = HintString.Split('$');
                var indexOfRechargeMoney = HintString.LastIndexOf('$');
                // A '$' at index 0 leaves HintStringAfterSplit as the whole text, but the amount
                // after it is still parsed.
                if(indexOfRechargeMoney > 0) // 去除数量
                {
                    HintStringAfterSplit = HintString.Substring(0, indexOfRechargeMoney);
                }

                // 提取服务器返回的补助金额
                int resultMoney;
                // Only the text after the last '$' is parsed; a non-numeric tail makes TryParse
                // yield 0.
                int.TryParse(segments[segments.Length - 1], out resultMoney);

                // Assigned only in this branch. Otherwise DeltaMoney keeps its earlier value, 0 on
                // a new instance.
                DeltaMoney = resultMoney;
            }
        }
        /// <summary>
        /// Reports the raw flag as a decimal string.
        /// </summary>
        public override string GetBuryingPointResult()
        {
            return flag.ToString();
        }

        public int LockRoomServerId
        {
            get
            {
                // Returns 0 unless the string ID marks a lock-in-room hint.
                if (!IsLockInRoom) { return 0; }
                // param1 is the high byte, so param1 1 and param2 44 give 256 + 44 = 300. The
                // largest result, 255 * 256 + 255 = 65535, still fits a ushort, so the conversion
                // cannot overflow.
                return Convert.ToUInt16((param1 << 8) + param2);
            }
        }

        public Int32 DeltaMoney { get; private set; }

        public bool IsLoginReplace
        {
            get
            {
                return StrId == EM_HTEX_STRID.HTEX_STRID_LOGIN_REPLACE;
            }
        }

        public bool IsLockInRoom
        {
            get
            {
                return StrId == EM_HTEX_STRID.HTEX_STRID_IN_SERVERID;
            }
        }

        public bool IsPreventAddicHint
        {
            get
            {
                return StrId == EM_HTEX_STRID.HTEX_STRID_PREVENT_ADDICT;
            }
        }

        public bool WillGameServeCut
        {
            get
            {
                return isCutReason &&
                       (StrId == EM_HTEX_STRID.HTEX_STRID_ROOM_CLOSING);
            }
        }

		public override string ToString()
        {
            return string.Format(
                "{0}: flag={1}({2}), strid={3}({4}), StyleId={5}({6}),param1={7},param2={8},LockRoomServerId={9},DeltaMoney={10},{11},HintStringAfterSplit= {12}",
                base.ToString(),
                flag,
                (EM_HTEX_OP)flag,
                strid,
                StrId,
                styleid,
                StyleId,
                param1,
                param2,
                LockRoomServerId,
                DeltaMoney,
                HintString,
                HintStringAfterSplit);
        }
	}	// WP_WPServer_Hint_Msg_Ex

    /// <summary>
    /// Built by its constructor and packed as fixed fields followed by retStr, so the body length
    /// depends on the reply string's encoded size.
    /// </summary>
    public class WP_WPServer_Hint_Msg_Ex_Confirm : BasePacker
    {
        public ushort flag;
        public byte strid; // EM_HTEX_STRID
        public byte styleid; // EM_HTEX_STYLEID
        public byte param1=0;//低位在右，高位在左，8位支持256个。
        public byte param2=0;
        public int ret;
        public int reserved1 = 0;
        public int reserved2 = 0;
        public int reserved3 = 0;
        private byte[] retStr;

        public string RetString
        {
            get
            {
                return Utils.GBKBytesToUtf8String(retStr);
            }
            set
            {
                int outLen;
                retStr = Utils.Utf8StringToGBKBytes(value, 256, out outLen);//实际长度,不定值
                // 22 is the fixed part, 2 + 4 * 1 + 4 * 4. A reply string that encodes to 10 bytes
                // gives _SIZE 32. Only retStr.Length counts here; outLen is only logged.
                _SIZE = 22 + retStr.Length;
                Debugger.LogTime("WP_WPServer_Hint_Msg_Ex_Confirm, _SIZE IS :{0},realLen = {1}, byte[] lenth={2}",_SIZE, outLen, retStr.Length);
            }
        }

        public EM_HTEX_STRID StrId
        {
            get { return (EM_HTEX_STRID)strid; }
        }
        public EM_HTEX_STYLEID StyleId
        {
            get { return (EM_HTEX_STYLEID)styleid; }
        }

        public WP_WPServer_Hint_Msg_Ex_Confirm(ushort flag, byte strid, byte styleid, byte param1, byte param2,
            int ret = (int)EM_HTEX_RET.HTEX_RET_CONFIRM, 
            int reserved1 = 0, int reserved2 = 0, int reserved3 = 0, string resStr = "")
        {
            this.flag = flag;
            this.strid = strid;
            this.styleid = styleid;
            this.param1 = param1;
            this.param2 = param2;
            this.ret = ret;
            this.reserved1 = reserved1;
            this.reserved2 = reserved2;
            this.reserved3 = reserved3;
            // Set last because the RetString setter recomputes _SIZE. The _SIZE field initializer
            // has already run before the constructor body, so this overwrites its starting 278.
            this.RetString = resStr;
        }

		public override string ToString()
        {
            return string.Format("{0}: flag={1}({2}), strid={3}({4}),styleid={5}({6}),ret={7},{8}", 
                base.ToString(), 
                flag, 
                (EM_HTEX_OP)flag, 
                strid, 
                StrId, 
                styleid, 
                StyleId, 
                ret, 
                RetString);
        }

        /// <summary>
        /// 包体数据的长度
        /// </summary>
        public int _SIZE = 2 + 1 + 1 + 1 + 1 + 4 + 4 + 4 + 4 + 256;

        /// <summary>
        /// retStr goes last because its length varies; the fixed fields before it total 22 bytes.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(flag);
            packField(strid);
            packField(styleid);
            packField(param1);
            packField(param2);
            packField(ret);
            packField(reserved1);
            packField(reserved2);
            packField(reserved3);
            packField(retStr);
        }
    }
}
