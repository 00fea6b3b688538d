/*
 * Share panel with two share targets. Each target button logs an analytics event and calls Share
 * with its platform. Share checks that the client app is installed, reads the title, description
 * and URL from config (the game city channel overrides the title and URL), and appends the user
 * id, a hash string and the hash's timestamp as query parameters. It then hands the result to
 * PlatformHandle.ShareWebpage. Both the close button and the background mask hide the panel.
 */
using Eldeto.Common;
using RenbeRio.Helper;
using RenbeRio.Modules;
using RenbeRio.Manager;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace RenbeRio.Modules
{
    internal class ShareView : ModuleView
    {
        public ShareView(string name) : base(name)
        {

        }

        public override void OnCreate()
        {
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                ShowContent();
            }
        }

        public override void OnClose()
        {
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true);
        }

        /// <summary>
        /// 设置截图
        /// </summary>
        /// <param name="texture"></param>
        public void SetScreenShot(Texture2D texture)
        {

        }

        private void ShowContent()
        {

        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                // The mask and the close button share one case, so tapping outside the content
                // also closes the panel.
                case "BG_Mask":
                case "Button_Close":
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.WECHAT_SHARE, BuryingID.EM_ViewId.SHARE, BuryingID.EM_ButtonId.SHARE_click_close);
                        Show(false);
                    }
                    break;
                case "Button_Friend":
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.WECHAT_SHARE, BuryingID.EM_ViewId.SHARE, BuryingID.EM_ButtonId.SHARE_click_friend);
                        Share(SharePlatform.WechatSession);
                    }
                    break;
                case "Button_TimeLine":
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.WECHAT_SHARE, BuryingID.EM_ViewId.SHARE, BuryingID.EM_ButtonId.SHARE_click_timeline);
                        Share(SharePlatform.WechatTimeline);
                    }
                    break;
            }
        }

        private void Share(SharePlatform platform)
        {
            // When HasWeChatInstalled is false, a toast is shown and the method returns before
            // ShareRuleId or the URL is touched.
            if(!HelperPlatform.HasWeChatInstalled())
            {
                ToastMgr.Show(HelperConfig.Get("wechat_not_install"), 0.2f, 50, 2f);
                return;
            }

            string title = HelperConfig.Get("share_web_title");
            string description = HelperConfig.Get("share_web_content");
            string url = HelperConfig.Get("share_web_url");

            // The channel override replaces the title and URL but keeps the default description.
            if (UtilPartUrl.IsGameCityChannel)
            {
                title = HelperConfig.Get("share_web_title_gamecity");
                url = HelperConfig.Get("share_gamecity_web_url");
            }

            JYHallModel.ShareRuleId = 0;
            //MD5加密防止带着地址过来的微信好友将错误的ID带进游戏，在游戏内不做判断的覆盖关联到邀请人
            long createTime = 0;
            // GetMD5SingleStr fills createTime through its out parameter, so the time in the URL
            // is the one the hash was built with. The result has the shape url?uid=…&str=…&time=….
            // Note that uid takes CurrentUserId_uint, while the hash is built from CurrentUserId.
            url = StringUtils.Contact(url, "?uid=", PermanentModel.CurrentUserId_uint, "&str=", MD5Helper.GetMD5SingleStr(PermanentModel.CurrentUserId, out createTime), "&time=", createTime);
            //Send message
            PlatformHandle.ShareWebpage(platform, url, title, description);
        }
    }
}
