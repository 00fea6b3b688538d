/*
 * Bridges user-profile server replies and view requests. The private constructor subscribes one
 * handler per reply type, and each handler either forwards the message as a notification or
 * updates PermanentModel.SelfInfo and the shared TUserInfoRequesResult singleton before notifying.
 * Outgoing requests (rename, avatar change, info refresh, WeChat bind) go through the two DoTask
 * overloads to CommModule, and their replies come back through those handlers. Login-info and
 * common-info replies both rerun INIT, so the user info view is refreshed from
 * TUserInfo.getLatestData after either one arrives.
 */
using RenbeRio.Helper;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    internal class UserInfoController : ModuleController
    {
        public static readonly UserInfoController Singleton = new UserInfoController();
        private uint mTimtOutTimer;
        /// <summary>
        /// Private, so the static Singleton is the only instance and the listener registrations
        /// below run once.
        /// </summary>
        private UserInfoController()
        {
            DebugLog.Log(">>> UserInfoController");
            AddListener<WPServer_Modify_Info_Resp>(NetMsgType.WPM2_ID_MODIFY_INFO_RESP, OnModifyNickNameResult);
            AddListener<WPServer_ChangeLogo_Resp>(NetMsgType.WPM_ID_CHANGE_LOGO_RESP, OnModifyUserHeadResult);
            AddListener<WPServer_GetLoginInfo_Resp>(NetMsgType.WPM2_ID_GET_LOGIN_INFO_RESP, OnUpdateData);
            AddListener<WPServer_CommonInfo_Res>(NetMsgType.WPM_ID_USER_COMMONINFO_RES, OnUpdateWinRate);
            AddListener<Json_BindWechatResp>(NetMsgType.JSON_BIND_WECHAT_RESP, OnBindWechatResp);
            AddListener<Json_GetWechatBindCodeResp>(NetMsgType.JSON_GET_WECHAT_BIND_CODE_RESP, OnGetWechatBindCodeResp);
            AddListener<ThirdUserInfo>(NetMsgType.JSON_LOGIN_USER_INFOEX_RESP, OnLoginUserInfoExResp);
            AddListener<Json_CanModifyNameResp>(NetMsgType.JSON_CAN_MODIFY_NAME_RESP, OnCanModifyNameResp);
            AddListener<Json_RenameResp>(NetMsgType.JSON_RENAME_RESP, OnReNameResp);
        }


        private void OnLoginUserInfoExResp(ThirdUserInfo info)
        {
            Notify(NotifyType.UPDATE_THIRD_AVATAR);
        }

        /// <summary>
        /// The bind result is notified first and the city, country and province are copied
        /// afterwards, so listeners needing the new location should wait for
        /// BIND_WECHAT_SUCCESS_UPDATE_BASE_INFO. That notification fires on success even when Data
        /// or UserInfos is null, which leaves the old values in place.
        /// </summary>
        private void OnBindWechatResp(Json_BindWechatResp msg)
        {
            Notify<Json_BindWechatResp>(NotifyType.BIND_WECHAT_RESP, msg);
            if (msg.Success)
            {
                //绑定成功以后，需要更新微信的地址信息
                if (msg.Data != null && msg.Data.UserInfos != null)
                {
                    PermanentModel.SelfInfo.City = msg.Data.UserInfos.city;
                    PermanentModel.SelfInfo.Country = msg.Data.UserInfos.country;
                    PermanentModel.SelfInfo.Province = msg.Data.UserInfos.province;
                }
                Notify(NotifyType.BIND_WECHAT_SUCCESS_UPDATE_BASE_INFO);
            }
           
        }
        private void OnGetWechatBindCodeResp(Json_GetWechatBindCodeResp msg)
        {
            Notify<Json_GetWechatBindCodeResp>(NotifyType.GET_WECHAT_BIND_CODE_RESP, msg);

        }



        private void OnCanModifyNameResp(Json_CanModifyNameResp msg)
        {
            Notify<Json_CanModifyNameResp>(NotifyType.CAN_MODIFY_NAME_RESULT, msg);
        }


        private void OnReNameResp(Json_RenameResp resp)
        {
           Notify<Json_RenameResp>(NotifyType.RENAME_RESULT,resp);
        }


        /// <summary>
        /// Both this handler and OnUpdateData ignore the message body and only rerun INIT. A
        /// one-argument DoTask call binds to the object overload, because C# prefers a method
        /// applicable in normal form over a params method applicable only in expanded form.
        /// </summary>
        private void OnUpdateWinRate(WPServer_CommonInfo_Res msg)
        {
            DoTask(TaskType.INIT);
        }

        private void OnUpdateData(WPServer_GetLoginInfo_Resp msg)
        {
            DoTask(TaskType.INIT);
        }

        /// <summary>
        /// Success and FailInfo on the shared result are reset before the option check. A reply
        /// that arrives while another modify option is pending still overwrites them, but it sends
        /// no notification.
        /// </summary>
        private void OnModifyNickNameResult(WPServer_Modify_Info_Resp msg)
        {
            HelperLog.E(TAG, string.Format("msg= {0}", msg));
            TSingleton<TUserInfoRequesResult>.Singleton.Success = msg.Success;
            TSingleton<TUserInfoRequesResult>.Singleton.FailInfo = string.Empty;
            // The bit with value 4 in byStep must be set for the change to count. With Success
            // true and byStep 6 (binary 110), v is 4 and the new nickname is recorded; with byStep
            // 3, v is 0 and the failure branch runs.
            int v = msg.byStep & 4;
            if (TSingleton<TModifyUserInfo>.Singleton.option != TModifyUserInfo.ModifyOption.NickName)
                return;
            if (msg.Success&&v!=0)
            {
                DebugLog.LogWar("==== OK, Modify NickName SUCCESS ===");
                DebugLog.LogErr("New NickName is " + TSingleton<TModifyUserInfo>.Singleton.newNickName);
                PermanentModel.SelfInfo.SetChangedNickName();
            }
            else
            {
                DebugLog.LogWar("Modify NickName Failed");
                TSingleton<TUserInfoRequesResult>.Singleton.Success = false;
                // A reply without FailInfo gets a fixed default message, so the view always has
                // text to show.
                TSingleton<TUserInfoRequesResult>.Singleton.FailInfo = string.IsNullOrEmpty(msg.FailInfo)?"修改失败，请稍后再试。":msg.FailInfo;
            }
            Notify<TUserInfoRequesResult>(NotifyType.MODIFY_NICKNAME_RESULT, TSingleton<TUserInfoRequesResult>.Singleton);
        }

        /// <summary>
        /// Replies whose ChangeType is LOCLE_PHOTO are dropped before any state changes. On
        /// success, HALL_UPDATE_USERINFO runs so the hall redraws before MODIFY_USERHEAD_RESULT is
        /// sent.
        /// </summary>
        private void OnModifyUserHeadResult(WPServer_ChangeLogo_Resp msg)
        {
            if (msg.ChangeType == EM_ChangeLogoType.LOCLE_PHOTO)
                return;
            HelperLog.E(TAG, string.Format("msg= {0}", msg));
            TSingleton<TUserInfoRequesResult>.Singleton.Success = msg.Success;
            TSingleton<TUserInfoRequesResult>.Singleton.FailInfo = string.Empty;
            if (msg.Success)
            {
                DebugLog.LogWar("==== OK, Modify UserHead SUCCESS ===");
                DebugLog.LogErr("New UserHead is " + PermanentModel.SelfInfo.LogoID);
                DoTask(TaskType.HALL_UPDATE_USERINFO);
            }
            else
            {
                DebugLog.LogWar("Modify NickName Failed");
            }
            Notify<TUserInfoRequesResult>(NotifyType.MODIFY_USERHEAD_RESULT, TSingleton<TUserInfoRequesResult>.Singleton);
        }


        /// <summary>
        /// Handles only BIND_WECHAT, which needs five arguments in this order: WeChat id, access
        /// token, nickname and URL as strings, then sex as an int. Fewer arguments throw
        /// IndexOutOfRangeException and wrong types throw InvalidCastException. A waiting dialog
        /// with the value 5f is shown before the request goes out.
        /// </summary>
        public override bool DoTask(TaskType taskType, params object[] args)
        {
            switch (taskType)
            {
                case TaskType.BIND_WECHAT:
                    string wechatId = (string)args[0];
                    string accessToken = (string)args[1];
                    string nickName = (string)args[2];
                    string url = (string)args[3];
                    int sex = (int)args[4];
                    DialogMgr.ShowWaiting(5f);
                    Eldeto.Common.CommModule.SendReqBindWechat(wechatId, accessToken, nickName, url,sex);
                    break;
            }
            return true;
        }

        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.INIT:

                    Notify<TUserInfo>(NotifyType.INIT_USERINFO_VIEW, TUserInfo.getLatestData());
                    break;
                case TaskType.MODIFY_NICKNAME:
                    // obj must be a TModifyUserInfo; otherwise the as cast yields null and reading
                    // newNickName throws. Only the nickname is sent, together with the current
                    // user id and sex and empty strings for the other fields.
                    TModifyUserInfo request = obj as TModifyUserInfo;
                    Eldeto.Common.CommModule.ModifyInfo(PermanentModel.SelfInfo.UserID, (byte)PermanentModel.SelfInfo.Sex, string.Empty, request.newNickName, string.Empty, string.Empty,false);
                    break;

                case TaskType.MODIFY_USERHEAD:
                    // Indexes of 8 or more fall back to 0, so 9 becomes 0 while 7 is sent
                    // unchanged. obj must be a boxed int.
                    int idx = (int)obj;
                    if(idx >= 8)
                    {
                        idx = 0;
                    }
                    Eldeto.Common.CommModule.ChangeLogo(idx);
                    break;
                // Sends no request; the chosen index is only echoed back to the view.
                case TaskType.MODIFY_USERHEAD_LOCAL:
                    int cacheHead = (int)obj;
                    Notify<int>(NotifyType.MODIFY_USERHEAD_LOCAL_RESULT, cacheHead);
                    break;
                case TaskType.REQUEST_USERINFO:
                    Eldeto.Common.CommModule.GetCommonInfo(PermanentModel.SelfInfo.UserID, PermanentModel.GameId, 0, 0);
                    break;
                case TaskType.HALL_UPDATE_SCORE:
                    Notify(NotifyType.HALL_UPDATE_SCORE);
                    break;
                case TaskType.HALL_UPDATE_USERINFO:
                    Notify(NotifyType.HALL_UPDATE_USERINFO);
                    break;
                case TaskType.GET_WECHAT_BIND_CODE:
                    Eldeto.Common.CommModule.SendReqWechatBindCode();
                    break;
            }
            return true;
        }

    }
}
