/*
 * Routes mail network replies to UI notifications and runs mail tasks for the views. A mail-list
 * reply first notifies DEL_INVALID_MAIL, then triggers the read-point refresh, and only then
 * notifies GET_MAIL_LIST, so list views redraw after invalid mail is handled. Reward replies are
 * forwarded unchanged as GET_MAIL_REWARD.
 */
using Eldeto.Common;
using UnityEngine;
using UI.Common;


namespace RenbeRio.Modules
{
    public class JYMailController : ModuleController
    {
        JYMailController()
        {
            AddListener<Json_GetMailListResp>(NetMsgType.JSON_GET_MAIL_LIST_RESP, OnMailDataResp);
            AddListener<Json_GetMailRewardResp>(NetMsgType.JSON_GET_MAIL_REWARD_RESP, OnGetMailRewardResp);
        }

        public static readonly JYMailController Singleton = new JYMailController();
        /// <summary>
        /// Task types other than the two handled cases do nothing, and the method returns true for
        /// every type.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.REFRESH_READ_POINT:
                    Notify(NotifyType.REFRESH_MAIL_READPOINT_CACHE);
                    break;

                case TaskType.GET_MAIL_LIST:
                    CommModule.SendGetMailListReq();
                    break;
            }
            return true;
        }

        void OnMailDataResp(Json_GetMailListResp msg)
        {
            Notify(NotifyType.DEL_INVALID_MAIL);
            DoTask(TaskType.REFRESH_READ_POINT);
            Notify(NotifyType.GET_MAIL_LIST);
        }

        void OnGetMailRewardResp(Json_GetMailRewardResp msg)
        {
            Notify(NotifyType.GET_MAIL_REWARD, msg);
        }

    }

}
