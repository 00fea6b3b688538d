/*
 * Holds a mobile number, which starts empty rather than null, and a user id.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 未登录时获取手机验证码任务变量
    /// </summary>
    public class VarGetPhoneCodeWithoutLogin
    {
        public string MobileNum = "";
        public uint UserId;
    }
}
