/*
 * User state bits in one byte; each member is one bit, all eight bits are used, and states combine
 * with |.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 用户状态位
    /// </summary>
    [Flags]
    public enum EM_USER_STATE : byte
    {
        US_LIMIT_IP = 0x01,
        US_LIMIT_IP_3 = 0x02,
        US_ALLOW_WATCH = 0x04,
        US_Refuse_Invite = 0x08,
        US_CUT = 0x10,
        US_PLAY = 0x20,
        US_LOOKON = 0x40,
        US_READY = 0x80,
    }
}
