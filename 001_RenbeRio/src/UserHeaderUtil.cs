/*
 * Keeps one head widget per screen orientation for the four mahjong seats and draws it from
 * GamingData.CardPlayers. GamingData.translateTheDir turns a seat index into an orientation, and
 * the widget for that orientation is created from a prefab on first use. The widget is placed from
 * PreparePos or GamingPos by the current layout and filled from the player's UserInfo. Changing
 * currentType or calling assignUser redraws every seat, and InitUserByTableUserEx fills empty
 * seats from the hall's table list first. Static fields also track the open info panel so that ini
 * and a leaving player can close it.
 */
using UnityEngine;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;

/// <summary>
/// 四家的头像（UI_UserHeadRef）：准备时围着桌子摆，对局中摆到四角；胜率、金币、庄家标记、托管头像和信息面板。
/// 头像按屏幕方位（Orientation）存放。
/// </summary>
public class UserHeaderUtil
{
    public enum UserHeaderPositionType
    {
        prepare,
        gaming,
    }

    /// <summary>
    /// ini writes this field directly with no redraw; only the property setter redraws.
    /// </summary>
    private static UserHeaderPositionType s_CurrentType = UserHeaderPositionType.prepare;

    /// <summary>
    /// 当前摆法。开局（MsgGameBegin2）设为 gaming、结算设为 prepare 时，四家头像随即挪到新的摆法。
    /// </summary>
    public static UserHeaderPositionType currentType
    {
        get { return s_CurrentType; }
        set
        {
            // Assigning the same layout does nothing, so to force a redraw call assignUser.
            if (s_CurrentType != value)
            {
                assignUser(value);
            }
        }
    }

    /// <summary>信息面板的 z，在牌之上</summary>
    private const float PANEL_Z = -30f;
    /// <summary>名字超过这个长度时截断并加上 "..."</summary>
    private const int MAX_NAME_LENGTH = 6;

    /// <summary>
    /// Indexed by (int)Orientation, so the entries follow that enum's order, and GamingPos does the
    /// same.
    /// </summary>
    private static readonly Vector3[] PreparePos =
    {
        new Vector3(0, -200, 0),
        new Vector3(420, 20, 0),
        new Vector3(0, 240, 0),
        new Vector3(-420, 20, 0),
    };

    private static readonly Vector3[] GamingPos =
    {
        new Vector3(-610, -250, 0),
        new Vector3(610, 60, 0),
        new Vector3(330, 300, 0),
        new Vector3(-610, 60, 0),
    };

    /// <summary>
    /// Indexed by orientation, not by seat. Entries stay null until GetHead creates them and are
    /// kept through ini.
    /// </summary>
    private static UI_UserHeadRef[] s_Heads = new UI_UserHeadRef[4];
    private static GameObject s_CurrentUserInfoPanel = null;
    private static int s_CurrentUserInfoPanelIndex = -1;

    /// <summary>
    /// 新的一局或新的牌桌前：收起信息面板和庄家标记，回到准备的摆法。四家的头像留着（一局开始时仍在桌上），由 comeIn 重画。
    /// </summary>
    public static void ini()
    {
        HideUserInfoPanel();
        SetBank(false);
        // Bypasses the currentType setter, so heads stay where they are until the next comeIn or
        // assignUser.
        s_CurrentType = UserHeaderPositionType.prepare;
    }

    /// <summary>
    /// 进入房间：补上大厅记下的同桌玩家（HallLogic.table_users），按当前摆法画出四家。
    /// </summary>
    public static void iniRoomUser()
    {
        InitUserByTableUserEx();
    }

    /// <summary>
    /// 换摆法并重画四家头像。
    /// </summary>
    public static void assignUser(UserHeaderPositionType type)
    {
        s_CurrentType = type;
        for (int i = 0; i < 4; i++)
        {
            // comeIn returns early for empty seats, so their widgets keep whatever they last
            // showed.
            comeIn(i);
        }
    }

