/*
 * Equality comparers for Dictionary keys of type int, uint, char and byte, plus two message id
 * constants. Each comparer is a lazily created singleton reached through Instance. It compares
 * with the key's own Equals and uses the key's numeric value as the hash code. PackFormatTypes
 * passes the char comparer to its format-width map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Eldeto.Game.Utility.Convert;
using RenbeRio.Helper;
using RenbeRio;

namespace EvtaLin.DouNiu.Base
{
    #region 用于指定字典的key为int,uint,char,byte
    //	使得Dictionary的查询是直接比较整数而不是进行侵入大代价的装箱拆箱操作(int -> object.GetHashCode())
    public class DictionaryIntKeyComparer : IEqualityComparer<int>
    {
        //	单色许可
        private static DictionaryIntKeyComparer s_Instance = null;

        /// <summary>
        /// The instance is created on first read. The comparer holds no state, so any instance
        /// behaves the same.
        /// </summary>
        public static DictionaryIntKeyComparer Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new DictionaryIntKeyComparer();
                }

                return (s_Instance);
            }
        }

        //	directly, by interface
        public bool Equals(int x, int y)
        {
            return (x.Equals(y));
        }

        public int GetHashCode(int obj)
        {
            // The hash is the int itself: key 42 hashes to 42.
            return obj;
        }
    }

    //	使得Dictionary的查询是直接比较整数而不是进行侵入大代价的装箱拆箱操作(int -> object.GetHashCode())
    public class DictionaryUIntKeyComparer : IEqualityComparer<uint>
    {
        //	单色许可
        private static DictionaryUIntKeyComparer s_Instance = null;

        public static DictionaryUIntKeyComparer Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new DictionaryUIntKeyComparer();
                }

                return (s_Instance);
            }
        }

        //	directly, by interface
        public bool Equals(uint x, uint y)
        {
            return (x.Equals(y));
        }

        public int GetHashCode(uint obj)
        {
            // The cast keeps the bits, so values above int.MaxValue hash as negatives: 4294967295
            // gives -1, which Dictionary accepts.
            return (int)obj;
        }
    }

    //	使得Dictionary的查询是直接比较byte而不是进行侵入大代价的装箱拆箱操作(char -> object.GetHashCode())
    public class DictionaryCharKeyComparer : IEqualityComparer<char>
    {
        //	单色许可
        private static DictionaryCharKeyComparer s_Instance = null;

        public static DictionaryCharKeyComparer Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new DictionaryCharKeyComparer();
                }

                return (s_Instance);
            }
        }

        //	directly, by interface
        public bool Equals(char x, char y)
        {
            return (x.Equals(y));
        }

        public int GetHashCode(char obj)
        {
            // Convert.ToInt32 returns the char's numeric code: 'h' hashes to 104.
            return Convert.ToInt32(obj);
        }
    }
    //	使得Dictionary的查询是直接比较byte而不是进行侵入大代价的装箱拆箱操作(byte -> object.GetHashCode())
    public class DictionaryByteKeyComparer : IEqualityComparer<byte>
    {
        //	单色许可
        private static DictionaryByteKeyComparer s_Instance = null;

        public static DictionaryByteKeyComparer Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new DictionaryByteKeyComparer();
                }

                return (s_Instance);
            }
        }

        //	directly, by interface
        public bool Equals(byte x, byte y)
        {
            return (x.Equals(y));
        }

        public int GetHashCode(byte obj)
        {
            // The byte widens to 0–255, one distinct hash per value.
            return obj;
        }
    }
    #endregion



    public class PokerMsgs
    {
        public const Byte Dou_MAIN_ID = 18;     //《冬季斗地主》主消息号
        //发送多播组
        public const Byte Dou_SUB_ID = 54;
    }
}
