/*
 * Wraps JsonConvert.SerializeObject so that a serialization failure is logged through
 * Common.Log.Exception, with the object as its argument, instead of being thrown.
 */
using System;
using BuryingPoint.Core;
using Newtonsoft.Json;

namespace BuryingPoint
{
    class JsonUtils
    {
        /// <summary>
        /// 序列化对象的实际类型，失败返回""
        /// </summary>
        public static string ToJson<T>(T obj)
        {
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception e)
            {
                Common.Log.Exception("JsonConvert.SerializeObject Fail({0})", e, obj);
            }
            return "";
        }
    }
}
