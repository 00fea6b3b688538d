/*
 * Builds the login request as a fixed 165-byte record: a login-type bit word, then the encoded
 * password, account name, bind code and machine number in fixed buffers. The constructors set the
 * type bits from the platform and login options. They fill the buffers through the string
 * properties or byte copies, then log the result with the password masked. ToBytes lays the
 * buffers at fixed offsets and packMsgBody writes the same fields in the same order, so the two
 * outputs must stay in step.
 */
using System;
using System.Text;
using UnityEngine;

namespace Eldeto.Common
{
    public class WPServer_Login : BasePacker
    {
        public const int _SIZE = 165;

        /// <summary>
        /// Single-bit flags combined with | into wLoginType; each is one power of two from 1 to
        /// 16384.
        /// </summary>
        protected const ushort LOGIN_TYPE_VER29 = 1;
        protected const ushort LOGIN_TYPE_PASSPOD = 2;
        protected const ushort LOGIN_TYPE_MOBILE = 4;
        protected const ushort LOGIN_TYPE_ID = 8;
        protected const ushort LOGIN_TYPE_MD5 = 16;
        protected const ushort LOGIN_TYPE_ABNORMAL = 32;
        protected const ushort LOGIN_TYPE_VISITOR = 64;
        protected const ushort LOGIN_TYPE_CLIENTIP = 128;
        protected const ushort LOGIN_TYPE_ACS_PTID = 256;
        protected const ushort LOGIN_TYPE_ACS_USERID = 512;
        protected const ushort LOGIN_TYPE_MB_CK_CODE = 1024;
        protected const ushort LOGIN_TYPE_WIRELESS = 2048;
        protected const ushort LOGIN_TYPE_TP = 4096;
        protected const ushort LOGIN_TYPE_ANDROID = 8192;
        protected const ushort LOGIN_TYPE_IOS = 16384;

        protected const uint LOGIN_FLAG_MD5_PSW = 1u;
        protected const uint LOGIN_FLAG_ACS_AUTHEN = 2u;
        protected const uint LOGIN_FLAG_NEED_REGISTER = 4u;

        public ushort wLoginType;
        /// <summary>
        /// The buffer sizes plus the 2-byte type add up to _SIZE: 2+33+49+16+65 = 165.
        /// </summary>
        protected byte[] psw = new byte[33];
        protected byte[] name = new byte[49];
        protected byte[] szBindCode = new byte[16];
        protected byte[] szMachineNumber = new byte[65];
        /// <summary>
        /// Keeps the unencoded input text, separate from psw, which holds the encoded form.
        /// </summary>
        public string PSW_INPUT = "";
        public string MACHINE_NUMBER_INPUT = "";

        protected override void packMsgBody()
        {
            packField(wLoginType);
            packField(psw);
            packField(name);
            packField(szBindCode);
            packField(szMachineNumber);
        }

        public override string ToString()
        {
            return string.Format("{0}: loginType={1}, name={2}, pwd=***, bindCode={3}, machineNumber={4}:{5}",
                base.ToString(), wLoginType, Name, BindCode, MACHINE_NUMBER_INPUT, Utils.BytesToString(szMachineNumber));
        }

        public WPServer_Login(string name, string passwd, bool isVisitor, string bindcode, bool MBCKCode)
        {
            // The client IP bit is always set, and the visitor and mobile-code bits are added as
            // needed. For example, a visitor with mobile login gives 128|64|1024 = 1216, and iOS
            // adds 16384 below.
            wLoginType = (ushort)(LOGIN_TYPE_CLIENTIP
                | (isVisitor ? LOGIN_TYPE_VISITOR : 0)
                | (HallLogic.login_with_mobile ? LOGIN_TYPE_MB_CK_CODE : 0));
            if (Pub.RUNTIME_PLATFORM == RuntimePlatform.IPhonePlayer)
            {
                wLoginType |= LOGIN_TYPE_IOS;
            }

            Name = name;
            PSW_INPUT = passwd;
            Password = CSecurity.GetEncodePassword(passwd);

            // Only the first 16 ASCII bytes are kept, so a 20-character code is cut to 16. A code
            // of exactly 16 fills the buffer with no zero byte after it.
            byte[] bindBytes = Encoding.ASCII.GetBytes(bindcode);
            int bindLen = bindBytes.Length < 16 ? bindBytes.Length : 16;
            Array.Copy(bindBytes, szBindCode, bindLen);

            MACHINE_NUMBER_INPUT = Pub.DEVICE_NUMBER;
            // The 65 signed bytes from CSecurity are copied bit for bit into the unsigned buffer,
            // so a value of -1 becomes 255.
            sbyte[] machineNum = new sbyte[65];
            CSecurity.GetMachineNum(machineNum, MACHINE_NUMBER_INPUT);
            for (int i = 0; i < 65; ++i)
            {
                szMachineNumber[i] = (byte)machineNum[i];
            }

            Debugger.LogTime(string.Format("loginType={0}, name={1}, pwd=***, bindCode={2}, isMobileCode ={3},machineNumber={4}:{5}",
                wLoginType, Name, BindCode, MBCKCode, MACHINE_NUMBER_INPUT, Utils.BytesToString(szMachineNumber)));
        }

