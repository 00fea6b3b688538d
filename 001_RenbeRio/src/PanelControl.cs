/*
 * Runs the UI of a card table. It switches a fixed set of child panels under root: ready, call,
 * play mode, double, action, settle and trust. It also loads pop-up prefabs from Resources into
 * root_panel, such as help, chat, player info, confirm and message dialogs, and match rank and
 * result screens. Most Show methods first call CloseAllPanel so that one fixed panel is left
 * active, and several return early for a watcher as reported by PlayControl. Most Create methods
 * first look for their named child under root_panel and return, or close it, if it is there, then
 * call ClearRootNode before instantiating. Countdown dialogs share the lastTime field: the creator
 * seeds it, InvokeRepeating calls a Change* method once a second to decrement and display it, and
 * HelperTimer.Wait closes the dialog after the given time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio.Modules;

/// <summary>
/// Every lookup below uses Transform.Find with an exact child name. Find returns null for a name it
/// does not find, so the .gameObject access that follows throws when the scene tree lacks that
/// child.
/// </summary>
public class PanelControl : MonoBehaviour
{

    /// <summary>
    /// Parent of the fixed panels and the table nodes. Each method finds panels under it by name on
    /// every call; nothing is cached.
    /// </summary>
    public GameObject root;		// 面板根节点
    /// <summary>
    /// Container for instantiated pop-ups. Whether a child with a given name exists here is how the
    /// Create methods tell that a pop-up is already open.
    /// </summary>
    public GameObject root_panel;       // 面板
    /// <summary>
    /// Only ShowFirstPlay and ShowPlayCard set this to true. CloseAllPanel and ClosePlayPanel clear
    /// it, so it marks that the action panel was opened for playing cards.
    /// </summary>
    public bool _PlayPanelState = false; // 是否出牌检测状态中

    /// <summary>
    /// One countdown counter in seconds, shared by every timed dialog and the rank panel.
    /// getTimeFormat lowers it by one on each call.
    /// </summary>
    private int lastTime;

    /// <summary>
    /// Hides the fixed panels as soon as the component wakes, so the table starts with none
    /// showing. root must already be assigned for the lookups to work.
    /// </summary>
    private void Awake()
    {
        CloseAllPanel();
    }

    /// <summary>
    /// 检测是否是iphoneX，从而做特别调整
    /// </summary>
    public void IsThisDeviceIphoneX()
    {
        // Matches a 2436 by 1125 screen in either orientation. Any other size leaves the layout
        // unchanged.
        if ((Screen.width == 2436 && Screen.height == 1125) ||
            (Screen.width == 1125 && Screen.height == 2436))
        {
            // Insets PlayerNode by 80 units from both the left and right edges of its anchors
            // (offsetMin.x 80, offsetMax.x -80) and sets the vertical offsets to zero.
            GameObject PlayerNode = root.transform.Find("PlayerNode").gameObject;
            PlayerNode.transform.GetComponent<RectTransform>().offsetMin = new Vector2(80, 0);
            PlayerNode.transform.GetComponent<RectTransform>().offsetMax = new Vector2(-80, 0);

            // 右
            GameObject TableInfo = root.transform.Find("TableInfo").gameObject;
            // The two player status nodes are children of ChatNode, not of root directly.
            GameObject PhotoNode = root.transform.Find("ChatNode").gameObject;
            GameObject CardPlay3 = root.transform.Find("CardPlay3").gameObject;
            // 左
            GameObject CardPlay1 = root.transform.Find("CardPlay1").gameObject;
            GameObject LeftStatus = PhotoNode.transform.Find("Player_Left").gameObject;
            GameObject RightStatus = PhotoNode.transform.Find("Player_Right").gameObject;

            // The shifts are relative. Three nodes gain 45 on x and two lose 45, so each call on a
            // matching screen moves them another 45 units.
            CardPlay3.transform.localPosition += new Vector3(45, 0, 0);
            LeftStatus.transform.localPosition += new Vector3(45, 0, 0);
            TableInfo.transform.localPosition += new Vector3(45, 0, 0);

            CardPlay1.transform.localPosition -= new Vector3(45, 0, 0);
            RightStatus.transform.localPosition -= new Vector3(45, 0, 0);
        }
    }
    /// <summary>
    /// 关闭当前所有界面
    /// </summary>
    public void CloseAllPanel()
    {
        // Clearing the flag here means any Show method that calls this starts with the play state
        // reset, and only the action-panel methods set it again.
        _PlayPanelState = false;
        // Only these six panels are treated as mutually exclusive. TrustPanel is not touched, so
        // the trust pop-up stays through panel switches.
        GameObject ReadyPanel = root.transform.Find("ReadyPanel").gameObject;
        GameObject AddPointPanel = root.transform.Find("AddPointPanel").gameObject;
        GameObject ShowPlayPanel = root.transform.Find("ShowPlayPanel").gameObject;
        GameObject AddBangPanel = root.transform.Find("AddBangPanel").gameObject;
        GameObject ActionPanel = root.transform.Find("ActionPanel").gameObject;
        GameObject SettlePanel = root.transform.Find("SettlePanel").gameObject;

        ReadyPanel.SetActive(false);
        AddPointPanel.SetActive(false);
        ShowPlayPanel.SetActive(false);
        AddBangPanel.SetActive(false);
        ActionPanel.SetActive(false);
        SettlePanel.SetActive(false);
    }
    /// <summary>
    /// 显示准备界面
    /// </summary>
    public void ShowReady()
    {
        // Closing first leaves the ready panel as the only fixed panel turned on.
        CloseAllPanel();
        GameObject ReadyPanel = root.transform.Find("ReadyPanel").gameObject;
        ReadyPanel.SetActive(true);

        // In a JJ room the ready panel is turned off again right away, so the call ends with every
        // fixed panel hidden.
        if (HallLogic.CurrentRoom.isJJRoom)
        {
            ReadyPanel.SetActive(false);
        }
    }
    /// <summary>
    /// 显示叫倍节目
    /// </summary>
    public void ShowCall(int callScore = 0)
    {
        // 观战者
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            // Watchers get no call panel, and because this return comes before CloseAllPanel,
            // whatever was showing stays as it is.
            return;
        }
        // A callScore of 3 returns before CloseAllPanel, so nothing on screen changes.
        if (callScore == 3)
        {
            return;
        }
        CloseAllPanel();
        GameObject AddPointPanel = root.transform.Find("AddPointPanel").gameObject;
        AddPointPanel.SetActive(true);
        // Zero, negative values and values above 3 all enable the three buttons.
        if (callScore <= 0 || callScore > 3)
        {
            // 显示全部
            AddPointPanel.transform.Find("Btn_Add1").GetComponent<Button>().interactable = (true);
            AddPointPanel.transform.Find("Btn_Add2").GetComponent<Button>().interactable = (true);
            AddPointPanel.transform.Find("Btn_Add3").GetComponent<Button>().interactable = (true);
        }
        else
        {
            // For callScore 1 or 2, the buttons numbered 1 up to callScore are disabled and the
            // higher ones enabled. For example, callScore 2 disables Btn_Add1 and Btn_Add2 and
            // enables Btn_Add3. The loop starts at i = 0, which takes the else branch and looks up
            // Btn_Add0.
            for (int i = 0; i <= 3; i++)
            {
                if (i >= 1 && i <= callScore)
                {
                    AddPointPanel.transform.Find(string.Format("Btn_Add{0}", i)).GetComponent<Button>().interactable = false;
                }
                else
                {
                    AddPointPanel.transform.Find(string.Format("Btn_Add{0}", i)).GetComponent<Button>().interactable = true;
                }
            }
        }
    }
    /// <summary>
    /// 显示PLAYMODE
    /// </summary>
    public void ShowPlayMode()
    {
        // 观战者 
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        // Same pattern as the other Show methods: watchers return early, and everyone else sees
        // only this panel among the fixed ones.
        CloseAllPanel();
        GameObject ShowPlayPanel = root.transform.Find("ShowPlayPanel").gameObject;
        ShowPlayPanel.SetActive(true);
    }
    /// <summary>
    /// 显示翻倍节目
    /// </summary>
    public void ShowDouble()
    {// 观战者 
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        // Opens the double panel with no extra button setup; its buttons keep whatever state they
        // had last.
        CloseAllPanel();
        GameObject AddBangPanel = root.transform.Find("AddBangPanel").gameObject;
        AddBangPanel.SetActive(true);
    }
    /// <summary>
    /// 显示首出界面
    /// </summary>
    public void ShowFirstPlay()
    {// 观战者 
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        // Shows Pass, Tips and Send and hides the no-play image and button. Tips and Pass are then
        // made non-interactable below, so Send is the only usable button on a first play.
        CloseAllPanel();
        GameObject ActionPanel = root.transform.Find("ActionPanel").gameObject;
        ActionPanel.SetActive(true);
        Transform btnPass = ActionPanel.transform.Find("Btn_Pass");
        GameObject btnTips = ActionPanel.transform.Find("Btn_Tips").gameObject;
        GameObject btnSend = ActionPanel.transform.Find("Btn_Send").gameObject;
        GameObject YaoBuQiImage = ActionPanel.transform.Find("Img_NoFind").gameObject;
        GameObject YaoBuQiButton = ActionPanel.transform.Find("Btn_NoFind").gameObject;

        btnPass.gameObject.SetActive(true);
        btnTips.SetActive(true);
        btnSend.SetActive(true);
        YaoBuQiImage.SetActive(false);
        YaoBuQiButton.SetActive(false);

        // 首出时提示和不出按钮不可用
        btnTips.GetComponent<Button>().interactable = (false);
        btnPass.GetComponent<Button>().interactable = (false);

        // Lets callers tell through _PlayPanelState that a play decision is pending.
        _PlayPanelState = true;
    }
    /// <summary>
    /// 显示出牌界面
    /// </summary>
    public void ShowPlayCard(bool CanPlay = true)
    {
        // 观战者 
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        CloseAllPanel();
        GameObject ActionPanel = root.transform.Find("ActionPanel").gameObject;
        ActionPanel.SetActive(true);
        Transform btnPass = ActionPanel.transform.Find("Btn_Pass");
        GameObject btnTips = ActionPanel.transform.Find("Btn_Tips").gameObject;
        GameObject btnSend = ActionPanel.transform.Find("Btn_Send").gameObject;
        GameObject YaoBuQiImage = ActionPanel.transform.Find("Img_NoFind").gameObject;
        GameObject YaoBuQiButton = ActionPanel.transform.Find("Btn_NoFind").gameObject;
        // Pass is made interactable again because ShowFirstPlay disables it and the same panel
        // object is reused between turns.
        btnPass.GetComponent<Button>().interactable = (true);
        // 如果还有牌管得起则显示管得起按钮否则显示要不起
        if (CanPlay)
        {
            btnPass.gameObject.SetActive(true);
            btnTips.SetActive(true);
            btnSend.SetActive(true);
            YaoBuQiImage.SetActive(false);
            YaoBuQiButton.SetActive(false);
            btnTips.GetComponent<Button>().interactable = (true);
        }
        else
        {
            btnPass.gameObject.SetActive(false);
            btnTips.SetActive(false);
            btnSend.SetActive(false);
            YaoBuQiImage.SetActive(true);
            YaoBuQiButton.SetActive(true);
            btnTips.GetComponent<Button>().interactable = (false);
        }
        // Set in both branches, including the no-play layout.
        _PlayPanelState = true;
    }
    /// <summary>
    /// 关闭出牌界面
    /// </summary>
    public void ClosePlayPanel()
    {
        // Hides only the action panel and leaves the other fixed panels as they were, unlike
        // CloseAllPanel.
        GameObject ActionPanel = root.transform.Find("ActionPanel").gameObject;
        ActionPanel.SetActive(false);
        _PlayPanelState = false;
    }
    /// <summary>
    /// 显示结算界面
    /// </summary>
    public void ShowSettlePanel()
    {
        // There is no watcher check here, unlike most Show methods, so watchers also see the
        // settle panel.
        CloseAllPanel();
        GameObject SettlePanel = root.transform.Find("SettlePanel").gameObject;
        SettlePanel.SetActive(true);
        // Both buttons are set in each branch, so after a JJ room round a later normal round turns
        // them back on.
        if (HallLogic.CurrentRoom.isJJRoom)
        {
            SettlePanel.transform.Find("Btn_ready").gameObject.SetActive(false);
            SettlePanel.transform.Find("Btn_leave").gameObject.SetActive(false);
        }
        else
        {
            SettlePanel.transform.Find("Btn_ready").gameObject.SetActive(true);
            SettlePanel.transform.Find("Btn_leave").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 托管弹窗
    /// </summary>
    public void ShowTrustPanel()
    {
        // 观战者 
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        // Opened without CloseAllPanel, so the fixed panels that are currently showing stay
        // visible underneath.
        GameObject TrustPanel = root.transform.Find("TrustPanel").gameObject;
        TrustPanel.SetActive(true);
    }

    /// <summary>
    /// 关闭托管弹窗
    /// </summary>
    public void CloseTrustPanel()
    {
        // Logs at error level on every close.
        Debug.LogError("关闭托管界面.......");
        GameObject TrustPanel = root.transform.Find("TrustPanel").gameObject;
        TrustPanel.SetActive(false);
    }
    /// <summary>
    /// 获得托管界面是否打开
    /// </summary>
    public bool GetTrustPanel()
    {
        // activeInHierarchy is false whenever root itself is inactive, even if the panel's own
        // active flag is on.
        return root.transform.Find("TrustPanel").gameObject.activeInHierarchy;
    }
    /// <summary>
    /// 获得出牌界面是否打开
    /// </summary>
    public bool GetActionPanel()
    {
        GameObject ActionPanel = root.transform.Find("ActionPanel").gameObject;
        // Reports on Btn_Send rather than the panel. In the no-play layout Send is hidden, so this
        // returns false even though the action panel is open.
        return ActionPanel.transform.Find("Btn_Send").gameObject.activeInHierarchy;
    }
    /// <summary>
    /// 获得要不起界面是否打开
    /// </summary>
    public bool GetYaoBuQiButton()
    {
        GameObject ActionPanel = root.transform.Find("ActionPanel").gameObject;
        // True only in the no-play layout from ShowPlayCard(false), and only while the action
        // panel is open.
        return ActionPanel.transform.Find("Img_NoFind").gameObject.activeInHierarchy;
    }
    /// <summary>
    /// 获得叫倍界面是否打开
    /// </summary>
    public bool GetCallScorePanel()
    {
        GameObject AddPointPanel = root.transform.Find("AddPointPanel").gameObject;
        // Reads the panel's own activeInHierarchy, so it is also false when root is inactive.
        return AddPointPanel.transform.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// 获得出牌模式界面是否打开
    /// </summary>
    public bool GetPlayModelPanel()
    {
        // Same active-in-hierarchy test as the other getters, here for the play mode panel.
        return root.transform.Find("ShowPlayPanel").gameObject.activeInHierarchy;
    }
    /// <summary>
    /// 获得翻倍界面是否打开
    /// </summary>
    public bool GetDoublePanel()
    {
        // Same active-in-hierarchy test, here for the double panel.
        return root.transform.Find("AddBangPanel").gameObject.activeInHierarchy;
    }
    /// <summary>
    /// 聊天界面是否打开
    /// </summary>
    public bool GetChatPanel()
    {
        // Scans only direct children for the exact name Panel_Chat. With no children it returns
        // false without looping.
        if (root_panel.transform.childCount > 0)
        {
            bool AlreadyCreat = false;
            for (int k = 0; k < root_panel.transform.childCount; k++)
            {
                if (root_panel.transform.GetChild(k).name == "Panel_Chat")
                {
                    AlreadyCreat = true;
                    break;
                }
            }
            return AlreadyCreat;
        }
        return false;
    }

    /// <summary>
    /// 删除Panel
    /// </summary>
    public void ClosePanel(GameObject temp)
    {
        // Unity's Destroy takes effect at the end of the frame, so a Find by name in the same
        // frame still sees the panel.
        Destroy(temp);
    }
    /// <summary>
    /// 清空panelroot中节点
    /// </summary>
    public void ClearRootNode()
    {
        // Children that carry a ViewHolder component are kept and every other child is destroyed.
        // Destroy is deferred, so childCount and the indices do not change during the loop and
        // every child is visited.
        for (int j = 0; j < root_panel.transform.childCount; j++)
        {
            if (root_panel.transform.GetChild(j).GetComponent<ViewHolder>() == null)
            {
                Destroy(root_panel.transform.GetChild(j).gameObject);
            }
        }
    }
    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreatePanelByName(string name)
    {
        // Asking for a pop-up that is already open does nothing.
        if (root_panel.transform.Find(name))
            return;
        // For GameID 44 a help request loads a different prefab, and the instance is named after
        // that prefab.
        if (HallLogic.CurrentRoom.GameID == 44 && name == "Panel_Help")
        {
            // 44 加 自定义界面
            name = "Panel_Help_Draleren";
        }
        // Other pop-ups without a ViewHolder are removed before the new one is created.
        ClearRootNode();
        // This method builds the path as "Prefebs/" plus the name, whereas the other creators get
        // their path from DDZ4P_Constants.Panel.
        GameObject prefabsDialog = Resources.Load("Prefebs/" + name) as GameObject;//初始化resource 
        // Parented and positioned by hand instead of through InitPanel, so the RectTransform
        // offsets keep the prefab's values.
        GameObject panel = (GameObject)(Instantiate(prefabsDialog, Vector3.zero, Quaternion.identity));
        panel.transform.SetParent(root_panel.transform);
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero;
        panel.name = name;

        // The prefab needs a child named Close with a Button. Clicking it destroys this instance
        // through ClosePanel.
        Button close = panel.transform.Find("Close").GetComponent<Button>();
        close.onClick.AddListener(() => this.ClosePanel(panel));
    }
    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreateChatPanel()
    {
        // Watchers cannot open chat.
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        // Works as a toggle: calling it while the chat panel exists closes it instead of opening a
        // second one.
        if (root_panel.transform.Find("Panel_Chat"))
        {
            Destroy(root_panel.transform.Find("Panel_Chat").gameObject);//将弹窗关闭销毁
            return;
        }
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Chat")) as GameObject;//初始化resource 
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_Chat");
        // AdjustPos is called on the UIRef_ChatListPanel component that GetOrAdd returns for the
        // new panel.
        panel.GetOrAdd<UIRef_ChatListPanel>().AdjustPos();
    }
    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreatPersonPanel(int pos)
    {
        // Seat 1 returns without a panel when Player1 holds more than 21 entries and _DZ_STATION
        // equals 1.
        if (pos == 1 && PlayControl.GetInstance().Player1.Count > 21 && PlayControl.GetInstance()._DZ_STATION == 1)
            return;

        var roomInfo = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
        // The guard applies only to seats other than 1 and only while IsSrartDDZ4 is false in a
        // room whose match info has ChooseSeat off. A null roomInfo skips the guard.
        if (roomInfo != null && !roomInfo.ChooseSeat && !PlayControl.GetInstance().IsSrartDDZ4 && pos != 1)//临时处理方案,客户端未经服务器首次匹配入场,服务器内存里未有占位玩家,存在上家退出后界面异常问题==
            return;
        // Toggle, as with chat: a second call closes the open info panel.
        if (root_panel.transform.Find("Panel_PlayInfo_DDZ"))
        {
            Destroy(root_panel.transform.Find("Panel_PlayInfo_DDZ").gameObject);//将弹窗关闭销毁
            return;
        }
        ClearRootNode();
        var prefab = Resources.Load(DDZ4P_Constants.Panel("Panel_PlayInfo_DDZ")) as GameObject;
        var panel = InstantiatePanel(prefab, root_panel.transform, "Panel_PlayInfo_DDZ");
        var script = panel.GetComponent<PlayInfo_ManageDDZ>();
        // The close button is wired by the panel's own script, not by a listener added here.
        script.CloseBtnAddOnClickListener();

        // With no user at that seat the panel still opens and shows the prefab's default content.
        User user = PlayControl.GetInstance().GetUser(pos);
        if (user != null)
        {
            //显示玩家数据
            script.SetUserInfo(user);
        }
    }

    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreateYesNoDialog(string content, Action okAction, Action cancleAction, float ShowTime = 0.0f)
    {
        // Panel_Tip is also the name used by CreateExitConfirmPanel, so while either dialog is
        // open the other cannot be created.
        if (root_panel.transform.Find("Panel_Tip"))
            return;
        // Seeded one above the whole seconds of ShowTime because the first tick fires at once and
        // decrements before it displays. With ShowTime 10, lastTime is 11, the first tick shows
        // 10秒 and the last shows 00秒, eleven ticks across the ten seconds. With ShowTime 5.7,
        // (int) gives 5, so lastTime is 6.
        lastTime = (int)ShowTime + 1;
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tip")) as GameObject;//初始化resource 
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_Tip");

        Button close = panel.transform.Find("Btn_close").GetComponent<Button>();
        // Close and cancel both stop the countdown before running the cancel action and destroying
        // the dialog by name.
        close.onClick.AddListener(() =>
        {
            CancelInvoke();
            cancleAction();
            Destroy(root_panel.transform.Find("Panel_Tip").gameObject);//将弹窗关闭销毁
        });

        Text tText = panel.transform.Find("Text").GetComponent<Text>();
        if (tText)
            tText.text = content;

        Button btn_Cancle = panel.transform.Find("Btn_Cancle").GetComponent<Button>();
        // Button sprites are taken from PlayControl's OtherImage by key every time the dialog is
        // built.
        panel.transform.Find("Btn_Cancle").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("f_btn_normal");
        btn_Cancle.onClick.AddListener(() =>
        {
            CancelInvoke();
            if (cancleAction != null)
                cancleAction();
            Destroy(root_panel.transform.Find("Panel_Tip").gameObject);
        });

        Button btn_Confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        panel.transform.Find("Btn_Confirm").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("s_btn_normal");
        // Destroy is requested before okAction runs. Removal waits until the end of the frame, so
        // a Find by name inside okAction still finds this dialog.
        btn_Confirm.onClick.AddListener(() =>
        {
            CancelInvoke();
            Destroy(root_panel.transform.Find("Panel_Tip").gameObject);//将弹窗关闭销毁
            if (okAction != null)
                okAction();
        });

        // With ShowTime zero or less there is no ticker and no auto-close. The dialog stays until
        // a button is pressed, and Text_Time keeps its prefab state.
        if (ShowTime > 0.0f)
        {
            InvokeRepeating("ChangeDialogYesNoButton", 0.0f, 1f);
            panel.transform.Find("Text_Time").gameObject.SetActive(true);
            // On timeout, an open dialog counts as cancelled. panel == null uses Unity's
            // overloaded equality, which is true once the object is destroyed, so a dialog already
            // closed by a button is skipped.
            HelperTimer.Wait(ShowTime, delegate ()
            {
                if (panel == null)
                    return;
                CancelInvoke();
                Destroy(panel);
                if (cancleAction != null)
                    cancleAction();
            }, "null");
        }
    }

    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreateMsgWithTwoBtn(string content, Action okAction, Action cancleAction, float ShowTime = 0.0f, bool HideFlag = false)
    {
        // Same single-instance check as the other dialogs, under the name given by InitPanel
        // below.
        if (root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn"))
            return;
        // Same seeding as CreateYesNoDialog: ShowTime 10 gives lastTime 11, so the first tick
        // shows 10秒.
        lastTime = (int)ShowTime + 1;
        ClearRootNode();
        GameObject prefabsDialog = null;
        GameObject panel = null;
        // HideFlag picks the Panel_Tip_DDZ3P prefab and also wires its Btn_close. Without HideFlag
        // the two-button prefab is used and no close button is wired.
        if (HideFlag)
        {
            prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tip_DDZ3P")) as GameObject;//初始化resource 
            panel = (GameObject)(Instantiate(prefabsDialog, Vector3.zero, Quaternion.identity));//实例化预设(就是克隆预设),且脚本在克隆体 panel 上。克隆体在p panel 中的位置是以屏幕中心为原点，坐标是（0，0，0）,需要去修改
            Button closeTwo = panel.transform.Find("Btn_close").GetComponent<Button>();
            closeTwo.onClick.AddListener(() =>
            {
                CancelInvoke();
                cancleAction();
                Destroy(root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn").gameObject);//将弹窗关闭销毁
            });
        }
        else
        {
            prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tips_ShowMsg_TwoBtn_DDZ3P")) as GameObject;//初始化resource 
            panel = (GameObject)(Instantiate(prefabsDialog, Vector3.zero, Quaternion.identity));//实例化预设(就是克隆预设),且脚本在克隆体 panel 上。克隆体在p panel 中的位置是以屏幕中心为原点，坐标是（0，0，0）,需要去修改
        }
        // Both prefabs are named Panel_Tips_ShowMsg_TwoBtn, so the existence check, the button
        // handlers and ChangeDialogConfirmButton find the dialog whichever prefab was loaded.
        InitPanel(panel, root_panel.transform, "Panel_Tips_ShowMsg_TwoBtn");

        Text tText = panel.transform.Find("Text").GetComponent<Text>();
        if (tText)
            tText.text = content;

        Button btn_Cancle = panel.transform.Find("Btn_Cancle").GetComponent<Button>();
        // Cancel always stops the countdown and runs cancleAction, but destroys the dialog only
        // when HideFlag is set. Otherwise the dialog stays open after the cancel action.
        btn_Cancle.onClick.AddListener(() =>
        {
            CancelInvoke();
            cancleAction();
            if (HideFlag)
                Destroy(root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn").gameObject);//将弹窗关闭销毁
        });

        Button btn_Confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        btn_Confirm.onClick.AddListener(() =>
        {

            // Confirm acts only while GameModel.Singleton.HasNet is true. Otherwise the click does
            // nothing, and the dialog and its countdown keep running.
            if (GameModel.Singleton.HasNet)//check 网络连接
            {
                CancelInvoke();
                Destroy(root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn").gameObject);//将弹窗关闭销毁
                if (okAction != null)
                    okAction();
            }

        });

        if (ShowTime > 0.0f)
        {
            panel.transform.Find("Text_Time").gameObject.SetActive(true);
            // The ticker looks the dialog up by name each second, so it stops updating once the
            // dialog is gone, while InvokeRepeating keeps calling until CancelInvoke.
            InvokeRepeating("ChangeDialogConfirmButton", 0.0f, 1f);
            // The timeout path counts as a cancel and runs cancleAction after destroying the
            // dialog.
            HelperTimer.Wait(ShowTime, delegate ()
            {
                if (panel == null)
                    return;
                CancelInvoke();
                Destroy(panel);
                if (cancleAction != null)
                    cancleAction();
            }, "null");
        }
    }

    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreateServerCutPanel(string msg, short usway = 1)
    {
        // The check uses the instance name, not the prefab name. This dialog is built from
        // Panel_Tips_ShowMsg but named Panel_Tips_ServerCut, so it and CreateMsgShowPanel do not
        // block each other.
        if (root_panel.transform.Find("Panel_Tips_ServerCut"))
            return;
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tips_ShowMsg")) as GameObject;//初始化resource
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_Tips_ServerCut");
        Text tText = panel.transform.Find("Text").GetComponent<Text>();
        // The server-cut notice has no countdown, so the time text is hidden.
        panel.transform.Find("Text_Time").gameObject.SetActive(false);
        tText.text = msg;
        Button btn_Confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        btn_Confirm.onClick.AddListener(() =>
        {
            // usway 1 returns to the hall and 2 calls OnMainServerCut. Any other value leaves the
            // Confirm click with no effect, and Confirm never destroys the dialog itself.
            if (usway == 1)
                PlayControl.GetInstance().ExitBackToHall(true);
            else if (usway == 2)
            {
                DDZ4P_SceneManage.Instance.OnMainServerCut();
            }
        });
    }
    /// <summary>
    /// 退出确认界面
    /// </summary>
    public void CreateExitConfirmPanel()
    {
        // Shares the Panel_Tip name with CreateYesNoDialog, so it returns when a yes/no dialog is
        // open.
        if (root_panel.transform.Find("Panel_Tip"))
            return;
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tip")) as GameObject;//初始化resource 
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_Tip");
        Button close = panel.transform.Find("Btn_close").GetComponent<Button>();
        // Close and cancel only destroy the dialog. Confirm leaves for the hall without destroying
        // it here.
        close.onClick.AddListener(() => this.ClosePanel(panel));

        Button btn_Cancle = panel.transform.Find("Btn_Cancle").GetComponent<Button>();
        btn_Cancle.onClick.AddListener(() => this.ClosePanel(panel));
        Button btn_Confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        btn_Confirm.onClick.AddListener(() =>
        {
            PlayControl.GetInstance().ExitBackToHall(true);
        });
    }
    /// <summary>
    /// 被踢下线
    /// </summary>
    public void CreateBeKickOutPanel(string msg, bool disconnect)
    {
        // 观战者
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            // Watchers get no dialog and leave at once through ExitBackToHallNotForce.
            PlayControl.GetInstance().ExitBackToHallNotForce();
            return;
        }
        // Named Panel_Tips_BeKickOut, so this notice is independent of the other dialogs built
        // from the same prefab.
        if (root_panel.transform.Find("Panel_Tips_BeKickOut")) return;
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tips_ShowMsg")) as GameObject;//初始化resource
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_Tips_BeKickOut");
        Button btn_Confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        // The disconnect flag is passed through to ExitBackToHall unchanged when Confirm is
        // clicked.
        btn_Confirm.onClick.AddListener(() => { PlayControl.GetInstance().ExitBackToHall(disconnect); });
        Text tText = panel.transform.Find("Text").GetComponent<Text>();
        tText.text = msg;
        panel.transform.Find("Text_Time").gameObject.SetActive(false);

    }
    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void CreateMsgShowPanel(string msg, float showTime = 0.0f, Action okAction = null)
    {
        // 观战者
        if (PlayControl.GetInstance()._IS_WATCHER_)
        {
            return;
        }
        // Only one plain message dialog at a time; later messages are dropped while one is open.
        if (root_panel.transform.Find("Panel_Tips_ShowMsg"))
            return;
        // Same plus-one seeding as the other timed dialogs: showTime 3 gives lastTime 4 and ticks
        // showing 03秒, 02秒, 01秒 and 00秒.
        lastTime = (int)showTime + 1;
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_Tips_ShowMsg")) as GameObject;//初始化resource
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_Tips_ShowMsg");
        Text tText = panel.transform.Find("Text").GetComponent<Text>();
        tText.text = msg;

        Button btn_Confirm = panel.transform.Find("Btn_Confirm").GetComponent<Button>();
        // okAction runs both on Confirm and on timeout, so callers get the same callback either
        // way. Each path destroys the panel first.
        btn_Confirm.onClick.AddListener(() =>
        {
            CancelInvoke();
            Destroy(panel);
            if (okAction != null)
                okAction();
        });
        GameObject timeTextGo = panel.transform.Find("Text_Time").gameObject;
        if (showTime > 0.0f)
        {
            InvokeRepeating("ChangeDialogSingleButton", 0.0f, 1f);
            timeTextGo.SetActive(true);

            // A panel already closed by Confirm is skipped, so okAction is not run twice.
            HelperTimer.Wait(showTime, delegate ()
            {
                if (panel == null)
                    return;
                CancelInvoke();
                Destroy(panel);
                if (okAction != null)
                    okAction();
            }, "null");
        }
        else
        {
            // Without a countdown the time text is hidden and the dialog stays until Confirm.
            timeTextGo.SetActive(false);
        }
    }

    /// <summary>
    /// 创建弹窗
    /// </summary>
    public void GetRankInfoPanel(Dictionary<string, object> info, float showTime = 0.0f, int type = 1)
    {
        // A missing key only matters for the fallback below, and leaves keyO null.
        object keyO = null;
        info.TryGetValue("key", out keyO);
        object endTO = null;
        // Falls back to "30" when lbt is missing. When key is missing or null, a supplied lbt is
        // replaced by "30" as well.
        if (!info.TryGetValue("lbt", out endTO) || keyO == null)
        {
            endTO = "30";
        }
        // The value is loaded when the rank panel is not open or no countdown is left, so a
        // repeated call while it is open keeps the running count instead of restarting it.
        if (lastTime == 0 || !root_panel.transform.Find("Panel_MatchRank"))
        {
            // int.Parse throws if the value is not an integer string. With lbt "90", lastTime
            // becomes 90.
            lastTime = int.Parse(endTO.ToString());
        }

        // A second call while the panel is open returns here after the lastTime check above, so
        // none of the texts below are refreshed.
        if (root_panel.transform.Find("Panel_MatchRank"))
            return;
        // The settle panel is hidden directly, not through CloseAllPanel, so _PlayPanelState is
        // left untouched.
        GameObject obj = root.transform.Find("SettlePanel").gameObject;
        obj.SetActive(false);
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_MatchRank")) as GameObject;//初始化resource
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_MatchRank");
        
        Button close = panel.transform.Find("Btn_Close").GetComponent<Button>();
        // Closing by hand destroys the panel and stops the countdown ticker.
        close.onClick.AddListener(() => {
            Destroy(panel.gameObject);
            CancelInvoke();
        });

        // Unlike the dialogs, lastTime is not seeded one higher here, so with lbt "30" the first
        // tick shows 29秒.
        if (lastTime > 0)
        {
            panel.transform.Find("Label/Text_LastTime").gameObject.SetActive(true);
            InvokeRepeating("ChangeDialogTimeStr", 0.0f, 1f);
        }
        else {
            panel.transform.Find("Label/Text_LastTime").gameObject.SetActive(false);
        }
     

        object fRankO;//1
        info.TryGetValue("s1", out fRankO);
        object sRankO;//2
        info.TryGetValue("s2", out sRankO);
        object tRankO;//3
        info.TryGetValue("s3", out tRankO);
        object myRankO;
        info.TryGetValue("myR", out myRankO);
        object jUserO;
        info.TryGetValue("totalU", out jUserO);
        object mycoinO;
        info.TryGetValue("myS", out mycoinO);
        object topNameO;
        info.TryGetValue("topN", out topNameO);

        // The top-three texts are set only when present; a missing entry keeps the prefab text.
        if (fRankO != null)
            panel.transform.Find("Label/Text_1").GetComponent<Text>().text = fRankO.ToString();
        if (sRankO != null)
            panel.transform.Find("Label/Text_2").GetComponent<Text>().text = sRankO.ToString();
        if (tRankO != null)
            panel.transform.Find("Label/Text_3").GetComponent<Text>().text = tRankO.ToString();
        panel.transform.Find("Label/Text_myCoin").GetComponent<Text>().text = mycoinO.ToString();//分数
        panel.transform.Find("Label/Text_myRank").GetComponent<Text>().text = myRankO.ToString();//排名
        // The total count is shown after a slash, next to the player's own rank.
        panel.transform.Find("Label/Text_allRank").GetComponent<Text>().text = $"/{jUserO.ToString()}";

        // When type is 2 and no countdown remains, one set of six sprite keys fills the Waiting
        // images. When a countdown remains, another set is used whatever the type. Type 1 with no
        // countdown leaves the images as in the prefab.
        if (type == 2 && lastTime == 0)
        {
            GameObject Waiting = panel.transform.Find("Waiting").gameObject;
            Waiting.transform.Find("word_1").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("bi");
            Waiting.transform.Find("word_2").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("sai");
            Waiting.transform.Find("word_3").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("zheng");
            Waiting.transform.Find("word_4").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("zai");
            Waiting.transform.Find("word_5").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("jin");
            Waiting.transform.Find("word_6").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("xing");
        }
        else if (lastTime > 0)
        {
            GameObject Waiting = panel.transform.Find("Waiting").gameObject;
            Waiting.transform.Find("word_1").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("bi");
            Waiting.transform.Find("word_2").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("sai");
            Waiting.transform.Find("word_3").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("ji");
            Waiting.transform.Find("word_4").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("jiang");
            Waiting.transform.Find("word_5").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("kai");
            Waiting.transform.Find("word_6").GetComponent<Image>().sprite = PlayControl.GetInstance().OtherImage.Get("shi");
        }
        // Auto-close: after showTime seconds an open rank panel is destroyed and every repeating
        // call on this component is cancelled.
        if (showTime > 0.0f)
        {
            HelperTimer.Wait(showTime, delegate ()
            {
                if (root_panel.transform.Find("Panel_MatchRank"))
                {
                    CancelInvoke();
                    Destroy(root_panel.transform.Find("Panel_MatchRank").gameObject);
                }
            }, "null");
        }
    }


    string getTimeFormat()
    {
        // lastTime is decremented before formatting, so each call uses up one second. For example,
        // 3725 becomes 3724 and shows 1:02:04; 125 becomes 124 and shows 2:04; 8 becomes 7 and
        // shows 07秒. The three branches do not overlap, because the first needs Hours above zero
        // and the other two need Hours equal to zero.
        var t = new System.TimeSpan(0, 0, Convert.ToInt32(lastTime -= 1));
        string result = string.Empty;
        
        if (t.Hours > 0)
        {
            result = string.Format("{0}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
        }
        if (t.Hours == 0 && t.Minutes > 0)
        {
            result = string.Format("{0}:{1:00}", t.Minutes, t.Seconds);
        }
        if (t.Hours == 0 && t.Minutes == 0)
        {
            result = string.Format("{0:00}秒", t.Seconds);
        }
        return result;
    }


    /// <summary>
    /// Each ticker updates only its own named panel. If the panel is missing, the tick does nothing
    /// and lastTime is not decremented. CancelInvoke runs after the tick that shows zero.
    /// </summary>
    private void ChangeDialogSingleButton()
    {
        if (root_panel.transform.Find("Panel_Tips_ShowMsg"))
        {
            GameObject panel = root_panel.transform.Find("Panel_Tips_ShowMsg").gameObject;
            Text nextTimeText = panel.transform.Find("Text_Time").GetComponent<Text>();
            nextTimeText.text = getTimeFormat();
            if (lastTime <= 0)
            {
                CancelInvoke();
            }
        }
    }
    /// <summary>
    /// Ticker for the yes/no dialog named Panel_Tip, started by CreateYesNoDialog.
    /// </summary>
    private void ChangeDialogYesNoButton()
    {
        if (root_panel.transform.Find("Panel_Tip"))
        {
            GameObject panel = root_panel.transform.Find("Panel_Tip").gameObject;
            Text nextTimeText = panel.transform.Find("Text_Time").GetComponent<Text>();
            nextTimeText.text = getTimeFormat();
            if (lastTime <= 0)
            {
                CancelInvoke();
            }
        }
    }
    /// <summary>
    /// Ticker for Panel_Tips_ShowMsg_TwoBtn, started by CreateMsgWithTwoBtn.
    /// </summary>
    private void ChangeDialogConfirmButton()
    {
        if (root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn"))
        {
            GameObject panel = root_panel.transform.Find("Panel_Tips_ShowMsg_TwoBtn").gameObject;
            Text nextTimeText = panel.transform.Find("Text_Time").GetComponent<Text>();
            nextTimeText.text = getTimeFormat();
            if (lastTime <= 0)
            {
                CancelInvoke();
            }
        }
    }
    /// <summary>
    /// Ticker for the match rank panel. It wraps the formatted time in rich-text color tags with a
    /// fixed prefix.
    /// </summary>
    private void ChangeDialogTimeStr()
    {
        if (root_panel.transform.Find("Panel_MatchRank"))
        {
            GameObject panel = root_panel.transform.Find("Panel_MatchRank").gameObject;
            Text nextTimeText = panel.transform.Find("Label/Text_LastTime").GetComponent<Text>();
            nextTimeText.text = string.Format("<color=#89734EFF>离开始还剩</color><color=#FF9600FF>{0}</color>", getTimeFormat());
            if (lastTime <= 0)
            {
                CancelInvoke();
            }
        }
    }

    /// <summary>
    /// 获取排行榜信息
    /// </summary>
    /// <param name="info"></param>
    /// <param name="showTime"></param>
    public void GetMatchRankGrade(Dictionary<string, object> info, float showTime = 0.0f)
    {
        // The key is read and logged at error level on every call, before the existence check.
        object keyO = null;
        info.TryGetValue("key", out keyO);
        Debug.LogError("获取排行信息：" + keyO.ToString());
        // Only one full result panel at a time.
        if (root_panel.transform.Find("Panel_FullRankMatch"))
            return;
        ClearRootNode();
        GameObject prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_FullRankMatch")) as GameObject;//初始化resource
        GameObject panel = InstantiatePanel(prefabsDialog, root_panel.transform, "Panel_FullRankMatch");
        Button btn_Exit = panel.transform.Find("Btn_Exit").GetComponent<Button>();
        // Exit destroys the panel and returns to the hall.
        btn_Exit.onClick.AddListener(() =>
        {
            Destroy(panel.gameObject);
            PlayControl.GetInstance().ExitBackToHall(true);
        });

        Button btn_start = panel.transform.Find("Btn_Start").GetComponent<Button>();
        // Start destroys the panel and sends ready through PlayControl.ClickReady.
        btn_start.onClick.AddListener(() =>
        {
            Destroy(panel.gameObject);
            PlayControl.GetInstance().ClickReady();
        });
        // When the key equals "MERR", the start button and the fee label are hidden; the fee text
        // is still filled in below.
        if (keyO.ToString() == "MERR")
        {
            btn_start.gameObject.SetActive(false);
            panel.transform.Find("Label/ServerFee").gameObject.SetActive(false);
        }

        // The congratulation line uses seat 1's user name and the current room's server name.
        string nickname = PlayControl.GetInstance().GetUser(1).Username;
        string gameType = HallLogic.CurrentRoom.server_name;
        object myrankO;
        object MacthServerFee;
        object rewardNumO;
        info.TryGetValue("rewardN", out rewardNumO);
        info.TryGetValue("myR", out myrankO);
        info.TryGetValue("fee", out MacthServerFee);
        string txt = string.Format("<color=#E2BE84FF>恭喜</color><color=#FF7F01FF> {0} </color><color=#E2BE84FF>在</color><color=#C0FF00FF>{1}</color><color=#E2BE84FF>中获得第</color><color=#FF7F01FF> {2} </color><color=#E2BE84FF>名</color>", nickname, gameType, myrankO.ToString());
        panel.transform.Find("Label/RichText").GetComponent<Text>().text = txt;

        // Rank 1 plays Match_No1. Other ranks play Match_getReward when rewardN is above zero and
        // Match_Lose when it is zero. A negative rewardN plays nothing.
        if (int.Parse(myrankO.ToString()) == 1)
        {
            Singleton<AudioManager>.Instance.PlayDDZ("Match_No1", SoundType.EFFECT, false);
        }
        else if (int.Parse(myrankO.ToString()) != 1 && int.Parse(rewardNumO.ToString()) > 0)
        {
            Singleton<AudioManager>.Instance.PlayDDZ("Match_getReward", SoundType.EFFECT, false);
        }
        else if (int.Parse(myrankO.ToString()) != 1 && int.Parse(rewardNumO.ToString()) == 0)
        {
            Singleton<AudioManager>.Instance.PlayDDZ("Match_Lose", SoundType.EFFECT, false);
        }

        // Maps each of the three known reward names to slot 1, 2 or 3 used in the node names. A
        // name outside this map makes the indexer throw KeyNotFoundException.
        Dictionary<string, int> MatchRewardID = new Dictionary<string, int>();
        MatchRewardID.Add("金币", 1);
        MatchRewardID.Add("奖券", 2);
        MatchRewardID.Add("话费", 3);
        // All three reward slots are hidden first, so only slots filled below show.
        for (int k = 0; k < 3; k++)
        {
            GameObject RankNode = panel.transform.Find(string.Format("Label/RewardNum{0}", k + 1)).gameObject;
            GameObject getTitleImage = panel.transform.Find(string.Format("Img/Img_Reward_{0}", k + 1)).gameObject;
            RankNode.SetActive(false);
            getTitleImage.SetActive(false);
        }
        // Up to three rewards are read from c1..c3 and un1..un3. Each fills the slot of its name,
        // not of its index: un1 holding the third mapped name fills RewardNum3. A rewardN above 3
        // still shows three.
        for (int i = 0; i < 3; i++)
        {
            if (i < int.Parse(rewardNumO.ToString()))
            {
                object rewardNum;
                info.TryGetValue(string.Format("c{0}", i + 1), out rewardNum);
                object rewardName;
                info.TryGetValue(string.Format("un{0}", i + 1), out rewardName);
                int id = MatchRewardID[rewardName.ToString()];
                GameObject RankNode = panel.transform.Find(string.Format("Label/RewardNum{0}", id)).gameObject;
                GameObject getTitleImage = panel.transform.Find(string.Format("Img/Img_Reward_{0}", id)).gameObject;
                RankNode.SetActive(true);
                getTitleImage.SetActive(true);
                if (rewardName.ToString() == "金币")
                {
                    // The first two reward kinds show as " x" and the count. The third shows the
                    // amount with a currency suffix.
                    RankNode.GetComponent<Text>().text = string.Format(" x{0}", rewardNum.ToString());
                }
                else if (rewardName.ToString() == "奖券")
                {
                    RankNode.GetComponent<Text>().text = string.Format(" x{0}", rewardNum.ToString());
                }
                else if (rewardName.ToString() == "话费")
                {
                    RankNode.GetComponent<Text>().text = string.Format(" {0}元话费", rewardNum.ToString());
                }
            }
        }

        #region ///设置布局位置
        // With two rewards both slots are moved to fixed left and right positions. With one reward
        // its slot is moved to a single fixed position. With three or none the prefab positions
        // stay.
        if (int.Parse(rewardNumO.ToString()) == 2)
        {
            object rewardName1;
            object rewardName2;
            info.TryGetValue("un1", out rewardName1);
            info.TryGetValue("un2", out rewardName2);
            int idOne = MatchRewardID[rewardName1.ToString()];
            int idTwo = MatchRewardID[rewardName2.ToString()];

            GameObject RankNodeOne = panel.transform.Find(string.Format("Label/RewardNum{0}", idOne)).gameObject;
            GameObject getTitleImageOne = panel.transform.Find(string.Format("Img/Img_Reward_{0}", idOne)).gameObject;
            GameObject RankNodeTwo = panel.transform.Find(string.Format("Label/RewardNum{0}", idTwo)).gameObject;
            GameObject getTitleImageTwo = panel.transform.Find(string.Format("Img/Img_Reward_{0}", idTwo)).gameObject;
            RankNodeOne.transform.localPosition = new Vector3(-48.3f, -190f, 0f);
            getTitleImageOne.transform.localPosition = new Vector3(-152.4f, -190f, 0f);
            RankNodeTwo.transform.localPosition = new Vector3(142f, -190f, 0f);
            getTitleImageTwo.transform.localPosition = new Vector3(46.7f, -190f, 0f);
        }
        else if (int.Parse(rewardNumO.ToString()) == 1)
        {
            object rewardName1;
            info.TryGetValue("un1", out rewardName1);
            int idOne = MatchRewardID[rewardName1.ToString()];

            GameObject RankNodeOne = panel.transform.Find(string.Format("Label/RewardNum{0}", idOne)).gameObject;
            GameObject getTitleImageOne = panel.transform.Find(string.Format("Img/Img_Reward_{0}", idOne)).gameObject;
            RankNodeOne.transform.localPosition = new Vector3(65.3f, -190f, 0f);
            getTitleImageOne.transform.localPosition = new Vector3(-44f, -190f, 0f);

        }
        #endregion

        // Always set, even when the MERR case has hidden this label.
        panel.transform.Find("Label/ServerFee").GetComponent<Text>().text =
           string.Format("报名费: {0}金币", MacthServerFee.ToString());

        GameObject Rank4_0 = panel.transform.Find("Label/Rank4/num_1").gameObject;
        GameObject Rank4_1 = panel.transform.Find("Label/Rank4/num_2").gameObject;
        GameObject Rank4_2 = panel.transform.Find("Label/Rank4/num_3").gameObject;
        GameObject ImageTitle = panel.transform.Find("Label/Rank4/img1").gameObject;
        GameObject ImageTitle2 = panel.transform.Find("Label/Rank4/img2").gameObject;
        GameObject Rank1 = panel.transform.Find("Label/Rank1").gameObject;
        GameObject Rank2 = panel.transform.Find("Label/Rank2").gameObject;
        GameObject Rank3 = panel.transform.Find("Label/Rank3").gameObject;
        Rank1.SetActive(false);
        Rank2.SetActive(false);
        Rank3.SetActive(false);
        Rank4_1.SetActive(false);
        Rank4_0.SetActive(false);
        Rank4_2.SetActive(false);
        ImageTitle.SetActive(true);
        ImageTitle2.SetActive(true);
        // The rank is shown with digit images. Ranks 1 to 3 show their own Rank node and hide the
        // title images. Ranks 4 to 9 show one digit in num_2. Ranks 10 to 99 put the tens in num_1
        // and the units in num_2, for example 47 gives 4 and 7. From 100 up, three digits come
        // from /100, /10%10 and %10, for example 123 gives 1, 2 and 3.
        if (int.Parse(myrankO.ToString()) < 10)
        {
            if (int.Parse(myrankO.ToString()) <= 3)
            {
                ImageTitle.SetActive(false);
                ImageTitle2.SetActive(false);
                string trans = string.Format("Label/Rank{0}", int.Parse(myrankO.ToString()));
                panel.transform.Find(trans).gameObject.SetActive(true);
            }
            else
            {
                Rank4_1.SetActive(true);
                Rank4_0.SetActive(false);
                Rank4_2.SetActive(false);
                Rank4_1.transform.GetComponent<ArtNumText>().text = myrankO.ToString();
                Rank4_1.transform.localPosition = new Vector3(37f, -148.5f, 0f);
                Rank4_0.transform.localPosition = new Vector3(-21f, -148.5f, 0f);
                Rank4_2.transform.localPosition = new Vector3(97f, -148.5f, 0f);
            }
        }
        else if (int.Parse(myrankO.ToString()) < 100)
        {
            Rank4_1.SetActive(true);
            Rank4_0.SetActive(true);
            Rank4_2.SetActive(false);
            int rankOneO = int.Parse(myrankO.ToString()) / 10;
            int rankTwO = int.Parse(myrankO.ToString()) % 10;
            Rank4_0.transform.GetComponent<ArtNumText>().text = rankOneO.ToString();
            Rank4_1.transform.GetComponent<ArtNumText>().text = rankTwO.ToString();
            Rank4_2.transform.GetComponent<ArtNumText>().text = rankOneO.ToString();
            Rank4_1.transform.localPosition = new Vector3(58f, -148.5f, 0f);
            Rank4_0.transform.localPosition = new Vector3(0f, -148.5f, 0f);
            Rank4_2.transform.localPosition = new Vector3(97f, -148.5f, 0f);
        }
        else
        {
            Rank4_1.SetActive(true);
            Rank4_0.SetActive(true);
            Rank4_2.SetActive(true);
            int rankOne = int.Parse(myrankO.ToString()) / 100;
            int rankTw = int.Parse(myrankO.ToString()) / 10 % 10;
            int rankTh = int.Parse(myrankO.ToString()) % 10;
            Rank4_0.transform.GetComponent<ArtNumText>().text = rankOne.ToString();
            Rank4_1.transform.GetComponent<ArtNumText>().text = rankTw.ToString();
            Rank4_2.transform.GetComponent<ArtNumText>().text = rankTh.ToString();
            Rank4_1.transform.localPosition = new Vector3(37f, -148.5f, 0f);
            Rank4_0.transform.localPosition = new Vector3(-21f, -148.5f, 0f);
            Rank4_2.transform.localPosition = new Vector3(97f, -148.5f, 0f);
        }

        // After showTime seconds, a result panel that is still open is destroyed and the player
        // returns to the hall.
        if (showTime > 0.0f)
        {
            HelperTimer.Wait(showTime, delegate ()
            {
                if (root_panel.transform.Find("Panel_FullRankMatch"))
                {
                    Destroy(root_panel.transform.Find("Panel_FullRankMatch").gameObject);
                    PlayControl.GetInstance().ExitBackToHall(true);
                }
            }, "null");
        }
    }

    /// <summary>
    /// 获取比赛晋级信息
    /// </summary>
    /// <param name="info"></param>
    /// <param name="showTime"></param>
    public void GetMatchUpGrade(Dictionary<string, object> info, float showTime = 0.0f)
    {
        object keyO = null;
        info.TryGetValue("key", out keyO);
        Debug.LogError("获取排行信息：" + keyO);
        // Pop-ups are cleared before the key and waitTbN check, so a call missing either still
        // removes the current pop-ups and then returns with nothing shown.
        ClearRootNode();
        GameObject prefabsDialog;
        object waitTbNO;
        if (!info.TryGetValue("waitTbN", out waitTbNO) || keyO == null)
        {
            return;
        }
        // A waitTbN above zero picks the waiting prefab; zero or less picks the upgrade prefab.
        // Both are named Panel_MatchUpGrade, so the close timer finds either.
        bool isWaiting = int.Parse(waitTbNO.ToString()) > 0;
        if (isWaiting)
        {
            prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_MatchWaiting")) as GameObject;//初始化resource
        }
        else
        {
            prefabsDialog = Resources.Load(DDZ4P_Constants.Panel("Panel_MatchUpGrade")) as GameObject;//初始化resource
        }
        // Parented and scaled without InitPanel, so position and RectTransform offsets keep the
        // prefab's values.
        GameObject panel = (GameObject)(Instantiate(prefabsDialog, Vector3.zero, Quaternion.identity));
        panel.transform.SetParent(root_panel.transform);
        panel.transform.localScale = Vector3.one;
        panel.name = "Panel_MatchUpGrade";

        // The close button destroys the panel; no countdown is involved here.
        Button btn_Close = panel.transform.Find("Btn_Close").GetComponent<Button>();
        btn_Close.onClick.AddListener(() =>
        {
            Destroy(panel.gameObject);
        });
        object rankO;
        object waitNumO;
        object totalNumO;
        object roundNumO;
        object topsquanlifiedO;
        info.TryGetValue("nextU", out topsquanlifiedO);
        info.TryGetValue("myR", out rankO);
        info.TryGetValue("nowU", out waitNumO);
        object myScoreO;
        info.TryGetValue("myS", out myScoreO);
        info.TryGetValue("totalRnd", out totalNumO);
        info.TryGetValue("nowRnd", out roundNumO);
        object isWinO;
        info.TryGetValue("isWin", out isWinO);


        // Rank and the current player count are shown the same way in both variants.
        panel.transform.Find("Label/Text_myRank").GetComponent<Text>().text = rankO.ToString();
        panel.transform.Find("Label/Text_allRank").GetComponent<Text>().text = $"/{waitNumO.ToString()}";
        // The waiting variant also shows the score and a line with the current round, the total
        // rounds and how many advance. The upgrade variant shows only how many advance.
        if (isWaiting)
        {
            panel.transform.Find("Label/Text_myCoin").GetComponent<Text>().text = myScoreO.ToString();
            panel.transform.Find("Label/Text_Info").GetComponent<Text>().text =
                string.Format("第{0}/{1}轮     本轮前{2}名晋级", roundNumO.ToString(), totalNumO.ToString(), topsquanlifiedO.ToString());
        }
        else
        {
            panel.transform.Find("Label/Text_Info").GetComponent<Text>().text = string.Format("本轮前{0}名晋级", topsquanlifiedO.ToString());
            // The upgrade sound plays only when isWin parses to 1.
            if (int.Parse(isWinO.ToString()) == 1)
            {
                Singleton<AudioManager>.Instance.PlayDDZ("Match_Upgrade", SoundType.EFFECT, false);
            }
        }

        if (showTime > 0.0f)
        {
            // After showTime seconds the panel is destroyed if still present; nothing else
            // happens.
            HelperTimer.Wait(showTime, delegate ()
            {
                if (root_panel.transform.Find("Panel_MatchUpGrade"))
                {
                    Destroy(root_panel.transform.Find("Panel_MatchUpGrade").gameObject);
                }
            }, "null");
        }
    }

    /// <summary>
    /// 初始化UI(位置、大小、缩放、名字）
    /// </summary>
    /// <param name="prefab">预制体</param>
    /// <param name="parent">父节点</param>
    /// <param name="panelName">节点名字</param>
    /// <returns></returns>
    private GameObject InstantiatePanel(GameObject prefab, Transform parent, string panelName)
    {
        // Instantiates at the origin with no rotation, then leaves all placement to InitPanel.
        GameObject go = Instantiate<GameObject>(prefab, Vector3.zero, Quaternion.identity);
        return InitPanel(go, parent, panelName);
    }
    /// <summary>
    /// Order matters: the parent is set before scale and position are reset, so the reset values
    /// are local to root_panel.
    /// </summary>
    private GameObject InitPanel(GameObject panel, Transform parent, string panelName)
    {
        //先设置父节点
        panel.transform.SetParent(parent);
        //名字
        panel.name = panelName;
        //恢复缩放，以免在UI面板中设置的缩放在入父节点后不生效
        panel.transform.localScale = Vector3.one;
        //恢复位置
        panel.transform.localPosition = Vector3.zero;
        //重置大小，确保和父节点一致
        RectTransform rt = panel.GetComponent<RectTransform>();
        // Zeroing both offsets makes the rect match its anchor area. It fills the parent only when
        // the prefab's anchors are stretched; with point anchors the size becomes zero.
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;
        return panel;
    }
}
