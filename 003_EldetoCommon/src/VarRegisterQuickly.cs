/*
 * Serializable holder for a quick-registration result: user id, names, password and its MD5 form,
 * failure text and two flags. The parameterless constructor chains to the full one with id 0,
 * empty strings and false flags, so no string starts null.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 快速注册任务变量
    /// </summary>
    [Serializable]
    public class VarRegisterQuickly
    {
        public uint UserId;
        public string LoginName;
        public string NickName;
        public string Password;
        public string PswMD5;
        public string FailInfo;
        public bool PswChanged;
        public bool IsBoundMachineNumber;

        public VarRegisterQuickly()
            : this(0u, "", "", "", "", "", false, false)
        {
        }

        public VarRegisterQuickly(uint userId, string loginName, string nickName, string password, string pswMD5,
            string failInfo, bool pswChanged, bool isBoundMachineNumber)
        {
            UserId = userId;
            LoginName = loginName;
            NickName = nickName;
            Password = password;
            PswMD5 = pswMD5;
            FailInfo = failInfo;
            PswChanged = pswChanged;
            IsBoundMachineNumber = isBoundMachineNumber;
        }

        public static VarRegisterQuickly Clone(VarRegisterQuickly src)
        {
            // Always builds the base type, so cloning a VarRegisterNewGame or
            // VarRegisterWithMachineNumber yields a plain VarRegisterQuickly; null gives null.
            return src == null ? null : new VarRegisterQuickly(src.UserId, src.LoginName, src.NickName, src.Password,
                src.PswMD5, src.FailInfo, src.PswChanged, src.IsBoundMachineNumber);
        }
    }
}
