/*
 * Drives the on-table UI for a three-player card game. It switches the fixed panels under root on
 * and off, and it builds dialogs under root_panel from Resources prefabs. Each show method calls
 * CloseAllPanel first, and most of them return early when PlayControlDDZ3P reports a watcher.
 * Every dialog is loaded from a Prefebs/ path, stretched, and renamed, and that name is then used
 * for existence checks, button callbacks and timers. ClearRootNode removes earlier dialogs before
 * a new one is added, so normally only one sits under root_panel. Timed dialogs share the lastTime
 * field: InvokeRepeating runs one ChangeDialog method each second, getTimeFormat decrements and
 * formats the count, and a HelperTimer.Wait callback closes the dialog when showTime runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using RenbeRio;
using RenbeRio.Common;
using RenbeRio.Interface;
using RenbeRio.Helper;
using RenbeRio.Modules;
using RenbeRio.Manager;
using Eldeto.Common;
using DG.Tweening;


public class PanelControlDDZ3P : MonoBehaviour
{
    /// <summary>
    /// Scene node whose named children (ReadyPanel, AddPointPanel, AddBangPanel, ActionPanel,
    /// SettlePanel, TrustPanel, PlayerNode and others) are looked up with Find on every call; it
    /// must be assigned in the scene because Awake already searches it.
    /// </summary>
    public GameObject root; // 根结点
    /// <summary>
    /// Parent for dialogs created at runtime; its children are told apart only by GameObject name,
    /// and children carrying a ViewHolder survive ClearRootNode.
    /// </summary>
    public GameObject root_panel; // 根结点Panel

 
    /// <summary>
    /// 玩家操作面板状态用于计时出牌等问题
    /// </summary>
    public bool _PlayPanelState = false;


	/// <summary>
	/// Remaining countdown seconds, shared by every timed dialog. Each dialog sets it to showTime +
	/// 1, because the first InvokeRepeating tick fires at once and getTimeFormat decrements before
	/// formatting, so the first value shown equals showTime.
	/// </summary>
	private int lastTime = 0;

	#region 引导中操作面板		
	/// <summary>
	/// Hides the five fixed panels as soon as the component wakes, so the table starts with none of
	/// them visible, whatever state they were saved in.
	/// </summary>
	private void Awake()
	{
		CloseAllPanel();
	}
    #endregion 
	/// <summary>
	/// 适配无菜单栏大屏
	/// </summary>
	public void IsThisDeviceIphoneX()
    {
        //iphone x适配
        if ((Screen.width == 2436 && Screen.height == 1125) || (Screen.width == 1125 && Screen.height == 2436))
        {
            // Runs only on an exact pixel match in either orientation; any other resolution leaves
            // the layout untouched. PlayerNode is inset by 80 units on each side through its
            // RectTransform offsets, which are set absolutely, so repeating this part changes
            // nothing.
            GameObject GO_NodePlayer = root.transform.Find("PlayerNode").gameObject;
            GO_NodePlayer.transform.GetComponent<RectTransform>().offsetMin = new Vector2(80,0);
            GO_NodePlayer.transform.GetComponent<RectTransform>().offsetMax = new Vector2(-80, 0);

            GameObject GO_NodeChat = root.transform.Find("ChatNode").gameObject;
            GameObject GO_NodeTableInfo = root.transform.Find("TableInfo").gameObject;
            GameObject GO_NodePlay1 = root.transform.Find("CardPlay2").gameObject;
            GameObject GO_NodePlay = root.transform.Find("CardPlay1").gameObject;
            GameObject GO_NodeChat1 = GO_NodeChat.transform.Find("Player_Left").gameObject;
            GameObject GO_NodeChat2 = GO_NodeChat.transform.Find("Player_Right").gameObject;
            // The left-hand nodes (CardPlay2, Player_Left, TableInfo) move 45 units right, and the
            // right-hand nodes (CardPlay1, Player_Right) move 45 units left. These amounts are
            // added to localPosition, so each extra call shifts them again.
            GO_NodePlay1.transform.localPosition = GO_NodePlay1.transform.localPosition + new Vector3(45, 0, 0);
            GO_NodeChat1.transform.localPosition = GO_NodeChat1.transform.localPosition + new Vector3(45, 0, 0);
            GO_NodeTableInfo.transform.localPosition = GO_NodeTableInfo.transform.localPosition + new Vector3(45, 0, 0);

            GO_NodePlay.transform.localPosition = GO_NodePlay.transform.localPosition + new Vector3(-45, 0, 0);
            GO_NodeChat2.transform.localPosition = GO_NodeChat2.transform.localPosition + new Vector3(-45, 0, 0);
        }
    }
	/// <summary>
	/// 关闭所有游戏中弹框
	/// </summary>
	public void CloseAllPanel()
	{
		// The play-panel flag is cleared together with the panels, so timing code never sees an
		// action panel as open. TrustPanel is not in this set and keeps its state.
		_PlayPanelState = false;
		GameObject readyPanel = root.transform.Find ("ReadyPanel").gameObject;
		GameObject callScorePanel = root.transform.Find ("AddPointPanel").gameObject;
		GameObject doublePanel = root.transform.Find ("AddBangPanel").gameObject;
		GameObject actionPanel = root.transform.Find ("ActionPanel").gameObject;
		GameObject settlePanel = root.transform.Find ("SettlePanel").gameObject;

		readyPanel.SetActive(false);
		callScorePanel.SetActive(false);
		doublePanel.SetActive(false);
		actionPanel.SetActive(false);
		settlePanel.SetActive(false);
	}
	/// <summary>
	/// 显示准备按钮
	/// </summary>
	public void ShowReady() {
		// Closing runs before the watcher check, so a watcher still ends up with every fixed panel
		// hidden.
		CloseAllPanel();
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		GameObject readyPanel = root.transform.Find ("ReadyPanel").gameObject;
		readyPanel.SetActive(true);
		// Match (JJ) rooms hide the ready panel again right after it is shown, which leaves
		// nothing visible.
		if (HallLogic.CurrentRoom.isJJRoom)
		{
            readyPanel.SetActive(false);
		}
	}
	/// <summary>
	/// 显示叫分
	/// </summary>
	public void ShowCall(int callScore = 0) {
		// A call of 3 returns before CloseAllPanel, so whatever panel is open stays as it is and
		// no call panel appears.
		if (callScore == 3)
		{
			return;
		}
		// Watchers never get the call panel; because this check also comes before CloseAllPanel, a
		// watcher's panels are left as they were.
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		CloseAllPanel();
		GameObject callScorePanel = root.transform.Find ("AddPointPanel").gameObject;
        callScorePanel.SetActive(true);
		
		// Out-of-range values (0 or less, or above 3) enable all three call buttons.
		if (callScore <= 0 || callScore > 3)
		{
			callScorePanel.transform.Find(string.Format("Btn_Add1")).transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
			callScorePanel.transform.Find(string.Format("Btn_Add2")).transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
			callScorePanel.transform.Find(string.Format("Btn_Add3")).transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
		}
		else
		{
			// Disables buttons 1 through callScore and enables the rest, including index 0.
			// Example: callScore 2 disables Btn_Add1 and Btn_Add2 and enables Btn_Add0 and
			// Btn_Add3, so only a higher call stays clickable.
			for (int i = 0; i <= 3 ; i++)
			{
				if (i >= 1 && i <= callScore )
				{
					callScorePanel.transform.Find(string.Format("Btn_Add{0}", i)).transform.GetComponent<ButtonEnableEffect>().SetInteractable(false);
				}
				else
				{
					callScorePanel.transform.Find(string.Format("Btn_Add{0}", i)).transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
				}
			}
		}
    }
    /// <summary>
    /// 显示加倍操作
    /// </summary>
    public void ShowDouble() {
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		CloseAllPanel();
		GameObject doublePanel = root.transform.Find ("AddBangPanel").gameObject;
		GameObject btn1 = doublePanel.transform.Find ("Btn_8").gameObject;
		GameObject btn2 = doublePanel.transform.Find ("Btn_4").gameObject;
		// With a rule ID of 2 or more the double step is skipped: the panel stays hidden and a
		// score of 0 is sent to the server at once, without any player input.
		if ((int) HallLogic.CurrentRoom.nnRuleID >= 2)
        {
			btn1.SetActive(false);
			btn2.SetActive(false);
			doublePanel.SetActive(false);
			MessageSendDDZ3P.Singleton.sendAddScore(0);
		}
        else
        {
			btn1.SetActive(true);
			btn2.SetActive(true);
			doublePanel.SetActive(true);
		}
    }
    /// <summary>
    /// 显示地主出牌操作
    /// </summary>
    public void ShowFirstPlay() {
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
        CloseAllPanel();
        GameObject actionPanel = root.transform.Find("ActionPanel").gameObject;
        actionPanel.SetActive(true);
        GameObject btn1 = actionPanel.transform.Find("Btn_Pass").gameObject;
        GameObject btn2 = actionPanel.transform.Find("Btn_Tips").gameObject;
        GameObject btn3 = actionPanel.transform.Find("Btn_Send").gameObject;
        GameObject img = actionPanel.transform.Find("Img_NoFind").gameObject;
		GameObject btnNoFind = actionPanel.transform.Find("Btn_NoFind").gameObject;
		GameObject openPlayButton = actionPanel.transform.Find("Btn_OpenPlay").gameObject;
		// The leader must play, so Pass and Tips are shown but made non-interactable, Send is
		// live, and the open-play and no-find elements are hidden.
		openPlayButton.SetActive(false);
		btn1.SetActive(true);
        btn2.SetActive(true);
        btn3.SetActive(true);
        img.SetActive(false);
		btnNoFind.SetActive(false);
		btn2.transform.GetComponent<ButtonEnableEffect>().SetInteractable(false);
		btn1.transform.GetComponent<ButtonEnableEffect>().SetInteractable(false);
		// Marks an action panel as open; CloseAllPanel and ClosePlayPanel are the methods that
		// clear this flag again.
		_PlayPanelState = true;
	}
    /// <summary>
    /// 显示明牌出牌
    /// </summary>
    public void ShowPlayAfterMingPai() {
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		// Reuses the leader's first-play button layout unchanged.
		ShowFirstPlay();
	}
    /// <summary>
    /// 显示出牌
    /// </summary>
    public void ShowPlayCardWithMingPai()
    {
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		CloseAllPanel();
        GameObject actionPanel = root.transform.Find("ActionPanel").gameObject;
        actionPanel.SetActive(true);
        GameObject btn1 = actionPanel.transform.Find("Btn_Pass").gameObject;
        GameObject btn2 = actionPanel.transform.Find("Btn_Tips").gameObject;
        GameObject btn3 = actionPanel.transform.Find("Btn_Send").gameObject;
        GameObject img = actionPanel.transform.Find("Img_NoFind").gameObject;
		GameObject btnNoFind = actionPanel.transform.Find("Btn_NoFind").gameObject;
		GameObject openPlayButton = actionPanel.transform.Find("Btn_OpenPlay").gameObject;
		// The open-play button is offered only while the rule ID is below 3.
		openPlayButton.SetActive(true);
		if ((int) HallLogic.CurrentRoom.nnRuleID >= 3)
		{
			openPlayButton.SetActive(false);
		}
		// Pass and Tips are made interactable but then hidden, so only Send and possibly the
		// open-play button can be clicked.
		btn1.transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
		btn1.SetActive(false);
        btn2.SetActive(false);
        btn3.SetActive(true);
        
        img.SetActive(false);
		btnNoFind.SetActive(false);

		btn2.transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
		_PlayPanelState = true;
	}
	/// <summary>
	/// 显示普通出牌操作
	/// </summary>
	public void ShowPlayCard(bool CanPlay = true) {
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		CloseAllPanel();
		GameObject actionPanel = root.transform.Find ("ActionPanel").gameObject;
		actionPanel.SetActive (true);
		GameObject btn1 = actionPanel.transform.Find ("Btn_Pass").gameObject;
		GameObject btn2 = actionPanel.transform.Find ("Btn_Tips").gameObject;
		GameObject btn3 = actionPanel.transform.Find ("Btn_Send").gameObject;
		GameObject img = actionPanel.transform.Find ("Img_NoFind").gameObject;
		GameObject btnNoFind = actionPanel.transform.Find("Btn_NoFind").gameObject;
		GameObject openPlayButton = actionPanel.transform.Find("Btn_OpenPlay").gameObject;
		openPlayButton.SetActive(false);
		// Pass is made interactable again here because ShowFirstPlay leaves it disabled.
		btn1.transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
		// When CanPlay is true, Pass, Tips and Send are shown. When it is false, only Img_NoFind
		// and Btn_NoFind are shown, and that is the state GetYaoBuQiButton reports.
		if (CanPlay) {
			btn1.SetActive (true);
			btn2.SetActive (true);
			btn3.SetActive (true);
			img.SetActive (false);
			btnNoFind.SetActive(false);
			btn2.transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
		} else {
			btn1.SetActive (false);
			btn2.SetActive (false);
			btn3.SetActive (false);
			img.SetActive (true);
			btnNoFind.SetActive(true);
			btn2.transform.GetComponent<ButtonEnableEffect>().SetInteractable(false);


		}

		_PlayPanelState = true;
	}
	/// <summary>
	/// 关闭玩家出牌确认按钮面板
	/// </summary>
	public void ClosePlayPanel()
	{
		// Hides only ActionPanel and clears the flag; unlike CloseAllPanel, the other fixed panels
		// keep their state.
		GameObject actionPanel = root.transform.Find ("ActionPanel").gameObject;
		actionPanel.SetActive(false);
		_PlayPanelState = false;
	}

	/// <summary>
	/// 显示结算面板
	/// </summary>
	public void ShowSettlePanel() {
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		CloseAllPanel();
		GameObject panel = root.transform.Find ("SettlePanel").gameObject;
		panel.SetActive (true);
		// In match rooms the ready and leave buttons are hidden. Otherwise both are switched back
		// on, because the same SettlePanel object is reused between rounds.
		if (HallLogic.CurrentRoom.isJJRoom)
		{
			panel.transform.Find("Btn_ready").gameObject.SetActive(false);
			panel.transform.Find("Btn_leave").gameObject.SetActive(false);
		}
		else
		{
			panel.transform.Find("Btn_ready").gameObject.SetActive(true);
			panel.transform.Find("Btn_leave").gameObject.SetActive(true);
		}
	}
   
    /// <summary>
    /// 托管面板
    /// </summary>
    public void ShowTrustPanel() {
		// Shown without CloseAllPanel, so the trust panel can sit on top of whichever fixed panel
		// is already open.
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		GameObject panel = root.transform.Find ("TrustPanel").gameObject;
		panel.SetActive (true);
	}
	/// <summary>
	/// 关闭托管面板
	/// </summary>
	public void CloseTrustPanel() {
		GameObject panel = root.transform.Find ("TrustPanel").gameObject;
		panel.SetActive (false);
	}

    public bool GetTrustPanel() {
        GameObject panel = root.transform.Find("TrustPanel").gameObject;
        // activeInHierarchy is false when the panel or any of its parents is inactive, so this
        // reports what is actually on screen.
        return panel.activeInHierarchy;
    }
    /// <summary>
    /// 获取出牌面板
    /// </summary>
    /// <returns></returns>
    public bool GetActionPanel() {
        // Returns whether Send is visible. Because activeInHierarchy is used, this is true only
        // when ActionPanel is open in a layout that includes Send, and false in the no-find
        // layout.
        GameObject actionPanel = root.transform.Find("ActionPanel").gameObject;
        GameObject btn3 = actionPanel.transform.Find("Btn_Send").gameObject;
        return btn3.activeInHierarchy;
    }
    public bool GetYaoBuQiButton() {
        GameObject actionPanel = root.transform.Find("ActionPanel").gameObject;
        // True only while ActionPanel is open in the CanPlay false layout of ShowPlayCard.
        GameObject img = actionPanel.transform.Find("Img_NoFind").gameObject;
        return img.activeInHierarchy;
    }
	/// <summary>
    /// 获取抢地主面板
    /// </summary>
    /// <returns></returns>
    public bool GetCallScorePanel() {
        GameObject actionPanel = root.transform.Find("AddPointPanel").gameObject;
        return actionPanel.transform.gameObject.activeInHierarchy;
    }
	/// <summary>
	/// 获取加倍面板
	/// </summary>
	/// <returns></returns>
	public bool GetDoublePanel() {
		GameObject actionPanel = root.transform.Find("AddBangPanel").gameObject;
		return actionPanel.activeInHierarchy;
	}

	/// <summary>
	/// 判断聊天界面是否显示(同个时间只可以打开一个Ui:包括点击抢地主 等操作面板因此判断)
	/// </summary>
	/// <returns></returns>
	public bool GetChatPanel()
	{
		// Scans the direct children by name; an empty root_panel returns false at once.
		if (root_panel.transform.childCount <= 0)
		{
			return false; //没有打开任何面板
		}
		else
		{
			bool bHas = false;
			for (int i = 0; i < root_panel.transform.childCount; i++)
			{
				if (root_panel.transform.GetChild(i).name == "Panel_Chat")
				{
					bHas = true;
					break;
				}
			}
			return bHas;
		}
	}


	/// <summary>
	/// 关闭Ui事件
	/// </summary>
	/// <param name="temp"></param>
	public void ClosePanel(GameObject temp)
	{
		// Destroy takes effect at the end of the frame, so the dialog can still be found by name
		// until then.
		Destroy(temp);
	}
	/// <summary>
	/// 清除Ui界面 
	/// </summary>
	public void ClearRootNode()
	{
		// Destroy is deferred to the end of the frame, so the child count and the indices stay
		// fixed while this loop runs and every child is visited once. Children with a ViewHolder
		// are kept; every other child is removed.
		for (int i = 0; i < root_panel.transform.childCount; i++)
		{
			//不删View
			if (root_panel.transform.GetChild(i).GetComponent<ViewHolder>() == null)
			{
				Destroy(root_panel.transform.GetChild(i).gameObject);
			}
		}
	}
    /// <summary>
    /// 创建Root下预设体
    /// </summary>
    /// <param name="name"></param>
    public void CreatePanelByName(string name)
    {

		// If a child with this name already exists, the call does nothing. This check runs before
		// ClearRootNode, so other dialogs are not cleared either.
		if (root_panel.transform.Find(name)) 
		{
			return;
		}

		ClearRootNode();
        // Loads Prefebs/<name> from Resources; string.Format receives an already joined string
        // with no placeholders.
        GameObject prefab = Resources.Load(string.Format(@"Prefebs/" + name)) as GameObject;

		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
		// Zero offsetMin and offsetMax make the panel's rect match its anchors inside root_panel.
		panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
		panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
		panel.transform.localScale = Vector3.one;
		panel.transform.localPosition = Vector3.zero;
		panel.name = name;
        // The prefab must contain a child named Close with a Button; clicking it destroys this
        // panel and nothing else.
        Button closeBtn = panel.transform.Find("Close").GetComponent<Button>();

        closeBtn.onClick.AddListener(() =>
        {
			ClosePanel (panel);
        });
    }
    /// <summary>
    /// 创建个人信息界面(头像详情)
    /// </summary>
    /// <param name="pos"></param>


    public void CreatPersonPanel(int pos) 
	{
		// Works as a toggle: calling again while the info panel is open closes it instead of
		// reopening it.
		if (root_panel.transform.Find("Panel_person"))
		{
			//存在关闭
			Destroy(root_panel.transform.Find("Panel_person").gameObject);
			return;
		}
		ClearRootNode();

		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_PlayInfo")) as GameObject;
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        panel.transform.SetParent(root_panel.transform);
        panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
        panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
        panel.transform.localScale = Vector3.one;
		panel.name = "Panel_person";
		Button closeBtn = panel.transform.Find("Close").GetComponent<Button>(); //关闭按钮监听
		closeBtn.onClick.AddListener(() =>
		{
			ClosePanel(panel);
		});
		// pos is passed to GetUser as is; when no user comes back, the panel keeps the prefab's
		// default texts.
		User user = PlayControlDDZ3P.GetInstance().GetUser(pos);
		if (user != null) {
			panel.transform.GetComponent<PlayInfo_ManageDDZ3P>().SetUserInfo(user);
		}
    }
    /// <summary>
    /// 创建聊天界面
    /// </summary>
    public void CreateChatPanel() 
	{
		//观战不显示
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}

		// Toggles the same way as CreatPersonPanel: an open chat panel is destroyed and the call
		// ends.
		if (root_panel.transform.Find("Panel_Chat"))
		{
			//存在关闭
			Destroy(root_panel.transform.Find("Panel_Chat").gameObject);
			return;
		}
		ClearRootNode();
		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_Chat")) as GameObject;
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero;

        // The stretch is applied through the RectTransform directly rather than through an Image
        // component, as the other dialogs do.
        RectTransform panelRt = panel.GetComponent<RectTransform>();
        panelRt.offsetMax = Vector2.zero;
        panelRt.offsetMin = Vector2.zero;
        panel.name = "Panel_Chat";
		// After the panel is placed under root_panel, AdjustPos is called on the
		// UIRef_ChatListPanel that GetOrAdd returns.
		panel.GetOrAdd<UIRef_ChatListPanel>().AdjustPos();
    }
    /// <summary>
    /// 创建确定取消弹框   没有时间   如果时间小于等于0 不存在此值
    /// </summary>
    /// <param name="content"></param>
    /// <param name="okAction"></param>
    /// <param name="cancleAction"></param>

    public void CreateYesNoDialog(string content, Action okAction, Action cancleAction,float ShowTime = 0) 
	{
		// Only one dialog named Panel_Tip_DDZ3P can exist. CreateExitConfirmPanel and the HideFlag
		// branch of CreateMsgWithTwoBtn build from the same prefab, but only
		// CreateExitConfirmPanel keeps this name, so it and this method block each other.
		if (root_panel.transform.Find("Panel_Tip_DDZ3P"))
		{
			return;
		}
		// The cast truncates the time: ShowTime 2.5 gives lastTime 3, so the label counts from 2,
		// while HelperTimer.Wait still waits the full 2.5 seconds.
		lastTime = (int)ShowTime + 1;
		ClearRootNode();

		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tip_DDZ3P")) as GameObject; 
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		// The close listener looks the dialog up by name when clicked, and by then the panel has
		// already been parented and renamed below.
		Button closeBtn = panel.transform.Find("Btn_close").GetComponent<Button>(); 
		closeBtn.onClick.AddListener(() =>
		{
			// CancelInvoke with no arguments stops every repeating call on this component, so any
			// running countdown ends, not only this dialog's.
			CancelInvoke();
			cancleAction();
			Destroy(root_panel.transform.Find("Panel_Tip_DDZ3P").gameObject);
		});

		panel.transform.SetParent(root_panel.transform);
		panel.transform.localScale = Vector3.one;
		panel.name = "Panel_Tip_DDZ3P";
        panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
        panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
        Text text = panel.transform.Find("Text").GetComponent<Text>();
		if (text)
		{
			text.text = content;
		}
		Button Btn_Cancle = panel.transform.Find("Btn_Cancle").GetComponent<Button>();
		// Button sprites are taken from the OtherImage set held by PlayControlDDZ3P.
		Btn_Cancle.GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("f_btn_normal");
		Btn_Cancle.onClick.AddListener(() =>
		{
			CancelInvoke();
			if (cancleAction != null)
			{
				cancleAction();
			}
			Destroy(root_panel.transform.Find("Panel_Tip_DDZ3P").gameObject);
		});
		Button btn_confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
		btn_confirm.GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("s_btn_normal");

		btn_confirm.onClick.AddListener(() =>
        {
			// The dialog is destroyed before okAction runs. Destroy only takes effect at frame
			// end, so a Panel_Tip_DDZ3P requested from okAction in the same frame is refused by
			// the name check above.
			CancelInvoke();
			Destroy(root_panel.transform.Find("Panel_Tip_DDZ3P").gameObject);
			if (okAction != null) {
				okAction();
			}
        });

		// 弹窗带时间单独显示
		if (ShowTime > 0)
		{
			// Ticks ChangeDialogYesNoButton immediately and then once a second until lastTime
			// reaches 0; the Text_Time label is switched on only for timed dialogs.
			InvokeRepeating("ChangeDialogYesNoButton",0,1);
			panel.transform.Find("Text_Time").gameObject.SetActive(true);
			// When ShowTime elapses, the dialog is closed and treated as a cancel. The !panel test
			// uses Unity's destroyed-object comparison, so nothing runs if a button has already
			// closed it.
			HelperTimer.Wait(ShowTime, () =>
			{
				/* 执行间隔操作 */
				if (!panel)
				{
					return;
				}
				CancelInvoke();
				Destroy(panel);
				if (cancleAction != null)
				{
					cancleAction();
				}

			}, "null");
		}
	}
    /// <summary>
    /// 创建服务器挤掉消息弹框  广播发出使用这个
    /// </summary>
    /// <param name="msg"></param>

    public void CreateServerCutPanel(string msg,short usingway = 1) 
	{
		// The name check keeps a repeated disconnect message from stacking a second dialog.
		if (root_panel.transform.Find ("Panel_Tips_ServerCut_DDZ3P")) {
			return;		
		}
		ClearRootNode();

		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tips_ServerCut_DDZ3P")) as GameObject; 
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
        panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
        panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
        panel.transform.localScale = Vector3.one;
		panel.name = "Panel_Tips_ServerCut_DDZ3P";
        Button btn = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
		Text text = panel.transform.Find("Text").GetComponent<Text>();
		if (text)
		{
			text.text = msg;
		}
        // usingway 1 exits to the hall and 2 calls OnMainServerCut; any other value makes the
        // button do nothing. In every case the dialog itself stays in place.
        btn.onClick.AddListener(() =>
        {
			if (usingway == 1)
            {
                PlayControlDDZ3P.GetInstance().ExitBackToHall(true); //用于广播
            }
            else if(usingway == 2)
            {
                SceneManageDDZ3P.Instance.OnMainServerCut();
            }

        });
    }

	/// <summary>
	/// HideFlag picks the prefab. When it is true, the Panel_Tip_DDZ3P prefab is reused and its
	/// close button is wired; when it is false, the dedicated two-button prefab is loaded. Both are
	/// renamed to Panel_Tips_ShowMsg_TwoBtn_DDZ3P, so the name check, the buttons and the countdown
	/// find either one.
	/// </summary>
	public void CreateMsgWithTwoBtn(string content, Action okAction, Action cancleAction, float ShowTime = 0, bool HideFlag = false)
	{
		if (root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn_DDZ3P"))
		{
			return;
		}
		ClearRootNode();
		lastTime = (int)ShowTime + 1;
		GameObject prefab = null;
		GameObject panel = null;
		if (HideFlag)
		{
			prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tip_DDZ3P")) as GameObject;
			panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			Button closeBtn = panel.transform.Find("Btn_close").GetComponent<Button>();
			closeBtn.onClick.AddListener(() =>
			{
				CancelInvoke();
				// Callers that set HideFlag must pass a non-null cancleAction, because this close
				// button and Btn_Cancle below both invoke it directly.
				cancleAction();
				if (HideFlag == true)
				{
					Destroy(root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn_DDZ3P").gameObject);
				}

			});
		}
		else
		{
			prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tips_ShowMsg_TwoBtn_DDZ3P")) as GameObject;
			panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		}
		
		panel.transform.SetParent(root_panel.transform);
		panel.transform.localScale = Vector3.one;
		panel.name = "Panel_Tips_ShowMsg_TwoBtn_DDZ3P";
		panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
		panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
		Text text = panel.transform.Find("Text").GetComponent<Text>();
		if (text)
		{
			text.text = content;
		}
		Button Btn_Cancle = panel.transform.Find("Btn_Cancle").GetComponent<Button>(); 

		// Cancel stops the countdown and runs cancleAction, but removes the dialog only when
		// HideFlag is true; otherwise the dialog stays open.
		Btn_Cancle.onClick.AddListener(() =>
		{
			CancelInvoke();
			cancleAction();
			if (HideFlag == true)
			{
				Destroy(root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn_DDZ3P").gameObject);
			}
		});
		Button btn_confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
		// While GameModel reports no network, confirm only stops the countdown: the dialog stays
		// open and okAction waits for a click made with HasNet true.
		btn_confirm.onClick.AddListener(() =>
		{
			CancelInvoke();
			if (GameModel.Singleton.HasNet)
			{
				Destroy(root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn_DDZ3P").gameObject);
				if (okAction != null)
				{
					okAction();
				}
			}
		});

		if (ShowTime > 0)
		{
			panel.transform.Find("Text_Time").gameObject.SetActive(true);
			// Counts down through ChangeDialogConfirmButton; at timeout the dialog closes and
			// cancleAction runs, as in CreateYesNoDialog.
			InvokeRepeating("ChangeDialogConfirmButton",0,1);
			HelperTimer.Wait(ShowTime, () =>
			{
				/* 执行间隔操作 */
				if (!panel)
				{
					return;
				}
				CancelInvoke();
				Destroy(panel);
				if (cancleAction != null)
				{
					cancleAction();
				}

			}, "null");
		}
	}

	/// <summary>
	/// 退出房间询问弹窗
	/// </summary>
	public void CreateExitConfirmPanel()
	{
		//观战   直接退出
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
		if (root_panel.transform.Find("Panel_Tip_DDZ3P"))
		{
			return;
		}
		ClearRootNode();

		//游戏中退出提示
		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tip_DDZ3P")) as GameObject;
		// No countdown and no text are set here, so the prefab's own text is shown; close and
		// cancel just destroy the dialog.
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
		panel.transform.localScale = Vector3.one;
		panel.name = "Panel_Tip_DDZ3P";
		Button closeBtn = panel.transform.Find("Btn_close").GetComponent<Button>();
		closeBtn.onClick.AddListener(() =>
		{
			ClosePanel(panel.gameObject);
		});
		Button cancleBtn = panel.transform.Find("Btn_Cancle").GetComponent<Button>();
		cancleBtn.onClick.AddListener(() =>
		{
			ClosePanel(panel.gameObject);
		});
		Button confirmBtn = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
		confirmBtn.onClick.AddListener(() =>
		{
			// Confirm leaves for the hall without destroying the dialog itself.
			PlayControlDDZ3P.GetInstance().ExitBackToHall(true);
		});
	}
    /// <summary>
    /// 用户被踢出显示此界面
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="disnet"></param>
    public void CreateBeKickOutPanel(string msg,bool disnet)
    {
		// A watcher leaves through ExitBackToHallNotForce at once and never sees this dialog.
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			PlayControlDDZ3P.GetInstance().ExitBackToHallNotForce();
			return;
		}
        if (root_panel.transform.Find ("Panel_Tips_BeKickOut_DDZ3P")) {
			return;		
		}
        ClearRootNode();

        GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tips_BeKickOut_DDZ3P")) as GameObject; 
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
        panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
        panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
        panel.transform.localScale = Vector3.one;
		panel.name = "Panel_Tips_BeKickOut_DDZ3P";
        Button okBtn = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        okBtn.onClick.AddListener(()=>
        {
			// disnet is passed to ExitBackToHall unchanged when the player confirms.
			PlayControlDDZ3P.GetInstance().ExitBackToHall(disnet);        
		});
		Text text = panel.transform.Find ("Text").GetComponent<Text> ();
		text.text = msg;		
	}
    /// <summary>
    /// 创建一个确定弹框只显示，不处理回调
    /// </summary>
    /// <param name="msg"></param>
    public void CreateMsgShowPanel(string msg,float showTime = 0)
    {
		//观战不显示
		if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
		{
			return;
		}
        if (root_panel.transform.Find("Panel_Tips_ShowMsg_DDZ3P"))
        {
            return;
        }
        ClearRootNode();

		// The timed auto-close here runs no callback: the dialog simply disappears when showTime
		// elapses or confirm is clicked.
		lastTime = (int)showTime + 1;
		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_Tips_ShowMsg_DDZ3P")) as GameObject;
        GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        panel.transform.SetParent(root_panel.transform);
        panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
        panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
        panel.transform.localScale = Vector3.one;
        panel.name = "Panel_Tips_ShowMsg_DDZ3P";

        Text text = panel.transform.Find("Text").GetComponent<Text>();
        text.text = msg;
        Button confirmBtn = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        confirmBtn.onClick.AddListener(() =>
        {
            CancelInvoke();
            Destroy(panel);
        });

        if (showTime > 0)
        {
			// The countdown ticks run ChangeDialogSingleButton once a second.
			InvokeRepeating("ChangeDialogSingleButton", 0, 1);
			panel.transform.Find("Text_Time").gameObject.SetActive(true);
			HelperTimer.Wait(showTime, () =>
			{
				/* 执行间隔操作 */
				if (!panel)
				{
					return;
				}
				CancelInvoke();
				Destroy(panel);

			}, "null");
		}
    }
    /// <summary>
    /// 获取服务器数据信息
    /// </summary>
    /// <param name="info"></param>
    public void GetRankInfoPanel(Dictionary<string,object> info, float showTime = 0,int type = 1)
	{
		// key only decides whether lbt is used: a missing or null key makes the countdown fall
		// back to 30 seconds even when lbt is present.
		object key;
		if (info.TryGetValue("key",out key)&&key==null)
		{

        }
		object lbt;
		if (!info.TryGetValue ("lbt", out lbt) || key == null) {
			lbt = "30";
		}

		// lastTime is taken from lbt when it is 0 or the ranking panel is not open yet, so a value
		// left over from another countdown dialog is replaced.
		if (lastTime == 0 || !root_panel.transform.Find("Panel_MatchRank"))
		{
			// int.Parse throws a FormatException if lbt is not an integer string.
			lastTime = int.Parse(lbt.ToString());
		}

		// A second call while the panel is open returns here, after possibly reloading lastTime
		// when the earlier countdown had reached 0; no labels are refreshed.
		if (root_panel.transform.Find("Panel_MatchRank"))
        {
            return;
        }
		//排位赛面板隐藏结算面板
		GameObject settlePanel = root.transform.Find ("SettlePanel").gameObject;
		settlePanel.SetActive(false);
		ClearRootNode();
        GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_MatchRank")) as GameObject;
        GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        panel.transform.SetParent(root_panel.transform);
        panel.transform.localScale = Vector3.one;
        panel.name = "Panel_MatchRank";
		// Closing by hand also stops the countdown, and with it any other repeating tick on this
		// component.
		Button closeBtn = panel.transform.Find ("Btn_Close").GetComponent<Button>();
		closeBtn.onClick.AddListener(() =>
		{
			Destroy(panel.gameObject);
			CancelInvoke();
		});

		// lastTime 0 hides the countdown label; otherwise ChangeDialogTimeStr fills it once a
		// second.
		if (lastTime > 0)
		{
			panel.transform.Find("Label/Text_LastTime").gameObject.SetActive(true);
			InvokeRepeating("ChangeDialogTimeStr", 0, 1);
		}
		else
		{
			panel.transform.Find("Label/Text_LastTime").gameObject.SetActive(false);
		}
		// s1 to s3 are optional and leave the prefab text when absent, while myS, myR and totalU
		// are dereferenced directly and must be present.
		object score1,score2,score3,myR,totalU,myS,topN;
		info.TryGetValue("s1",out score1);
		info.TryGetValue("s2", out score2);
		info.TryGetValue("s3", out score3);
		info.TryGetValue("myR", out myR);
		info.TryGetValue ("totalU", out totalU);
		info.TryGetValue ("myS", out myS);
		info.TryGetValue ("topN", out topN);
		if (score1 != null)
        {
			panel.transform.Find("Label/Text_1").GetComponent<Text>().text = score1.ToString();
		}
		if (score2 !=null)
        {
			panel.transform.Find("Label/Text_2").GetComponent<Text>().text = score2.ToString();
		}
		if (score3 !=null)
        {
			panel.transform.Find("Label/Text_3").GetComponent<Text>().text = score3.ToString();
		}
		panel.transform.Find ("Label/Text_myCoin").GetComponent<Text> ().text = myS.ToString();
		panel.transform.Find("Label/Text_myRank").GetComponent<Text>().text = myR.ToString();
		panel.transform.Find("Label/Text_allRank").GetComponent<Text>().text = string.Format("/{0}",totalU.ToString());
		// The waiting word sprites are swapped only for type 2 with no countdown. lastTime is 0
		// here only if lbt parsed to 0.
		if (type == 2 && lastTime == 0) {
			GameObject btnWait = panel.transform.Find("Waiting").gameObject;
			btnWait.transform.Find ("word_1").GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("bi");
			btnWait.transform.Find ("word_2").GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("sai");
			btnWait.transform.Find ("word_3").GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("zheng");
			btnWait.transform.Find ("word_4").GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("zai");
			btnWait.transform.Find ("word_5").GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("jin");
			btnWait.transform.Find ("word_6").GetComponent<Image>().sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get("xing");
		}
		// showTime is separate from the lbt countdown: after that many seconds it removes the
		// panel and stops the ticks, if the panel still exists.
		if(showTime > 0)
        {
			HelperTimer.Wait(showTime, () =>
			{
				if (root_panel.transform.Find("Panel_MatchRank"))
				{
					/* 执行间隔操作 */
					CancelInvoke();
					Destroy(root_panel.transform.Find("Panel_MatchRank").gameObject);
				}

			}, "null");
		}
	}
	/// <summary>
	/// Decrements lastTime first, then formats it: h:mm:ss when there are hours, m:ss when there
	/// are minutes, otherwise two-digit seconds with a 秒 suffix. Example: lastTime 3725 becomes
	/// 3724, which is 1 h 2 min 4 s and prints 1:02:04; 66 becomes 65 and prints 1:05.
	/// </summary>
	string getTimeFormat()
	{
		TimeSpan a = new TimeSpan(0, 0, Convert.ToInt32(lastTime -=1));
		string tFormat = string.Empty;
		if (a.Hours > 0)
		{
			tFormat = string.Format("{0}:{1:00}:{2:00}",a.Hours,a.Minutes,a.Seconds);
		}
		if (a.Hours == 0 && a.Minutes > 0)
		{
			tFormat = string.Format("{0}:{1:00}", a.Minutes, a.Seconds);
		}
		if (a.Hours == 0 && a.Minutes == 0)
		{
			tFormat = string.Format("{0:00}秒", a.Seconds);
		}
		return tFormat;
	}

	void ChangeDialogSingleButton()
	{
		// A tick decrements lastTime only while its own dialog exists. If that dialog is gone, the
		// repeating call keeps firing with no effect until something calls CancelInvoke.
		if (root_panel.transform.Find("Panel_Tips_ShowMsg_DDZ3P"))
		{
			GameObject settlePanel = root_panel.transform.Find("Panel_Tips_ShowMsg_DDZ3P").gameObject;
			settlePanel.transform.Find("Text_Time").GetComponent<Text>().text = getTimeFormat();
			// Stops the repeat once the count reaches 0; since CancelInvoke has no arguments, any
			// other repeating countdown on this component stops too.
			if (lastTime <= 0)
			{
				CancelInvoke();
			}

		}
	}

	/// <summary>
	/// Same tick logic as above, for the Panel_Tip_DDZ3P dialog.
	/// </summary>
	void ChangeDialogYesNoButton()
	{
		if (root_panel.transform.Find("Panel_Tip_DDZ3P"))
		{
			GameObject settlePanel = root_panel.transform.Find("Panel_Tip_DDZ3P").gameObject;
			settlePanel.transform.Find("Text_Time").GetComponent<Text>().text = getTimeFormat();
			if (lastTime <= 0)
			{
				CancelInvoke();
			}
		}
	}
	/// <summary>
	/// Same tick logic again, for the two-button dialog, whichever prefab it was built from.
	/// </summary>
	void ChangeDialogConfirmButton()
	{
		if (root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn_DDZ3P"))
		{
			GameObject settlePanel = root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn_DDZ3P").gameObject;
			settlePanel.transform.Find("Text_Time").GetComponent<Text>().text = getTimeFormat();
			if (lastTime <= 0)
			{
				CancelInvoke();
			}
		}
	}
	void ChangeDialogTimeStr()
	{
		if (root_panel.transform.Find("Panel_MatchRank"))
		{
			GameObject settlePanel = root_panel.transform.Find("Panel_MatchRank").gameObject;
			// Wraps the formatted time in rich-text colour tags after a fixed label.
			settlePanel.transform.Find("Label/Text_LastTime").GetComponent<Text>().text = string.Format("<color=#89734EFF>离开始还剩</color><color=#FF9600FF>{0}</color>", getTimeFormat());
			if (lastTime <= 0)
			{
				CancelInvoke();
			}
		}
	}

	/// <summary>
	/// 获取排位赛总排名
	/// </summary>
	/// <param name="info"></param>
	public void GetMatchRankGrade(Dictionary<string, object> info, float showTime = 0)
	{
		// key must be present: it is logged and compared with MERR below, and key.ToString throws
		// on null.
		object key;
		if (info.TryGetValue("key", out key) && key == null)
		{
			
		}
		Debug.LogError("获取排行信息：" + key.ToString());
		if (root_panel.transform.Find("Panel_FullRankMatch"))
		{
			return;
		}
		ClearRootNode();
		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_FullRankMatch")) as GameObject;
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
		panel.transform.GetComponent<Image>().rectTransform.offsetMax = new Vector2(0, 0);
		panel.transform.GetComponent<Image>().rectTransform.offsetMin = new Vector2(0, 0);
		panel.transform.localScale = Vector3.one;
		panel.name = "Panel_FullRankMatch";
		Button btn_exit = panel.transform.Find ("Btn_Exit").GetComponent<Button>();
		btn_exit.onClick.AddListener(() =>
		{
			Destroy(panel.gameObject);
			PlayControlDDZ3P.GetInstance().ExitBackToHall(true);
		});
		Button btn_start = panel.transform.Find("Btn_Start").GetComponent<Button>();
		btn_start.onClick.AddListener(() =>
		{
			Destroy(panel.gameObject);
			PlayControlDDZ3P.GetInstance().ClickReady();
		});

        // A MERR key hides the start button and the fee label, leaving only exit.
        if (key.ToString() == "MERR")
        {
            btn_start.gameObject.SetActive(false);
            panel.transform.Find("Label/ServerFee").gameObject.SetActive(false);
        }
        // The heading uses the user at position 1 from GetUser, the room's server name and myR.
        string myName = PlayControlDDZ3P.GetInstance().GetUser(1).Username;
        string serName = HallLogic.CurrentRoom.server_name;
        object myRank, serFee, rwimCnt;
        info.TryGetValue("rewardN", out rwimCnt);
        info.TryGetValue("myR", out myRank);
        info.TryGetValue("fee", out serFee);
        string nameStr = string.Format("<color=#E2BE84FF>恭喜</color><color=#FF7F01FF> {0} </color><color=#E2BE84FF>在</color><color=#C0FF00FF>{1}</color><color=#E2BE84FF>中获得第</color><color=#FF7F01FF> {2} </color><color=#E2BE84FF>名</color>", myName, serName, myRank.ToString());
        panel.transform.Find("Label/RichText").GetComponent<Text>().text = nameStr;
        //播放声音
        if (int.Parse(myRank.ToString()) == 1)
        {
            // Rank 1 plays Match_No1; any other rank plays Match_getReward when the reward count
            // is above 0 and Match_Lose when it is 0.
            AudioManager.Instance.PlayDDZ("Match_No1", SoundType.EFFECT, false);
        }
        else if (int.Parse(myRank.ToString()) != 1 && int.Parse(rwimCnt.ToString()) > 0)
        {
            AudioManager.Instance.PlayDDZ("Match_getReward", SoundType.EFFECT, false);
        }
        else if (int.Parse(myRank.ToString()) != 1 && int.Parse(rwimCnt.ToString()) == 0)
        {
            AudioManager.Instance.PlayDDZ("Match_Lose", SoundType.EFFECT, false);
        }
        // Maps each reward name the server sends to one of three fixed slots, 1 to 3. A name
        // outside this table throws KeyNotFoundException in the lookups below.
        Dictionary<string, int> rewardImgNum = new Dictionary<string, int>();
		rewardImgNum.Add("金币", 1);
		rewardImgNum.Add("奖券", 2);
		rewardImgNum.Add("话费", 3);
		//先全部隐藏		
		for (int i = 0; i < 3; i++)
		{
			// All slots are hidden first, so that only the rewarded slots show.
			GameObject rewardText = panel.transform.Find(string.Format("Label/RewardNum{0}",i + 1)).gameObject;
			GameObject rewardImg = panel.transform.Find(string.Format("Img/Img_Reward_{0}", i + 1)).gameObject;

			rewardText.gameObject.SetActive(false);
			rewardImg.gameObject.SetActive(false);
		}
		for (int i = 0; i < 3; i++)
		{
			// For the first rwimCnt entries (c1/un1, c2/un2, c3/un3) the slot named by un is
			// shown. Its text is " xN" for the first two reward kinds and N followed by the unit
			// text for the third.
			if (i < int.Parse(rwimCnt.ToString()))
			{
				object getNum, getName;
				info.TryGetValue(string.Format("c{0}", i + 1), out getNum);
				info.TryGetValue(string.Format("un{0}", i + 1), out getName);
				int rewardNum = rewardImgNum[getName.ToString()];
				GameObject rewardText = panel.transform.Find(string.Format("Label/RewardNum{0}", rewardNum)).gameObject;
				GameObject rewardImg = panel.transform.Find(string.Format("Img/Img_Reward_{0}", rewardNum)).gameObject;
				rewardText.gameObject.SetActive(true);
				rewardImg.gameObject.SetActive(true);
				if (getName.ToString() == "金币")
				{
					rewardText.GetComponent<Text>().text = string.Format(" x{0}",getNum.ToString());
				}
				else if (getName.ToString() == "奖券")
				{
					rewardText.GetComponent<Text>().text = string.Format(" x{0}", getNum.ToString());
				}
				else if (getName.ToString() == "话费")
                {
					rewardText.GetComponent<Text>().text = string.Format(" {0}元话费", getNum.ToString());
				}
			}
		}

		// With exactly two rewards, or exactly one, the shown slots are moved to fixed spots on
		// the -190 row, replacing the prefab layout; three rewards keep the prefab positions.
		if (int.Parse(rwimCnt.ToString()) == 2)
		{
			object getName1, getName2;
			info.TryGetValue("un1", out getName1);
			info.TryGetValue("un2", out getName2);
			int rewardNum1 = rewardImgNum[getName1.ToString()];
			int rewardNum2 = rewardImgNum[getName2.ToString()];
			GameObject rewardText1 = panel.transform.Find(string.Format("Label/RewardNum{0}", rewardNum1)).gameObject;
			GameObject rewardImg1 = panel.transform.Find(string.Format("Img/Img_Reward_{0}", rewardNum1)).gameObject;
			GameObject rewardText2 = panel.transform.Find(string.Format("Label/RewardNum{0}", rewardNum2)).gameObject;
			GameObject rewardImg2 = panel.transform.Find(string.Format("Img/Img_Reward_{0}", rewardNum2)).gameObject;
			rewardText1.transform.localPosition = new Vector3(-48.3f, -190f, 0);
			rewardImg1.transform.localPosition = new Vector3(-152.4f, -190f, 0);
			rewardText2.transform.localPosition = new Vector3(142, -190f, 0);
			rewardImg2.transform.localPosition = new Vector3(46.7f, -190f, 0);
		}else if(int.Parse(rwimCnt.ToString()) == 1)
        {
			object getName1;
			info.TryGetValue("un1", out getName1);
			int rewardNum1 = rewardImgNum[getName1.ToString()];
			GameObject rewardText1 = panel.transform.Find(string.Format("Label/RewardNum{0}", rewardNum1)).gameObject;
			GameObject rewardImg1 = panel.transform.Find(string.Format("Img/Img_Reward_{0}", rewardNum1)).gameObject;
			rewardText1.transform.localPosition = new Vector3(65.3f, -190f, 0);
			rewardImg1.transform.localPosition = new Vector3(-44f, -190f, 0);
		}

		panel.transform.Find ("Label/ServerFee").GetComponent<Text> ().text = string.Format("报名费: {0}金币", serFee.ToString());

		// Ranks 1 to 3 show the Rank1 to Rank3 object and hide the two Rank4 images. Other ranks
		// use the digit objects num_1 to num_3, each an ArtNumText.
		GameObject Rank41 = panel.transform.Find("Label/Rank4/num_1").gameObject;
		GameObject Rank42 = panel.transform.Find("Label/Rank4/num_2").gameObject;
		GameObject Rank43 = panel.transform.Find("Label/Rank4/num_3").gameObject;
		GameObject Rank4Img1 = panel.transform.Find("Label/Rank4/img1").gameObject;
		GameObject Rank4Img2 = panel.transform.Find("Label/Rank4/img2").gameObject;

		GameObject Rank1 = panel.transform.Find ("Label/Rank1").gameObject;
		GameObject Rank2 = panel.transform.Find ("Label/Rank2").gameObject;
		GameObject Rank3 = panel.transform.Find ("Label/Rank3").gameObject;

		Rank1.SetActive (false);
		Rank2.SetActive (false);
		Rank3.SetActive (false);
		Rank42.SetActive (false);
		Rank41.SetActive (false);
		Rank43.SetActive (false);
		Rank4Img1.SetActive (true);
		Rank4Img2.SetActive (true);

		if (int.Parse(myRank.ToString()) < 10)
		{
			if (int.Parse(myRank.ToString()) <= 3)
			{
				Rank4Img1.SetActive(false);
				Rank4Img2.SetActive(false);
				string ChangeRankName = string.Format("Label/Rank{0}", int.Parse(myRank.ToString()));
				panel.transform.Find(ChangeRankName).gameObject.SetActive(true);
			}
			else
			{
				// Ranks 4 to 9 show a single digit in num_2; the hidden digits are still moved to
				// their positions.
				Rank42.SetActive(true);
				Rank41.SetActive(false); 
				Rank43.SetActive(false);
				Rank42.transform.GetComponent<ArtNumText>().text = myRank.ToString();
				Rank42.transform.localPosition = new Vector3(37,-148.5f,0);
				Rank41.transform.localPosition = new Vector3(-21, -148.5f, 0);
				Rank43.transform.localPosition = new Vector3(97, -148.5f, 0);
			}

		}
		else if(int.Parse(myRank.ToString()) < 100)
        {
			Rank42.SetActive(true);
			Rank41.SetActive(true);//只有2位数
			Rank43.SetActive(false);

			// Example: rank 47 gives s 4 and g 7, shown in num_1 and num_2. num_3 also gets the
			// tens digit but stays hidden.
			int s = int.Parse (myRank.ToString ()) / 10;
			int g = int.Parse (myRank.ToString ()) % 10;
			Rank41.transform.GetComponent<ArtNumText>().text = s.ToString();
			Rank42.transform.GetComponent<ArtNumText>().text = g.ToString();
			Rank43.transform.GetComponent<ArtNumText>().text = s.ToString();

			Rank42.transform.localPosition = new Vector3(58, -148.5f, 0);
			Rank41.transform.localPosition = new Vector3(0, -148.5f, 0);
			Rank43.transform.localPosition = new Vector3(97, -148.5f, 0);

		}else
        {
			Rank42.SetActive(true);
			Rank41.SetActive(true);
			Rank43.SetActive(true);

			// Example: rank 123 gives 1, 2 and 3 across num_1, num_2 and num_3. Ranks of 1000 or
			// more put the leading part in num_1, so 1234 shows 12, 3 and 4.
			int beiS = int.Parse(myRank.ToString()) / 100;
			int shiS = int.Parse(myRank.ToString()) / 10 % 10;
			int geS = int.Parse(myRank.ToString()) % 10;
			Rank41.transform.GetComponent<ArtNumText>().text = beiS.ToString();
			Rank42.transform.GetComponent<ArtNumText>().text = shiS.ToString();
			Rank43.transform.GetComponent<ArtNumText>().text = geS.ToString();

			Rank42.transform.localPosition = new Vector3(37, -148.5f, 0);
			Rank41.transform.localPosition = new Vector3(-21, -148.5f, 0);
			Rank43.transform.localPosition = new Vector3(97, -148.5f, 0);

		}
		// After showTime, if the panel still exists it is removed and the player is sent back to
		// the hall.
		if (showTime > 0)
		{
			HelperTimer.Wait(showTime, () =>
			{
				if (root_panel.transform.Find("Panel_FullRankMatch"))
				{
					/* 执行间隔操作 */
					Destroy(root_panel.transform.Find("Panel_FullRankMatch").gameObject);
					Debug.LogError("ExitBackToHall");
					PlayControlDDZ3P.GetInstance().ExitBackToHall(true);
				}
			},"null");
		}
	}
	/// <summary>
	/// 获取排位赛轮次
	/// </summary>
	/// <param name="info"></param>
	public void GetMatchUpGrade(Dictionary<string, object> info, float showTime = 0)
	{
		// key must be present: it is logged, and a null key makes the method return below.
		object key;
		if (info.TryGetValue("key", out key) && key == null)
		{

		}
		Debug.LogError("获取排行信息：" + key);
		// Existing dialogs are cleared before the waitTbN check, so a call that returns early
		// still leaves root_panel with only ViewHolder children.
		ClearRootNode();
		GameObject prefab;
		object waitTbN;
		if (!info.TryGetValue("waitTbN", out waitTbN) || key == null)
		{
			return;
		}
		bool isWaiting = false;
		// A waitTbN above 0 loads the waiting prefab, otherwise the promotion prefab. Both are
		// named Panel_MatchUpGrade, so the close timer finds either.
		if (int.Parse(waitTbN.ToString()) > 0)
		{
			isWaiting = true;
			prefab = Resources.Load(string.Format(@"Prefebs/Panel_MatchWaiting")) as GameObject;
		}
		else
		{
			isWaiting = false;
			prefab = Resources.Load(string.Format(@"Prefebs/Panel_MatchUpGrade")) as GameObject;
		}
		
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
		panel.transform.localScale = Vector3.one;
		panel.name = "Panel_MatchUpGrade";
		Button btn_exit = panel.transform.Find("Btn_Close").GetComponent<Button>();
		btn_exit.onClick.AddListener(() =>
		{
			Destroy(panel.gameObject);
		});
		object myRank,totalU, nowRnd,totalRnd,myS, nowU,isWin;
		// totalU is read from nextU and shown as the number of players promoted this round; nowU
		// is the denominator shown next to the rank.
		info.TryGetValue("nextU", out totalU);
		info.TryGetValue("myR", out myRank);
		info.TryGetValue("nowU", out nowU);
		info.TryGetValue("myS", out myS);
		info.TryGetValue("totalRnd", out totalRnd);
		info.TryGetValue("nowRnd", out nowRnd);
		info.TryGetValue("isWin", out isWin);
		
		panel.transform.Find("Label/Text_myRank").GetComponent<Text>().text = myRank.ToString();
		panel.transform.Find("Label/Text_allRank").GetComponent<Text>().text = string.Format("/{0}", nowU.ToString());
		// Only the waiting layout shows the score and the round text; the promotion layout plays
		// Match_Upgrade when isWin parses to 1.
		if (isWaiting)
		{
			panel.transform.Find("Label/Text_myCoin").GetComponent<Text>().text = string.Format(myS.ToString());
			panel.transform.Find("Label/Text_Info").GetComponent<Text>().text = string.Format("第{0}/{1}轮     本轮前{2}名晋级", nowRnd.ToString(), totalRnd.ToString(), totalU.ToString());
		}
		else
		{
			panel.transform.Find("Label/Text_Info").GetComponent<Text>().text = string.Format("本轮前{0}名晋级", totalU.ToString());
			if (int.Parse(isWin.ToString()) == 1)
			{
				AudioManager.Instance.PlayDDZ("Match_Upgrade", SoundType.EFFECT, false);
			}
		}
		if (showTime > 0)
		{
			HelperTimer.Wait(showTime, () =>
			{
				if (root_panel.transform.Find("Panel_MatchUpGrade"))
				{
					/* 执行间隔操作 */
					Destroy(root_panel.transform.Find("Panel_MatchUpGrade").gameObject);
				}
			}, "null");
		}
	}
	/// <summary>
	/// Moves the waiting slider to nowU / totalU; for example, 12 of 30 gives 0.4. The division is
	/// done in float, so totalU 0 gives Infinity or NaN instead of an exception. The call does
	/// nothing when the wait panel is absent.
	/// </summary>
	public void UpdateWaitingPeople(int nowU,int totalU)
	{
		float percent = (float)nowU/ (float)totalU;

		Transform waitPanelTransform = root_panel.transform.Find("Panel_WaitForStart");
		if (!waitPanelTransform)
		{
			return;
		}
		GameObject waitPanel = waitPanelTransform.gameObject;
		GameObject sliderObj = waitPanel.transform.Find("Img/Slider").gameObject;
		GameObject peopleNum = sliderObj.transform.Find("HandleSlideArea/Handle/PeopleNum").gameObject;
		sliderObj.transform.GetComponent<Slider>().value = percent;
		peopleNum.transform.GetComponent<Text>().text = nowU.ToString();
	}

	/// <summary>
	/// 排位赛等待界面
	/// </summary>
	public void MatchRoomWaitPanel()
	{
		// Only match rooms that have award info for the current server get this panel.
		if (!HallLogic.CurrentRoom.isJJRoom)
		{
			return;
		}
		Json_MatchRoomAwardInfo jinsaiInfo = HallLogic.GetMatchRoomAwardInfoByServerId(HallLogic.CurrentRoom.server_id);
		if (jinsaiInfo == null)
		{
			return;
		}
		ClearRootNode();
		GameObject prefab = Resources.Load(string.Format(@"Prefebs/Panel_WaitForStart")) as GameObject;
		GameObject panel = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		panel.transform.SetParent(root_panel.transform);
		panel.transform.localScale = Vector3.one;
		panel.name = "Panel_WaitForStart";
		Button btn_exit = panel.transform.Find("Btn_Exit").GetComponent<Button>();
		btn_exit.onClick.AddListener(() =>
		{
			Destroy(panel.gameObject);
			PlayControlDDZ3P.GetInstance().ExitBackToHall(true);
		});
		// Fills up to eight text slots, RewardNum0 to RewardNum7, from RankItems in order; slots
		// beyond the item count are hidden.
		for (int i = 0; i < 8; i++)
		{
			GameObject RewardNum = panel.transform.Find(string.Format("Label/RewardNum{0}",i)).gameObject;
			if (i >= jinsaiInfo.RankItems.Count)
			{
				RewardNum.SetActive(false);
				continue;
			}

			int getAwardNum = jinsaiInfo.RankItems[i].AwardItems.Count; //这档奖励数量
			// Reads the second entry of AwardItems, so each rank item must hold at least two award
			// items; getAwardNum is not used in the text.
			EM_AwardType getName = jinsaiInfo.RankItems[i].AwardItems[1].AwardType; //这档名字
			int getNum = jinsaiInfo.RankItems[i].AwardItems[1].count; //这档数量
			int min = jinsaiInfo.RankItems[i].min;
			int max = jinsaiInfo.RankItems[i].max;
			string numStr = string.Empty;
			
			// Example: min 4 and max 10 give a label for ranks 4 to 10, while min equal to max
			// gives a single rank.
			if (min == max)
			{
				numStr = string.Format("第{0}名: ", min);
			}
			else
			{
				numStr = string.Format("第{0}-{1}名: ", min, max);
			}
			string rewardStr = string.Empty;

			// The amount comes first, then a unit suffix for gold, coupon or phone-fee awards; any
			// other award type shows the bare number.
			rewardStr = string.Format("{0}{1}", rewardStr, getNum);
			if (getName == EM_AwardType.Gold)
			{
				rewardStr = string.Format("{0}金币", rewardStr);
			}else if(getName == EM_AwardType.Coupon)
			{
				rewardStr = string.Format("{0}奖券", rewardStr);
			}else if (getName == EM_AwardType.PhoneFee)
			{
				rewardStr = string.Format("{0}元话费", rewardStr);
			}
			RewardNum.GetComponent<Text>().text = string.Format("{0}{1}", numStr,rewardStr);
		}
	}
}
