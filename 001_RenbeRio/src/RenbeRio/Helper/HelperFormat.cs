/*
 * Converts between integer second stamps and local DateTime values, and formats values for
 * display. It formats money with 万 or 亿 suffixes, groups integers with commas, and cuts strings to
 * a width budget with trailing dots. The money helpers are thin wrappers that fix the sign,
 * rounding and threshold arguments of FormatMoney.
 */
using System;
using System.Text;
using UnityEngine;
using Eldeto.Common;

namespace RenbeRio.Helper
{
    public class HelperFormat
    {
        /// <summary>
        /// Thresholds and divisors for FormatMoney: 10^4 and 10^8 pick the suffix, and 10^6 is the
        /// step kept when the 10^8 branch truncates.
        /// </summary>
        private const long NUM_WAN = 10000;
        private const long NUM_100WAN = 1000000;
        private const long NUM_YI = 100000000;
        public HelperFormat()
        {
        }

        /// <summary>
        /// 获取得到时间格式
        /// </summary>
        /// <returns></returns>
        public static DateTime GetDateTime(int time)
        {
            // The 1970-01-01 epoch is converted to local time, so results are local clock times.
            var start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, giving TimeSpan ticks of 100
            // ns: 5 becomes 50000000 ticks, and -5 parses to a negative span.
            var lTime = long.Parse(time + "0000000");
            var toNow = new TimeSpan(lTime);
            return start.Add(toNow);
        }

        /// <summary>
        /// 获得时间格式
        /// </summary>
        /// <returns></returns>
        public static DateTime GetDateTime(long time)
        {
            var start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Same tick conversion; a value above about 9.2e11 seconds makes long.Parse throw
            // OverflowException.
            var lTime = long.Parse(time + "0000000");
            var toNow = new TimeSpan(lTime);
            return start.Add(toNow);
             
        }

        /// <summary>
        /// 得到时间戳
        /// </summary>
        /// <returns></returns>
        public static int GetStampTime(DateTime time)
        {
            var start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Inverse of GetDateTime; the cast drops fractional seconds toward zero.
            return (int)(time - start).TotalSeconds;

        }

        /// <summary>
        /// 金钱数值格式化
        /// </summary>
        public static string FormatMoney(long value, long minForPoint = NUM_WAN, bool hasSign = false, bool isRound = true, bool hasDecimal = true)
        {
            // Decimals appear only once the magnitude reaches minForPoint and hasDecimal is set.
            bool isForPoint = (value >= minForPoint || value <= -minForPoint) && hasDecimal;
            // The signed formats use three sections, positive;negative;zero, so zero prints as 0
            // with no sign.
            string format = hasSign ? (isForPoint ? "+#.00;-#.00;0" : "+#;-#;0") : (isForPoint ? "#0.00" : "#0");
            double absValue = Mathf.Abs(value);

            if (absValue >= NUM_YI)
            {
                //棱角分明的除法
                if (!isRound)
                    value = value / NUM_100WAN * NUM_100WAN;

                return Eldeto.Common.StringUtils.Contact((value * 1f / NUM_YI).ToString(format), "亿");
            }

            // This branch divides by 10^4 even when minForPoint is larger. So
            // GetMoney100WanWithSign(2000000) gives +200.00 with the 万 suffix, while 50000 falls
            // through as +50000.
            if (absValue >= minForPoint)
            {
                //棱角分明的除法
                if (!isRound)
                    value = value / 100 * 100;

                return Eldeto.Common.StringUtils.Contact((value * 1f / NUM_WAN).ToString(format) + "万");
            }

            // Below the threshold the raw value is printed with no decimals.
            return value.ToString(format);
        }

        /// <summary>
        /// 分割为整万 float类型
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isRound"></param>
        /// <param name="hasDecimal"></param>
        /// <returns></returns>
        public static string GetMoneyWan(long value, bool isRound=false,bool hasDecimal=true)
        {
            // isRound defaults to false here, so digits are truncated, unlike the FormatMoney
            // default.
            return FormatMoney(value, NUM_WAN, false, isRound, hasDecimal);
        }

        public static string GetMoneyWanWithSign(long value, long minForPoint = NUM_WAN, bool hasDecimal = true)
        {
            // The result is always signed and truncated; minForPoint moves where decimals and the
            // 万 suffix begin.
            return FormatMoney(value, minForPoint, true, false, hasDecimal);
        }

        public static string GetMoney100WanWithSign(long value)
        {
            return GetMoneyWanWithSign(value, NUM_100WAN);
        }

        /// <summary>
        /// 格式化货币
        /// </summary>
        /// <param name="value"></param>
        /// <returns>10,000</returns>
        public static string FormatMoneyToForeignFormat(long value)
        {
            // Every negative value is below 1000, so it is returned without commas.
            if (value < 1000)
                return value.ToString();
            var charStr = value.ToString().ToCharArray();
            var str = new StringBuilder();
            for (int i = 0; i <= charStr.Length - 1; i++)
            {
                str.Append(charStr[i]);
                // A comma follows each digit whose count of remaining digits is a multiple of
                // three. 1234567 builds 1,234,567, and the comma after the last digit is trimmed.
                if ((charStr.Length - i - 1) % 3 == 0)
                    str.Append(',');
            }
            return str.ToString().Trim(',');
        }

        public static string GetFormatStringWithDot(string src, int startIndex, uint bytesLength)
        {
            if (string.IsNullOrEmpty(src) || startIndex > src.Length)
                return "...";

            // The early return compares a character count with bytesLength, while the loop below
            // counts wide characters double.
            if ((src.Length - startIndex) <= bytesLength)
                return src;
            char charSplit = (char)255;
            int BytesCount = 0;
            StringBuilder strBuilder = new StringBuilder();
            for (int i = startIndex; i < src.Length; i++)
            {
                // Characters above code 255 count as width 2; all others count as 1.
                if (src[i] > charSplit)
                {
                    BytesCount += 2;
                }
                else
                {
                    ++BytesCount;
                }
                // Three units are kept for the dots: src "abcdefghij" with bytesLength 6 keeps
                // "abc" and returns "abc...".
                if (BytesCount > (bytesLength - 3u))
                {

                    return strBuilder.Append("...").ToString();
                }

                strBuilder.Append(src[i]);

            }

            return strBuilder.Append("...").ToString();

        }


    }

}
