/*
 * Records hu tiles into each player's HuPaiList in GamingData and shows or removes the hu panel
 * built from the HuPaiPanel prefab under PanelRoot. Results arrive in two ways: as a HuResult,
 * which is appended one entry per sub-result, or as hu-card data for one seat, which replaces that
 * seat's list. IsSelfHu becomes true when an appended sub-result belongs to the local seat, and
 * ini resets it together with the cached objects.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using DG.Tweening;
using System;
using System.Text;
using System.Timers;
using RenbeRio.Helper;

public class ChaHuUtil
{
    public static bool IsSelfHu = false;
    private const int huPaiPanelHeight = 371;
    private const int huPaiPanelWidth = 559;
    private const int buttonX = 372;
    private const int buttonY = -214;
    private static GameObject HuPaiPanel;
    private static GameObject ChaHuButton;
    private static string[] arrowNames = { "zimo", "hu_arrow_right", "hu_arrow_up", "hu_arrow_left" };

    /// <summary>
    /// Resets state between games; the references are nulled after the button is destroyed, so null
    /// checks such as HideChaHuButton's see no button afterwards.
    /// </summary>
    public static void ini(){
        GameObject.Destroy(ChaHuButton);
        HuPaiPanel = null;
        ChaHuButton = null;
        IsSelfHu=false;
    }

    public static void ShowHuPaiPanel()
    {
        HidePanelUtil.showChaHuPanel = true;
        // The previous panel is destroyed first, so repeated calls leave one panel on screen.
        GameObject.Destroy(HuPaiPanel);
        GameObject PanelRoot = GameObject.Find("PanelRoot");
        GameObject originCardsTemplate = (GameObject)Resources.Load("Prefabs/Game/HuPaiPanel");
        GameObject cardsTemplate = GameObject.Instantiate(originCardsTemplate) as GameObject;
        cardsTemplate.transform.parent = PanelRoot.transform;
        cardsTemplate.transform.localScale = originCardsTemplate.transform.localScale;
        cardsTemplate.transform.localPosition = originCardsTemplate.transform.localPosition;
        HuPaiPanel = cardsTemplate;
    }

    public static void addHuPai(HuResult huResult)
    {
        foreach (HuResult.SubHuResult subHu in huResult.subHuList)
        {
            // Each sub-result's tile is stored with its fan on the list of the seat in OprTurn,
            // with an orientation that translateTheDir computes from DstTurn and OprTurn.
            Orientation orit = GamingData.translateTheDir(huResult.DstTurn, subHu.OprTurn);
            HuMaJiangPai huPai= new HuMaJiangPai(huResult.pai, orit, subHu.fan);
            GamingData.CardPlayers[(byte)subHu.OprTurn].HuPaiList.Add(huPai);
           
            Orientation o = GamingData.translateTheDir(subHu.OprTurn);
            if (o == Orientation.Self)
            {
                IsSelfHu = true;
            }
        }
    }

    public static void ChaHu()
    {
        ShowHuPaiPanel();
    }

    public static void HideHuPaiPanel()
    {
        GameObject.Destroy(HuPaiPanel);
    }

    public static void ShowChaHuButton()
    {
    }

    public static void HideChaHuButton()
    {
        if (ChaHuButton != null)
        {
            ChaHuButton.SetActive(false);
        }
    }

    internal static void addHuCard(SitDirection userDirection, MjHuBaseData[] huCardList)
    {
        // The seat's list is cleared first, so this call replaces earlier hu records instead of
        // extending them; an empty array leaves the list empty.
        GamingData.CardPlayers[(byte)userDirection].HuPaiList.Clear();
        foreach(MjHuBaseData huCard in huCardList)
        {
            Orientation orit = GamingData.translateTheDir(huCard.Idx, userDirection);
            HuMaJiangPai huPai = new HuMaJiangPai(MaJiangPai.Convert(huCard.Card), orit, huCard.Fan);
            GamingData.CardPlayers[(byte)userDirection].HuPaiList.Add(huPai);
        }
    }
}
