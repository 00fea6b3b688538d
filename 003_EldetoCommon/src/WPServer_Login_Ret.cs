/*
 * Decodes the server's 136-byte login reply: a result code, a bit word of failure reasons and a
 * 128-byte UTF-8 failure message. The bit tests map single bits of dwRetVal to the _RES2 reasons,
 * and the bind checks combine those bits with iRes and the message text. The message is split on
 * commas once and cached. The phone-number check also runs once and caches both its verdict and
 * the number it found. The int constructor builds a local failure reply for use when none was
 * received.
 */
using System;
using System.Text.RegularExpressions;

namespace Eldeto.Common
{
    public class WPServer_Login_Ret : BasePacker
    {
        public const int _SIZE = 136;

        public int iRes;
        public uint dwRetVal;
        public byte[] szFailInfo = new byte[128];
        /// <summary>
        /// Set to true only by the int constructor, never by a reply read from the server.
        /// </summary>
        public bool InitByUser;

        /// <summary>
        /// Guards the cached phone check so the regex and the BindMobileNum assignment run once per
        /// reply.
        /// </summary>
        private bool mHasCheckedMobileValid;
        private bool mIsMobileNumValidInFailInfo;
        private string[] mFailInfos;
        private string mBindMobileNum = "";

        public bool Success
        {
            get
            {
                return iRes == 0;
            }
        }

        public bool IsSubPswUnSet()
        {
            return (dwRetVal & 8u) == 8u;
        }

        public bool IsMacBindFail()
        {
            return (dwRetVal & 4u) == 4u;
        }

        public bool IsAccountFail()
        {
            return (dwRetVal & 2u) == 2u;
        }

        public bool IsOtherFail()
        {
            return (dwRetVal & 1u) == 1u;
        }

        public bool IsNeedSendYZ()
        {
            return (dwRetVal & 128u) == 128u;
        }

        public bool IsNeedBindCode()
        {
            return (dwRetVal & 64u) == 64u;
        }

        public bool HasAccountBindThird()
        {
            return false;
        }

        public bool IsThirdVerifyFail()
        {
            return IsThirdVerifyError() || IsThirdVerifyExp();
        }

        public bool IsThirdVerifyError()
        {
            return (dwRetVal & 2048u) == 2048u;
        }

        public bool IsThirdVerifyExp()
        {
            return (dwRetVal & 4096u) == 4096u;
        }

        public bool IsThirdOtherFail()
        {
            return (dwRetVal & 8192u) == 8192u;
        }

        public string BindMobileNum
        {
            get
            {
                // Reading IsMobileNumValidInFailInfo fills mBindMobileNum as a side effect; the
                // verdict itself is discarded.
                if (!mHasCheckedMobileValid)
                {
                    bool isValid = IsMobileNumValidInFailInfo;
                }
                return mBindMobileNum;
            }
            private set
            {
                mBindMobileNum = value;
            }
        }

        internal string[] FailInfos
        {
            get
            {
                if (mFailInfos != null)
                {
                    return mFailInfos;
                }
                try
                {
                    // Cached once the split succeeds; if it throws, mFailInfos stays null, the
                    // caller gets null and the next read tries again.
                    mFailInfos = FailInfo.Split(',');
                }
                catch (Exception ex)
                {
                    Debugger.LogTimeException("FailInfos Split Fail:{0}", ex, FailInfo);
                }
                return mFailInfos;
            }
        }

        public bool IsMobileNumValidInFailInfo
        {
            get
            {
                if (mHasCheckedMobileValid)
                {
                    return mIsMobileNumValidInFailInfo;
                }
                // A null list leaves the checked flag unset, so the check runs again on the next
                // read.
                if (FailInfos == null)
                {
                    return false;
                }
                if (FailInfos.Length == 1)
                {
                    // With a single part the whole message is tested. The pattern is not anchored,
                    // so any run of a 1 followed by ten digits anywhere in the text counts;
                    // "13800000000" matches.
                    mIsMobileNumValidInFailInfo = Regex.IsMatch(FailInfos[0], "1[0-9]{10}");
                    BindMobileNum = FailInfos[0];
                    mHasCheckedMobileValid = true;
                    return mIsMobileNumValidInFailInfo;
                }
                // With two or more parts only the second is tested, so "x,13800000000,y" yields
                // true and that number. An empty second part returns false; the checked flag is
                // set and the cached verdict keeps its default of false.
                mHasCheckedMobileValid = true;
                if (string.IsNullOrEmpty(FailInfos[1]))
                {
                    return false;
                }
                mIsMobileNumValidInFailInfo = Regex.IsMatch(FailInfos[1], "1[0-9]{10}");
                BindMobileNum = FailInfos[1];
                return mIsMobileNumValidInFailInfo;
            }
        }

        public bool IsMacPhoneHasBindFail()
        {
            return IsNeedSendYZ() && IsMobileNumValidInFailInfo;
        }

