/*
 * Builds the request that asks for a verification code: a 2-byte wSort, fixed at 424 by the
 * constructor, followed by the mobile number in a 16-byte buffer.
 */
using System;
using System.Collections.Generic;


namespace Eldeto.Common{
    /// <summary>
    /// 重设密码第一步：发送验证码，国际通用字符集UTF-8
    /// </summary>
    public class WPServer_GetCheckCode : BasePacker
    {
        public const int _SIZE = 2 + 16 * 1;              // 188M重设密码验证码16位

        public ushort wSort;				// 消息类型
        private byte[] strMobile = new byte[16];			// 手机号,UTF-8无BOM,null结尾，直接拷贝传输

        public WPServer_GetCheckCode(string mobile)
        {
            wSort = 424;
            Mobile = mobile;
        }

        protected override void packMsgBody()
        {
            packField(wSort);
            packField(strMobile);
        }

        public string Mobile
        {
            set
            {
                // The encoded number must fit in the 16 bytes. On a new instance the unused tail
                // stays zero, because the array starts zero-filled.
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(strMobile, 0);               
            }
        }

    }
}
