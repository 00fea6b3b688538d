/*
 * Byte-sized card code; only NULL is named, yet any byte can be cast in.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 网络传输用的麻将牌：一字节，高四位为花色(MaJiangPaiTypes)，低四位为点数(MaJiangPaiValues)。
    /// 例：一万=0x01，五条=0x15，九筒=0x29，牌背=0x30。
    /// </summary>
    public enum MjUICardType : byte
    {
        NULL = 0,
    }
}