        public WPServer_Login(LoginInfo loginInfo)
        {
            bool isMobileCode = loginInfo.LoginWithCodeType == EM_LoginWithCodeType.MobileCode;
            bool isIdAccount = loginInfo.LoginAccountType == EM_LoginAccountType.Id;
            bool isIos = Pub.RUNTIME_PLATFORM == RuntimePlatform.IPhonePlayer;
            bool isAndroid = Pub.RUNTIME_PLATFORM == RuntimePlatform.Android;

            // Each option adds one bit; for example, a visitor on Android gives 128|64|8192 =
            // 8384.
            wLoginType = (ushort)(LOGIN_TYPE_CLIENTIP
                | (loginInfo.IsVisitor ? LOGIN_TYPE_VISITOR : 0)
                | (isMobileCode ? LOGIN_TYPE_MB_CK_CODE : 0)
                | (loginInfo.IsRealDevice ? LOGIN_TYPE_WIRELESS : 0)
                | (isIdAccount ? LOGIN_TYPE_ID : 0)
                | (isIos ? LOGIN_TYPE_IOS : 0)
                | (loginInfo.IsAbnormalAccount ? LOGIN_TYPE_ABNORMAL : 0)
                | (isAndroid ? LOGIN_TYPE_ANDROID : 0));

            // Any other account type leaves the name buffer all zeros.
            switch (loginInfo.LoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    Name = loginInfo.UserName;
                    break;
                case EM_LoginAccountType.Id:
                    Name = loginInfo.UserId.ToString();
                    break;
            }

            try
            {
                PSW_INPUT = loginInfo.PswEncrypted ? loginInfo.PasswordMd5 : loginInfo.Password;
                Password = CSecurity.GetEncodePassword(PSW_INPUT);

                byte[] bindBytes = Encoding.ASCII.GetBytes(loginInfo.LoginCode);
                int bindLen = bindBytes.Length < 16 ? bindBytes.Length : 16;
                Array.Copy(bindBytes, szBindCode, bindLen);
            }
            catch (Exception ex)
            {
                // On any failure inside the try, the password field gets a fixed marker unless
                // encoding had already stored a value, so the field is not left empty.
                if (string.IsNullOrEmpty(Password))
                {
                    Password = "error";
                }
                Debugger.LogTimeException("", ex);
            }

            MACHINE_NUMBER_INPUT = Pub.DEVICE_NUMBER;
            sbyte[] machineNum = new sbyte[65];
            CSecurity.GetMachineNum(machineNum, MACHINE_NUMBER_INPUT);
            for (int i = 0; i < 65; ++i)
            {
                szMachineNumber[i] = (byte)machineNum[i];
            }

            Debugger.LogTime(string.Format("loginType={0}, name={1}, pwd=***, bindCode={2}, isMobileCode ={3},machineNumber={4}:{5},isRealDevice ={6}",
                wLoginType, Name, BindCode, isMobileCode, MACHINE_NUMBER_INPUT, Utils.BytesToString(szMachineNumber), loginInfo.IsRealDevice));
        }

        public WPServer_Login(byte[] data)
        {
        }

        public WPServer_Login()
        {
        }

        public override byte[] ToBytes()
        {
            byte[] data = new byte[_SIZE];
            int ptr = 0;
            // Offsets follow the buffer sizes: psw at 2, name at 35 (2+33), bind code at 84
            // (35+49) and machine number at 100 (84+16), ending at 165.
            packShort(data, wLoginType, ref ptr);
            Utils.ArrayCopy(psw, 0, data, 2, 33);
            Utils.ArrayCopy(name, 0, data, 35, 49);
            Utils.ArrayCopy(szBindCode, 0, data, 84, 16);
            Utils.ArrayCopy(szMachineNumber, 0, data, 100, 65);
            return data;
        }

        public string Name
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(name);
            }
            set
            {
                Utils.ArrayCopy(value, name);
            }
        }

        public string Password
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(psw);
            }
            set
            {
                Utils.ArrayCopy(value, psw);
            }
        }

        public string BindCode
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(szBindCode);
            }
            set
            {
                Utils.ArrayCopy(value, szBindCode);
            }
        }

        public bool IsVisitor
        {
            set
            {
                // Replaces the whole type word rather than adding bits, so any platform or mobile
                // bits set earlier are dropped; true gives 128|512|64 = 704.
                wLoginType = (ushort)(LOGIN_TYPE_CLIENTIP | LOGIN_TYPE_ACS_USERID | (value ? LOGIN_TYPE_VISITOR : 0));
            }
        }
    }
}
