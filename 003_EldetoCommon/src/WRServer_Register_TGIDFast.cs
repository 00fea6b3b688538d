/*
 * Quick registration by promotion id. The request holds four fixed buffers of 50, 33, 20 and 9
 * bytes, 112 in all; ToBytes lays them end to end, and packMsgBody packs them in the same order.
 * The response can be decoded in two ways: its byte[] constructor walks the bytes with the
 * little-endian helpers, and unpackMsgBody reads the same fields through the base unpacker.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// OK
/// </summary>
namespace Eldeto.Common
{
    public class WRServer_Register_TGIDFast : BasePacker
    {
        /// <summary>
        /// 50 + 33 + 20 + 9 = 112 bytes.
        /// </summary>
        public new const int _SIZE = 50 + 33 + 20 + 9;

        byte[] strTGID = new byte[50];	//推广ID 
        byte[] strPassword = new byte[33];			//密码 
        byte[] strIDNumber = new byte[20];				//身份证 
        byte[] strRealName = new byte[9];			//真实姓名

        /// <summary>
        /// TGID is set before Password; either setter throws if its UTF-8 text exceeds its buffer.
        /// </summary>
        public WRServer_Register_TGIDFast(string psw, string tgId)
        {
            TGID = tgId;
            Password = psw;
        }

        public WRServer_Register_TGIDFast(byte[] data)
            : this("psw?", "tgid?")
        {

        }

        public WRServer_Register_TGIDFast()
        {
        }

        public override byte[] ToBytes()
        {
            byte[] data = new byte[_SIZE];
            // The offsets 0, 50, 83 and 103 are the running sums of the buffer widths.
            Utils.ArrayCopy(strTGID, data, 50);
            Utils.ArrayCopy(strPassword, 0, data, 50, 33);
            Utils.ArrayCopy(strIDNumber, 0, data, 50 + 33, 20);
            Utils.ArrayCopy(strRealName, 0, data, 50 + 33 + 20, 9);

            return data;
        }

        string Password
        {
            get { return Utils.Utf8BytesToUtf8String(strPassword); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strPassword, 0); }
        }

        string TGID
        {
            get { return Utils.Utf8BytesToUtf8String(strTGID); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strTGID, 0); }
        }

        protected override void packMsgBody()
        {
            packField(strTGID);
            packField(strPassword);
            packField(strIDNumber);
            packField(strRealName);
        }

        public override string ToString()
        {
            // The password is masked and only the promotion id is shown.
            return string.Format("{0}: psw={1}, tgid={2}", base.ToString(), "******", 
                                                            TGID);
        }
    }

    /// <summary> 
    /// OK
    /// 现在的帐号注册(TGID 游客，不可以修改帐号名称)
    /// </summary>
    public class WRServer_Register_TGIDFast_Res : BasePacker
    {
        public enum _RES
        {
            eSuccess = 0,			//注册成功
            eFail,				//注册失败
            eFailMaxIP,			//当天IP注册已达最大
            /// <summary>
            /// Not a result code: it is the 128-byte width of strFailInfo, kept in the enum.
            /// </summary>
            EM_STR_NUM = 128,
        };

        /// <summary>
        /// 4 + 128 + 1 + 4 + 33 + 33 = 203 bytes.
        /// </summary>
        public new const int _SIZE = 4 + (int)_RES.EM_STR_NUM + 1 + 4 + 33 + 33;

        public int iRes;

        byte[] strFailInfo = new byte[(int)_RES.EM_STR_NUM];		//错误信息
        byte bSex;			//性别
        public uint dwUserID;			//新用户ID

        byte[] strLoginName = new byte[33];		//登陆名
        byte[] strNickName = new byte[33];		//昵称

        public string LoginName
        {
            get { return Utils.Utf8BytesToUtf8String(strLoginName); }
        }

        public string NickName
        {
            get { return Utils.Utf8BytesToUtf8String(strNickName); }
        }

        public string FailInfo
        {
            get { return Utils.Utf8BytesToUtf8String(strFailInfo); }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success
        {
            get
            {
                // Any code but 0, including eFailMaxIP, is a failure.
                if (iRes != (int)_RES.eSuccess) return false;//没有注册成功

                return true;
            }
        }

        public bool Sex
        {
            get
            {
                // Any nonzero byte counts as true and prints as Male.
                if (bSex == 0) return false;

                return true;
            }
        }

        public override string ToString()
        {
            return string.Format("WRServer_Register_TGIDFast_Res: {0}({1}), {2}, {3}, {4}, {5}, {6}", iRes, Success, FailInfo,
           Sex ? "Male" : "Female", dwUserID, LoginName, NickName);
        }

        public WRServer_Register_TGIDFast_Res()
        {

        }

        public WRServer_Register_TGIDFast_Res(byte[] data)
        {
            int index = 0;
            // The offsets run 0, 4, 132, 133, 137, 170 and end at 203, so data needs at least 203
            // bytes.
            iRes = unpackInt(data, ref index);
            unpackByteAry(data, strFailInfo, (int)_RES.EM_STR_NUM, ref index);
            bSex = data[index++];
            // The int is cast to uint with its bits unchanged.
            dwUserID = (uint)unpackInt(data, ref index);
            unpackByteAry(data, strLoginName, 33, ref index);
            unpackByteAry(data, strNickName, 33, ref index);
        }

        protected override void unpackMsgBody()
        {
            // Same field order as the byte[] constructor, read through the base unpacker.
            unpackField(ref iRes);
            unpackField(strFailInfo);
            unpackField(ref bSex);
            unpackField(ref dwUserID);
            unpackField(strLoginName);
            unpackField(strNickName);
        }
    }
}
