/*
 * Fills an award slot with a description and, for Gold and GetMoney, with a sprite from
 * CommonLandAtlas.
 */
using UnityEngine;
using RenbeRio.Helper;
using Eldeto.Common;
using Object = UnityEngine.Object;

public class UISlot : MonoBehaviour
{
    /// <summary>
    /// 图标
    /// </summary>
    public UnityEngine.UI.Image Icon;

    /// <summary>
    /// 描述
    /// </summary>
    public UnityEngine.UI.Text Des;


    public void SetInfo(EM_AwardType type, string des)
    {
        // Diamond, Prop, VIP and any unlisted type leave the current icon unchanged.
        switch (type)
        {
            case EM_AwardType.Diamond:
                break;
            case EM_AwardType.Gold:
                Icon.SetSpriteName("Award_gold", "CommonLandAtlas");
                break;
            case EM_AwardType.GetMoney:
                Icon.SetSpriteName("Award_coupon", "CommonLandAtlas");
                break;
            case EM_AwardType.Prop:
                break;
            case EM_AwardType.VIP:
                break;
        }

        // The description is set for every type.
        Des.text = des;
    }
}
