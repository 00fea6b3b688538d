/*
 * Drives the ting check: it shows which tiles would complete the local hand as a row of cards
 * labelled with fan and remaining count. Data arrives two ways. setAllTingMjPai stores per-discard
 * options for the local turn and clears isOtherTurn, while setTingList stores a ready list and
 * sets isOtherTurn. ChaTing, sent by ChaTingButton, toggles inStatus: on the local turn before hu
 * it sends the options through PaiOperation, and otherwise it lays out TingList with ShowChaTing.
 * HidePanelUtil reads showChaTingPanel after a screen tap to decide whether to call
 * HideAndEndChaTing.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using DG.Tweening;
using System.Collections;
using System;
using System.Timers;
using RenbeRio.Helper;
using BuryingPoint;
using RenbeRio;
using DG.Tweening.Core;

/// <summary>
/// 查听
/// </summary>
public class ChaTingUtil
{
    #region "变量"

    private const int buttonX = 619;
	private const int buttonY = -205;
    /// <summary>
    /// Per-discard ting options for the local turn; ShowChaTing(MaJiangPai) asks it for the hu
    /// cards of one candidate discard, and does nothing while it is null.
    /// </summary>
    private static AllTingMjPai allTingMjPai;
    private static ArrayList TingList;

    /// <summary>
    /// True while a ting check is open, so the next ChaTing call closes it instead of opening
    /// another.
    /// </summary>
    private static bool inStatus = false;
	private static GameObject ChaTingPanel;
	private static GameObject ChaTingButton;
    /// <summary>
    /// Set by setTingList and cleared by setAllTingMjPai; ChaTing and HideAndEndChaTing use it to
    /// choose between the PaiOperation query and the local list.
    /// </summary>
    private static bool isOtherTurn = false;
    #endregion

    #region 自定义函数;
    //初始化

    public static void ini() {
        allTingMjPai = null;
        TingList = null;
        HideChaTing();
        GameObject.Destroy(ChaTingButton);
        ChaTingPanel = null;
        ChaTingButton = null;
        inStatus = false;
    }

    public static void ShowTestChaTing()
    {
        ArrayList tingList = new ArrayList() { new TingMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Tong, MaJiangPaiValues.V3), 10, 3),
            new TingMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), 6, 4),
            new TingMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V4), 10, 4),
            new TingMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V5), 1, 4),
            new TingMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Tong, MaJiangPaiValues.V3), 10, 3) };
        ShowChaTing(tingList);
    }
	
	public static void setTingList(ArrayList tingList)
	{
        TingList = tingList;
        ShowChaTingButton();
        // An open panel is rebuilt at once with the new list; otherwise the list waits until the
        // button is pressed.
        if (ChaTingPanel != null)
        {
            ShowChaTing(TingList);
        }
        isOtherTurn = true;
    }

    public static void setAllTingMjPai(AllTingMjPai pAllTingMjPai)
    {
        allTingMjPai = pAllTingMjPai;
        ShowChaTingButton();
        isOtherTurn = false;
    }

    public static void clearTingList()
    {
        TingList = null;
        HideChaTingButton();
        HideChaTing();
    }


    public static void clearAllTingMjPai()
    {
        allTingMjPai = null;
        HideChaTingButton();
        HideChaTing();
    }

    public static void ShowChaTing(MaJiangPai tingPai)
    {
        if (allTingMjPai != null)
        {
            ArrayList huCardList = allTingMjPai.getHuCardList(tingPai);
            ShowChaTing(huCardList);
        }
    }

    public static void ShowChaTing(ArrayList maJiangPaiList)
    {
        HidePanelUtil.showChaTingPanel = true;
        GameObject.Destroy(ChaTingPanel);
        GameObject PanelRoot = GameObject.Find("PanelRoot");
        GameObject originCardsTemplate = (GameObject)Resources.Load("Prefabs/Game/ChaTingPanel");
        GameObject cardsTemplate = GameObject.Instantiate(originCardsTemplate) as GameObject;
        cardsTemplate.transform.parent = PanelRoot.transform;
        UISprite bgSprite = cardsTemplate.GetComponent<UISprite>();
        int offset = 10;
        int width = 137;
        int start = 146;
        int left = 15;
        int min = 300;
        int margin = 35;
        //总宽度 = 牌个数* 宽 + start
        int w = maJiangPaiList.Count * width + start;
        if (w < min) { w = min; }
        //最大允许宽度
        int max = 1302 - margin;
        float scale = 1;
        // Example: ten cards give w = 10*137+146 = 1516, above max = 1302-35 = 1267, so scale =
        // 1267/1516 ≈ 0.836 and the root sprite width shrinks by that factor. One card gives 283,
        // which is raised to min 300.
        if (w > max) //超出屏幕宽度，需要缩放
        {
            scale = (float)max / w;
            bgSprite.width = (int)(bgSprite.width * scale);
        }
        else
        {
            cardsTemplate.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        UISprite bgSprite2 = cardsTemplate.transform.Find("BackGround").GetComponent<UISprite>();
        bgSprite2.width = w;
        //调整坐标
        cardsTemplate.transform.localPosition = new Vector3(buttonX - (w * scale) - margin - 20, -195 - (ScreenAdaptUtil.ManualHeight - 768f) / 2f, -25);
        CreateTingMjPai(maJiangPaiList, cardsTemplate.transform, start, width, offset);
        ChaTingPanel = cardsTemplate;
    }

    public static void CreateTingMjPai(ArrayList maJiangPaiList, Transform transform, int start, int width, int offset)
    {
        int i = 0;
        foreach (TingMaJiangPai ting in maJiangPaiList)
        {
            GameObject originCardsTemplate = (GameObject)Resources.Load("Prefabs/Game/TingPai");
            GameObject cardsTemplate = GameObject.Instantiate(originCardsTemplate) as GameObject;
            UILabel fanLabel = cardsTemplate.transform.Find("Label").GetComponent<UILabel>();
            // The prefab label holds the placeholders a and b, which are replaced by the fan and
            // by the remaining tile count (zhang).
            fanLabel.text = (fanLabel.text.Replace("a", ting.fan.ToString())).Replace("b", ting.zhang.ToString());
            cardsTemplate.transform.parent = transform;
            cardsTemplate.transform.localScale = originCardsTemplate.transform.localScale;
            cardsTemplate.transform.localPosition = new Vector3(start + i * (width + offset), 0, -1);
            UISprite tingPai = cardsTemplate.transform.Find("Sprite").GetComponent<UISprite>();
            tingPai.spriteName = ting.maJiangPai.getSpriteName();
            i++;
            // With no tiles left, the bg child is raised to depth 3, which changes how it layers
            // against the card sprite.
            if (ting.zhang == 0)
            {
                cardsTemplate.transform.Find("bg").GetComponent<UISprite>().depth = 3;
            }
        }
    }


    public static void ShowChaTingButton()
    {
        //观战模式不弹出查听按钮
        if (GamingData.WatchMark == GamingData.WatchType.WATCH)
            return;
        // The button is built once and then only reactivated. Its UIButtonMessage sends ChaTing to
        // PanelRoot, and on iPhone X it sits 110 units further right.
        if (ChaTingButton == null)
        {
			GameObject PanelRoot = GameObject.Find("PanelRoot");
			GameObject originCardsTemplate = (GameObject)Resources.Load("Prefabs/Game/ChaTingButton");
			GameObject cardsTemplate = GameObject.Instantiate(originCardsTemplate) as GameObject;
			cardsTemplate.transform.parent = PanelRoot.transform;
			cardsTemplate.transform.localScale = originCardsTemplate.transform.localScale;
			cardsTemplate.transform.localPosition = new Vector3(buttonX, buttonY+(ScreenAdaptUtil.ManualHeight - 768f)/2f, 0);
            UIButtonMessage uIButtonMessage = cardsTemplate.GetComponent<UIButtonMessage>();
			uIButtonMessage.target = PanelRoot;
			uIButtonMessage.functionName = "ChaTing";
			ChaTingButton = cardsTemplate;

            if (GamingData.isIphoneX)
            {
                cardsTemplate.transform.localPosition = cardsTemplate.transform.localPosition + new Vector3(110, 0, 0);
            }
        }
		ChaTingButton.SetActive(true);
	}
	
	public static void HideChaTingButton(){
		if(ChaTingButton != null)
		{
			ChaTingButton.SetActive(false);
		}
	}

    public static void HideChaTing()
    {
        inStatus = false;
        GameObject.Destroy(ChaTingPanel);
    }

    /// <summary>
    /// 所有查听提示都隐藏
    /// 为了解决在我出牌之前自动显示的查听提示在我出牌之后没有隐藏掉
    /// </summary>
    public static void HideAndEndChaTing() {
        //如果是我的回合，并且还没胡牌，则不执行任何操作
        if (!isOtherTurn && !HuUtil.hasHu)
        {
            return;
        }
        // inStatus is reset only when a panel exists, so a query that has been sent but has no
        // panel yet keeps its open state.
        if (ChaTingPanel != null)
        {
            inStatus = false;
            GameObject.Destroy(ChaTingPanel);
        }
    }

    public static void ChaTing()
	{
        MaJiangPai moPai = GamingData.CardPlayers[(byte)GamingData.CurrentIdx].pai.mopai;
        FileDebug( "ChaTing  inStatus "+inStatus+ " TingList " + TingList+ " allTingMjPai " + allTingMjPai+ " moPai " + moPai, FileLog.FromInfo);
        if (inStatus)
        {
            // On closing, the end is reported to PaiOperation only before hu, which is the case
            // where opening sent a query.
            inStatus = false;
            if (!HuUtil.hasHu)
            {
                PaiOperation.EndChaTing();
            }
            GameObject.Destroy(ChaTingPanel);
        }
        else
        {
            if (!isOtherTurn && !HuUtil.hasHu)
            {
                //只有我的回合并且没胡牌 才能发用查询 发送查听功能
                if (allTingMjPai != null)
                {
                    // The hu-card array is sent to PaiOperation and the check is marked open; no
                    // panel is drawn here.
                    PaiOperation.ChaTing(allTingMjPai.getHuCardArray());
                    inStatus = true;
                }
            }
            else if (TingList != null && TingList.Count > 0)
            {
                ShowChaTing(TingList);
                inStatus = true;
            }
        }
    }

    /// <summary>
    /// 调试日志
    /// </summary>
    /// <param name="log">调试信息</param>
    /// <param name="from">从该函数记录，便于调试</param>
    public static void FileDebug(string log, string from)
    {
    }

    #endregion
}