    /// <summary>
    /// 画出该座位（0..3）的头像。
    /// </summary>
    public static void comeIn(int desk)
    {
        UserInfo user = GamingData.CardPlayers[desk];
        if (user == null)
        {
            return;
        }
        // The seat is cast to SitDirection through byte, and the resulting orientation then
        // indexes s_Heads and the position tables.
        Orientation orien = GamingData.translateTheDir((SitDirection)(byte)desk);
        UI_UserHeadRef head = GetHead(orien);
        if (head == null)
        {
            return;
        }
        // e.g. the orientation with index 1 goes to (420,20) while preparing and to (610,60) in
        // game.
        head.transform.localPosition = (currentType == UserHeaderPositionType.prepare) ? PreparePos[(int)orien] : GamingPos[(int)orien];
        head.Init(orien, PANEL_Z, user.Nickname, user.Money, (byte)desk);
        head.ShowHead(user, currentType);
        head.AdjustUserInfoPanel(user, currentType, PANEL_Z);
    }

    /// <summary>
    /// 该座位的玩家离开：头像隐藏。
    /// </summary>
    public static void UserLeave(int desk)
    {
        Orientation orien = GamingData.translateTheDir((SitDirection)(byte)desk);
        // Reads s_Heads instead of calling GetHead, so a seat that was never drawn gets no widget
        // on leaving.
        UI_UserHeadRef head = s_Heads[(int)orien];
        if (head == null)
        {
            return;
        }
        // Compares the stored panel index with the seat number.
        if (s_CurrentUserInfoPanelIndex == desk)
        {
            HideUserInfoPanel();
        }
        // A fresh UserInfo with leave set is passed to ShowHead; GamingData.CardPlayers is left
        // unchanged here.
        UserInfo left = new UserInfo();
        left.leave = true;
        head.ShowHead(left, currentType);
    }

    public static void SetBank(bool show)
    {
        foreach (UI_UserHeadRef head in s_Heads)
        {
            if (head != null)
            {
                head.SetSelfBank(show);
            }
        }
    }

    /// <summary>
    /// 胜率：胜局数/总局数，取整百分数，没打过为 "0%"。
    /// </summary>
    public static void caculateWin(UserInfo user)
    {
        if (user.totalGameNumber <= 0)
        {
            user.win = "0%";
        }
        else
        {
            // Integer division truncates: 2 wins in 3 games gives 200/3 = 66, shown as "66%".
            user.win = (user.winNumber * 100 / user.totalGameNumber) + "%";
        }
    }

    /// <summary>
    /// 一局结束（Count.result）后，各家总局数加一，赢分的一家胜局数加一。
    /// </summary>
    public static void updateUserWin()
    {
        if (Count.result == null || Count.result.HuRstList == null)
        {
            return;
        }
        // Bounded by 4 and by the list length, so a shorter result list updates only the first
        // seats.
        for (int i = 0; i < 4 && i < Count.result.HuRstList.Length; i++)
        {
            UserInfo user = GamingData.CardPlayers[i];
            MjBaseResult res = Count.result.HuRstList[i];
            // Players who left and seats without a result are skipped, so their counts do not
            // change.
            if (user == null || user.leave || res == null)
            {
                continue;
            }
            user.totalGameNumber++;
            // Only a positive score counts as a win; a zero score adds a game but no win.
            if (res.Score > 0)
            {
                user.winNumber++;
            }
            caculateWin(user);
        }
    }

    public static void RefreshUserMoney(UserInfo user)
    {
        // Matched by reference, so only the same UserInfo object is refreshed, and the first match
        // ends the search.
        for (int i = 0; i < 4; i++)
        {
            if (GamingData.CardPlayers[i] == user)
            {
                UI_UserHeadRef head = s_Heads[(int)GamingData.translateTheDir((SitDirection)(byte)i)];
                if (head != null)
                {
                    head.UserMoney.text = user.Money + "";
                }
                return;
            }
        }
    }

