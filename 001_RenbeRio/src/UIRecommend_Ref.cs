/*
 * Binds the prefab widgets of the recommend/recharge popup by inspector name: the two mode areas,
 * two gold-state objects and two lion art objects that are switched in opposite directions, the
 * recharge icon and its texts, and the button labels and description.
 */
using UnityEngine.UI;
using UnityEngine;

class UIRecommend_Ref : MonoInject
{
    [InspectorName("Recharge")]
    public GameObject RechargeArea;

    [InspectorName("Recommend")]
    public GameObject RecommendArea;

    [InspectorName("goldEnough")]
    public GameObject GoldEnough;

    [InspectorName("goldLack")]
    public GameObject GoldLack;

    [InspectorName("lion")]
    public GameObject LionCry;

    [InspectorName("lion_opps")]
    public GameObject LionOpps;

    [InspectorName("Icon")]
    public Image RechargeIcon;
    [InspectorName("Extra")]
    public Text ExtraDes;
    [InspectorName("ItemDes")]
    public Text RechargeItemDes;

    [InspectorName("Text_Left")]
    public Text LeftBtnDes;

    [InspectorName("Text_Right")]
    public Text RightBtnDes;

    [InspectorName("Des")]
    public Text RecommendDes;
}
