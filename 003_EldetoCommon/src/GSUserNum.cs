/*
 * Player count of one game server, unpacked as two ints, server id then user count; _SIZE 8 is
 * their 4 + 4 bytes.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 一个游戏服务器的人数
    /// </summary>
    public class GSUserNum : BasePacker
    {
        public const int _SIZE = 8;

        public int iServerID;
        public int iUserNum;

        protected override void unpackMsgBody()
        {
            unpackField(ref iServerID);
            unpackField(ref iUserNum);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", iServerID, iUserNum);
        }
    }
}
