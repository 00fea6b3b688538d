/*
 * Byte-sized game state codes with explicitly fixed values, so any packed byte maps back to a
 * state by a plain cast, as MsgGameState does.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 麻将牌局状态。Begin..PlayCard (1..4) 为对局中；换三张在 DealBaseCard 阶段进行。
    /// </summary>
    public enum MjGameStateType : byte
    {
        UnInit = 0,
        Begin = 1,
        PlayerStartBanker = 2,
        DealBaseCard = 3,
        PlayCard = 4,
        BankerNewCard = 5,
        Change3Cards = 6,
        WaitStart = 7,
        GameEnd = 8,
        Inited = 9,
        end = 10,
    }
}