        public bool IsMacBindAndPhoneNotBindFail()
        {
            return IsNeedSendYZ() && !IsMobileNumValidInFailInfo;
        }

        public bool IsMacBindAndMacCodeErrorFail()
        {
            // Needs result code 7 (OTHER_BIT_ERROR), the 1 bit of dwRetVal and a fixed bind-code
            // message in the text, all three at once.
            return iRes == 7 && IsOtherFail() && FailInfo.Contains("绑定码输入错误");
        }

        public bool IsPhoneBindAndPhoneCodeErrorFail()
        {
            return iRes == 7 && IsOtherFail() && FailInfo.Contains("验证码错误");
        }

        public bool IsAboutBindFail()
        {
            return IsMacPhoneHasBindFail() || IsMacBindAndPhoneNotBindFail() || IsMacBindAndMacCodeErrorFail() || IsPhoneBindAndPhoneCodeErrorFail();
        }

        public string FailInfo
        {
            get
            {
                // On failure the reply text is decoded; on success a fixed network-error message
                // is returned instead.
                if (!Success)
                {
                    return Utils.Utf8BytesToUtf8String(szFailInfo);
                }
                return "网络通信异常";
            }
            set
            {
                // Writes the UTF-8 bytes from offset 0; text longer than 128 bytes makes CopyTo
                // throw an ArgumentException.
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(szFailInfo, 0);
            }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}({2}), {3}({4}), \"{5}\", [InitByUser={6}]",
                base.ToString(), iRes, Result, dwRetVal, FailInfoByVal, Success ? "SUCCESS" : FailInfo, InitByUser);
        }

        public override string GetBuryingPointResult()
        {
            // A failure reports the raw result code, e.g. "2" for INVALID_PASSWORD; a success
            // reports "0".
            if (!Success)
            {
                return iRes.ToString();
            }
            return "0";
        }

        public _RES Result
        {
            get
            {
                return (_RES)iRes;
            }
        }

        public string FailInfoByVal
        {
            get
            {
                // As a Flags enum, several bits print as a comma list, so 6 gives
                // "MS_LOGIN_FAIL_ACCOUNT, MS_LOGIN_FAIL_MAC_BINDED".
                return ((_RES2)dwRetVal).ToString();
            }
        }

        public WPServer_Login_Ret()
        {
        }

        public WPServer_Login_Ret(int inttmp)
        {
            // Marks a failed reply (eFail) with no reason bits, so Success is false and FailInfo
            // returns the message set here.
            iRes = -1;
            dwRetVal = 0;
            FailInfo = "网络异常! [0]";
            InitByUser = true;
        }

        public WPServer_Login_Ret(byte[] data)
        {
            int ptr = 0;
            // Same order as unpackMsgBody and ToBytes: a 4-byte result, 4-byte reason bits and a
            // 128-byte message, 136 bytes in all.
            iRes = unpackInt(data, ref ptr);
            dwRetVal = (uint)unpackInt(data, ref ptr);
            unpackByteAry(data, szFailInfo, 128, ref ptr);
        }

        public override byte[] ToBytes()
        {
            byte[] data = new byte[_SIZE];
            int ptr = 0;
            packInt(data, iRes, ref ptr);
            packInt(data, (int)dwRetVal, ref ptr);
            packByteAry(data, szFailInfo, 128, ref ptr);
            return data;
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(ref dwRetVal);
            unpackField(szFailInfo);
        }

        public enum _RES : int
        {
            eFail = -1,
            SUCCESS = 0,
            UNKNOW_USERID = 1,
            INVALID_PASSWORD = 2,
            DBERR = 3,
            PT_SEND_ERR = 4,
            PT_TIMEOUT = 5,
            PTUSER_NEED_REGISTER = 6,
            OTHER_BIT_ERROR = 7,
        }

        [Flags]
        public enum _RES2 : int
        {
            MS_LOGIN_FAIL_OTHER = 1,
            MS_LOGIN_FAIL_ACCOUNT = 2,
            MS_LOGIN_FAIL_MAC_BINDED = 4,
            MS_LOGIN_FAIL_SUB_PSW_UNSET = 8,
            MS_LOGIN_FAIL_PASSWORD = 16,
            MS_LOGIN_FAIL_NEED_REGISTER = 32,
            MS_LOGIN_FAIL_NEED_BINDCODE = 64,
            MS_LOGIN_FAIL_NEED_MB_SEND_YZ = 128,
            MS_LOGIN_FAIL_NEED_GET_BINDCODE = 256,
            MS_LOGIN_FAIL_NEED_MB_SEND_JBD = 512,
            MS_LOGIN_FAIL_MB_ERR_OVER_FIVE = 1024,
            MS_LOGIN_FAIL_3RDPARTY_CHECK_ERROR = 2048,
            MS_LOGIN_FAIL_3RDPARTY_CHECK_EXCEPTION = 4096,
            MS_LOGIN_FAIL_3RDPARTY_OTHER = 8192,
        }
    }
}
