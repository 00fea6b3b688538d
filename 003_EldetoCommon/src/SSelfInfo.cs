/*
 * Mutable record of the logged-in user's own profile, money, experience, bank and binding flags,
 * read through HallLogic.m_selfinfo by HallLogic's Self* properties. Most members are public
 * fields with defaults. dwServerID is not stored but read from HallModule.Singleton.GameSvrId on
 * each access, and IsNotRealName is a view over one bit of dwMsFlag.
 */
using Guid_Hallgeneral;
using UnityEngine;
using Eldeto.Common;

namespace Eldeto.Common
{
    public class SSelfInfo
    {
        #region 需要继续的属性
        public byte[] bySerialNumberJY = new byte[16];//硬件序列号，设备唯一id
        public byte[] byBFSessionID = new byte[16];
        public const int _PSW_LEN = 17;
        /// <summary>
        /// The buffer is fixed at _PSW_LEN (17) characters.
        /// </summary>
        public char[] gamePSW = new char[_PSW_LEN];
        public uint dwUserID;
        /// <summary>
        /// Computed on every read, so it follows HallModule's current game server id rather than a
        /// value captured at login.
        /// </summary>
        public uint dwServerID
        {
            get { return HallModule.Singleton.GameSvrId; }
        }
        public byte byUserLogo;
        public byte byState;
        public byte byUserType;
        private string mNickname;
        public bool IsRicherUser = false;
        public long MatchCoin = 0;
        public long Gold = 0;
        public long Jetton = 0;
        public long GoldBankDeposit = 0;
        public long JettonBankDeposit = 0;
        public long iMoney;
        public int iScores;
        public byte bySex;
        public ushort wSort;
        public uint dwBeginExperience;
        public uint dwThisExperience;
        public uint dwCurrExperience;
        public uint dwDegreeID;
        public byte bCut;
        byte byteType;
        public uint dwDynamicUserID;
        public ushort wLoginType;
        public uint lTotalTime;
        public int iCharms;
        public uint lTotal;
        public uint lWin;
        public uint lLose;
        public byte bRunAway;
        public byte bLimitIP;
        public uint lMinScore;
        public ushort wDifScore;
        public byte bHasBankPsw = 0;
        public byte bMaxCut = 0;
        public ushort wMinNetSpeed = 0;
        public byte bMaxRunAway = 0;
        public bool bUpdateGamePSW = false;
        public byte bLimitIP_3 = 0;
        public bool bAllowInvite;
        public bool bAllowPrivateChat;
        public long iBankMoney = 0;
        public int mHonor;
        public int mDaShiFen;
        public int iReliveTime;
        public long eBankMoney = 0;
        public int eBankGold = 0;
        public byte IsAutoSaveBank = 0;
        public byte IsAutoSaveWallet = 0;
        public byte bNewVIP = 0;
        public byte bNewVIPActive = 0;
        public int iNewVIPPoint = 0;
        public int iNewVIPLevel = 0;
        public double dbNewVIPExpireTime = 0;
        public int iGoldIngots = 0;//银川(礼卷)
        public int iSumDayPlayTime = 0;
        public bool IsBindMac = false;
        public bool IsBindMobile = false;
        public bool IsProtectPwd = false;
        public bool ApexEnabled = false;
        public bool BeautifulUid = false;

        public int iMsgNum = 0;//个人消息的数量
        public uint dwMsFlag = 0;
        /// <summary>
        /// Reads and writes only bit 0x2, keeping the other bits. For example, dwMsFlag 0x5 becomes
        /// 0x7 when set true and returns to 0x5 when set false.
        /// </summary>
        public bool IsNotRealName
        {
            get
            {
                return (dwMsFlag & 0x2u) != 0;
            }
            set
            {
                if (value)
                {
                    dwMsFlag = (dwMsFlag | 0x2u);
                }
                else
                {
                    dwMsFlag = (dwMsFlag & ~0x2u);
                }
            }
        }
        public bool IsBindWechat = false;
        public int AvatarFrameId = 0;
        public string ThirdAvatarUrl;
        #endregion
        public string Nickname { get { return mNickname; } set { mNickname = value; } }
        public int Coupon { get; internal set; }
        /// <summary>
        /// Backed by the private byteType, which is separate from the public byUserType field.
        /// HallLogic.NewVIPGrade reads only its low 4 bits.
        /// </summary>
        public byte byType { get { return byteType; } set { byteType = value; } }
    }
}
