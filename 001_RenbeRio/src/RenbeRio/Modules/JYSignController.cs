/*
 * Singleton module controller that routes sign-in network messages. Its constructor registers
 * three listeners. DoTask turns a GET_Sign_LIST task into a sign request, and sign-in results are
 * forwarded as a SIGN_IN notification. The sign reply queues a SignInPopView whose flag comes from
 * the WeChat binding state or from the locally stored date of the last sign.
 */
using System;
using Eldeto.Common;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class JYSignController : ModuleController
    {
        /// <summary>
        /// Created once when the type initializes. Because the constructor is private, this is the
        /// only instance, so the listeners are registered once.
        /// </summary>
        public static readonly JYSignController Singleton = new JYSignController();

        private JYSignController()
        {
            this.AddListener<Json_SignResp>(NetMsgType.JSON_GET_SIGN_LIST_RESP, OnGetSignListResp);
            this.AddListener<Json_SignInResp>(NetMsgType.JSON_GET_SIGN_IN_RESP, OnSignInResp);

            this.AddListener<string>(NetMsgType.JSON_MSG_GET_SINGN_RESP, OnGetSignInResp);
        }
        
        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.GET_Sign_LIST:
                    CommModule.SendSignReq();
                    break;
            }
            // Returns true for every task, whether it was handled or not.
            return true;
        }

        private void OnGetSignListResp(Json_SignResp msg)
        {

        }

        private void OnSignInResp(Json_SignInResp msg)
        {
            this.Notify(NotifyType.SIGN_IN, msg);
        }


        private void OnGetSignInResp(string jsonObj)
        {
            // Skips the popup entirely while relogging in after a disconnect.
            if (LoginModel.Singleton.IsDisconnectReLogin)
                return;
            // Needs more than one sign item. A null list, an empty one or a single-item one queues
            // the popup with false.
            if (BaseSingleton<SignDataManager>.Instance.signItems != null
                && BaseSingleton<SignDataManager>.Instance.signItems.Count > 1)
            {
                if (PermanentModel.SelfInfo.IsBindWechat)
                {
                    Singleton<PopUpViewManager>.Instance.AddView(new SignInPopView(CommonManager.IsSignToday()));
                }
                else
                {
                    // For unbound players, the stored value is read as the DateTime ticks of the
                    // last sign, or 0 when absent. The flag is true unless that date is today:
                    // ticks from yesterday give true, ticks from earlier today give false.
                    long dayNumLong = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong(
                    CommonManager.Key_IsSignToday(), 0);
                    bool isFirstSign = dayNumLong == 0;
                    if (dayNumLong != 0)
                    {
                        DateTime preSignDate = new DateTime(dayNumLong, DateTimeKind.Local);
                        isFirstSign = DateTime.Now.Date == preSignDate.Date ? false : true;
                    }
                    Singleton<PopUpViewManager>.Instance.AddView(new SignInPopView(isFirstSign));
                }
            }
            else
            {
                Singleton<PopUpViewManager>.Instance.AddView(new SignInPopView(false));
            }
        }
    }
}
