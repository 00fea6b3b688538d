/*
 * Builds a timestamp suffix from the local time's text, followed directly by its millisecond
 * count.
 */
using System;

namespace Eldeto.Game.Utility.Convert
{
    public class LogUtil
    {
        public static string GetNowTime()
        {
            return "  Time:" + DateTime.Now.ToString() + DateTime.Now.Millisecond.ToString();
        }
    }
}
