/*
 * Static helpers that turn a day count into a DateTime, round-trip text through the runtime's
 * default encoding as lowercase hex, sort 11-character phone numbers into three operator groups by
 * regex, and shuffle lists or draw bounded integers from one shared Random.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Eldeto.Common
{
    public static class CommonUtils
    {
        public static DateTime ConvertLongToDateTimeForCPP(long time)
        {
            // The base is 1900-01-01 00:00 minus eight hours, so time = 2 gives 1899-12-31 16:00,
            // and each further unit adds one day; Kind stays Utc.
            DateTime dateTStar = DateTime.SpecifyKind(DateTime.Parse("1900/1/1"),DateTimeKind.Utc).AddHours(-8);
            DateTime result = dateTStar.AddDays(time - 2);
            return result;
        }

        public static string UTF2Ansi(string input)
        {
            Byte[] inbytes = Encoding.UTF8.GetBytes(input.ToCharArray());
            // Re-encodes the UTF-8 bytes into Encoding.Default, whose code page depends on the
            // runtime, then hex-encodes them; Ansi2UTF reverses both steps.
            Byte[] outbytes = Encoding.Convert(Encoding.UTF8, Encoding.Default, inbytes);
            return Byte2String(outbytes);
        }

        public static string Ansi2UTF(string input)
        {
            Byte[] outbytes =  String2Byte(input);
            return Encoding.Default.GetString(outbytes);
        }

        //以下两个函数用于配合使用
        public static Byte[] String2Byte(string input)
        {
            // Expects an even count of hex digits: "0aff" gives {0x0A, 0xFF}. An odd length makes
            // the last Substring throw, and a non-hex pair makes Convert throw.
            Byte[] bytes = new Byte[input.Length / 2];
            int j = 0;
            for (int i = 0; i < input.Length; i += 2)
            {
                bytes[j] = Convert.ToByte(Convert.ToInt32(input.Substring(i, 2), 16));
                j++;
            }
            return bytes;
        }

        public static string Byte2String(Byte[] input)
        {
            StringBuilder strB = new StringBuilder();

            for (int i = 0; i < input.Length; i++)
            {
                strB.AppendFormat("{0:x2}",input[i]);
            }
            return strB.ToString();
        }

        public static EM_MobileOperator GetMobileOperator(string mobile)
        {
            // The length check comes first, so each pattern only has to cover 11 characters: a
            // three-digit prefix takes eight more digits and a four-digit prefix takes seven.
            if (string.IsNullOrEmpty(mobile) || mobile.Length != 11)
            {
                return EM_MobileOperator.Unknow;
            }

            string strPatternChinaMobile = "^134[0-8]\\d{7}$|^(?:13[5-9]|147|15[0-27-9]|178|1703|1705|1706|18[2-478])\\d{7,8}$";
            string strPatternChinaUnion = "^(?:13[0-2]|145|15[56]|176|1704|1707|1708|1709|171|18[56])\\d{7,8}$";
            string strPatternChinaTelcon = "^(?:133|153|1700|1701|1702|177|173|18[019])\\d{7,8}$";

            // Patterns are tried in this order and the first match wins; for example,
            // "17100000000" fails this one and matches the next.
            Regex pattern = new Regex(strPatternChinaMobile);
            if (pattern.IsMatch(mobile))
            {
                return EM_MobileOperator.ChinaMobile;
            }

            pattern = new Regex(strPatternChinaUnion);
            if (pattern.IsMatch(mobile))
            {
                return EM_MobileOperator.ChinaUnion;
            }

            pattern = new Regex(strPatternChinaTelcon);
            if (pattern.IsMatch(mobile))
            {
                return EM_MobileOperator.ChinaTelcon;
            }

            return EM_MobileOperator.Unknow;
        }

        /// <summary>
        /// Seeded from the current millisecond, so there are only 1000 possible seeds; every Range
        /// and Shuffle call draws from this one instance.
        /// </summary>
        private static readonly System.Random mRandom = new System.Random(DateTime.Now.Millisecond);
        public static void Shuffle<T>(System.Collections.Generic.List<T> list)
        {
            // Fisher–Yates: position i swaps with a random index in [i, Count), because Range
            // excludes its upper bound. Lists of zero or one item are left unchanged.
            for (int i = 0; i < list.Count - 1; i++)
            {
                int idx = Range(i, list.Count);
                T tmp = list[i];
                list[i] = list[idx];
                list[idx] = tmp;
            }
        }
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }

            // Reversed bounds are reordered, so Range(5, 2) returns 2, 3 or 4; the larger bound is
            // always excluded.
            if (min > max)
            {
                return mRandom.Next(max, min);
            }

            return mRandom.Next(min, max);
        }
    }
}
