using System;
using System.Collections.Generic;
using UnityEngine;
using RenbeRio.Helper;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 【静态工具-随机器】
    /// 
    /// [外部调用说明]
    /// 所有外部调用，都采用 HelperRandom.YYYYY() 的方式调用； YYYYY 表示具体的函数名
    /// 
    /// [文件夹索引路径 - HelperFunc]
    /// Cylalix_Art/Other/PieceOfCode/LibraryIndex/
    /// </summary>
    public static class HelperRandom
    {
        /// <summary>C# 的 System.Random, 定义了生成 “Knuth”（减法）伪随机数发生器的方法。
        /// 入参int 值代表该随机数的种子值，确保在相同种子下生成相同的数字序列。
        /// 使用 Datatime 当前时间的毫秒值作为 mRandom 的种子数
        /// </summary>
        private static readonly System.Random mRandom;

        static HelperRandom() { //因为是静态类，所以用静态构造函数生成随机器
            // DateTime.Now.Millisecond is 0 to 999, so every run starts from one of at most 1000
            // seeds, and two runs started in the same millisecond produce the same sequence.
            HelperRandom.mRandom = new System.Random(System.DateTime.Now.Millisecond);
        }

        /// <summary>将传入的 List 数组中的值，进行打乱重排的操作功能; 原理如下：
        /// Shuffle（泛型:[允许不特定类型的写法]  list<T>:[需要打乱的List数组变量]）
        /// 
        /// For (0，[count-1]; i++) {
        ///     int rnd = Range(i, list.Count); //获取[i , 数组最大数量)中的随机整数
        ///     T tmp = list[i]; //temp 存储原始的Index下的i值
        ///     list[i] = list[rnd]; //替换原始的第Index的值为当前随机得到的值
        ///     list [rnd] = tmp; //替换随机位置的值为原始值
        ///     }
        /// </summary>
        public static void Shuffle<T>(List<T> list)
        {
            // Each pass swaps slot i with a random slot in [i, Count). The last slot would only
            // swap with itself, so it is skipped. An empty or one-item list runs no passes.
            for (int i = 0; i < list.Count - 1; i++)
            {
                int rnd = Range(i, list.Count);
                T tmp = list[i];
                list[i] = list[rnd];
                list[rnd] = tmp;
            }
        }

        /// <summary>功能是 随机选择 List 中的数据元素,并将其从List中删除</summary>
        /// param list T类型的List
        /// return 被删除的元素
        public static T RandomSelectAndDelectIt<T>(List<T> list)
        {
            if (list.Count > 0)
            {
                int rnd = mRandom.Next(list.Count);
                T t = list[rnd];

                list.RemoveAt(rnd);

                return t;
            }

            // On an empty list this returns null for reference types and 0 for numbers, which
            // looks the same as a stored default value.
            return default(T);
        }

        /// <summary>功能是 随机选择List 数组中任意一个T类型数据</summary>
        /// param list T类型列表
        public static T RandomSelect<T>(List<T> list)
        {
            if (list.Count > 0)
            {
                return list[mRandom.Next(list.Count)];
            }

            return default(T);
        }

        /// <summary>功能是 随机选择Array 数组中任意一个T类型数据</summary>
        /// param list T类型的数组
        public static T RandomSelect<T>(T[] list)
        {
            if (null == list || list.Length == 0)
            {
                return default(T);
            }

            return list[mRandom.Next(list.Length)];
        }

        /// <summary>
        /// 从一个List中随机划出指定个数的元素，划出的元素会从原 List 中移除；数量不足时直接返回原 List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">可操作对象</param>
        /// <param name="count">划出的数量</param>
        public static List<T> RandomSelect<T>(List<T> list, int count)
        {
            // When count is at least Count, the same list object comes back and nothing is
            // removed.
            if (list.Count <= count)
            {
                return list;
            }

            List<T> newlist = new List<T>();
            // This is the caller's list, not a copy, so each pick is removed from it.
            List<T> cachelist = list;
            for (int i = 0; i < count; i++)
            {
                int index = Range(0, cachelist.Count);
                newlist.Add(cachelist[index]);
                cachelist.RemoveAt(index);
            }

            return newlist;
        }

        /// <summary>功能是从Dictionary的KeyValue对中随机选择一组返回
        /// param    dic:需要进行随机选择的Dictionary数据
        /// return   得到的随机选择的结果KeyValuePair<T,K>；为空时返回默认值
        /// </summary>
        public static KeyValuePair<T, K> RandomSelect<T, K>(Dictionary<T, K> dic)
        {
            if (dic.Count > 0)
            {
                // The pick is an index into enumeration order, so the loop walks rnd entries to
                // reach it.
                int rnd = Range(0, dic.Count);
                int index = 0;
                foreach (KeyValuePair<T, K> item in dic)
                {
                    if (rnd == index)
                    {
                        return item;
                    }
                    ++index;
                }
            }

            // An empty dictionary gives a pair with a default key and a default value.
            return new KeyValuePair<T, K>();
        }

        /// <summary>作用是随机返回整数 int 作为值，返回结果: [min , max); 该机制同 mRandom.Next()
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }

            if (min > max)
            {
                // Swapped bounds still exclude the larger end: Range(5, 2) yields 2, 3 or 4.
                return mRandom.Next(max, min);
            }
            else
            {
                return mRandom.Next(min, max);
            }
        }

        /// <summary>作用是随机返回浮点类型的小数;返回结果: [min , max); 该机制基于 mRandom.NextDouble()
        /// </summary>
        public static float Range(float min, float max)
        {
            if (min == max)
            {
                return min;
            }

            if (min > max)
            {
                return HelperRandom.Range(max, min);
            }

            // NextDouble is in [0, 1), scaled onto the span: 0.5 with Range(1f, 3f) gives 2.
            return (float)mRandom.NextDouble() * (max - min) + min;
        }
    }

}
