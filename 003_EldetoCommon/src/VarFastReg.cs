/*
 * Serializable holder for a quick-registration login name, nickname, password, failure text and
 * sex flag.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 推广快速注册任务变量
    /// </summary>
    [Serializable]
    public class VarFastReg
    {
        public string LoginName;
        public string NickName;
        public string Password;
        public string FailInfo;
        public bool Sex;

        public VarFastReg(string loginName, string nickName, string password, string failInfo, bool sex)
        {
            LoginName = loginName;
            NickName = nickName;
            Password = password;
            FailInfo = failInfo;
            Sex = sex;
        }

        public static VarFastReg Clone(VarFastReg src)
        {
            // Returns null for null input. Otherwise it returns a new object with the same strings
            // and bool, so changing the copy's fields leaves the source unchanged.
            return src == null ? null : new VarFastReg(src.LoginName, src.NickName, src.Password, src.FailInfo, src.Sex);
        }
    }
}