    /// <summary>
    /// 桌上玩家列表（HallLogic.table_users）到达：补上还空着的座位并重画。
    /// </summary>
    public static void InitUserByTableUserEx()
    {
        foreach (object item in HallLogic.table_users)
        {
            ST_Simple_TableUser_EX tableUser = item as ST_Simple_TableUser_EX;
            // byRoomStation counts from 1: 0 and values above 4 are skipped, and station 1 maps to
            // desk 0.
            if (tableUser == null || tableUser.byRoomStation == 0 || tableUser.byRoomStation > 4)
            {
                continue;
            }
            int desk = tableUser.byRoomStation - 1;
            UserInfo user = GamingData.CardPlayers[desk];
            // A seat with a present player (Uid > 0, not left) keeps its data; only empty or
            // vacated seats take the table entry.
            if (user != null && user.Uid > 0 && !user.leave)
            {
                continue;
            }
            UserInfo oneUser = new UserInfo();
            oneUser.Uid = tableUser.userID;
            oneUser.Sex = tableUser.bSex == 1;
            oneUser.Nickname = tableUser.NickName;
            oneUser.Money = tableUser.Money;
            oneUser.AvatarIndex = tableUser.HeadIndex;
            oneUser.winNumber = (int)tableUser.dwWinNum;
            oneUser.totalGameNumber = (int)tableUser.dwTotalNum;
            // escape holds bRunAway's text with a percent sign appended, and caculateWin then
            // fills win from the two counts.
            oneUser.escape = tableUser.bRunAway + "%";
            caculateWin(oneUser);
            GamingData.CardPlayers[desk] = oneUser;
        }
        // Redraws all four seats even when no entry was added.
        assignUser(currentType);
    }

    /// <summary>
    /// 托管时头像换成机器人。
    /// </summary>
    public static void SetRobotHeadSprite(SitDirection direction, bool isRobot)
    {
        UI_UserHeadRef head = s_Heads[(int)GamingData.translateTheDir(direction)];
        // CardPlayers is indexed by the SitDirection value, while the head is looked up by the
        // orientation derived from it.
        UserInfo user = GamingData.CardPlayers[(int)direction];
        if (head == null || user == null)
        {
            return;
        }
        head.HeadImage.spriteName = isRobot ? "robot" : AvatarUtil.GetAvatar(user.AvatarIndex);
    }

    /// <summary>
    /// 宽高比超过 2:1 的屏幕按 iPhone X 处理。
    /// </summary>
    public static void IsThisDeviceIphoneX()
    {
        // The height check guards the division: 2436x1125 gives 2.17 and sets true, while
        // 1920x1080 gives 1.78 and sets false.
        GamingData.isIphoneX = Screen.height > 0 && (float)Screen.width / Screen.height > 2f;
    }

    public static void HideUserInfoPanel()
    {
        if (s_CurrentUserInfoPanel != null)
        {
            s_CurrentUserInfoPanel.SetActive(false);
        }
        s_CurrentUserInfoPanel = null;
        s_CurrentUserInfoPanelIndex = -1;
        // Also clears HidePanelUtil's flag so that it sees no panel shown.
        HidePanelUtil.showUserInfoPanel = false;
    }

    public static Vector3 GetGamingHeaderPos(Orientation orien)
    {
        return GamingPos[(int)orien];
    }

    public static void GetSubStringWithDot(string name, UILabel label)
    {
        if (name == null)
        {
            name = string.Empty;
        }
        // Length counts UTF-16 chars: a 7-char name shows its first 6 plus "...", and a 6-char
        // name stays whole.
        label.text = (name.Length > MAX_NAME_LENGTH) ? name.Substring(0, MAX_NAME_LENGTH) + "..." : name;
    }

    /// <summary>
    /// 打开着信息面板的座位，没有为 -1
    /// </summary>
    public static int getCurrentUserInfoPanelIndex()
    {
        return s_CurrentUserInfoPanelIndex;
    }

    public static void setCurrentUserInfoPanel(GameObject panel, byte direction)
    {
        s_CurrentUserInfoPanel = panel;
        // UserLeave compares this stored value with a seat number.
        s_CurrentUserInfoPanelIndex = direction;
    }

    private static UI_UserHeadRef GetHead(Orientation orien)
    {
        UI_UserHeadRef head = s_Heads[(int)orien];
        if (head != null)
        {
            return head;
        }
        // Loaded from Resources the first time an orientation is needed; without a PanelRoot, the
        // widget stays at the scene root.
        GameObject PanelRoot = GameObject.Find("PanelRoot");
        GameObject temp = (GameObject)Resources.Load("Prefabs/Game/UserHead", typeof(GameObject));
        GameObject obj = (GameObject)GameObject.Instantiate(temp);
        if (PanelRoot != null)
        {
            obj.transform.parent = PanelRoot.transform;
        }
        // Reparenting through transform.parent keeps the world scale, so the prefab's local scale
        // is put back.
        obj.transform.localScale = temp.transform.localScale;
        head = obj.GetComponent<UI_UserHeadRef>();
        s_Heads[(int)orien] = head;
        return head;
    }
}
