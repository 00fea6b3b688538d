/*
 * Maps one-character pack format codes, laid out like Python struct codes, to their byte widths.
 * The static constructor fills FL_MAP once with the width of every code, and Len is the only
 * lookup. Len throws ArgumentException for any char that was not registered. BitConverterUtility
 * and PackUtility both call Len to size their reads and writes. A code added here therefore also
 * needs a matching case in their switch statements, or it passes Len and then fails there.
 */
using System;
using System.Collections.Generic;
using EvtaLin.DouNiu.Base;

namespace Eldeto.Game.Utility.Convert
{
    // 用于组织数据的类型成份
    public class PackFormatTypes
    {
        #region 数据格式定义
        ///
        /// |C Type      |Python Type |Standard Size |Notes |
        /// |c      
        public const char c = 'c';
        /// <summary>
        /// The widths are ushort constants private to this class; callers can only reach them
        /// through Len.
        /// </summary>
        const ushort L_c = 1; //1

        /// |char        |string      |1|
        ///
      
        /// |b   
        public const char b = 'b';
        const ushort L_b = 1; //1
        /// |signed char   |integer     |1   |(1), (3)
        /// 

        /// |B 
        public const char B = 'B';
        const ushort L_B = 1; //1
        /// |unsigned char |integer     |1   |(3)
        /// 
        /// |s 
        public const char s = 's';
        /// <summary>
        /// 's' is one byte wide, and PackUtility reads it back as a one-byte char through
        /// BitConverterUtility.ToChar.
        /// </summary>
        const ushort L_s = 1; //1
        /// |boolean|bool|1||
        /// |h |short|integer|2|(3)|
        /// 
        public const char h = 'h';
        const ushort L_h = 2; //2
        /// |H |unsigned short|integer|2|(3)|
        /// 
        public const char H = 'H';
        const ushort L_H = 2; //2

        /// |i 
        public const char i = 'i';
        const ushort L_i = 4; //4
        /// |int|integer|4|(3)|
        /// 
        /// |I 
        public const char I = 'I';
        const ushort L_I = 4; //4
        ///|unsigned int |integer|4|(3)|
        /// 
        /// |l 
        public const char l = 'l';
        /// <summary>
        /// 'l' and 'L' are 4 bytes, the same as 'i' and 'I', and PackUtility packs them as int and
        /// uint.
        /// </summary>
        const ushort L_l = 4; //4
        /// |long|integer|4|(3)|
        /// 
        ///||
        /// |L
        public const char L = 'L';
        const ushort L_L = 4; //4
        /// |unsigned long |integer|4|(3)|
        /// 
        /// |q 
        public const char q = 'q';
        const ushort L_q = 8; //8
        /// |long long|integer|8|(2), (3)|
        /// 

        /// |Q 
        public const char Q = 'Q';
        const ushort L_Q = 8; //8
        /// |unsigned long long|integer||(2), (3)|

        /// |f 
        public const char f = 'f';
        private const ushort L_f = 4; //4
        /// |float|floating point|4|(4)|
        /// 

        /// |d 
        public const char d = 'd';
        private const ushort L_d = 8;
        /// |double|floating point|8|(4)|
        #endregion

        #region 数据格式-数据长度MAP
        static Dictionary<char, ushort> FL_MAP = new Dictionary<char, ushort>(DictionaryCharKeyComparer.Instance);
        /// <summary>
        /// The static constructor runs before the first Len call, so the map is complete whenever
        /// it is read; nothing else writes to it.
        /// </summary>
        static PackFormatTypes()
        {
            FL_MAP[c] = L_c;
            FL_MAP[b] = L_b;
            FL_MAP[B] = L_B;

            FL_MAP[s] = L_s;

            FL_MAP[h] = L_h;
            FL_MAP[H] = L_H;

            FL_MAP[i] = L_i;
            FL_MAP[I] = L_I;

            FL_MAP[l] = L_l;
            FL_MAP[L] = L_L;

            FL_MAP[q] = L_q;
            FL_MAP[Q] = L_Q;

            FL_MAP[f] = L_f;
            FL_MAP[d] = L_d;
        }
        #endregion
        /// <summary>
        /// The constructor is private, so the class is used only through its static members.
        /// </summary>
        private PackFormatTypes()
        {

        }

        public static ushort Len(char format)
        {
            // An unknown char such as 'x' throws instead of yielding 0, so a bad format stops a
            // pack before any byte is written.
            if (!FL_MAP.ContainsKey(format))
            {
                throw new ArgumentException("no this pack format: " + format);
            }

            return FL_MAP[format];
        }
    }
}
