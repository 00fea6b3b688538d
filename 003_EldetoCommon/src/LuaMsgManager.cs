/*
 * Hands the body of a Lua game message to the Lua side as a fresh copy of length bytes from
 * offset, or returns null when the range is empty or runs past data.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// Lua 游戏消息(18,250): 消息体原样交给 Lua 层
    /// </summary>
    public class LuaMsgManager
    {
        public static readonly LuaMsgManager Singleton = new LuaMsgManager();

        private LuaMsgManager()
        {
        }

        public object Unpack(byte[] data, int length, int offset)
        {
            if (data == null || length <= 0 || offset + length > data.Length)
            {
                return null;
            }
            byte[] body = new byte[length];
            Array.Copy(data, offset, body, 0, length);
            return body;
        }
    }
}
