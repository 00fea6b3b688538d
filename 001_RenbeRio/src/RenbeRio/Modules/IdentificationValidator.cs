/*
 * Validates a Chinese resident ID number of 15 or 18 characters and, when it passes, reports sex
 * and whether the holder has reached ADULT_AGE. TryValidate is the public entry point. It calls
 * Validate inside a try block, so a parse failure becomes a false return plus the exception text,
 * and it logs every outcome. Validate runs its checks in a fixed order and stops at the first
 * failure, putting a Chinese message in err: it widens a 15-digit number to 18 characters, then
 * checks length, digits, area prefix, birth date and the check character. Sex and adulthood are
 * read only after every check has passed.
 */
using System;

namespace RenbeRio.Modules
{
    class IdentificationValidator
    {        
        const int ADULT_AGE = 18;//成年年龄界线

        /// <summary>
        /// 检验身份证信息，同时返回基本信息
        /// </summary>
        /// <param name="cardId">身份证，15或18位</param>
        /// <param name="result">检测结果，正确/错误</param>        
        /// <param name="isMale">性别，true男性，false女性</param>
        /// <param name="isAdult">是否成年，true成年，false未成年</param>
        /// <param name="err">错误信息</param>
        /// <returns>处理是否正常，如果正常result返回true/false，不正常返回false</returns>
        public static bool TryValidate(string cardId, out bool result, out bool isMale, out bool isAdult, out string err)
        {
            // Every output is preset so that each one holds a defined value even when Validate
            // throws before assigning it.
            result = false;
            isMale = false;
            isAdult = false;
            err = string.Empty;
            try
            {
                // A true return here means only that Validate finished without throwing; whether
                // the ID itself is valid is carried in result.
                result = Validate(cardId, out isMale, out isAdult, out err);
                return true;
            }
            catch (Exception e)
            {                
                // err receives the full exception text, stack trace included, replacing any
                // message Validate had already set.
                err = e.ToString();
                return false;
            }
            finally
            {
                // Runs on both the success and the exception path, so every call is written to the
                // error log with the final output values.
                DebugLog.LogErr("!!! Verify Card id [<b>result</b>:{0}][<b>isMale</b>:{1}][<b>isAdult</b>:{2}][<b>err</b>:{3}]", result, isMale, isAdult, err);
            }
        }
        #region 单个步骤验证身份证
        /// <summary>
        /// 身份证号码验证(15和18位)
        /// </summary>
        /// <param name="cardId">待验证的身份证</param>
        /// <param name="isMale">性别，true男性，false女性</param>
        /// <param name="isAdult">是否成年，true成年，false未成年</param>
        /// <param name="err">错误信息</param>
        /// <returns>合法返回true, 不合法返回false</returns>
        static bool Validate(string cardId, out bool isMale, out bool isAdult, out string err)
        {
            isMale = false;
            isAdult = false;
            err = string.Empty;

            //判断是否15位，转化为18位
            if (isFifteenCharacters(cardId))
            {
                //是否15位，并且全部是数字
                if (!isFifteenDigit(cardId))
                {
                    err = "15位身份证号码不全是数字";
                    return false;
                }
                //如果是15位，转化为18位
                cardId = upToEighteenCardId(cardId);
            }

            //判断是否18位
            if (!isEighteenCharacters(cardId))
            {
                err = "身份证号码不是18位或15位";
                return false;
            }

            //是否前17位，纯数字
            if (!isTopSeventeenDigit(cardId))
            {
                err = "身份证号码前17位不全是数字";
                return false;
            }

            //地区码是否为正确地区
            if (!isAreaCodeRight(cardId))
            {
                err = "身份证号码地区码错误";
                return false;
            }

            //生日码：8位，前四位正确的年份，接着正确的月份，不能超过当前月份。接着正确的天数，不能超过当前月中
            if (!isBirthDateCodeRight(cardId))
            {
                err = "身份证号码出生日期错误";
                return false;
            }

            //根据前17位，计算校验码，看是否相等
            if (!isCheckCodeRight(cardId))
            {
                err = "身份证号码验证码错误";
                return false;
            }
            //性别
            isMale = isMaleCard(cardId);
            //年龄
            isAdult = isAdultCard(cardId);

            return true;
        }

        /// <summary>
        /// 是否15位
        /// </summary>
        /// <param name="cardId">待检验身份证</param>
        /// <returns></returns>
        static bool isFifteenCharacters(string cardId)
        {
            if (string.IsNullOrEmpty(cardId))
            {
                return false;
            }

            return cardId.Length == 15;
        }

