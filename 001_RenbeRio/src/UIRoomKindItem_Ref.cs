/*
 * Shows one random-match room kind. SetInfo stores the RandomMatchRoomInfo, writes the base score
 * and entry range with HelperFormat.GetMoneyWan, and then calls UpdateUserCnt, which can also be
 * called alone later to refresh the user count.
 */
using Eldeto.Common;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

internal class UIRoomKindItem_Ref : MonoInject
{
    [InspectorName("Text_baseScore")]
    public ArtNumText BaseScore;
    [InspectorName("Text_user")]
    public Text UserCount;
    [InspectorName("Text_minMax")]
    public Text Limit;
    [InspectorName("bg (1)")]
    public GameObject BaseScoreObj;

    [NotInjectField]
    public RandomMatchRoomInfo Info;

    public void SetInfo(RandomMatchRoomInfo info)
    {
        Info = info;
        // A base score of zero or less shows a fixed placeholder text and hides BaseScoreObj.
        if (Info.BaseScore <= 0)
        {
            BaseScore.text = "未知";
            BaseScoreObj.SetActiveself(false);
        }
        else
        {
            BaseScoreObj.SetActiveself(true);
            BaseScore.text = HelperFormat.GetMoneyWan(Info.BaseScore);
        }

        // At 2100000000 or more, only the minimum is shown with the entry suffix; otherwise the
        // text is minimum, dash, maximum and the suffix.
        if (Info.MaxSitScore >= 2100000000)
        {
            Limit.text = StringUtils.Contact(HelperFormat.GetMoneyWan(Info.MinSitScore, false), "准入");
        }

        else
        {
            Limit.text = StringUtils.Contact(HelperFormat.GetMoneyWan(Info.MinSitScore, false), "-", HelperFormat.GetMoneyWan(Info.MaxSitScore, false), "准入");
        }

        UpdateUserCnt();

    }

    public void UpdateUserCnt()
    {
        // For game id 70 without seat choice, the first three kinds show twice the real count plus
        // a HelperRandom.Range value. For example, 10 rookie users give 20 plus Range(75, 101), so
        // each refresh can show a different number. Every other case shows the real count.
        if (Info.GameId == 70 && !Info.ChooseSeat)
        {
            switch (Info.Kind)
            {
                case EM_RoomKind.Rookie:
                    UserCount.text = (Info.UserCount * 2 + HelperRandom.Range(75, 101)).ToString();
                    break;
                case EM_RoomKind.Elementary:
                    UserCount.text = (Info.UserCount * 2 + HelperRandom.Range(40, 76)).ToString();
                    break;
                case EM_RoomKind.Intermediate:
                    UserCount.text = (Info.UserCount * 2 + HelperRandom.Range(10, 21)).ToString();
                    break;
                default:
                    UserCount.text = Info.UserCount.ToString();
                    break;
            }
        }
        else
        {
            UserCount.text = Info.UserCount.ToString();
        }
    }
}
