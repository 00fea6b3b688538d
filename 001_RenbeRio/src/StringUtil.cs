/*
 * Static string helpers for encoding conversion, random passwords, character and width counts,
 * trimming to a width, and coin amounts with unit text. The width helpers count a character above
 * code 255 as two columns and any other as one. GetSubStringWithDot instead uses pixel estimates
 * from checkStrWidth, which counts CJK characters through getChineseNumber.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using RenbeRio.Helper;

public class StringUtil
{
    //第一个参数是源编码，第二个参数是目标编码  
    static Encoding _Utf8 = Encoding.GetEncoding("utf-8");
    static Encoding _Default = Encoding.Default;

    /// <summary>
    /// Gbk字符串转换成UTF8字符串
    /// </summary>
    public static string unicodeToUTF8(string str)
    {
        // Encodes with the system default encoding, converts those bytes to UTF-8 and decodes them
        // again.
        byte[] b1 = _Default.GetBytes(str);
        byte[] b2 = Encoding.Convert(_Default, _Utf8, b1);
        return _Utf8.GetString(b2);
    }

    /// <summary>
    /// 生成随机密码
    /// </summary>
    public static string getRandomPassword()
    {
        StringBuilder password = new StringBuilder();
        // UnityEngine.Random, seeded from the clock, picks only the length, 6 to 9, since the int
        // upper bound is exclusive; each character comes from the cryptographic generator.
        UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
        int passwordLength = UnityEngine.Random.Range(6, 10);
        RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider();
        byte[] buffer = new byte[4];
        for (int i = 0; i < passwordLength; i++)
        {
            rand.GetBytes(buffer);
            // Masking clears the sign bit so r is never negative. Even r gives a digit from r/2
            // mod 10 and odd r a letter from r/2 mod 26, so 24 gives '2' and 7 gives 'd'.
            int r = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
            char randomChar;
            if (r % 2 == 0)
            {
                randomChar = (char)('0' + (ushort)(r / 2 % 10));
            }
            else
            {
                randomChar = (char)('a' + (ushort)(r / 2 % 26));
            }

            password.Append(randomChar.ToString());
        }

        return password.ToString();
    }

    /// <summary>
    /// 获得字符串字节长度
    /// </summary>
    public static int getStrBytesCount(string str)
    {
        // Counts UTF-8 bytes: "a中" gives 1 + 3 = 4.
        string s = string.Copy(str);
        UTF8Encoding encoding = new UTF8Encoding();
        int byteCount = encoding.GetByteCount(s);
        return byteCount;
    }

    /// <summary>
    /// 获得汉字个数
    /// </summary>
    public static int getChineseNumber(string str)
    {
        string content = string.Copy(str);
        int number = 0;

        // Matches one character from 一 to 龥, so "a中b文" counts 2.
        string pattern = "(^[一-龥]$)";
        int intLen = content.Length;

        List<string> list = new List<string>();

        for (int i = 0; i < intLen; i++)
        {
            list.Add(content.Substring(0, 1));
            content = content.Substring(1);
        }

        for (int i = 0; i < intLen; i++)
        {
            if (Regex.IsMatch(list[i], pattern))
            {
                number++;
            }
        }

        return number;
    }

    /// <summary>
    /// 获得固定长度的字符串
    /// </summary>
    /// <param name="length"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string getFixLengthString(int length, string input)
    {

        // a - b is the number of wide characters. "ab中" with length 6 pads and keeps 5 characters,
        // filling 6 columns. Substring throws if length is beyond the padded text.
        int a = getRealLength(input);
        int b = input.Length;

        input += "                                 ";              

        string c = input.Substring(0, Math.Max(0, length - (a - b)));
        return c;
    }


    /// <summary>
    /// 截取设置宽度的字符串
    /// </summary>
    /// <param name="length"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string getFixTrimString(int length, string input)
    {
        int a = getRealLength(input);
        int b = input.Length;
        // Text wider than length is cut to length minus the count of wide characters: "ab中文"
        // (width 6) with length 5 keeps 3 characters, "ab中".
        if (a > length)
        {
            input = input.Substring(0, Math.Max(0, length - (a - b)));
        }

        return input;
    }


    /// <summary>
    /// 获得长度
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static int getRealLength(string input)
    {
        int length = 0;
        for (int i = 0; i < input.Length; i++)
        {
            char charAt = input[i];
            // Characters above code 255 count as two, so "ab中" gives 4.
            if (charAt > 255)
            {
                length += 2;
            }
            else
            {
                length++;
            }
        }
        return length;
    }

    public static string GetSubStringWithDot(string src, float width, float allWidth)
    {
        if (src == null)
            return string.Empty;
        string odlStr = (string)(src).Clone();
        // Drops characters from the end until checkStrWidth leaves positive room, adding "..."
        // when any were dropped. With allWidth 50 (36 after the offset), "abcd" needs 40 and
        // becomes "abc...", while "abc" fits as is. If no prefix fits, the first character alone
        // comes back without dots.
        allWidth -= 14;// 向左偏移14
        for (int i = 0; i < src.Length; i++)
        {
            odlStr = src.Substring(0, src.Length - i);
            int restWidth = checkStrWidth(odlStr, width, allWidth);
            if (restWidth > 0)
            {
                if (i > 0)
                {
                    odlStr += "...";
                }
                break;
            }
        }
        return odlStr;
    }

    private static int checkStrWidth(string src, float width, float allWidth)
    {
        int chineseNum = getChineseNumber(src);
        int englishNum = src.Length - chineseNum;
        int restWidth = 0;
        // Without CJK characters each character counts as 10 units; otherwise other characters
        // count width/2 and CJK characters count width.
        if (chineseNum == 0)
            restWidth = (int)(allWidth - englishNum * 10);
        else
            restWidth = (int)(allWidth - (englishNum * width / 2 + chineseNum * width));
        return restWidth;
    }

    /// <summary>
    /// 金币数转换为带单位的字符串
    /// </summary>
    /// <param name="coin"></param>
    /// <returns></returns>
    public static string GetTheCoinString(int coin)
    {
        string ret = string.Empty;
        float theCoinTemporary = 0;
        // 250,000,000 gives "2.5" plus the unit_yi text. Amounts from 1,000,000 to 99,999,999 use
        // integer division by 10,000, so 1,234,567 gives "123" plus unit_wan. Smaller amounts
        // print as they are.
        if (coin >= 100000000)
        {
            theCoinTemporary = (float)coin / 100000000;
            ret = theCoinTemporary.ToString("f1") + HelperConfig.Load("NumberConfig").GetString("unit_yi");
        }
        else if (coin >= 1000000)
        {
            theCoinTemporary = coin / 10000;
            ret = theCoinTemporary + HelperConfig.Load("NumberConfig").GetString("unit_wan");
        }
        else
        {
            ret = coin.ToString();
        }
        return ret;
    }
}
