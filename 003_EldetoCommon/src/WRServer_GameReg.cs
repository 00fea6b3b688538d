/*
 * Game registration request and response. The request keeps each string in a fixed-size byte
 * buffer, filled through UTF-8 properties, and packMsgBody writes the buffers and numbers in one
 * fixed order. The response reads its fields back in its own fixed order through unpackMsgBody,
 * and the properties decode the buffers to strings. The _SIZE totals match the field widths when a
 * bool takes one byte.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    #region Data(IncludeData)
    public class WRServer_NewGameReg_Req : BasePacker
    {
        /// <summary>
        /// Declared without new, so it hides BasePacker._SIZE; 607 = 3*33 + 1 + 1 + 4 + 4 + 65 + 50
        /// + 33 + 33 + 4 + 33 + 128 + 128 + 6*4, counting bSex as one byte.
        /// </summary>
        public const int _SIZE = 607;

        /// <summary>
        /// The 50 bytes include the terminating zero, leaving at most 49 bytes of text.
        /// </summary>
        private const int TG_LEN = 50;				//推广ID字节长度(含\0)
        private const int MAC_LEN = 65;				//网卡号长度	(含\0)
        private const int EM_STR_NUM = 128;	        //增加的字符长度 
        //需要发送的属性
        private byte[] strLoginName = new byte[33];//登陆名
        private byte[] strNickName = new byte[33];//昵称
        private byte[] strPassword = new byte[33];//密码
        public byte iLogo;		//头像ID
        public bool bSex;			//性别
        public uint flag;		//主机端广告ID
        public uint sortId;		//地区Id
        private byte[] strMachineNumber = new byte[MAC_LEN];//网卡号
        private byte[] strTgId = new byte[TG_LEN];			//推广ID
        private byte[] strEmailAddr = new byte[33];			//邮箱地址 
        private byte[] strKey = new byte[33];				//账号关联
        public int gameId;			      //游戏ID  
        private byte[] strVer = new byte[33];   //当前版本号
        private byte[] strStrEx0 = new byte[EM_STR_NUM];    //ID扩展字段 
        private byte[] strStrEx1 = new byte[EM_STR_NUM];    //ID扩展字段 
        public int userData0;           //用户数据0
        public int userData1;           //用户数据1
        public int userData2;           //用户数据2
        public int userData3;           //用户数据3
        public int userData4;           //用户数据4
        public int userData5;           //用户数据5

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gameId"></param>
        /// <param name="tgId"></param>
        /// <param name="ver"></param>
        /// <param name="loginName"></param>
        /// <param name="nickName"></param>
        /// <param name="password"></param>
        /// <param name="machineNumber"></param>
        /// <param name="logo"></param>
        /// <param name="sex"></param>
        /// <param name="flag"></param>
        /// <param name="sortId"></param>
        /// <param name="eMailAddr"></param>
        /// <param name="key"></param>
        /// <param name="strEx0"></param>
        /// <param name="strEx1"></param>
        public WRServer_NewGameReg_Req(int gameId, string tgId, string ver,
                                  string loginName, string nickName, string password, string machineNumber,
         byte logo, bool sex, uint flag, uint sortId,
                                  string eMailAddr = "", string key = "", string strEx0 = "", string strEx1 = "",
                                  int userData0 = 0, int userData1 = 0, int userData2 = 0,
                                                            int userData3 = 0, int userData4 = 0, int userData5 = 0)
        {
            // Each string setter copies into its preallocated buffer, so an over-long argument
            // makes the constructor throw partway through.
            LoginName = loginName;
            NickName = nickName;
            Password = password;
            this.iLogo = logo;
            this.bSex = sex;
            this.flag = flag;
            this.sortId = sortId;
            MachineNumber = machineNumber;
            TgId = tgId;
            EmailAddr = eMailAddr;
            Key = key;
            this.gameId = gameId;
            Ver = ver;
            StrEx0 = strEx0;
            StrEx1 = strEx1;

            // The six user-data ints are sent as given and default to 0.
            this.userData0 = userData0;
            this.userData1 = userData1;
            this.userData2 = userData2;
            this.userData3 = userData3;
            this.userData4 = userData4;
            this.userData5 = userData5;
        }
        protected override void packMsgBody()
        {
            // This order is the wire order; moving a line shifts every later field on the wire.
            packField(strLoginName);	//登陆名
            packField(strNickName);	//昵称
            packField(strPassword);	//密码
            packField(iLogo);		//头像ID
            // One byte of the 607 total, under that count.
            packField(bSex);			//性别
            packField(flag);		//主机端广告ID
            packField(sortId);
            packField(strMachineNumber);	//网卡号
            packField(strTgId);				//推广ID
            packField(strEmailAddr);
            packField(strKey);
            packField(gameId);
            packField(strVer);				//当前版本号
            packField(strStrEx0);	//ID扩展字段 
            packField(strStrEx1);
            packField(userData0);           //用户数据0 
            packField(userData1);           //用户数据1 
            packField(userData2);           //用户数据2 
            packField(userData3);           //用户数据3 
            packField(userData4);           //用户数据4 
            packField(userData5);           //用户数据5
        }

        /// <summary>
        /// 得到登陆名
        /// </summary>
        public string LoginName
        {
            get { return Utils.Utf8BytesToUtf8String(strLoginName); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strLoginName, 0); }
        }
        /// <summary>
        /// 得到昵称
        /// </summary>
        public string NickName
        {
            get { return Utils.Utf8BytesToUtf8String(strNickName); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strNickName, 0); }
        }
        /// <summary>
        /// 得到密码
        /// </summary>
        public string Password
        {
            get { return Utils.Utf8BytesToUtf8String(strPassword); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strPassword, 0); }
        }
        /// <summary>
        /// 得到网卡号
        /// </summary>
        public string MachineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(strMachineNumber); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strMachineNumber, 0); }
        }
        /// <summary>
        /// 得到推广ID
        /// </summary>
        public string TgId
        {
            get { return Utils.Utf8BytesToUtf8String(strTgId); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strTgId, 0); }
        }
        /// <summary>
        /// 得到邮箱地址
        /// </summary>
        public string EmailAddr
        {
            get { return Utils.Utf8BytesToUtf8String(strEmailAddr); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strEmailAddr, 0); }
        }
        /// <summary>
        /// 得到账户密钥
        /// </summary>
        public string Key
        {
            get { return Utils.Utf8BytesToUtf8String(strKey); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strKey, 0); }
        }
        /// <summary>
        /// 得到版本号
        /// </summary>
        public string Ver
        {
            get { return Utils.Utf8BytesToUtf8String(strVer); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strVer, 0); }
        }

        /// <summary>
        /// 得到扩展字段0
        /// </summary>
        public string StrEx0
        {
            get { return Utils.Utf8BytesToUtf8String(strStrEx0); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strStrEx0, 0); }
        }

        /// <summary>
        /// 得到扩展字段1
        /// </summary>
        public string StrEx1
        {
            get { return Utils.Utf8BytesToUtf8String(strStrEx1); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strStrEx1, 0); }
        }

        public override string ToString()
        {
            return string.Format("{0}: LoginName={1}, NickName={2}, Password={3}, iLogo={4}, bSex={5}, flag={6}, "
                + "sortId={7}, MachineNumber={8}, TgId={9}, EmailAddr={10}, Key={11}, gameId={12}, Ver={13}, "
                + "StrEx0={14}, StrEx1={15}, userData0={16}, userData1={17}, userData2={18}, userData3={19}"
                + ", userData4={20}, userData5={21}",
                base.ToString(), LoginName, NickName, "******", iLogo, bSex, flag,
                sortId, MachineNumber, TgId, EmailAddr, Key, gameId, Ver,
                StrEx0, StrEx1, userData0, userData1, userData2, userData3, userData4, userData5);
        }
    }

    public class WRServer_NewGameReg_Resp : BasePacker
    {
        /// <summary>
        /// 4 + 128 + 1 + 4 + 33 + 33 + 128 + 256 + 4*4 = 603, counting sex as one byte.
        /// </summary>
        public const int _SIZE = 603;

        public enum _RES
        {
            /// <summary>
            /// Implicit values: Success 0, Fail 1, FailMaxIP 2.
            /// </summary>
            Success,            //注册成功
            Fail,               //注册失败
            FailMaxIP,          //当天IP注册已达最大
        }

        private const int EM_STR_NUM = 128;

        public int res;
        public byte[] strFailInfo = new byte[EM_STR_NUM];		//错误信息
        public bool sex;		//性别
        public uint reqUser;							//新用户ID

        private byte[] strLoginName = new byte[33];		//登陆名
        private byte[] strNickName = new byte[33];		//昵称
        private byte[] strStrEx0 = new byte[EM_STR_NUM];                //ID扩展字段 
        /// <summary>
        /// Twice the request's extension width: 256 bytes.
        /// </summary>
        private byte[] strStrEx1 = new byte[EM_STR_NUM * 2];            //ID扩展字段 

        public int userData0;
        public int userData1;
        public int userData2;
        public int userData3;

        protected override void unpackMsgBody()
        {
            // The read order must match the server's layout exactly; each unpackField advances the
            // shared cursor.
            unpackField(ref res);							//状态
            unpackField(strFailInfo);	//错误信息
            unpackField(ref sex);		//性别
            unpackField(ref reqUser);				//用户ID	
            unpackField(strLoginName);//登陆名
            unpackField(strNickName);//昵称
            unpackField(strStrEx0);	//ID扩展字段 
            unpackField(strStrEx1);
            unpackField(ref userData0);         //用户数据0
            unpackField(ref userData1);         //用户数据1
            unpackField(ref userData2);         //用户数据2
            unpackField(ref userData3);         //用户数据3
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string FailInfo
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strFailInfo);
            }
        }

        public string LoginName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strLoginName);
            }
        }

        public string NickName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strNickName);
            }
        }

        public string StrEx0
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strStrEx0);
            }
        }

        public string StrEx1
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strStrEx1);
            }
        }

        /// <summary>
        /// 是否成功注册
        /// </summary>
        public bool Success
        {
            get
            {
                // Only res 0 counts as success.
                return Result == _RES.Success;
            }
        }

        /// <summary>
        /// 操作代码
        /// </summary>
        public _RES Result
        {
            get
            {
                // Unlisted codes cast and print as numbers.
                return (_RES)res;
            }
        }


        public override string ToString()
        {
            return string.Format("{0}: res={1}({2}), FailInfo={3}, sex={4}, reqUser={5}, "
                + "LoginName={6}, NickName={7}, StrEx0={8}, StrEx1={9}, userData0={10}"
                + ", userData1={11}, userData2={12}, userData3={13}",
                base.ToString(), res, Result, FailInfo, sex, reqUser,
                LoginName, NickName, StrEx0, StrEx1, userData0, userData1,
                userData2, userData3);
        }
    }
    #endregion //Data(IncludeData)
}
