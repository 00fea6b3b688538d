/*
 * Builds the second password-reset request. It holds two ushorts, wSort fixed at 424 and the
 * promoter ID wTGID, then the mobile number and the check code in 16-byte buffers. That is 36
 * bytes in all, packed in that order.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 重设密码第二步：用户拿到手机验证码，根据密码身份证传给服务器申请重设新密码，国际通用字符集UTF-8
    /// </summary>
     public class WPServer_GetNewPassword : BasePacker
    {
        public const int _SIZE = 2 * 2 + 16 * 2;

        public ushort wSort;				// 消息类型
        public ushort wTGID;				// 推广员ID
        private byte[] strMobile = new byte[16];			// 手机号,UTF-8无BOM,null结尾，直接拷贝传输
        private byte[] strCheckCode = new byte[16];		// 验证码,UTF-8无BOM,null结尾，直接拷贝传输

        /// <summary>
        /// 推广员ID
        /// </summary>
        /// <param name="tgID">推广员ID,暂时填写为游戏ID,188M为424</param>
        public WPServer_GetNewPassword(string mobile, string checkCode, ushort tgID = 424)
        {
            wSort = 424;
            wTGID = tgID;
            Mobile = mobile;
            CheckCode = checkCode;
        }

        /// <summary>
        /// The field order must match _SIZE and the receiver's layout, since reordering changes the
        /// bytes sent.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(wSort);
            packField(wTGID);
            packField(strMobile);
            packField(strCheckCode);
        }

        public string Mobile
        {
            set
            {
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(strMobile, 0);
            }
        }

        public string CheckCode
        {
            set
            {
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(strCheckCode, 0);
            }
        }
    }
}
