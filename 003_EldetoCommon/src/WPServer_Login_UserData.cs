/*
 * Decodes a user record of ids, a packed sex/type byte, money, a 49-byte UTF-8 nickname,
 * experience, bank, VIP and flag fields, read field by field in declared order. Properties decode
 * the packed bits and the nickname bytes, and IsNotRealName tests one bit of dwFlag.
 */
using System;

namespace Eldeto.Common
{
    public class WPServer_Login_UserData : BasePacker
    {
        /// <summary>
        /// Each term lines up with one read in unpackMsgBody, in the same order, with bRichUser
        /// counted as one byte; the terms add up to 196.
        /// </summary>
        new public const int _SIZE = 4 + 4 + 4 + 1 + 1 + 2 + 4 + 2 + 1 + 49 + 4 + 4 + 4 + 4 + 4 + 4 + 16 + 16 + 4 + 8 + 4 + 1 + 1 + 1 + 1 + 4 + 8 + 4 + 4 + 1 + 1 + 1 + 1 + 4 + 4 + 1 + 1 + 2 + 4 + 4 + 4;//196

        public uint _userID;
        public uint userID { get { return _userID; } }

        public uint serverID;

        private uint dynamic_userID;

        byte _bf_Sex_Type;
        /// <summary>
        /// Low bit of the packed byte, e.g. 0x0B gives bSex 1. The setter keeps the other seven
        /// bits and stores only value &amp; 1.
        /// </summary>
        public byte bSex { get { return (byte)(_bf_Sex_Type & 0x01); } set { _bf_Sex_Type = (byte)((_bf_Sex_Type & 0xfe) | (value & 0x01)); } }
        /// <summary>
        /// Upper seven bits, e.g. 0x0B gives bType 5. The setter shifts left one and masks, so only
        /// the low seven bits of value survive; e.g. 200 stores as 72.
        /// </summary>
        public byte bType { get { return (byte)((_bf_Sex_Type >> 1) & 0x7f); } set { _bf_Sex_Type = (byte)((_bf_Sex_Type & 0x01) | ((value << 1) & 0xfe)); } }

        public byte userLogo;

        public ushort wLoginType;

        public int eMoney;
        public ushort wSort;
        public byte bIsBindMac;
        public byte[] strNickName = new byte[49];
        public string NickName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strNickName);
            }
            set
            {
                // Copies the encoded bytes from index 0 and adds no terminator; more than 49 bytes
                // makes CopyTo throw ArgumentException.
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(strNickName, 0);
            }
        }

        public int lTotalTime;

        public uint dwBeginExperience;
        public uint dwThisExperience;
        public uint dwCurrExperience;
        public uint dwDegreeID;

        public int iCharms;

        public byte[] bySerialNumberJY = new byte[16];
        public byte[] byBFSessionID = new byte[16];//跨服大厅需要	
        public int iReliveTime;

        public long eBankMoney;
        public int eBankGold;
        public byte IsAutoSaveBank;
        public byte IsAutoSaveWallet;

        public byte bNewVIP;
        public byte bNewVIPActive;
        public int iNewVIPPoint;
        public double dbNewVIPExpireTime;

        public int iGoldIngots;
        public int iSumDayPlayTime;
        public byte bIsBindMobile;
        public byte bIsProtectPwd;
        public byte bApexEnabled;
        public byte bBeautifulUid;

        public int iMsgNum;

        public uint dwFlag;
        public bool bRichUser;
        public byte byReserved1;
        public ushort wThirdLoginType;
        public uint dwReserved2;
        public uint dwCoupon;
        public uint dwAvatarFrameId;

        public override string ToString()
        {
            // Prints dynamic_userID under the label userId, which differs from the userID property
            // backed by _userID.
            return string.Format("{0}: _userId={1}, serverId={2}, userId={3}, userLogo={4}, wLoginType={5}, NickName={6}, bRichUser={7},wThirdLoginType={8},dwCoupon={9},bBeautifulUid={10}，dwAvatarFrameId={11}", base.ToString(), _userID, serverID, dynamic_userID, userLogo, wLoginType, NickName, bRichUser, wThirdLoginType, dwCoupon, bBeautifulUid, dwAvatarFrameId);
        }
        public bool IsNotRealName()
        {
            // Tests bit 1 (value 2) of dwFlag, e.g. dwFlag 3 returns true and dwFlag 1 returns
            // false.
            return (dwFlag & 2u) != 0;
        }

        /// <summary>
        /// Reads run in declared field order and add up to _SIZE; a new field must go here at its
        /// wire position and into the _SIZE sum.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref _userID);

            unpackField(ref serverID);
            unpackField(ref dynamic_userID);

            // One byte carries both bSex and bType.
            unpackField(ref _bf_Sex_Type);

            unpackField(ref userLogo);
            unpackField(ref wLoginType);
            unpackField(ref eMoney);
            unpackField(ref wSort);
            unpackField(ref bIsBindMac);
            unpackField(strNickName);



            unpackField(ref lTotalTime);
            //经验属性
            unpackField(ref dwBeginExperience);	//首次登录时的经验
            unpackField(ref dwThisExperience);		//本次游戏经验增加值
            unpackField(ref dwCurrExperience);		//用户当前经验／每次游戏增加的经验
            unpackField(ref dwDegreeID);			//奖励等级

            unpackField(ref iCharms);

            unpackField(bySerialNumberJY);
            unpackField(byBFSessionID);		//跨服大厅需要
            unpackField(ref iReliveTime);

            //金币部分
            unpackField(ref eBankMoney);
            unpackField(ref eBankGold);
            unpackField(ref IsAutoSaveBank);
            unpackField(ref IsAutoSaveWallet);
            //VIP
            unpackField(ref bNewVIP);
            unpackField(ref bNewVIPActive);
            unpackField(ref iNewVIPPoint);
            unpackField(ref dbNewVIPExpireTime);
            // 元宝
            unpackField(ref iGoldIngots);
            unpackField(ref iSumDayPlayTime);
            unpackField(ref bIsBindMobile);
            //是否使用了手机令牌
            unpackField(ref bIsProtectPwd);
            unpackField(ref bApexEnabled);
            unpackField(ref bBeautifulUid);

            unpackField(ref iMsgNum);

            unpackField(ref dwFlag);
            unpackField(ref bRichUser);
            unpackField(ref byReserved1);
            unpackField(ref wThirdLoginType);
            unpackField(ref dwReserved2);
            unpackField(ref dwCoupon);
            unpackField(ref dwAvatarFrameId);
        }
    }
}
