/*
 * Holds inspector-assigned references to the profile panel's widgets. JYUserInfoView reads them
 * through GetComponent on its prefab. The last three fields also carry InspectorName labels.
 */
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;
internal class UIUserInfoViewRef: MonoInject
{

    public Text Name;

    public Text ID;

    public Text Gold;

    public Text GoldIngot;

    public Text Jiangquan;

    public Text Text_phone;

    public Text VipDate;

    public Image Button_Avatar;

    public Image CurVip;

    public ScrollRect Toggle_group;

    public Transform Game_grid;

    public GameObject Bind_btn;

    public Image Frame_Avatar;

    public Toggle Male;

    public Toggle Female;

    public Text Cun_pos;

    /// <summary>
    /// Web avatar that JYUserInfoView shows in place of the sprite Button_Avatar whenever a WeChat
    /// avatar URL is available.
    /// </summary>
    public RenbeRio.Helper.HelperWebImage Button_ThirdAvatar;
    public GameObject Avatar_New;
    [InspectorName("Down")]
    public GameObject Down;
    [InspectorName("BG")]
    public RectTransform BG;
    [InspectorName("UserInfo")]
    public RectTransform UserInfoRectTrans;
}
