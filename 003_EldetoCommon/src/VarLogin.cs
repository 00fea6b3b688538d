/*
 * Holds login credentials; the three strings start empty rather than null, and ip and port start
 * at zero.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 登录任务变量
    /// </summary>
    public class VarLogin
    {
        public string Account = "";
        public string Password = "";
        public string PswMd5 = "";
        public bool UsePswMd5;
        /// <summary>
        /// 代理服务器地址(高字节在前)与端口
        /// </summary>
        public uint ip;
        public ushort port;
    }
}
