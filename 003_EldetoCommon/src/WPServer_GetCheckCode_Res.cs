/*
 * Reads the reply to a verification-code request: a 4-byte iRes and a 512-byte message buffer, 516
 * bytes in all. Success is true only when iRes is 0, so any other value, not just -1, counts as
 * failure. FailInfo decodes the buffer on each read.
 */
using System;
using System.Collections.Generic;


namespace Eldeto.Common
{
    /// <summary>
    /// 重设密码第一步：发送验证码，国际通用字符集UTF-8
    /// </summary>
    public class WPServer_GetCheckCode_Res : BasePacker
    {
        public const int _SIZE = sizeof(int) + (int)_RES.CC_STR_NUM * sizeof(byte);
        /// <summary>
        /// CC_STR_NUM shares this enum with the result codes, but it serves only as the buffer
        /// length used in _SIZE.
        /// </summary>
        public enum _RES
        {
            CC_STR_NUM = 512,

            eFail = -1,            // 失败
            eSuccess = 0,               // 成功
        }

        public int iRes;				    // 返回结果
        private byte[] strFailInfo = new byte[512];			// 失败信息，UTF-8无BOM,null结尾

        public WPServer_GetCheckCode_Res()
        { 
        }

        /// <summary>
        /// On success, iRes is 0 and the buffer gets a fixed success text. Otherwise iRes is -1 and
        /// the buffer gets failInfo, which must fit in 512 bytes.
        /// </summary>
        public WPServer_GetCheckCode_Res(string failInfo, bool success = false)
        {
            iRes = success ? 0 : -1;
            Utils.Utf8StringToUtf8Bytes(success ? "获取验证码成功" : failInfo).CopyTo(strFailInfo, 0);
        }


        protected override void unpackMsgBody()
        {
            base.unpackField(ref iRes);
            base.unpackField(strFailInfo);
        }

        public bool Success
        {
            get
            {
                return iRes == (int)_RES.eSuccess;
            }
        }

        public string FailInfo
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strFailInfo);
            }
        }
    }
}
