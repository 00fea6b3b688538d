/*
 * Sub message ids of the game prop shop, numbered 1 to 13 and stored in a byte, the same size as
 * the sub id MsgHead reads.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 游戏道具商店子消息号
    /// </summary>
    public enum EM_GameShopSubMsg : byte
    {
        Re_GamePropInfo = 1,
        Re_UserPropInfo = 2,
        Re_GamePropInfo_OK = 3,
        Re_UserPropInfo_OK = 4,
        Re_PropPresentOwnResult = 5,
        Re_PropBuyOwnResult = 6,
        Re_PropUseOwnResult = 7,
        Re_PropExchangeOwnResult = 8,
        Re_UseLittleSpeakerResult = 9,
        Re_PropOperateResult = 10,
        Re_BetPropResult = 11,
        Re_WinPropResult = 12,
        Re_RewardPropResult = 13,
    }
}
