/*
 * Asks the server whether a config type's version is current, and calls the waiting callbacks with
 * the client and server versions. Check registers a callback under the type and sends a request.
 * On first use it installs a message handler that answers all callbacks for the response's type at
 * once and then clears them.
 */
using System.Collections.Generic;
using RenbeRio;
using Eldeto.Common;

namespace RenbeRio.Modules
{
	public class HelperConfigVersion2
	{
		/// <summary>
        /// 检查配置文件回调
        /// </summary>
        /// <param name="client">客户端配置文件版本号</param>
        /// <param name="server">服务器配置文件版本号</param>
        public delegate void CheckResult(int client, int server);

		//key: 配置文件类型   value：回调
        static Dictionary<int, List<CheckResult>> mHandleList = new Dictionary<int, List<CheckResult>>();
        static bool mIsInit = false;

		/// <summary>
        /// 初始化
        /// </summary>
        static void init()
        {
			// The handler claims only the common-version response, matched by main and sub id, and
			// returns false for other messages.
			UiMsgHandler uiMsgHandler = new UiMsgHandler((msg) =>
			{
				if(msg.idMain == Msg.WMain && msg.idSub == WpMsgs2.WP_MSG_ID_GAME_CHECK_COMMON_VERSION_RESP)
				{
					WPServer_Game_Check_Common_Version_Info_Resp resp = (WPServer_Game_Check_Common_Version_Info_Resp)msg.msg;

					if(mHandleList.ContainsKey(resp.dataType))
					{
						foreach (CheckResult checkResult in mHandleList[resp.dataType])
                        {
                            checkResult.Invoke(resp.dataClient, resp.dataServer);
                        }

						// Callbacks are dropped after one response, so each registration fires at
						// most once.
						mHandleList.Remove(resp.dataType);
					}

					return true;
				}

				return false;
			});

            NetMsgDispatcher.AddStaticUiMsgHandler(uiMsgHandler);
        }

        /// <summary>
        /// 检查配置是否是最新
        /// </summary>
        /// <param name="type">配置文件类型</param>
        /// <param name="version">客户端版本号</param>
        /// <param name="handle">回调</param>
        public static void Check(int type, int version, CheckResult handle)
        {
            if (!mIsInit)
            {
                init();
                mIsInit = true;
            }

            if (!mHandleList.ContainsKey(type))
            {
                mHandleList[type] = new List<CheckResult>();
            }

            mHandleList[type].Add(handle);

            //发送消息
            var msg = new WPServer_Game_Check_Common_Version_Info_Req(PermanentModel.SelfInfo.UserID, (int)PermanentModel.GameId, 0, type, version, 0, 0, 0, 0);
            CommModule.SendMsg(msg);
        }
	}
}
