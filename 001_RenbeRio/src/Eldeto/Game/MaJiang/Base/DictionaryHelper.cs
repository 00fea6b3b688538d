/*
 * Equality comparers for int, uint, char, byte, MaJiangPaiTypes and MjBaseDef keys, meant to be
 * passed to Dictionary or HashSet constructors. Each class hands out one shared object through
 * Instance, compares two keys with their own equality, and hashes by turning the key into an int.
 */
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Base;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 总结自Microsoft .NET Framework
    /// </summary>
    public class DictionaryIntKeyComparer :IEqualityComparer<int>
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards; the check takes no lock,
        /// but the comparer holds no state, so any instance behaves the same.
        /// </summary>
        private static DictionaryIntKeyComparer s_Instance;
        /// <summary>
        /// The instance.
        /// </summary>
        public static DictionaryIntKeyComparer Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DictionaryIntKeyComparer();
                }
                return s_Instance;
            }
        }

        public bool Equals(int x, int y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// The hash is the key itself, so 42 hashes to 42, and equal keys always get equal hashes,
        /// as a dictionary requires.
        /// </summary>
        public int GetHashCode(int obj)
        {
            return obj;
        }
    }

    public class DictionaryUIntKeyComparer :IEqualityComparer<uint>
    {
        private static DictionaryUIntKeyComparer s_Instance;
        /// <summary>
        /// The instance.
        /// </summary>
        public static DictionaryUIntKeyComparer Instance
        {

            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DictionaryUIntKeyComparer();
                }
                return s_Instance;
            }
        }

        public bool Equals(uint x, uint y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// The cast runs unchecked unless the project enables overflow checking, so values above
        /// int.MaxValue wrap to negative numbers; for example, 4294967295 hashes to -1, and equal
        /// keys still hash alike.
        /// </summary>
        public int GetHashCode(uint obj)
        {
            return (int)obj;
        }
    }

    public class DictionaryCharKeyComparer :IEqualityComparer<char>
    {
        private static DictionaryCharKeyComparer s_Instance;
        /// <summary>
        /// The instance.
        /// </summary>
        public static DictionaryCharKeyComparer Instance
        {

            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DictionaryCharKeyComparer();
                }
                return s_Instance;
            }
        }

        public bool Equals(char x, char y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(char obj)
        {
            // Convert.ToInt32 on a char gives its UTF-16 code unit, so 'A' hashes to 65.
            return System.Convert.ToInt32(obj);
        }
    }
	
	public class DictionaryByteKeyComparer : IEqualityComparer<byte>
    {
        private static DictionaryByteKeyComparer s_Instance;
        /// <summary>
        /// The instance.
        /// </summary>
        public static DictionaryByteKeyComparer Instance
        {

            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DictionaryByteKeyComparer();
                }
                return s_Instance;
            }
        }

        public bool Equals(byte x, byte y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(byte obj)
        {
            // A byte widens to int without loss, so hashes fall between 0 and 255 and never
            // collide for different keys.
            return obj;
        }
    }

    public class DictionaryMaJiangPaiTypesKeyComparer : IEqualityComparer<MaJiangPaiTypes>
    {
        private static DictionaryMaJiangPaiTypesKeyComparer s_Instance;
        /// <summary>
        /// The instance.
        /// </summary>
        public static DictionaryMaJiangPaiTypesKeyComparer Instance
        {

            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DictionaryMaJiangPaiTypesKeyComparer();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Same result as returning x == y.
        /// </summary>
        public bool Equals(MaJiangPaiTypes x, MaJiangPaiTypes y)
        {
            if (x == y)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(MaJiangPaiTypes obj)
        {
            // The byte cast keeps only the low eight bits of the value; equal keys still hash
            // alike, so lookups stay correct.
            return (byte)obj;
        }
    }

    public class DictionaryMjBaseDefKeyComparer : IEqualityComparer<MjBaseDef>
    {
        private static DictionaryMjBaseDefKeyComparer s_Instance;
        /// <summary>
        /// The instance.
        /// </summary>
        public static DictionaryMjBaseDefKeyComparer Instance
        {

            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DictionaryMjBaseDefKeyComparer();
                }
                return s_Instance;
            }
        }

        public bool Equals(MjBaseDef x, MjBaseDef y)
        {
            if (x == y)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(MjBaseDef obj)
        {
            return (int)obj;
        }
    }
}
