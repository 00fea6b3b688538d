/*
 * Defines an outgoing profile-change request and its reply. The constructor fills the request's
 * user id, its sex byte and four fixed zero-terminated UTF-8 buffers through properties that call
 * CopyTerminated, and the request is packed in declared order into 169 bytes. The reply unpacks
 * into a step bit set, an int result code and a 128-byte UTF-8 failure text.
 */
namespace Eldeto.Common
{
    // 第二版修改个人信息协议【昵称 性别 快速注册修改密码】
    public class WPServer_Modify_Info : BasePacker
    {
        new public const int _SIZE = 4 + 1 + 49 + 49 + 33 + 33;//169

        public uint dwUserID;
        public byte bSex;    // 0女 1男
        public byte[] strLoginName = new byte[49];
        public string LoginName { get { return Utils.Utf8BytesToUtf8String(strLoginName); } set { CopyTerminated(value, strLoginName); } }

        /// <summary>
        /// Truncates to at most dest.Length - 1 bytes and backs off over UTF-8 continuation bytes
        /// (10xxxxxx) so no multi-byte character is cut, then writes a 0 terminator. E.g. eleven
        /// three-byte characters (33 bytes) into a 33-byte buffer: n starts at 32 and steps back to
        /// 30, so ten characters and a 0 at index 30 are written.
        /// </summary>
        private static void CopyTerminated(string value, byte[] dest)
        {
            byte[] src = Utils.Utf8StringToUtf8Bytes(value);
            int n = System.Math.Min(src.Length, dest.Length - 1);
            while (n > 0 && n < src.Length && (src[n] & 0xC0) == 0x80) n--;
            System.Array.Copy(src, dest, n);
            dest[n] = 0;
        }

        public byte[] strNickName = new byte[49];
        public string NickName { get { return Utils.Utf8BytesToUtf8String(strNickName); } set { CopyTerminated(value, strNickName); } }

        public byte[] strPassWord = new byte[33];
        public string Password { get { return Utils.Utf8BytesToUtf8String(strPassWord); } set { CopyTerminated(value, strPassWord); } }

        public byte[] strPassWordOld = new byte[33];
        public string PasswordOld { get { return Utils.Utf8BytesToUtf8String(strPassWordOld); } set { CopyTerminated(value, strPassWordOld); } }

        /// <summary>
        /// This is the class's only constructor, so every field must be supplied, and each string
        /// passes through CopyTerminated.
        /// </summary>
        public WPServer_Modify_Info(uint uid, byte sex, string loginname, string nickname, string password, string oldpassword)
        {
            dwUserID = uid;
            bSex = sex;
            LoginName = loginname;
            NickName = nickname;
            Password = password;
            PasswordOld = oldpassword;
        }

        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(bSex);
            packField(strLoginName);
            packField(strNickName);
            packField(strPassWord);
            packField(strPassWordOld);
        }
        public override string ToString()
        {
            return string.Format("{0}: uid={1}, sex={2}, loginName={3}, NickName={4}, pswNew=***, pswOld=***", base.ToString(), dwUserID, bSex, LoginName, NickName);
        }
    }
    public class WPServer_Modify_Info_Res : BasePacker
    {
        new public const int _SIZE = 1 + 4 + 128;

        public enum _RES
        {
            eSuccess = 0,
            eFail,
            eFailNotLogined,
            EM_STR_NUM = 128,
        }
        public enum _STEP
        {
            /// <summary>
            /// These are bit values tested against byStep, e.g. byStep 0x06 makes IsStepUserName
            /// and IsStepNickname true.
            /// </summary>
            enNone = (1 << 0),
            enUserName = (1 << 1),//用户名修改成功
            enNickname = (1 << 2),//昵称修改成功
            enSex = (1 << 3),//性别修改成功
            enPassword = (1 << 4),//密码修改成功
        }
        public byte byStep;

        public bool IsStepUserName { get { return (byStep & (byte)_STEP.enUserName) != 0; } }
        public bool IsStepNickname { get { return (byStep & (byte)_STEP.enNickname) != 0; } }
        public bool IsStepSex { get { return (byStep & (byte)_STEP.enSex) != 0; } }
        public bool IsStepPassword { get { return (byStep & (byte)_STEP.enPassword) != 0; } }

        public int iRes;
        /// <summary>
        /// Setting true stores eSuccess (0) and false stores eFail (1); any nonzero code reads as
        /// failure.
        /// </summary>
        public bool Success { get { return iRes == (int)_RES.eSuccess; } set { iRes = value ? (int)_RES.eSuccess : (int)_RES.eFail; } }

        public byte[] strFailInfo = new byte[(int)_RES.EM_STR_NUM];
        /// <summary>
        /// Copies without a terminator; text over 128 encoded bytes makes CopyTo throw
        /// ArgumentException.
        /// </summary>
        public string FailInfo { get { return Utils.Utf8BytesToUtf8String(strFailInfo); } set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strFailInfo, 0); } }
        public override string ToString()
        {
            return string.Format("{0}: step={1}, Success={2}, FailInfo={3}", base.ToString(), byStep, Success, FailInfo);
        }

        public override string GetBuryingPointResult()
        {
            // Reports the raw numeric result code, e.g. "0" on success.
            return iRes.ToString();
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref byStep);
            unpackField(ref iRes);
            unpackField(strFailInfo);
        }
    }
}
