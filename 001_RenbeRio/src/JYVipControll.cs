/*
 * Singleton module controller that passes each VIP response on as a GET_VIP_DATA notification,
 * which JYVipView listens for.
 */
using RenbeRio;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;

public class JYVipControll : ModuleController
{
    private JYVipControll() { }

    public static readonly JYVipControll Singleton = new JYVipControll();

    public void OnVipResp(Json_VipResp msg)
    {
        Notify<Json_VipResp>(NotifyType.GET_VIP_DATA, msg);
    }
}
