/*
 * Holds the inspector-bound widgets of the rank panel; JYRankView and JYHallRankRewardView each
 * fetch it from their prefab with GetComponent.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Modules;

class UIRankView_Ref : MonoInject
{
    [InspectorName("ProfitTab")]
    public TextToggle ProfitTab;
    [InspectorName("RicherTab")]
    public TextToggle RicherTab;
    [InspectorName("GoldTab")]
    public TextToggle GoldTab;
    [InspectorName("ThisWeek")]
    public TextToggle ThisWeekTab;
    [InspectorName("LastWeek")]
    public TextToggle LastWeekTab;
    [InspectorName("Content")]
    public Transform Grid;
    [InspectorName("RankList")]
    public LoopVerticalScrollRect ScrollRect;
    [InspectorName("Down")]
    public GameObject MyRankObj;
    [InspectorName("Text_MyRank")]
    public Text MyRank;
    [InspectorName("Tip")]
    public Text Tip;
    [InspectorName("Waiting")]
    public GameObject Waiting;
    [InspectorName("ProfitTabs")]
    public ToggleGroup ProfitTabGroup;
    [InspectorName("RicherTabs")]
    public GameObject RicherTabs;
    [InspectorName("Tabs")]
    public RectTransform AllTabs;
}
