using Eldeto.Common;

namespace RenbeRio.Modules
{
    /// <summary>
    /// Avatar frame controller: asks for the frame list and passes the list and the frame change
    /// replies on to the views.
    /// </summary>
    public class JYAvatarFrameController : ModuleController
    {
        public static readonly JYAvatarFrameController Singleton = new JYAvatarFrameController();

        private JYAvatarFrameController()
        {
            AddListener<Json_AvatarFrameResp>(NetMsgType.GET_AVATAR_FRAME_LIST, OnGetAvatarFrameListResp);
            AddListener<WPServer_ChangeLogo_Resp>(NetMsgType.WPM_ID_CHANGE_LOGO_RESP, OnChangeLogoResp);
        }

        public override bool DoTask(TaskType taskType, object obj = null)
        {
            switch (taskType)
            {
                case TaskType.GET_AVATARFRAME_LIST:
                    CommModule.SendAvatarFrameListReq();
                    break;
            }
            return true;
        }

        private void OnGetAvatarFrameListResp(Json_AvatarFrameResp msg)
        {
            Notify<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST, msg);
        }

        /// <summary>
        /// Head changes are reported by UserInfoController; only frame changes go on from here.
        /// </summary>
        private void OnChangeLogoResp(WPServer_ChangeLogo_Resp msg)
        {
            if (msg.ChangeType != EM_ChangeLogoType.LOGO_FRAME)
            {
                return;
            }
            Notify<WPServer_ChangeLogo_Resp>(NotifyType.CHANGE_AVATAR_FRAME, msg);
        }
    }
}