        /// <summary>
        /// 是否15位全部是数字
        /// </summary>
        /// <param name="cardId">待检验身份证</param>
        /// <returns></returns>
        static bool isFifteenDigit(string cardId)
        {
            //检测是否纯数字
            for (int i = 0; i < 15; i++)
            {
                // Compares against the range '0' to '9' instead of using char.IsDigit, so other
                // Unicode digits are rejected; Validate calls this only after confirming 15
                // characters, so every index exists.
                if (cardId[i] < '0' || cardId[i] > '9')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 是否18位
        /// </summary>
        /// <param name="cardId">待检验身份证</param>
        /// <returns></returns>
        static bool isEighteenCharacters(string cardId)
        {            
            // Null or empty input returns false here, which lets Validate report the length error
            // rather than throw.
            if (string.IsNullOrEmpty(cardId))
            {
                return false;
            }

            return cardId.Length == ADULT_AGE;
        }

        /// <summary>
        /// 是否前17位全部是数字
        /// </summary>
        /// <param name="cardId">待检验身份证</param>
        /// <returns></returns>
        static bool isTopSeventeenDigit(string cardId)
        {
            //检测是否纯数字
            for (int i = 0; i < 17; i++)
            {
                // Validate calls this only after the length check, so indexes 0 to 16 exist.
                if (cardId[i] < '0' || cardId[i] > '9')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 权重
        /// </summary>
        static int[] checkCodeWeight = new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

        /// <summary>
        /// 校验码
        /// </summary>
        static char[] checkCode = new char[] { '1', '0', 'X', '9', '8', '7', '6', '5', '4', '3', '2' };

        /// <summary>
        /// 验证校验码是否正确
        /// </summary>
        /// <param name="cardId">待检验身份证</param>
        /// <returns></returns>
        static bool isCheckCodeRight(string cardId)
        {
            //取出校验码
            char c = char.ToUpper(cardId[17]);
            // The stored character is upper-cased first, so a lower-case x matches the 'X' entry
            // of checkCode.
            if (c != calculateCheckCode(cardId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 计算身份证验证码
        /// </summary>
        /// <param name="eighteenCardId">18为身份证</param>
        /// <returns>身份证验证码</returns>
        static char calculateCheckCode(string eighteenCardId)
        {
            // Stays 0 when the input is neither 17 nor 18 characters long, so such input yields
            // checkCode[0], the character '1'.
            int mResult = 0;

            //取出前17位作为参数验证
            if (isEighteenCharacters(eighteenCardId))
            {
                // An 18-character ID is cut to its first 17 characters, so the same method serves
                // isCheckCodeRight (18 characters) and upToEighteenCardId (17 characters).
                eighteenCardId = eighteenCardId.Substring(0, 17);
            }
            if (eighteenCardId.Length == 17)
            {
                int result = 0;
                for (int i = 0; i < 17; i++)
                {
                    // Each digit is multiplied by the weight at the same position; int.Parse
                    // throws on a non-digit, and TryValidate turns that into a false return.
                    result += checkCodeWeight[i] * int.Parse(eighteenCardId.Substring(i, 1));
                }
                // The remainder, 0 to 10, indexes checkCode; for example a weighted sum of 100
                // gives 100 % 11 = 1 and the check character '0', while a remainder of 2 gives
                // 'X'.
                mResult = result % 11;
            }

            return checkCode[mResult];
        }

        /// <summary>
        /// 本地省份检查
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        static bool isAreaCodeRight(string cardId)
        {
            // 省份前两位
            string provincePrefix = cardId.Substring(0, 2);
            // The first two characters are parsed as a number and must lie from 11 to 65; Validate
            // has already confirmed they are digits.
            int prefix = int.Parse(provincePrefix);
            //国内出生码为11至65，如果不在则返回false
            if (prefix < 11 || prefix > 65)
            {
                return false;
            }            
            return true;
        }

        /// <summary>
        /// 生日码是否合法
        /// </summary>
        /// <param name="cardId">待检验身份证</param>
        /// <returns></returns>
        static bool isBirthDateCodeRight(string cardId)
        {
            //检查日期是否为日期
            return checkDate(cardId.Substring(6, 8));
        }

        /// <summary>
        /// 检查日期是否为合法日期
        /// </summary>
        /// <param name="strDate">年月日日期字符串</param>
        /// <returns>true/false</returns>
        static bool checkDate(string strDate)
        {
            // Today is encoded as year*10000 + month*100 + day, the same yyyymmdd layout as the
            // eight-digit birth code, so comparing the two integers orders them like dates.
            DateTime mDate = System.DateTime.Now;
            int day = mDate.Year * 10000 + mDate.Month * 100 + mDate.Day;

            //日期应该小于当前系统日期
            if (int.Parse(strDate) > day)
            {
                // A birth date later than today is rejected before the year, month and day are
                // checked one by one.
                return false;
            }
            string yyyy = strDate.Substring(0, 4);
            int year = int.Parse(yyyy);
            if (!checkYear(year))
            {
                return false;
            }
            string MM = strDate.Substring(4, 2);
            int month = int.Parse(MM);
            if (!checkMonth(month))
            {
                return false;
            }
            string dd = strDate.Substring(6, 2);
            int d = int.Parse(dd);
            // Day is checked last because its upper limit depends on both the year and the month.
            if (!checkDay(year, month, d))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查年做是否合法
        /// </summary>
        /// <param name="year">年</param>
        /// <returns></returns>
        static bool checkYear(int year)
        {
            //出生码中年份在1900年至当前年之间
            int yearNow = System.DateTime.Now.Year;
            // 1900 is the lower bound; any 15-digit ID widened by upToEighteenCardId gets a year
            // from 1900 to 1999.
            if (year < 1900 || year > yearNow)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查月份是否合法
        /// </summary>
        /// <param name="month">月份</param>
        /// <returns></returns>
        static bool checkMonth(int month)
        {
            // Limiting month to 1 to 12 also keeps month - 1 a valid array index in
            // getDaysCountByYearAndMonth.
            if (month <= 0 || month > 12)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查天数是否合法
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">天</param>
        /// <returns></returns>
        static bool checkDay(int year, int month, int day)
        {
            // Zero and negative days are rejected, as well as days past the length of the month.
            if (day > getDaysCountByYearAndMonth(year, month) || day <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 根据年月返回天数
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <returns></returns>
        static int getDaysCountByYearAndMonth(int year, int month)
        {
            int[] res = getDaysCountOfEveryMonthByYear(year);
            // month - 1 cannot go out of range because checkMonth has already limited month to 1
            // to 12.
            return res[month - 1];
        }

        /// <summary>
        /// 每年年份年限规定
        /// </summary>
        /// <param name="year">年</param>
        /// <returns></returns>
        static int[] getDaysCountOfEveryMonthByYear(int year)
        {
            // A fresh array is built on each call, so setting February to 29 below never leaks
            // into another year's lookup.
            int[] dayOfMonth = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

            if (isLeapYear(year))
            {
                dayOfMonth[1] = 29;
            }

            return dayOfMonth;
        }

        /// <summary>
        /// 查询是否闰年
        /// </summary>
        /// <param name="year">年</param>
        /// <returns></returns>
        static bool isLeapYear(int year)
        {
            // Divisible by 4 but not by 100, or divisible by 400; for example 2000 is a leap year
            // and 1900 is not.
            return year % 4 == 0 && year % 100 != 0 || year % 400 == 0;
        }

        /// <summary>
        /// 验证性别
        /// </summary>
        /// <param name="cardId">身份证号</param>
        /// <returns>true/false</returns>
        static bool isMaleCard(string cardId)
        {
            // Indexes 14 to 16 hold a three-digit sequence code; only its parity matters, so the
            // last of the three digits decides, with odd meaning male.
            string majarity = cardId.Substring(14, 3);
            int iMajarity = int.Parse(majarity);

            if (iMajarity % 2 == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 是否已成年
        /// </summary>
        /// <param name="cardId">身份证</param>
        /// <returns>返回true表示已成年</returns>
        static bool isAdultCard(string cardId)
        {
            string birtDate = cardId.Substring(6, 8);
            int year = int.Parse(birtDate.Substring(0, 4));
            int mon = int.Parse(birtDate.Substring(4, 2));
            int day = int.Parse(birtDate.Substring(6, 2));

            // Shifting the birth year forward by ADULT_AGE gives the coming-of-age date, in the
            // same yyyymmdd layout as nowday.
            int birthday = (year + ADULT_AGE) * 10000 + mon * 100 + day;

            DateTime mDate = System.DateTime.Now;
            int nowday = mDate.Year * 10000 + mDate.Month * 100 + mDate.Day;

            //未成年
            if (nowday < birthday)
            {
                // The holder is a minor while the coming-of-age date is still ahead; on that day
                // itself nowday equals birthday and the holder counts as adult.
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 15位转换到18位
        /// </summary>
        /// <param name="fifteenCardId">15位身份证</param>
        /// <returns></returns>
        static string upToEighteenCardId(string fifteenCardId)
        {
            // The first six digits are kept unchanged.
            string id6 = fifteenCardId.Substring(0, 6);
            // The 15-digit form stores a two-digit year, so "19" is put in front of it; id6 + id9
            // then has exactly 17 characters, the length calculateCheckCode computes from.
            string id9 = "19" + fifteenCardId.Substring(6);
            // The check character computed from those 17 characters is appended to give the full
            // 18-character ID.
            char mChar = calculateCheckCode(id6 + id9);
            string result = id6 + id9 + mChar;
            return result;
        }
    }
}
