using System;

namespace BuryingPoint
{
    /// <summary>
    /// Shared protocol sizes and command IDs. Changing one alters the wire format, so both ends
    /// must agree.
    /// </summary>
    class CONSTANT
    {
        /// <summary>
        /// 最大的消息通讯长度，1024-Byte
        /// </summary>
        public const int MAX_MSG_LEN = 1024;

        /// <summary>
        /// 常数buff字符串长度
        /// </summary>
        public const int CONST_BUFF_LEN32 = 32;
        /// <summary>
        /// 常数buff字符串长度
        /// </summary>
        public const int CONST_BUFF_LEN64 = 64;
        /// <summary>
        /// 常数buff字符串长度
        /// </summary>
        public const int CONST_BUFF_LEN128 = 128;
        /// <summary>
        /// 常数buff字符串长度
        /// </summary>
        public const int CONST_BUFF_LEN256 = 256;
        /// <summary>
        /// 常数buff字符串长度
        /// </summary>
        public const int CONST_BUFF_LEN512 = 512;
        /// <summary>
        /// 常数buff字符串长度
        /// </summary>
        public const int CONST_BUFF_LEN896 = 896;
        /// <summary>
        /// 最大名称长度
        /// </summary>
        public const int CONST_BUFF_LEN999 = 999;
        /// <summary>
        /// 统一的列表长度,支持汉字，8bit
        /// </summary>
        public const int CONST_LISTBUF_LEN = 1024;
        /// <summary>
        /// 消息头长度，标识内部一端到另一端的消息长度
        /// </summary>
        public const byte MSG_HEAD_SIZE = 4;

        /// <summary>
        /// A header size for a second message format, one byte longer than MSG_HEAD_SIZE.
        /// </summary>
        public const byte LUAMSG_HEAD_SIZE = 5;

        /// <summary>
        /// buffer缓冲区线程锁定时长（毫秒）
        /// </summary>
        public const int THREAD_SLEEP_TIME = 50;

        /// <summary>
        /// 重复次数
        /// </summary>
        public const int MAX_REPEAT_TIMES = 1200;

        /// <summary>
        /// 收到访问确认的长度 = 4
        /// </summary>
        public const int ACK_CNT_MAX = 4;

        /// <summary>
        /// 接收的消息包长
        /// </summary>
        public const int MAX_BUF_LEN = 10240;

        /// <summary>
        /// 房间内最大的用户数量
        /// </summary>
        public const int MAX_USER_CNT_OF_ROOM = 400;

        /// <summary>
        /// 发送消息的主ID
        /// </summary>
        public const byte ID_MAIN_SEND = 0x06;
        /// <summary>
        /// 接收消息的主ID
        /// </summary>
        public const byte ID_MAIN_RECV = 0xA7;

        /// <summary>
        /// Sub-ID for the launch message. ID_SUB_BR and ID_SUB_HEART_BEAT follow in sequence.
        /// </summary>
        public const byte ID_SUB_LAUNCH = 0x11;
        /// <summary>
        /// 埋点子ID
        /// </summary>
        public const byte ID_SUB_BR = 0x12;

        // 心跳消息
        public const byte ID_SUB_HEART_BEAT=0X13;
    }
}
