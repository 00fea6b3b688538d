/*
 * Row of a match ranking list. ScrollCellContent writes rank, nickname, money and award text from
 * a RankInfo, and ScrollCellIndex stripes the background light for even rows and dark for odd
 * ones.
 */
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;
using RenbeRio.Modules;

internal class UIRankItem : MonoBehaviour
{
    public Text Reward;

    public Text Rank;

    public Text Name;

    public Text CoinCount;

    public Image BG;

    void ScrollCellContent(RankInfo rank)
    {
        Rank.text = rank.iRank.ToString();
        Name.text = rank.NickName;
        CoinCount.text = rank.dwMoney.ToString();
        Reward.text = rank.Award;
    }

    void ScrollCellIndex(int index)
    {
        BG.color = index % 2 == 0 ? Contants.LightColor : Contants.DarkColor;
    }

    public void SetMineRank()
    {
        // Only the name and background are set; rank, coins and award keep what was written
        // before.
        Name.text = PermanentModel.SelfInfo.Nickname;
        BG.color = Contants.LightColor;

    }


}
