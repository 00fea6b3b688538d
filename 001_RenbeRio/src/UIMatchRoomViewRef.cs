/*
 * Holds inspector-assigned references for the match room screen: title, two tab groups with their
 * toggles, the info, rank and apply areas, the start button, match info text, the award and rank
 * loop scrolls, four input fields and a UIRankItem for the player's own rank.
 */
using RenbeRio;
using UnityEngine;
using UnityEngine.UI;

internal class UIMatchRoomViewRef : MonoBehaviour
{
    public Text Title;
    public GameObject TabApply;
    public GameObject TabParticipate;

    public Toggle ToggleInfo;
    public Toggle ToggleRank;
    public Toggle ToggleApply;
    public Toggle ToggleInfo_P;
    public Toggle ToggleRank_P;

    public GameObject InfoArea;
    public GameObject RankArea;
    public GameObject ApplyArea;

    public GameObject BtnStartMatch;

    public Text MatchInfo;

    public LoopVerticalScrollRect AwardScroll;
    public LoopVerticalScrollRect RankScroll;

    public InputField NameInputField;
    public InputField PhoneInputField;
    public InputField IdInputField;
    public InputField AddressInputField;

    public UIRankItem MineRank;
}
