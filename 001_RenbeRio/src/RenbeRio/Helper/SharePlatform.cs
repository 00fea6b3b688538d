/*
 * Share destinations for WeChat and QQ, plus an App Store rating entry.
 */
namespace RenbeRio.Helper
{
    public enum SharePlatform
    {
        WechatSession,
        WechatTimeline,
        QQ,
        QZone,
        AppStoreRating,
        WECHAT,
        TIMELINE,
    }
}
