/*
 * Checks user-entered account names, nicknames, passwords, phone numbers, verification codes,
 * login codes, real names and ID numbers, returning true when the input is acceptable. Most
 * validators report failure through an out message, taken either from inline Chinese text or from
 * HelperConfig keys. The account and password checks show a ToastMgr toast when showToast is set,
 * while the nickname check and the first phone-number overload always show one on failure. Two
 * InputField helpers hold text to a GBK byte limit by dropping the last character. ID checking is
 * handed to IdentificationValidator.
 */
using Eldeto.Common;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    /// <summary>
    /// 用户输入合法性验证.
    /// </summary>
    public class UserInputValidator
    {
        #region Validators
        /// <summary>
        /// 账号错误码.
        /// </summary>
        private enum AccountErrorCode
        {
            AccountErrorNone,
            AccountEmpty,
            AccountStartsWithGOLD,
            AccountStartsWithNumber,
            AccountContainsChinese,
            AccountContainsSpecialCharacters,
            AccountLengthConstraint,
        }

        /// <summary>
        /// True when at least one character lies in the range U+4E00 to U+9FA5, since the pattern
        /// has no anchors.
        /// </summary>
        static bool TextContainsChinese(string text)
        {
            return Regex.IsMatch(text, regex_chinese);
        }

        /// <summary>
        /// 验证Id账号
        /// </summary>
        /// <param name="account">Account.</param>
        public static bool ValidateIdAccount(string account, out string errorMessage, bool showDetailedErrorMessage = false, bool showToast = true)
        {
            errorMessage = string.Empty;
            // Only emptiness is checked, and whitespace-only input counts as empty; account must
            // not be null, because Trim is called on it first.
            if (string.IsNullOrEmpty(account.Trim()))
            {
                errorMessage = "对不起，帐号不可以为空";
                if (showToast)
                {
                    ToastMgr.Show(errorMessage);
                }
                return false;
            }
            return true;
        }

        public static bool ValidateIntId(string idStr)
        {
            uint result;
            // uint.TryParse allows surrounding whitespace and values up to uint.MaxValue; null,
            // empty, fractional, below-zero or larger values return false.
            if(uint.TryParse(idStr, out result))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 验证账号.
        /// </summary>
        /// <param name="account">Account.</param>
        public static bool ValidateAccount (string account, out string errorMessage, bool showDetailedErrorMessage = false, bool showToast = true)
        {
            errorMessage = string.Empty;
            // Applies the same emptiness-only rule as ValidateIdAccount; errorMessage is never
            // empty at the toast test, so the toast depends on showToast alone.
            if (string.IsNullOrEmpty(account.Trim()))
            {
                errorMessage = "对不起，帐号不可以为空";
                if (!string.IsNullOrEmpty(errorMessage) && showToast)
                {
                    ToastMgr.Show(errorMessage);
                }
                return false;
            }
            return true;
        }

        public static bool ValidateAccountSimple(string account, out string error, bool showToast = true)
        {
            error = string.Empty;
            // Same rule again, reporting through error; account must not be null.
            if (string.IsNullOrEmpty(account.Trim()))
            {
                error = "对不起，帐号不可以为空";
                if (showToast)
                {
                    ToastMgr.Show(error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 昵称错误码.
        /// 昵称为4-16个字母数字，或2-8个汉字
        /// </summary>
        private enum NicknameErrorCode
        {
            NicknameErrorNone,
            NicknameEmpty,
            NicknameLengthConstraint,
            NicknameOtherError,
        }

        public static bool ValidateNickname(string nickname, bool showDetailedErrorMessage = false)
        {
            NicknameErrorCode errCode;
            // nickname must not be null, because it is trimmed before the emptiness test.
            if (string.IsNullOrEmpty(nickname.Trim()))
            {
                errCode = NicknameErrorCode.NicknameEmpty;
            }
            else
            {
                // Each character in U+4E00 to U+9FA5 is replaced by two characters, so it counts
                // double; for example two such characters plus two letters give length 6, which
                // passes the 4 to 16 limit, while nine such characters give 18 and fail.
                int nicknameLength = Regex.Replace(nickname, "[\\u4e00-\\u9fa5]", "00").Length;
                if ((nicknameLength < 4) || (nicknameLength > 16))
                {
                    errCode = NicknameErrorCode.NicknameLengthConstraint;
                }
                else if (Regex.IsMatch(nickname, regex_nickname))
                {
                    // The pattern allows letters, digits, those Chinese characters, space, hyphen,
                    // underscore, comma and parentheses; the length rule runs first, so an
                    // over-long name gets the length message.
                    errCode = NicknameErrorCode.NicknameErrorNone;
                }
                else
                {
                    errCode = NicknameErrorCode.NicknameOtherError;
                }
            }
            // Unlike the account and password checks, a nickname failure always raises a toast;
            // showDetailedErrorMessage only chooses which text appears.
            if (errCode != NicknameErrorCode.NicknameErrorNone)
            {
                string errorMessage = string.Empty;
                if (showDetailedErrorMessage)
                {
                    switch (errCode)
                    {
                        case NicknameErrorCode.NicknameEmpty:
                            errorMessage = "对不起，昵称不可以为空";
                            break;
                        case NicknameErrorCode.NicknameLengthConstraint:
                            errorMessage = "对不起，昵称为为4～16位字母或数字，2～8个汉字";
                            break;
                        default:
                            errorMessage = "您输入的昵称不符合规则，请重新输入";
                            break;
                    }
                }
                else
                {
                    errorMessage = "您输入的昵称不符合规则，请重新输入";
                }
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    ToastMgr.Show(errorMessage);
                }
            }
            return (errCode == NicknameErrorCode.NicknameErrorNone);
        }

        /// <summary>
        /// 密码错误码.
        /// </summary>
        private enum PasswordErrorCode
        {
            PasswordErrorNone,
            PasswordEmpty,
            PasswordContainsChinese,
            PasswordLengthConstraint,
            PasswordContainsSpecialCharacters,
        }

        public static bool ValidatePassword(string password, out string errorMessage, bool showDetailedErrorMessage = false, bool showToast = true)
        {
            errorMessage = string.Empty;
            // Only emptiness is checked; password must not be null.
            if (string.IsNullOrEmpty(password.Trim()))
            {
                errorMessage = "对不起，密码不可以为空";
                if (showToast)
                {
                    ToastMgr.Show(errorMessage);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 手机号码错误码
        /// 1. 11位数字
        /// 2. 1开头
        /// </summary>
        public enum PhoneNumberErrorCode
        {
            PhoneNumberErrorNone,
            PhoneNumberEmpty,
            PhoneNumberFormatIncorrect,
        }

        public static bool ValidatePhoneNumber(string phoneNumber, bool showDetailedErrorMessage = false)
        {
            PhoneNumberErrorCode errCode;
            if (string.IsNullOrEmpty(phoneNumber.Trim()))
            {
                errCode = PhoneNumberErrorCode.PhoneNumberEmpty;
            }
            else if (Regex.IsMatch(phoneNumber, regex_phone_number))
            {
                // regex_phone_number requires exactly eleven digits starting with 1, so spaces, a
                // plus sign or separators make the match fail.
                errCode = PhoneNumberErrorCode.PhoneNumberErrorNone;
            }
            else
            {
                errCode = PhoneNumberErrorCode.PhoneNumberFormatIncorrect;
            }
            // Every failure raises a toast; showDetailedErrorMessage only decides between the
            // specific text and the general one.
            if (errCode != PhoneNumberErrorCode.PhoneNumberErrorNone)
            {
                string errorMessage = string.Empty;
                if (showDetailedErrorMessage)
                {
                    switch (errCode)
                    {
                        case PhoneNumberErrorCode.PhoneNumberEmpty:
                            errorMessage = "您尚未输入手机号码，请正确输入该帐号绑定的手机号码后再试";
                            break;
                        case PhoneNumberErrorCode.PhoneNumberFormatIncorrect:
                            errorMessage = "您输入的手机号码格式不正确，请正确输入该帐号绑定的手机号码后再试";
                            break;
                        default:
                            errorMessage = "手机号码格式不正确";
                            break;
                    }
                }
                else
                {
                    errorMessage = "手机号码格式不正确";
                }
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    ToastMgr.Show(errorMessage);
                }
            }
            return (errCode == PhoneNumberErrorCode.PhoneNumberErrorNone);
        }

        /// <summary>
        /// Silent overload that applies the same rules with no toast, leaving the caller to turn
        /// errorCode into its own message.
        /// </summary>
        public static bool ValidatePhoneNumber(string phoneNumber, out PhoneNumberErrorCode errorCode)
        {
            if (string.IsNullOrEmpty(phoneNumber.Trim()))
            {
                errorCode = PhoneNumberErrorCode.PhoneNumberEmpty;
            }
            else if (Regex.IsMatch(phoneNumber, regex_phone_number))
            {
                errorCode = PhoneNumberErrorCode.PhoneNumberErrorNone;
            }
            else
            {
                errorCode = PhoneNumberErrorCode.PhoneNumberFormatIncorrect;
            }
            return (errorCode == PhoneNumberErrorCode.PhoneNumberErrorNone);
        }

        /// <summary>
        /// 手机验证码合法性验证
        /// 1. 6位数字
        /// </summary>
        /// <returns><c>true</c>, if authentication code was validated, <c>false</c> otherwise.</returns>
        /// <param name="authenticationCode">Authentication code.</param>
        public static bool ValidateAuthenticationCode(string authenticationCode, out string errorTip)
        {
            errorTip = string.Empty;

            // Null and empty codes are handled here without trimming, and their message comes from
            // HelperConfig.
            if(string.IsNullOrEmpty(authenticationCode))
            {
                errorTip = HelperConfig.Get("safe_phonecode_empty");
                return false;
            }

            // Other input is tested against regex_authentication_code, which looks for a run of
            // six digits.
            bool res = Regex.IsMatch(authenticationCode, regex_authentication_code);
            if ( !res )
            {
                errorTip = "验证码格式不正确";
            }
            return res; 
        }
        #endregion

        public static bool ValidateMacCode(string macCode , out string errorTip)
        {
            errorTip = string.Empty;
            
            if (string.IsNullOrEmpty(macCode))
            {
                errorTip = HelperConfig.Get("safe_maccode_empty");
                return false;
            }

            // Only the length is checked, so any eight characters pass.
            bool res = macCode.Length == 8;

            if (!res)
            {
                errorTip = "登录码格式不正确";
            }
            return res; 
        }

        public static bool ValidateAutoRegisterAccount(string account)
        {
            // Matches text that starts with GOLD_ and continues only with letters, digits and
            // underscores.
            return Regex.IsMatch(account, regex_auto_register_account_code);
        }

        /// <summary>
        /// Limits the Chinese name input to maxByte GBK bytes and Chinese characters only.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <param name="field">Field.</param>
        /// <param name="maxByte">Max byte count.</param>
        public static void ValidateChnNameInputMaxByte(string text, InputField field, int maxByte)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                    return;

                // When the byte count from GetStringByteCount_GBK exceeds maxByte, the text minus
                // its last character is written back to field; each call removes at most one
                // character.
                if (text.GetStringByteCount_GBK() > maxByte)
                {
                    field.text = text.Substring(0, text.Length - 1);
                    return;
                }

                // Only the final character is tested, and it is removed when it falls outside 一 to
                // 龥; earlier characters are not rechecked.
                if (!Regex.IsMatch(text[text.Length - 1].ToString(), "^[一-龥]{0,}$"))
                {
                    field.text = text.Substring(0, text.Length - 1);
                    return;
                }

                if (text[text.Length - 1].Equals(' '))
                    field.text = text.TrimEnd(' ');
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged instead of thrown, so the field keeps whatever text it had
                // at that point.
                DebugLog.LogException("ValidateChnNameInputMaxByte exp", ex);
            }
        }

        public static bool ValidateRealName( string name , out string errStr)
        {
            errStr = string.Empty;
            // name must not be null; the trimmed copy is what every later check sees.
            name = name.Trim();

            if (string.IsNullOrEmpty(name))
            {
                errStr = HelperConfig.Get("authentication_format_name_empty");
                DebugLog.LogErr("!!! validate real name err:" + errStr);
                return false;
            }

            // Only Latin letters and characters in U+4E00 to U+9FA5 are allowed, so digits, dots
            // or spaces inside a name fail.
            if (!IsTextChineseOrAlpha(name))
            {
                errStr = "姓名不是中文或英文字母";
                DebugLog.LogErr("!!! validate real name err:" + errStr);
                // The inline text goes only to the log; the caller receives the HelperConfig
                // message that replaces it.
                errStr = HelperConfig.Get("authentication_format_name");
                return false;
            }

            if(!CheckRealNameCount(name))
            {
                errStr = "输入字符不在2-4范围之内";
                DebugLog.LogErr("!!! validate real name err:" + errStr);
                // As above, the range message is logged and the caller gets the HelperConfig text.
                errStr = HelperConfig.Get("authentication_format_name");
                return false;
            }

            return true;
        }

        static bool IsTextAllChinese(string text)
        {
            return Regex.IsMatch(text, regex_all_chinese);
        }

        static bool IsTextChineseOrAlpha(string text)
        {
            return Regex.IsMatch(text, regex_real_name);
        }

        static bool CheckRealNameCount(string text)
        {
            int nameLen = text.GetStringByteCount_GBK();
            // The accepted range is 4 to 8 as counted by GetStringByteCount_GBK; the logged
            // message describes it as 2 to 4 characters.
            if (nameLen < 4 || nameLen > 8)
                return false;
            return true;
        }

        public static bool ValidateIdentification(string identification, out string error)
        {
            if (string.IsNullOrEmpty(identification))
            {
                error = HelperConfig.Get("authentication_format_id_empty");
                return false;
            }

            bool result, isMale, isAdult;
            // TryValidate returns false only when validation threw, and result is false when the
            // ID broke a rule; the ID passes only when both are true.
            bool vaildRes = IdentificationValidator.TryValidate(identification, out result, out isMale, out isAdult, out error);
            //只有在操作正常，并且身份证合法时才通过
            bool res = vaildRes && result;
            if (!res)
                error = HelperConfig.Get("authentication_format_name_amount");
            return res;
        }
        public static void ValidateInputMaxByte(string text, InputField field, int maxByte)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                    return;

                int byteCount = text.GetStringByteCount_GBK();
                // Logs the current and maximum byte counts on every call.
                DebugLog.Log("ValidateInputMaxByte| {0}/{1}" , byteCount, maxByte);
                if (byteCount > maxByte)
                {
                    // Over the limit, one character is dropped from the end and written back to
                    // field.
                    field.text = text.Substring(0, text.Length - 1);
                    return;
                }

                // A trailing space is removed along with any spaces directly before it, because
                // TrimEnd strips all of them.
                if (text[text.Length - 1].Equals(' '))
                    field.text = text.TrimEnd(' ');
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged instead of thrown.
                DebugLog.LogException("ValidateInputMaxByte exp", ex);
            }
        }

        #region Internal Constants
        /// <summary>
        /// The regex for account.
        /// </summary>
        static string regex_account = @"(^[A-Za-z][A-Za-z0-9]*$)";

        /// <summary>
        /// The regex for nickname.
        /// </summary>
        static string regex_nickname = @"(^[ \-_,\(\)A-Za-z0-9\u4e00-\u9fa5]*$)";                                          

        /// <summary>
        /// The regex for password.
        /// </summary>
        static string regex_password = @"(^[A-Za-z0-9]*$)";

        /// <summary>
        /// The regex for phone number.
        /// </summary>
        static readonly string regex_phone_number = @"(^1[0-9]{10}$)";

        /// <summary>
        /// The regex for authentication code.
        /// </summary>
        static string regex_authentication_code = @"[0-9]{6}";

        /// <summary>
        /// The regex for chinese.
        /// </summary>
        static string regex_chinese = @"[\u4e00-\u9fa5]";

        /// <summary>
        /// The regex for auto register account code.
        /// </summary>
        static string regex_auto_register_account_code = @"(^GOLD_[_A-Za-z0-9]*$)";


        /// <summary>
        /// The regex for all chinese text.
        /// </summary>
        static string regex_all_chinese = @"^[\u4e00-\u9fa5]+$";

        /// <summary>
        /// The * quantifier lets an empty string match; ValidateRealName rejects empty names before
        /// using this pattern.
        /// </summary>
        static string regex_real_name = @"(^[A-Za-z\u4e00-\u9fa5]*$)";

        static string regex_mac_code = @"(^[A-Za-z0-9]{8})";
        #endregion
    }
}
