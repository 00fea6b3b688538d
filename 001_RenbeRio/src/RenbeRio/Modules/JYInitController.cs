/*
 * Runs the startup sequence. The INIT task initializes the version manager, and Init reports the
 * machine number to a web endpoint once, tracked by a stored preference key. VersionCheck starts
 * the config check when the version check passes. VersionCheckFinish preloads the Games prefabs
 * and then hands off to StartConnectServer, which sets the client message version, starts the
 * network dispatcher, and starts or loads the Loading scene.
 */
using Eldeto.Common;
using Newtonsoft.Json;
using System.Collections;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class JYInitController : ModuleController
    {
        public static readonly JYInitController Singleton = new JYInitController();

        private JYInitController() : base() { }

        /// <summary>
        /// Only TaskType.INIT does any work, but every task type returns true, whether or not it is
        /// handled.
        /// </summary>
        public override bool DoTask( TaskType taskType,  object obj = null)
        {
            switch (taskType)
            {
                case TaskType.INIT:
                    OnInit();
                    break;
            }

            return true;
        }

        public override void Init()
        {
            SendMacToWeb();
        }

        /// <summary>
        /// 请求数据配置
        /// </summary>
        private void SendMacToWeb()
        {
            // 如果已经发送过，不做任何操作
            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey(Contants.KEY_SEND_MAC_ALREADY))
            {
                return;
            }

            // The request body is a JSON object holding the machine number and sortId.
            Hashtable req = new Hashtable
            {
                {"mac", PermanentModel.MachineNumber},
                {"sortId",UtilPartUrl.SortId }
            };

            string reqJson = JsonConvert.SerializeObject(req);

            string url = UtilPartUrl.WebSendMacUrl;

            DebugLog.Log("{0}:SendMacToWeb json = {1},url = {2}", TAG, reqJson, url);

            // The HTTP post runs through AsyncModel: the first lambda performs the request and
            // wraps the reply, and the second lambda receives that WebResult.
            Singleton<AsyncModel>.Instance.RunAsyncWithCB(() =>
            {
                string json;
                EM_HttpResult result;
                json = Singleton<HelperHttp>.Instance.HttpPostService(url, reqJson, out result, EM_HttpPostHead.Json);
                var postResult = new WebResult() { Resp = json, Result = result };
                return postResult;
            }, (WebResult postResult) =>
            {
                DebugLog.Log("{0}:SendMacToWeb resp json = {1}", TAG, postResult.Resp);
                // The sent flag is stored only on a non-empty reply, so an empty or failed
                // response lets the next Init send again.
                if (!string.IsNullOrEmpty(postResult.Resp))
                {
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Contants.KEY_SEND_MAC_ALREADY, true);
                }
            });
        }

        private void OnInit()
        {
            DebugLog.LogErr(HelperConfig.Get("hotfix_test"));
            // A false result from VersionManager.Init is only logged; nothing here retries it.
            if (!Singleton<VersionManager>.Instance.Init())
            {
                DebugLog.LogErr("下载失败");
            }
        }

        public void VersionCheck()
        {
            if (Singleton<VersionManager>.Instance.VersionCheck())
            {
                Singleton<VersionManager>.Instance.StartNextConfigCheck(ConfigCheckOrder.Start);
            }
        }

        public void VersionCheckFinish()
        {
            // StartConnectServer runs as the preload callback and does not read the success flag,
            // so it proceeds whatever the preload result.
            Singleton<ResourceManager>.Instance.PreLoadResources("Games", "Prefabs/", StartConnectServer);
        }		

        private void StartConnectServer(bool successPreLoadAB)
        {
            VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = false;
            Pub.SetClientVersionUint((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion);

            NetMsgDispatcher.Singleton.OnStart();
            // Reuses the existing loading-scene control when there is one, and otherwise loads the
            // Loading scene by name.
            if (HelperScene.LoadingSceneControl != null)
            {
                HelperScene.LoadingSceneControl.Start();
            }
            else
            {
                HelperScene.LoadScenes("Loading");
            }
        }
    }
}
