/*
 * Reads the second password-reset reply, in which one 512-byte buffer holds either the new
 * password or the failure text. Success (iRes equal to 0) decides which accessor returns the
 * decoded buffer. On success that is Password; otherwise it is FailInfo, and the other accessor
 * returns an empty string. For example, iRes -1 gives an empty Password and FailInfo as the
 * decoded message.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 重设密码第二步：申请新密码，国际通用字符集UTF-8
    /// 成功则返回新密码，失败则返回错误提示信息
    /// </summary>
    public class WPServer_GetNewPassword_Res : BasePacker
    {
        public const int _SIZE = sizeof(int) + (int)_RES.CC_STR_NUM * sizeof(byte);
        /// <summary>
        /// Private here, unlike the same enum in the check-code reply, so callers can test the
        /// result only through Success.
        /// </summary>
        private enum _RES
        {
            CC_STR_NUM = 512,

            eFail = -1,            // 失败
            eSuccess = 0,               // 成功
        }

        public int iRes;				            // 返回结果
        private byte[] strInfo = new byte[512];			// 失败信息或新密码，UTF-8无BOM,null结尾

        public WPServer_GetNewPassword_Res()
        { 
        }

        /// <summary>
        /// On success, iRes is 0 with a fixed text. Otherwise iRes is -1 with failInfo, which must
        /// fit in the 512-byte buffer.
        /// </summary>
        public WPServer_GetNewPassword_Res(string failInfo, bool success = false)
        {
            iRes = success ? 0 : -1;
            Utils.Utf8StringToUtf8Bytes(success ? "获取新密码成功" : failInfo).CopyTo(strInfo, 0);
        }


        protected override void unpackMsgBody()
        {
            base.unpackField(ref iRes);
            base.unpackField(strInfo);
        }

        /// <summary>
        /// Decodes on every access. It is private, so the shared buffer is reached only through
        /// FailInfo or Password.
        /// </summary>
        private string Info
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strInfo);
            }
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
                if (Success)
                {
                    return "";
                }
                return Info;
            }
        }

        public string Password
        {
            get
            {
                if (Success == false)
                {
                    return "";
                }
                return Info;
            }
        }
    }
}
