namespace Eldeto.Common
{
    /// <summary>
    /// 房间内操作
    /// </summary>
    public enum EM_ROOM_OP
    {
        OP_BUSY = 1,
        OP_BAN_TALK = 2,
    }
}
