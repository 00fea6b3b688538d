/*
 * Sends the launch report through the shared Singleton by building a ReqLaunchBRMsg from device
 * and client details plus Common.MACHINE_NUMBER.
 */
using BuryingPoint.Core;
using BuryingPoint.JsonMsg;
using BuryingPoint.Network;

namespace BuryingPoint.BuryingNode
{
    public class LunachNode
    {
        private LunachNode()
        {
        }

        public static readonly LunachNode Singleton = new LunachNode();


        public void LaunchBR(string IMEI1, string IMEI2, string MEID1, string MEID2, string sortId, string deviceModel,
            string deviceVersion, string ip, string clientVersion, bool isEmulator, EM_Platform platform,
            EM_NetType net)
        {
            // The message is stored in Common and the result of Send is stored next to it, so
            // other code can read both the launch data and whether sending succeeded.
            Common.LaunchInfoBRMsg = new ReqLaunchBRMsg(IMEI1, IMEI2, MEID1, MEID2, Common.MACHINE_NUMBER, sortId,
                deviceModel, deviceVersion, ip, clientVersion, isEmulator, platform, net);
            Common.SendLaunchInfoSuccess =
                SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.Launch, Common.LaunchInfoBRMsg),
                    Common.LaunchInfoBRMsg.ID_MAIN, Common.LaunchInfoBRMsg.ID_SUB);
        }
    }
}
