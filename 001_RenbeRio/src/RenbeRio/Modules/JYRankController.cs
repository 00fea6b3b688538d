/*
 * Relays JSON_GET_RANK_RESP network replies as GET_RANK_RESP notifications, which JYRankView
 * handles; the static instance registers the listener once when created.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio.Helper;
namespace RenbeRio.Modules
{
    public class JYRankController : ModuleController
    {
        public static readonly JYRankController Instance = new JYRankController();
        private JYRankController()
        {
            AddListener<Json_RankListResp>(NetMsgType.JSON_GET_RANK_RESP, OnRankInResp);
        }

        private void OnRankInResp(Json_RankListResp msg)
        {
            Notify<Json_RankListResp>(NotifyType.GET_RANK_RESP, msg);
        }
    }
}
