/*
 * Runs the local client of a four-player card table: it draws the hand, the seats, the played
 * cards and the clocks, turns pointer input into card selection, and sends calls, doubles, plays
 * and passes through MessageSendInterface. Server messages enter through UIHandleMessage, which
 * routes them by main and sub id to handlers that update shared state such as _GAME_STATE_,
 * _DZ_STATION, Player1, LastPlayCard, LastCardCount and _CAN_USE_BOMB before redrawing. Seats are
 * kept as relative numbers 1 to 4, with the local player at 1; getStation and GetStationByMsgIndex
 * convert room or message stations to these numbers, and StationNode maps them to scene nodes. The
 * hand is held twice, as values in Player1 and as objects in _lCardList, and every rebuild keeps
 * the two in the same order. Start must run before any message arrives, because it creates these
 * tables and fetches the sibling components; a coroutine then ticks the visible countdown once a
 * second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Modules;
using System.Linq;
using RenbeRio.Manager;
using RenbeRio.Helper;
using static Eldeto.DDZ4P.DDZ4PMsgs;
using System;
using Eldeto.DDZ4P;
using RenbeRio;
using Lunity;
using Eldeto.Common;
using Eldeto.gd;
using BestHTTP.JSON;

/// <summary>
/// Scene controller for one table. Start stores it in the static instance so other scripts reach it
/// through GetInstance. Most members assume Start has already created the lists, dictionaries and
/// sibling component references.
/// </summary>
public class PlayControl : MonoBehaviour {
    #region 属性
    private PlayControl.Dirc _Ddir;
    /// <summary>
    /// Gap between neighbouring hand cards in local units. OnMsgGameBegin resets it to 37,
    /// CreateMySelfHandCard shrinks it until the hand fits the screen, and DelHandCard widens it by
    /// 1.1 per removed card, capped at 50.
    /// </summary>
    public float CardDis;
    /// <summary>
    /// Duration in seconds of the iTween slide that HandCardAni starts; HandCardAni uses 0 instead
    /// when isNeedTime is false.
    /// </summary>
    public float AniTime;
    public int CheckDis;
    /// <summary>
    /// One-based position in the hand of the card under the press that began the current drag. -1
    /// means no drag, and GetGameObjectChose then does nothing.
    /// </summary>
    private int Start_Index = -1;
    /// <summary>
    /// One-based position the drag currently covers. Update skips repainting while the pointer
    /// stays over the same card, so this must go back to -1 on release or right click.
    /// </summary>
    private int End_Index = -1;
    public GameObject CardImage;
    /// <summary>
    /// Sprite source, looked up by name, for tip messages, bomb and double multipliers, the banker
    /// flag, the waiting hint and the alternative background.
    /// </summary>
    public ImageTitle OtherImage;
    /// <summary>
    /// Running sum of CardDis over every card created. It only sets the spawn position passed to
    /// Instantiate, and the localPosition assignment that follows replaces that position.
    /// </summary>
    private float distance;
    /// <summary>
    /// Records whether SortByCount (true) or SortByKey (false) ran last, so SortHandCardType can
    /// switch to the other order.
    /// </summary>
    private bool _isSortByCount;
    /// <summary>
    /// Left and right screen x bounds of the hand, measured from the horizontal centre of the
    /// screen. Update recomputes both on each press and on each drag frame.
    /// </summary>
    private float Start_CardList;
    private float End_CardList;
    private Vector3 _Touch_Point;
    /// <summary>
    /// Card GameObjects of the local hand in display order. After each rebuild their order matches
    /// Player1 and each CardControl.Index equals its list position. Removals in DelHandCard keep
    /// the older Index values.
    /// </summary>
    private List<GameObject> _lCardList;
    /// <summary>
    /// Card values of the local hand, encoded as suit times 100 plus point, such as 313 or 515. The
    /// value 99 fills the slots when only the card count is known.
    /// </summary>
    public List<int> Player1;
    /// <summary>
    /// The eight extra cards. OnMsgGameBegin fills the list with eight 99 entries, and OnMsgCallEnd
    /// and the game data handlers replace them with decoded values.
    /// </summary>
    private List<int> BankerCard;
    /// <summary>
    /// Cards left per relative seat, indexed by seat minus 1, starting at 25. Because these are
    /// bytes, ChangePosCardSum subtracts by wrapping: 25 plus (byte)-3, which is 253, gives 278,
    /// and 22 is stored.
    /// </summary>
    private byte[] LastCardCount;
    /// <summary>
    /// Per-seat flag that lets the low-card warning fire once per game. ChangePosCardSum clears it
    /// when the warning fires, and OnMsgGameEnd20 sets it again.
    /// </summary>
    private bool[] isNeedWarning;

    /// <summary>
    /// Sibling components on the same GameObject, fetched once in Start; every method that uses
    /// them needs Start to have run first.
    /// </summary>
    private PlayCardType _script_Type;
    private TitleButton _script_Button;
    private TipsLogic _script_Tips;
    public PanelControl _script_panel;
    public PlayerNodeShow _script_playImg;
    private MessageSendInterface messagesend;
    private SettleScript _script_settle;

    /// <summary>
    /// Offset subtracted from every hand card position; nothing in this class changes it from zero.
    /// </summary>
    private Vector3 _vMyPos;
    private float X_distance;
    /// <summary>
    /// Maps relative seats to the child names under PlayerNode: 1 bottom, 2 right, 3 top, 4 left.
    /// Only keys 1 to 4 exist, so every lookup needs a seat in that range.
    /// </summary>
    public Dictionary<int, string> StationNode;
    /// <summary>
    /// Latest ranking dictionary from SetMatchRankInfo. The rank button on seat 1 opens the rank
    /// panel only while this is not null, and Ready sets it back to null.
    /// </summary>
    private Dictionary<string, object> Mactch_ph;

    /// <summary>
    /// Counts down by frame time and wraps back to 1 every second.
    /// </summary>
    public float timer = 1;
    /// <summary>
    /// Seconds shown on the active clock. CountTimer decrements it once a second and stops at 0.
    /// ShowClockAndSecendsByPos sets it, and -1 or 0 means no countdown.
    /// </summary>
    public int _ReadyTime = -1;
    /// <summary>
    /// Current game phase. Checks compare it by enum order: the back key treats gsBegin up to gsEnd
    /// as in play, and ShowBankerCardList is only called below gsDouble. Starting at gsEnd treats a
    /// fresh table as between games.
    /// </summary>
    public Eldeto.DDZ4P.emGameStateDDZ _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsEnd;
    /// <summary>
    /// Relative seat of the banker, or -1 when there is none. Between OnMsgUserCall and
    /// OnMsgCallEnd it holds the raw message index sent by the server, which OnMsgCallEnd then
    /// converts.
    /// </summary>
    public int _DZ_STATION = -1;
    /// <summary>
    /// Relative seat whose turn it is. CountTimer and ShowClockAndSecendsByPos read it to decide
    /// whether the clock sounds concern the local player.
    /// </summary>
    private int _NOW_PLAYER = -1;
    /// <summary>
    /// Bombs each relative seat may still play, indexed by seat minus 1. Start sets 8, OnMsgCallEnd
    /// and the game data handlers overwrite it from the server, each bomb played subtracts one, and
    /// a finished game sets 0.
    /// </summary>
    private byte[] _CAN_USE_BOMB = new byte[4];
    private uint _ReadyClockKey;


    /*----content receive sever msg--*/
    private static Hashtable curr_table_users;

    public static bool bServerCut_MainServer = false;
    /// <summary>
    /// Set when a heartbeat error arrives and cleared by OnDisconnect(true).
    /// </summary>
    bool m_dialogShowing = false;
    private static bool m_alwaysNotReady = false;
    /// <summary>
    /// Maps relative seat to User. AddUser replaces any existing entry for a seat. It is static and
    /// Start recreates it.
    /// </summary>
    public static Dictionary<int, User> users;
    /// <summary>
    /// Assigned at the end of Start; GetInstance returns null before that.
    /// </summary>
    private static PlayControl instance = null;


    // 是否换桌或退出标志，true for 换桌，false for 退出
    private volatile bool m_changingTable = false;

    /// <summary>
    /// Timer flag shared by the ready countdown and the banker waiting hint, so
    /// HelperTimer.KillByFlag cancels whichever of them is pending.
    /// </summary>
    private const string TIMER_FLAG_ClOCK_COUNTER = "TIMER_FLAG_ClOCK_COUNTER";

    /// <summary>
    /// Set to true once a deal has been received in OnMsgGameBegin.
    /// </summary>
    public bool IsSrartDDZ4 = false;

    #region 功能功能
    /// <summary>
    /// SendChatMessage sets this to 0 when it destroys the chat panel.
    /// </summary>
    public int _Panels_Count = 0;
    /// <summary>
    /// Passes since the last card play. OnMsgUserPass clears the table when it reaches 3 and resets
    /// it, and every play resets it to 0.
    /// </summary>
    private int _CHANGE_ROUND;

    /// <summary>
    /// True when the local user only watches. Update then ignores card input, placeholders stand in
    /// for the hand, and several handlers skip their panels and ready marks.
    /// </summary>
    public bool _IS_WATCHER_ = false;

    /// <summary>
    /// GetStationFromUserId maps the local user to seat 1; the checks in this class use the literal
    /// 1 rather than this constant.
    /// </summary>
    private const int _MY_LOCAL_STATION = 1;

    /// <summary>
    /// True while the banker plays with cards shown. OnMsgSelMode or the game data handlers set it,
    /// and OnMsgGameEnd20 clears it.
    /// </summary>
    private bool _OPEN_PLAY_ = false;

    /// <summary>
    /// Highest call seen in this game, passed to ShowCall as the value to beat; it is reset to 0 at
    /// game end.
    /// </summary>
    private byte _CALL_SCORE_ = 0;

    private byte _BYTE_DOUBLE_ = 0;

    /// <summary>
    /// Multiplier shown in the Double label. It is doubled for open play and at game end when the
    /// banker played only once or the others never played, and reset to 1 for each new game.
    /// </summary>
    private int _Play_RATE = 1;

    /// <summary>
    /// Finished games at this table. Ready clears the previous game's UI only when this is above 0.
    /// </summary>
    private int _PLAY_ROUND_ = 0;



    /// <summary>
    /// Cards to beat. An empty list means the next player leads freely, and GetTipsCard then
    /// reports that a play is possible.
    /// </summary>
    private List<int> LastPlayCard;
    /// <summary>
    /// Local trust state, mirrored from SendTrust, the trust panel click in Update and
    /// OnMsgSetTrust.
    /// </summary>
    private static bool m_trust_flag;

    /// <summary>
    /// Position in the tip list that the next ClickTips shows; it is reset to 0 whenever the turn
    /// comes back to the local player with cards to beat.
    /// </summary>
    private int _Tips_Count = 0;
    /// <summary>
    /// Cards the banker has shown in open play. Each card the banker plays is removed from it
    /// before OpenModePlay redraws the grid.
    /// </summary>
    private List<int> BANKER_OPEN_CARDLIST;

    #region Test API functions
    /// <summary>
    /// Plays made this game by the banker seat and by the other seats. OnMsgGameEnd20 doubles the
    /// rate when the banker played only once or the others never played.
    /// </summary>
    private int _Banker_Play_Count = 0;
    private int _Other_Play_Count = 0;
    /// <summary>
    /// Set after a successful call so that OnMsgUserCall does not open the call panel again in the
    /// same game.
    /// </summary>
    private bool _is_Send_CALL = false;

    /// <summary>
    /// Countdown lengths in seconds for each phase.
    /// </summary>
    private const int _READY_TIME = 30;
    private const int _CALL_TIME = 30;
    private const int _DOUBLE_TIME = 8;
    private const int _PLAYMODE_TIME = 30;
    private const int _PLAY_TIME = 30;

    #endregion
    #endregion
    #endregion
    #region 方法
    private void Awake()
    {

        // Starts the looping background track as soon as the component wakes, before Start runs.
        AudioManager.Instance.PlayDDZ("BG_Music_DDZ4P", SoundType.BG, true);
    
   
    }
    /// <summary>
    /// Prepares the scene: it creates the static tables, component references and per-seat
    /// defaults, sets up each seat's widgets for the room type, and then publishes the singleton. A
    /// message handled before this runs would find these lists null.
    /// </summary>
    private void Start() {
        DDZ4P_SceneManage.Instance.StartGame();

        // The static tables are rebuilt on each Start, so entries from an earlier table do not
        // survive into a new scene.
        curr_table_users = new Hashtable();
        users = new Dictionary<int, User>();
        StationNode = new Dictionary<int, string>();
        BANKER_OPEN_CARDLIST = new List<int>();
    
        // The one-second ticker starts before the fields below are set. Its first tick comes one
        // second later, after Start has finished.
        StartCoroutine(Timer());
        _lCardList = new List<GameObject>();
        _vMyPos = new Vector3(0, 0, 0);
        _script_Type = transform.GetComponent<PlayCardType>();
        _script_Button = transform.GetComponent<TitleButton>();
        _script_Tips = transform.GetComponent<TipsLogic>();
        _script_panel = transform.GetComponent<PanelControl>();
        _script_playImg = transform.GetComponent<PlayerNodeShow>();
        _script_settle = transform.GetComponent<SettleScript>(); 
        messagesend = MessageSendInterface.Singleton;
        Player1 = new List<int>();
        BankerCard = new List<int>();
        LastCardCount = new byte[4];
        isNeedWarning = new bool[4];
        LastPlayCard = new List<int>();

        StationNode.Add(1, "Player_Down");
        StationNode.Add(2, "Player_Right");
        StationNode.Add(3, "Player_Up");
        StationNode.Add(4, "Player_Left");
        // Relative seats are 1-based, so the loop reads StationNode[i + 1] for i from 0 to 3.
        for (int i = 0; i < 4; i++)
        {
            // Defaults that stay until the server sends real values: 8 bombs, 25 cards, and the
            // low-card warning armed.
            _CAN_USE_BOMB[i] = 8;
            LastCardCount[i] = 25;
            isNeedWarning[i] = true;

            #region 玩家界面编辑
            GameObject PlayerNode = GameObject.Find("PlayerNode");
            GameObject objNode = PlayerNode.transform.Find(StationNode[i + 1]).gameObject;
            GameObject objInfo = objNode.transform.Find("Info").gameObject;
            GameObject objImageNor = objInfo.transform.Find("Img_nor").gameObject;
            GameObject objImageMatch = objInfo.transform.Find("Img_match").gameObject;
            GameObject objImageJetton = objInfo.transform.Find("Image_Jetton").gameObject;
            GameObject objImageGold = objInfo.transform.Find("Image_gold").gameObject;
            GameObject objImageMatch1= objInfo.transform.Find("Image_match").gameObject;
            GameObject objImageScore = objInfo.transform.Find("Image_score").gameObject;
            GameObject objNumScore = objInfo.transform.Find("player_score").gameObject;
            // Only the bottom seat (i == 0) carries the rank button, rank text and badge. They are
            // shown in JJ rooms and hidden in all other rooms.
            if (i ==0 && HallLogic.CurrentRoom.isJJRoom)
            {
                objInfo.transform.Find("Btn_ph").gameObject.SetActive(true);
                objInfo.transform.Find("player_ph").gameObject.SetActive(true);
                objInfo.transform.Find("Img_JingJi").gameObject.SetActive(true);

                Button phButton= objInfo.transform.Find("Btn_ph").GetComponent<Button>();
                // The listener reads Mactch_ph when clicked, so it shows whatever ranking arrived
                // last and does nothing before the first one.
                phButton.onClick.AddListener(()=> {
                    if (Mactch_ph != null)
                    {
                        _script_panel.GetRankInfoPanel(Mactch_ph,0, 2);
                    }
                });
            }
            else
            if (i==0)
            {
                objInfo.transform.Find("Btn_ph").gameObject.SetActive(false);
                objInfo.transform.Find("player_ph").gameObject.SetActive(false);
                objInfo.transform.Find("Img_JingJi").gameObject.SetActive(false);
            }
            // Room flags are tested in this order, and the first true one decides which currency
            // and score widgets every seat shows. The final else covers rooms with none of these
            // flags.
            if (HallLogic.CurrentRoom.isJettonRoom)
            {
                objImageMatch1.SetActive(false);
                objImageJetton.SetActive(true);
                objImageGold.SetActive(false);
                objImageScore.SetActive(false);
                objNumScore.SetActive(false);
                objImageMatch.SetActive(true);
                objImageNor.SetActive(false);
            }
            else if (HallLogic.CurrentRoom.isMatchRoom)
            {
                objImageMatch1.SetActive(true);
                objImageJetton.SetActive(false);
                objImageGold.SetActive(false);
                objImageScore.SetActive(false);
                objNumScore.SetActive(false);
                objImageMatch.SetActive(true);
                objImageNor.SetActive(false);
            } else if (HallLogic.CurrentRoom.isJJRoom)
            {
                objImageMatch1.SetActive(true);
                objImageJetton.SetActive(false);
                objImageGold.SetActive(false);
                objImageScore.SetActive(false);
                objNumScore.SetActive(false);
                objImageMatch.SetActive(false);
                objImageNor.SetActive(true);
            }
            else if (HallLogic.CurrentRoom.isMoneyRoom || HallLogic.CurrentRoom.isGoldRoom)
            {
                objImageMatch1.SetActive(false);
                objImageJetton.SetActive(false);
                objImageGold.SetActive(true);
                objImageScore.SetActive(false);
                objNumScore.SetActive(false);
                objImageMatch.SetActive(true);
                objImageNor.SetActive(false);

            }
            else if (HallLogic.CurrentRoom.isScoreRoom)
            {
                objImageMatch1.SetActive(false);
                objImageJetton.SetActive(false);
                objImageGold.SetActive(true);
                objImageMatch.SetActive(true);
                objImageNor.SetActive(true);
                objImageScore.SetActive(true);
                objNumScore.SetActive(true);
            }
            else
            {
                objImageMatch1.SetActive(false);
                objImageJetton.SetActive(false);
                objImageGold.SetActive(true);
                objImageMatch.SetActive(false);
                objImageNor.SetActive(true);
                objImageScore.SetActive(true);
                objNumScore.SetActive(true);
            }
            #endregion
        }

        #region 功能录屏
        // Hides the chat button when PermanentModel.HideChat is set.
        if (PermanentModel.HideChat)
        {
       

            GameObject.Find("Title/Button_msg").SetActive(false);
        
           
        }
        #endregion

        // GameID 44 swaps the background sprite. On the review channels a version caption is also
        // shown, with different text in the two branches.
        if (HallLogic.CurrentRoom.GameID == 44)
        {
            GameObject node = GameObject.Find("UGUIPanels");
            GameObject image_Bg = node.transform.Find("Image_bg").gameObject;
            Image bgImage = image_Bg.transform.GetComponent<Image>();
            bgImage.GetComponent<Image>().sprite = OtherImage.Get("1024bg_draleren");
            if (PermanentModel.IsReviewRecordChannel || PermanentModel.IsReviewVersionChannel)
            {
                image_Bg.transform.Find("versionText").gameObject.SetActive(true);
                image_Bg.transform.Find("versionText").transform.GetComponent<Text>().text = "示例盐城斗地主手机游戏软件V1.0";
            }
        }
        else if (PermanentModel.IsReviewRecordChannel || PermanentModel.IsReviewVersionChannel)
        {

            GameObject node = GameObject.Find("UGUIPanels");
            GameObject image_Bg = node.transform.Find("Image_bg").gameObject;
            image_Bg.transform.Find("versionText").gameObject.SetActive(true);
            image_Bg.transform.Find("versionText").transform.GetComponent<Text>().text = "示例四人斗地主手机游戏软件V1.0";
        }
        // instance is assigned last, so GetInstance returns null until the scene setup above is
        // complete.
        _script_panel.IsThisDeviceIphoneX();
        instance = this;
    }
    /// <summary>
    /// Calls CountTimer once a second for as long as the coroutine runs; CountTimer does not read
    /// the string argument.
    /// </summary>
    IEnumerator Timer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            CountTimer("whatever");
        }
        
    }//每秒检测一次。

    /// <summary>
    /// Stores ranking data and writes "rank/total" on the bottom seat; myR 2 and totalU 60 give
    /// "2/60". A missing or null myR leaves the text unchanged, but the dictionary is still kept
    /// for the rank button.
    /// </summary>
    public void SetMatchRankInfo(Dictionary<string, object> temp)
    {
        Mactch_ph = temp;
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objNode = PlayerNode.transform.Find(StationNode[1]).gameObject;
        GameObject objInfo = objNode.transform.Find("Info").gameObject;
        if (!Mactch_ph.TryGetValue("myR",out object myR)||myR==null)
        {
            return;
        }
        Mactch_ph.TryGetValue("totalU", out object totalU);
        objInfo.transform.Find("player_ph").GetComponent<Text>().text = string.Format("{0}/{1}", myR.ToString(), totalU.ToString());

    }

    /// <summary>
    /// Greys every hand card whose 0-based index lies between the two indices, inclusive, and
    /// restores the rest. The order of the indices does not matter, so indices 5 and 2 grey cards 2
    /// to 5. Nothing happens when no press has set Start_Index.
    /// </summary>
    private void GetGameObjectChose(int index1, int index2)
    {
        if (Start_Index == -1)
        {
            return;
        }
        int temp1 = index1 > index2 ? index1 : index2;
        int temp2 = index1 < index2 ? index1 : index2;

        for (int index = 0; index < _lCardList.Count; index++)
        {
            if (index <= temp1 && index >= temp2)
            {
                CardCreateNew CardNew = _lCardList[index].transform.GetComponent<CardCreateNew>();
                CardNew.ChangeColorGary();
            }
            else
            {
                CardCreateNew CardNew = _lCardList[index].transform.GetComponent<CardCreateNew>();
                CardNew.ChangeColorNormal();
            }
        }
    }

    // Update is called once per frame
    void Update() {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            timer = 1;
        }
        // The Android back key asks for confirmation only from a seated player during a game
        // (gsBegin up to, but not including, gsEnd). Watchers and players between games leave the
        // table at once.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if (_GAME_STATE_ >= Eldeto.DDZ4P.emGameStateDDZ.gsBegin && _GAME_STATE_ < Eldeto.DDZ4P.emGameStateDDZ.gsEnd)
            {
                if (!_IS_WATCHER_)
                {
                    CreateTipsPanel();
                }
                else
                {
                    DDZ4P_SceneManage.Instance.ExitGameTable();
                }
            }
            else
            {
                DDZ4P_SceneManage.Instance.ExitGameTable();
            }
        }
         // Watchers get the back key handling above but no card selection or panel clicks.
         if (_IS_WATCHER_)
        {
            return;
        }
        // A left click first serves open overlays. It cancels trust when the trust panel is up,
        // sends a pass when GetYaoBuQiButton reports true, or is swallowed by the chat panel. In
        // each of these cases card selection is skipped for this frame.
        if (Input.GetMouseButtonDown(0))
        {
            if (_script_panel.GetTrustPanel())
            {
                
                messagesend.sendSetTrust(false, HallLogic.curr_station);
                _script_panel.CloseTrustPanel();
                m_trust_flag = false;
                return;
            }
            if (_script_panel.GetYaoBuQiButton())
            {
                sendPass();
                return;
            }
            if (_script_panel.GetChatPanel())
            {
                return;
            }
        }
        // With no hand there is nothing to select.
        if (_lCardList.Count <= 0)
        {
            return;
        }
        
        // Press: converts the pointer to x relative to the screen centre and y from the bottom,
        // then finds which card it hits. Touch presses count only outside gsEnd.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began && _GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsEnd))
        {
            

            Vector3 pos = Input.mousePosition - (new Vector3(Screen.width / 2, 0, 0) + Vector3.zero);
            float h, v;
            h = Screen.width / 1366f;
            v = Screen.height / 768f;
            float widthFactor = Screen.width / 1366f;
            // The hand spans n - 1 gaps plus one card width of 134, scaled by width / 1366. With
            // 25 cards, CardDis 37 and a screen 1366 wide, 24 * 37 + 134 = 1022, so x runs from
            // -511 to 511.
            float TotalLength = (Player1.Count - 1) * CardDis + 134f;
            Start_CardList = -(TotalLength * widthFactor / 2);
            End_CardList = (TotalLength * widthFactor / 2);
            _script_panel._PlayPanelState = true;
            // A press in the box around x 225 and y mid-height minus 83, scaled, while the action
            // panel is open is left alone, so the hand does not react under the action buttons
            // there.
            if (pos.x - 225f * h < 102f * h && pos.x - 225f * h > -102f * h
                && pos.y - (Screen.height / 2) + 83f* v < 42f * v && pos.y - (Screen.height / 2) + 83f * v > -42f * v
                && _script_panel.GetActionPanel())
            {

            }
            else if (pos.y >= 67f * widthFactor && pos.y <= (67f * widthFactor + 174f * widthFactor)
                && pos.x >= Start_CardList && pos.x <= End_CardList)
            {
                // Inside the hand band (y from 67 to 241, scaled) the hit card is ceil((x - left)
                // / scaled gap). With the numbers above, x = -500 gives ceil(11 / 37) = 1, the
                // first card. The last card is wider than a gap, so its far right part is clamped
                // to n.
                Start_Index = (int)(Math.Ceiling((pos.x - Start_CardList) / (CardDis  * widthFactor)));
                if (Start_Index > Player1.Count)
                {
                    Start_Index = Player1.Count;
                }
                if (Start_Index < 0 || Start_Index > Player1.Count)
                {
                    return;
                }
                // Start_Index is 1-based, so the clicked card is at Start_Index - 1, and ClickCard
                // handles the tap on it.
                if (Start_Index - 1 >= 0 && Start_Index - 1 < _lCardList.Count)
                {
                    CardControl temp = _lCardList[Start_Index - 1].transform.GetComponent<CardControl>();
                    temp.ClickCard();
                }
            }
            else if (pos.y > 355f * widthFactor || pos.x < Start_CardList || pos.x > 330f * widthFactor)
            {
                // A press above the hand, left of it, or right of 330 scaled units resets every
                // card and greys the title buttons.
                ResetHandCard(); 
                _script_Button.SetAllTitleGruy();
            }
        }
        // A right click cancels any drag and resets the selection.
        if (Input.GetMouseButtonDown(1))
        {
            Start_Index = -1;
            End_Index = -1;
            ResetHandCard(); 
            _script_Button.SetAllTitleGruy();
        }
        // Drag: while the button is held, the range from the press card to the current card is
        // greyed. The bounds use half the card count. With 25 cards and a gap of 37, (12 - 0) * 37
        // + 67 = 511, the same edge as the press branch; even counts subtract half a gap.
        if (Input.GetMouseButton(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && _GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsEnd))
        {
            
                Vector3 pos = Input.mousePosition - (new Vector3(Screen.width / 2, 0, 0) + Vector3.zero);
                float h, v;
                h = Screen.width / 1366f;
                v = Screen.width / 1366f;
                float isplit = 0;
                if ((Player1.Count % 2) == 0)
                {
                    isplit = 0.5f;
                }
                else
                {
                    isplit = 0;
                }
                Start_CardList = -(((Player1.Count / 2) - isplit) * CardDis + 67f) * h;
                End_CardList = (((Player1.Count / 2) - isplit) * CardDis + 67f) * h;

                // Outside the hand band or beyond either end, the drag keeps its last range.
                if (pos.y < 67f * v || pos.y >= (67f * v + 174f * v))
                {
                    return;
                }
                if (pos.x < Start_CardList || pos.x > End_CardList)
                {
                    return;
                }
                // Same 1-based hit index as the press. Returning when it equals End_Index avoids
                // repainting every frame while the pointer stays on one card.
                int temp = (int)(Math.Ceiling((pos.x - Start_CardList) / (CardDis * h)));
                if (temp == End_Index)
                {
                    return;
                }
                End_Index = temp;
                if (End_Index > Player1.Count)
                {
                    End_Index = Player1.Count;
                }
                if (End_Index < 0 || End_Index > Player1.Count)
                {
                    return;
                }
                // Both indices are shifted to 0-based for GetGameObjectChose. A drag that started
                // outside the hand leaves Start_Index at -1 and greys nothing.
                GetGameObjectChose(Start_Index - 1, End_Index - 1);
            

        }
        // Release ends the drag, and ClearCardFlag turns the greyed range into raised cards.
        if (Input.GetMouseButtonUp(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            Start_Index = -1;
            End_Index = -1;
            X_distance = 0;
            ClearCardFlag();


        }
    }
    //清除牌组选中状态信息
    private void ClearCardFlag()
    {
        if (_lCardList.Count > 0)
        {
            List<GameObject> temp = new List<GameObject>();
            List<int> keytemp = new List<int>();
            foreach (GameObject iCard in _lCardList)
            {

                CardControl cardcontrol = iCard.GetComponent<CardControl>();
                // GetComponentInParent checks the card object itself first, so this finds the
                // CardCreateNew on the card.
                CardCreateNew cardnew = iCard.GetComponentInParent<CardCreateNew>();
                if (cardnew.isGray)
                {
                    cardnew.ChangeColorNormal();
                    temp.Add(iCard);
                    keytemp.Add(cardcontrol.KeyValue);
                }
                
                cardcontrol.IsSelected = false; 
                cardcontrol.ResetDir = 0;
            }
           
            // Relies on the enum order of CARDType: every type from ctThree to ctBombJ counts as a
            // complete selection.
            CARDType temptype = _script_Type.IsCanPlay(keytemp);
            if (temptype >= CARDType.ctThree && temptype <= CARDType.ctBombJ)
            {
                foreach (GameObject iCard in temp)
                {
                    CardControl cardcontrol = iCard.GetComponent<CardControl>();
                    cardcontrol.ChangeStand();
                   
                }
            }
            else
            {
                keytemp = GetBiggstList(keytemp);
                if (keytemp.Count == 0)
                {
                    foreach (GameObject iCard in temp)
                    {
                        CardControl cardcontrol = iCard.GetComponent<CardControl>();
                        cardcontrol.ChangeStand();
                    }
                }
                else
                {
                    // For each value of the run, the first greyed card with the same point (value
                    // mod 100) that is either standing or not yet selected gets ChangeStand, and
                    // then the search moves to the next value. Suits are ignored.
                    foreach (int iCard in keytemp)
                    {
                        foreach (GameObject icarddis in temp)
                        {
                            CardControl cardcontrol = icarddis.GetComponent<CardControl>();
                            if (!cardcontrol.IsStand && !cardcontrol.IsSelected
                                    && cardcontrol.KeyValue % 100 == iCard % 100)
                            {
                                cardcontrol.ChangeStand();
                                break;
                            }
                            else if (cardcontrol.IsStand && cardcontrol.KeyValue % 100 == iCard % 100)
                            {
                                cardcontrol.ChangeStand();
                                break;
                            }


                        }

                    }
                }
            }
        }
    }
    //重置牌组状态信息
    private void ResetHandCard()
    {
        if (_lCardList.Count > 0)
        {
            foreach (GameObject iCard in _lCardList)
            {
                CardControl cardcontrol = iCard.GetComponent<CardControl>();
                cardcontrol.ResetState();
            }
        }
    }
    //检验出牌是否合法
    public bool OnCheckAvi(List<int> lis_)
    {
        PlayCardType script_Type = GetComponent<PlayCardType>();
       CARDType playtype= script_Type.IsCanPlay(lis_);
        
        
        //处理王炸和炸弹均无法通过
        GameObject Panels = GameObject.Find("Panels");
        if (playtype != CARDType.ctError)
        {
            // Bomb range by enum order: ctBomb4 through ctBombJ.
            if (playtype >= CARDType.ctBomb4 && playtype <= CARDType.ctBombJ)
            {
                // _CAN_USE_BOMB[0] belongs to relative seat 1, the local player.
                if (_CAN_USE_BOMB[0] > 0)
                {
                    MessageSendInterface msgSend = MessageSendInterface.Singleton;
                    msgSend.SendPlayCards(lis_, playtype);
                
                }
                else
                {
                    GameObject falsemsgNode = GameObject.Find("UGUIPanels");
                    GameObject ImgNode = falsemsgNode.transform.Find("ActionPanel/Img_MsgTip/Img_MsgTip").gameObject;
                    ImgNode.transform.parent.gameObject.SetActive(true);
                    Image ImageMsg = ImgNode.transform.GetComponent<Image>();
                    ImageMsg.GetComponent<Image>().raycastTarget = false;
                    ImageMsg.GetComponent<Image>().sprite = OtherImage.Get("msg4_nofind");
                    ImageMsg.GetComponent<Image>().SetNativeSize();
                    // The tip image hides itself after 0.4 seconds.
                    HelperTimer.Wait(.4f, () =>
                    {
                        ImgNode.transform.parent.gameObject.SetActive(false);//使不能出牌对话框消失
                    });

                }
            }
            else
            {
                // With cards on the table, a type below ctBomb4 must repeat their type; with an
                // empty table any valid type is sent.
                if (LastPlayCard.Count > 0)
                {
                    CARDType playtype2 = script_Type.IsCanPlay(LastPlayCard);
                    if (playtype2 != playtype && (int)playtype < (int)CARDType.ctBomb4)
                    {
                        return false;
                    }
                    else
                    {
                        MessageSendInterface msgSend = MessageSendInterface.Singleton;
                        msgSend.SendPlayCards(lis_,playtype);
                    }
                }
                else
                {
                    MessageSendInterface msgSend = MessageSendInterface.Singleton;
                    msgSend.SendPlayCards(lis_, playtype);
                }
            }
            return true;
        }
        return false;
    }
    //测试按键用于调试
    public void OnClick(int play)
    {
        List<int> SampleCards = new List<int>();
        SampleCards.Add(101);
        SampleCards.Add(113);
        SampleCards.Add(113);
        SampleCards.Add(113);
        SampleCards.Add(102);
        SampleCards.Add(202);
        SampleCards.Add(302);
        SampleCards.Add(302);
        SampleCards.Add(312);
        SampleCards.Add(309);
        SampleCards.Add(308);
        SampleCards.Add(307);
        SampleCards.Add(309);
        SampleCards.Add(406);
        SampleCards.Add(305);
        SampleCards.Add(205);
        SampleCards.Add(104);
        SampleCards.Add(514);
        SampleCards.Add(515);
        Player1 = SampleCards;
        CreateMySelfHandCard();
        // These values are appended, so repeated calls keep growing LastPlayCard.
        LastPlayCard.Add(101);
        LastPlayCard.Add(101);
       List<int> playcard = new List<int>();
        if (play == 1)
        {
            playcard.Add(104);
        }
        else if (play == 2)
        {
            playcard.Add(104);
            playcard.Add(104);
        }
        else if (play == 3)
        {
            playcard.Add(104);
            playcard.Add(104);
            playcard.Add(104);
        }
        else if (play == 4)
        {
            playcard.Add(104);
            playcard.Add(104);
            playcard.Add(104);
            playcard.Add(103);
            playcard.Add(103);
        }
        else if (play == 5)
        {
            playcard.Add(104);
            playcard.Add(104);
            playcard.Add(104);
            playcard.Add(103);
            playcard.Add(103);
            playcard.Add(103);
            playcard.Add(105);
            playcard.Add(105);
            playcard.Add(105);
            playcard.Add(106);
            playcard.Add(106);
            playcard.Add(107);
            playcard.Add(107);
            playcard.Add(108);
            playcard.Add(108);
            CreateCardTypeAni(CARDType.ctPlaneTwo);
        }
        else if (play == 6)
        {
            playcard.Add(101);
            playcard.Add(102);
            playcard.Add(103);
            playcard.Add(104);
            playcard.Add(105);
            CreateCardTypeAni(CARDType.ctSerial);
        }
        else if (play == 7) {
            // Sample 7 replaces LastPlayCard and leaves playcard empty, so the ShowPlayCard calls
            // below return without drawing. Values of play outside 1 to 12 also leave it empty.
            LastPlayCard.Clear();
            LastPlayCard.Add(101);
            LastPlayCard.Add(101);
            LastPlayCard.Add(102);
            LastPlayCard.Add(102);
            LastPlayCard.Add(103);
            LastPlayCard.Add(103);
            LastPlayCard.Add(104);
            LastPlayCard.Add(104);
            LastPlayCard.Add(105);
            LastPlayCard.Add(105);
            CreateCardTypeAni(CARDType.ctDoubleSerial);
        }
        else if (play == 8)
        {
            playcard.Add(113);
            playcard.Add(113);
            playcard.Add(113);
            playcard.Add(101);
            playcard.Add(101);
            playcard.Add(101);
        }
        else if (play == 9)
        {
            playcard.Add(101);
            playcard.Add(101);
            playcard.Add(101);
            playcard.Add(101);
            CreateCardTypeAni(CARDType.ctBombJ);
        }

        else if (play == 10)
        {
            playcard.Add(101);
            playcard.Add(101);
            playcard.Add(101);
            playcard.Add(101);
            playcard.Add(101);
        }
        else if (play == 11)
        {
            playcard.Add(103);
            playcard.Add(103);
            playcard.Add(103);
            playcard.Add(103);
        }
        else if (play == 12)
        {
            playcard.Add(114);
            playcard.Add(114);
            playcard.Add(115);
            playcard.Add(115);
        }


        // ShowPlayCard clears each seat's earlier cards before drawing, so the same list appears
        // at every seat.
        ShowPlayCard(1, playcard, CARDType.ctUnkown);
        ShowPlayCard(2, playcard, CARDType.ctUnkown);
        ShowPlayCard(3, playcard, CARDType.ctUnkown);
        ShowPlayCard(4, playcard, CARDType.ctUnkown);
        
    }

    /// <summary>
    /// Debug helper: decodes a fixed ranking JSON with BestHTTP's Json.Decode and feeds it to the
    /// rank text and the upgrade panel.
    /// </summary>
    public void ClickTestButton() {
        string str3 = "{ \"key\":\"FMGER\",\"fee\":30000,\"totalU\":60,\"nowU\":51,\"nextU\":42,\"myR\":2,\"myS\":30000,\"isWin\":0,\"totalRnd\":8,\"nowRnd\":3,\"waitTbN\":2}";
        Dictionary<string, object> dics3 = BestHTTP.JSON.Json.Decode(str3) as Dictionary<string, object>;
        SetMatchRankInfo(dics3);
        _script_panel.GetMatchUpGrade(dics3, 20f);
        _script_panel.IsThisDeviceIphoneX();
    }
    //创建我的牌组
    public void CreateMySelfHandCard()
    {
        List<int> temp = SortByKey(Player1);
        GameObject node = GameObject.Find("HandCard");
        // h is the smaller of the width and height scales against 1366 by 768, so the fit test
        // uses the tighter axis.
        float h = Screen.width / 1366f > Screen.height / 768f ? Screen.height / 768f : Screen.width / 1366f;
        // The width test assumes 32 gaps, the size of 25 dealt cards plus 8 extra ones, whatever
        // the current count. At scale 1 on 1366 pixels, a gap of 40 gives 1422, 39 gives 1390 and
        // 38 gives 1358, which fits, so CardDis ends at 38.
        float TotalLength = (32f * CardDis + 142f) * h;
        float width = Screen.width;
        //扑克总长度超出画幅宽度时，缩小牌间距
         if (TotalLength >= width)
        {
            // The loop bound falls as CardDis drops while i rises, so at most about half the
            // starting gap can be removed.
            for (int i = 0; i < CardDis; i++)
            {
                CardDis--;
                TotalLength = (32f * CardDis + 142f) * h;
                if (TotalLength < width)
                {
                    break;
                }
            }
        }
        // SortByKey returned a new list, so clearing the old Player1 does not touch the sorted
        // copy.
        Player1.Clear();
        Player1 = temp;
        for (int index = 0; index < Player1.Count; index++)
        {
            Vector3 pos = new Vector3(distance - 683 , 0, 0.01f);
            GameObject newgrid = Resources.Load("Prefebs/CardNewBig") as GameObject;
            GameObject NewObject = Instantiate(newgrid, pos, Quaternion.identity);
            NewObject.transform.SetParent(node.transform);
            NewObject.transform.rotation = transform.rotation;
            NewObject.transform.localScale = new Vector3(1, 1, 1);
            // Every card starts at the centre with a slightly more negative z per index;
            // HandCardAni then moves each one to its spread x.
            NewObject.transform.localPosition = new Vector3(0, 0, -0.01f * index) - _vMyPos;
            NewObject.name = string.Format("Card_{0}", index);
            CardControl control = NewObject.GetComponent<CardControl>();
            control.KeyValue = Player1[index];
            control.Index = _lCardList.Count;
            _lCardList.Add(NewObject);
            distance = distance + CardDis;
            CardCreateNew CardNew = NewObject.GetComponent<CardCreateNew>();
            CardNew.CreateCardByPoint(Player1[index]);
        }
        HandCardAni(_lCardList);
    }
    //创建公开明牌
    private void OpenModePlay(List<int> cardlist)
    {
        GameObject tempNode = GameObject.Find("UGUIPanels");
        GameObject OpenNode = tempNode.transform.Find("OpenPlayNode").gameObject;
        if (cardlist == null)
        {
            if (OpenNode == null)
            {
                return;
            }
            OpenNode.SetActive(false);
            return;
        }
        Vector3 tempMove = new Vector3(0, 110f, 0);
        for (int i = 0; i < OpenNode.transform.childCount; i++)
        {
            if (OpenNode.transform.GetChild(i).gameObject.name != "word")
            {
                Destroy(OpenNode.transform.GetChild(i).gameObject);
            }
        }
        cardlist = SortByKey(cardlist);
        OpenNode.SetActive(true);
        // Rows of 11 cards, 26 units apart and 54 units per row, centred on column 5 and moved
        // down 110. Card 13 sits in column 2 of row 1: x = (2 - 5) * 26 = -78 and y = 162 - 54 -
        // 110 = -2.
        int offset = 5;
        for (int index = 0; index < cardlist.Count; index++)
        {
            GameObject _CardNew = Resources.Load("Prefebs/CardNewBig") as GameObject;
            GameObject NewCardObject = Instantiate(_CardNew, Vector3.zero, Quaternion.identity);
            NewCardObject.transform.SetParent(OpenNode.transform);
            NewCardObject.transform.localScale = new Vector3(1, 1, 1);
            
            NewCardObject.transform.localPosition = new Vector3((index % 11 - offset) * 26, 162 - (index / 11) * 54, -0.01f * index) - tempMove;
            NewCardObject.name = string.Format("Card_{0}", index);
            CardCreateNew CardNew = NewCardObject.GetComponent<CardCreateNew>();
            CardNew.CreateCardBankerShow(cardlist[index]);
        }
    }
    //创建其他玩家的牌组
    public void createOtherCard()
    {
        ChangePosCardSum(2, 0, true);
        ChangePosCardSum(3, 0, true);
        ChangePosCardSum(4, 0, true);
    }
    //改变手牌数量
    private void ChangePosCardSum(int pos, int sums,bool fade=true)
    {
        LastCardCount[pos - 1] += (byte)sums;
        if (pos == 1)
        {
            return;
        }
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject CardBg = objPlayer.transform.Find("Card_bg").gameObject;
        // fade false hides the card back, which OnMsgGameEnd20 uses for seats 2 to 4.
        CardBg.SetActive(fade);
        GameObject numObject = CardBg.transform.Find("LastCardSums").gameObject;
        Text LastCardSums = numObject.transform.GetComponent<Text>();
        numObject.transform.SetAsLastSibling();
        int num = LastCardCount[pos - 1];
        LastCardSums.text = num.ToString();
        Outline num2Outline = numObject.transform.GetComponent<Outline>();
        if (num <= 10&&isNeedWarning[pos-1])
        {
            isNeedWarning[pos - 1] = false;
            SoundPlayManage.PlayWarningSound();
            GameObject warnningObj = Instantiate(Resources.Load(string.Format("VFX/Warning/prefebs/fx_deng")) as GameObject);
            warnningObj.transform.SetParent(CardBg.transform);
            warnningObj.transform.localPosition = Vector3.zero;
            warnningObj.transform.localScale = Vector3.one;
            warnningObj.name = "warning";
        }

    }
    /// <summary>
    /// Removes the warning effect from seats 2 to 4. Card_bg already holds the count text, so two
    /// or more children means an extra object was added.
    /// </summary>
    private void ClearCardWarning()
    {
        for(int pos=2;pos<=4;pos++)
        {
            GameObject PlayerNode = GameObject.Find("PlayerNode");
            GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
            GameObject CardBg = objPlayer.transform.Find("Card_bg").gameObject;
  
            if(CardBg.transform.childCount>=2)
            {
                GameObject warning = CardBg.transform.Find("warning").gameObject;
                if (warning != null)
                {
                    Destroy(warning);
                }
            }
        }
      
    }
    //发牌
    public void sendCard()
    {
        List<int> temp = new List<int>();
        for (int index = _lCardList.Count - 1; index >= 0; index--)
        {
            CardControl control = _lCardList[index].GetComponent<CardControl>();
            if (control.IsStand)
            {
                temp.Add(control.KeyValue);
            }
        }
       if ( !OnCheckAvi(temp))
        {
            GameObject falsemsgNode = GameObject.Find("UGUIPanels");
            GameObject ImgNode = falsemsgNode.transform.Find("ActionPanel/Img_MsgTip/Img_MsgTip").gameObject;
            ImgNode.transform.parent.gameObject.SetActive(true);
            Image ImageMsg = ImgNode.transform.GetComponent<Image>();
            ImageMsg.GetComponent<Image>().raycastTarget = false;
            ImageMsg.GetComponent<Image>().sprite = OtherImage.Get("msg2_nofind");
            ImageMsg.GetComponent<Image>().SetNativeSize();
            HelperTimer.Wait(.4f, () =>
            {
                ImgNode.transform.parent.gameObject.SetActive(false);//使不能出牌对话框消失
            });
        }
    }
    //发送不要
    public void sendPass()
    {
        messagesend.SendPlayPass();
        ResetHandCard();
        _script_panel.CloseAllPanel();
    }
    public void sendYaoBuQi()
    {
        messagesend.SendPlayPass();
        ResetHandCard();
        _script_panel.CloseAllPanel();
    }
    //发送叫分
    public void sendCallScore(int score)
    {
        if (messagesend.sendCall(score))
        {
            _is_Send_CALL = true;
            _script_panel.CloseAllPanel();
        }
    }
    //发送加倍
    public void sendAddDouble(int bdouble)
    {
        if (messagesend.sendCallDouble(bdouble))
        {
            if (bdouble == 1)
            {
                SoundPlayManage.PlayDoubleEffect(true, GetUserSexByStation(1));
            }
            else
            {
                SoundPlayManage.PlayDoubleEffect(false, GetUserSexByStation(1));
            }
            _script_panel.CloseAllPanel();
        }
    }
    //发送模式选择
    public void sendSelectMode(int mode) {
        // Sends the play mode choice. With GameID 44 and the local player as banker, the play
        // panel is shown even when the send fails.
        if (messagesend.sendPlayMode((byte)mode))
        {
            _script_panel.CloseAllPanel();
        }
        if (HallLogic.CurrentRoom.GameID == 44 && _DZ_STATION == 1)
        {
            _script_panel.ShowPlayCard(true);
        }
    }
    //删除手上的牌
    public void DelHandCard(List<int> play)
    {
        foreach (int temp in play)
        {
            for (int indexcard = _lCardList.Count - 1; indexcard >= 0; indexcard--)
            {

                CardControl control = _lCardList[indexcard].GetComponent<CardControl>();
                if (control.KeyValue == temp||control.KeyValue==99)
                {
                    Destroy(_lCardList[indexcard]);
                    _lCardList.Remove(_lCardList[indexcard]);
                    // List.Remove drops the first equal value from Player1, which keeps its
                    // contents in step with the objects.
                    Player1.Remove(control.KeyValue);
                    CardDis += 1.1f;
                    break;
                }
            }
        }
       
        if(CardDis>=50)
        {
            CardDis = 50;
        }
        SortHandCard();
        if (!_IS_WATCHER_)
        {
            _script_Button.SetButtonActive();
        }
    }
    //添加新的牌到手牌
    public void AddNewCardToHand(List<int> bankerList)
    {
        foreach (int temp in bankerList)
        {
            Player1.Add(temp);
        }
        for (int indexcard = _lCardList.Count - 1; indexcard >= 0; indexcard--)
        {
            Destroy(_lCardList[indexcard]);
            _lCardList.Remove(_lCardList[indexcard]);
        }
        _lCardList.Clear();
        List<int> temponePayer1 = SortByKey(Player1);
        GameObject node = GameObject.Find("HandCard");
        Player1.Clear();
        Player1 = temponePayer1;
        int wmdhs = Player1.Count / 2;
        float isplit = 0;
        if ((Player1.Count % 2) == 0)
        {
            isplit = 0.5f;
        }
        for (int index = 0; index < Player1.Count; index++)
        {
            Vector3 pos = new Vector3(distance - 683, 0, 0.01f);
            GameObject newgrid = Resources.Load("Prefebs/CardNewBig") as GameObject;
            GameObject NewObject = Instantiate(newgrid, pos, Quaternion.identity);
            NewObject.transform.SetParent(node.transform);
            NewObject.transform.rotation = transform.rotation;
            NewObject.transform.localScale = new Vector3(1, 1, 1);
            // Final x without animation is (index - n/2 + split) * CardDis. With 33 cards and a
            // gap of 37, card 0 sits at -592 and card 32 at 592.
            NewObject.transform.localPosition = new Vector3((index - wmdhs + isplit) * CardDis, 0, -0.01f * index) - _vMyPos;
            NewObject.name = string.Format("Card_{0}", index);
            CardControl control = NewObject.GetComponent<CardControl>();
            control.KeyValue = Player1[index];
            control.setNowPosition();
            control.Index = _lCardList.Count;
            _lCardList.Add(NewObject);
            distance = distance + CardDis;
            CardCreateNew CardNew = NewObject.GetComponent<CardCreateNew>();
            CardNew.CreateCardByPoint(Player1[index]);
        }

        GetListCardStandV2(bankerList);
      


    }
    //排序牌组
    public void SortHandCard()
    {
        
        if (_lCardList.Count <= 0)
        {
            return;
        }
        int wmdhs = _lCardList.Count / 2;
        float isplit = 0;
        if ((_lCardList.Count % 2) == 0)
        {
            isplit = 0.5f;
        }
        else
        {
            isplit = 0;
        }
        // The middle card's z is recomputed from its Index before the loop; every other card keeps
        // its z.
        CardControl control = _lCardList[wmdhs].GetComponent<CardControl>();
        _lCardList[wmdhs].transform.localPosition = new Vector3(0, 0, -0.01f * control.Index) - _vMyPos;
        for (int index = 0; index < _lCardList.Count; index++)
        {
            CardControl control1 = _lCardList[index].GetComponent<CardControl>(); 
            _lCardList[index].transform.localPosition = new Vector3( _vMyPos.x + ( index - wmdhs + isplit) * CardDis, -_vMyPos.y, _lCardList[index].transform.localPosition.z);
            control1.setNowPosition();
            control1.ResetState();
        }
    }
    //手牌动画
    public void HandCardAni(List<GameObject> temp, bool isNeedTime = true)
    {
        if (temp.Count <= 0)
        {
            return;
        }
        int wmdhs = temp.Count / 2 ;
        float w = 0.5f;
        if ((temp.Count % 2) == 0)
        {
            w = 0.5f;
        }
        else
        {
            w = 0f;
        }
        // With isNeedTime false the move takes zero time.
        float time = 0;
        if (isNeedTime)
        {
            time = AniTime;
        }
        else
        {
            time = 0;
        }
        foreach (GameObject gameob in temp)
        {
            CardControl control1 = gameob.GetComponent<CardControl>();
            iTween.MoveTo(
           gameob,
               iTween.Hash(
              "x", (control1.Index - wmdhs + w) * CardDis,
                "y", gameob.transform.localPosition.y,
                   "z", gameob.transform.localPosition.z,
           "time", time,
           "islocal", true,
           "oncomplete", "onMoveComplete",
           "oncompletetarget", this.gameObject
               )
           );
        }
        if (!_IS_WATCHER_)
        {
            _script_Button.SetButtonActive();
        }
    }
    //移动动画结束
    void onMoveComplete()
    {
        foreach (GameObject iCard in _lCardList)
        {
            CardControl cardcontrol = iCard.GetComponent<CardControl>();
            cardcontrol.setNowPosition();

        }
    }
    //玩家动画初始化
    public void PlayerAnimotionInit(int pos, bool isBanker = false)
    {
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        if (pos < 0 || pos > 4)
        {
            return;
        }
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        objPlayer.SetActive(true);
        CreatePlayerAni(objPlayer, isBanker);
    }
    //移除玩家
    public void RemovePlayerAtPos(int pos)
    {
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        ChangeBangNums(pos, -1);
        ChangeBombNums(pos, -2);
        objPlayer.SetActive(false);
        for (int i = 0; i < objPlayer.transform.childCount; i++)
        {
            if(objPlayer.transform.GetChild(i).gameObject.name== "Actor")
            {
                Destroy(objPlayer.transform.GetChild(i).gameObject);
            }
        }
    }
    //创建牌的类型
    private void CreateCardTypeAni(CARDType cy)
    {
        string resName = string.Empty;
        if (cy == CARDType.ctSerial)
        {
            resName = "VFX/shunzi/prefebs/ani_";
        }
        else if (cy == CARDType.ctDoubleSerial)
        {
            resName = "VFX/shuangshun/prefebs/ani";
        }
        else if (cy == CARDType.ctPlaneTwo || cy == CARDType.ctPlane)
        {
            resName = "VFX/feiji/prefebs/ani";
        }
        else if (cy == CARDType.ctBombJ)
        {
            resName = "VFX/wangzha/prefebs/ani";
        }
        else if (cy >= CARDType.ctBomb4 && cy < CARDType.ctBombJ)
        {
            // Every type from ctBomb4 up to, but not including, ctBombJ shares the bomb effect.
            resName = "VFX/zhadan/prefebs/ani";
        }
        else
        {
            return;
        }

        Transform panelsNode = GameObject.Find("Panels").transform;
        GameObject resObj = Resources.Load(resName) as GameObject;
        GameObject instanc = Instantiate(resObj, Vector3.zero, Quaternion.identity);
        instanc.transform.SetParent(panelsNode);
        instanc.transform.localPosition = new Vector3(0,50,0);
        instanc.transform.localScale = Vector3.one;
        instanc.name = string.Format("TypeAni");
        instanc.transform.SetAsLastSibling();
        // A timer flagged "DeleteAni" removes the effect after 3 seconds.
        HelperTimer.Wait(3, () => {
            Destroy(instanc.gameObject);
        }, "DeleteAni");
    }
    //创建玩家动画
    private void CreatePlayerAni(GameObject node,bool IsBanker)
    {
        Transform tempnode = node.transform.Find("Actor");
        if (tempnode)
        {
            Destroy(tempnode.gameObject);
        }
        if (IsBanker)
        {

            GameObject resObj = Resources.Load("VFX/dizhu/dizhu") as GameObject;
            GameObject instanc = Instantiate(resObj, Vector3.zero, Quaternion.identity);
            instanc.transform.SetParent(node.transform);
            instanc.transform.localPosition = Vector3.zero;
            instanc.transform.localScale = Vector3.one;
            instanc.name = string.Format("Actor");
            instanc.transform.SetAsFirstSibling();
            Animator _ActAnimotion = node.GetComponentInChildren<Animator>();
            _ActAnimotion.Play("dizhu_daiji");
            if(node.name!= "Player_Right")
            {
                instanc.transform.rotation = Quaternion.Euler(0, 180, 0);
            }
        }
        else
        {

            GameObject resObj = Resources.Load("VFX/nonmin/nongmi") as GameObject;
            GameObject instanc = Instantiate(resObj, Vector3.zero, Quaternion.identity);
            instanc.transform.SetParent(node.transform);
            instanc.transform.localPosition = Vector3.zero;
            instanc.transform.localScale = new Vector3(1,1,1);
            instanc.name = string.Format("Actor");
            instanc.transform.SetAsFirstSibling();
            Animator _ActAnimotion = node.GetComponentInChildren<Animator>();
            _ActAnimotion.Play("nongmi");
            if (node.name == "Player_Right")
            {
                instanc.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
        }

    }
    //改变玩家动画
    public void ChangePlayerAni(int pos,int actorKind,bool isBanker=false)
    {

        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        String[] namePeasent = { "nongmi", "daiji", "shengli_nongmi" };
        string[] nameBanker = { "dizhu_daiji", "dizhu_shu", "dizhu_shengli" };
        Animator _ActAnimotion = objPlayer.GetComponentInChildren<Animator>();
        if(isBanker)
        {
            _ActAnimotion.Play(nameBanker[actorKind]);
        }
        else
        {
            _ActAnimotion.Play(namePeasent[actorKind]);
        }
    }
    //清除所有手牌
    public void ClearAllCardUI(bool ClearSelf = true)
    {
        if (ClearSelf)
        {
            for (int i = _lCardList.Count; i > 0; i--)
            {
                Destroy(_lCardList[i - 1]);
            }
        }
        _lCardList.Clear();
    }
    //按数量排序，由大到小
    public List<int> SortByCount(List<int> temp)
    {
        _isSortByCount = true;
        Dictionary<int, int> cardNums = new Dictionary<int, int>();
        List<int> seqList = temp;
        List<int> newSeqList = new List<int>();
        foreach(int i in seqList)
        {
            int tempValue = i % 100;
            // Aces, twos and points of 14 and above get 100 added to their counting key. The
            // ordering below uses Key % 100, which gives the plain point again.
            if (tempValue == 1 || tempValue == 2 || tempValue>=14)
            {
            //把A,2移到尾巴上
            tempValue += 100;
            }
            if (cardNums.ContainsKey(tempValue))
            {
                cardNums[tempValue] = cardNums[tempValue] + 1;
            }
            else
            {
                cardNums.Add(tempValue, 1);
            }
        }
        IOrderedEnumerable<KeyValuePair<int,int>> SortList = from i in cardNums orderby i.Value descending, i.Key % 100 select i;

        foreach(KeyValuePair<int,int> i in SortList)
        {
            // Each group copies matching cards in their input order, so equal points keep their
            // original relative order.
            for (int inde = 0; inde < seqList.Count; inde++)
            {
                if (temp[inde] % 100 == i.Key % 100)
                {
                    newSeqList.Add(temp[inde]);
                }
            }
        }
        
        return newSeqList;
    }
    //按牌值排序
    public List<int> SortByKey(List<int> temp)
    {
        _isSortByCount = false;
        IOrderedEnumerable<int> Sortint = from i in temp orderby i % 100 descending select i;
        int Count = temp.Count;
        List<int> miao = new List<int>();
        List<int> miao2 = new List<int>();
        List<int> miao3 = new List<int>();
        List<int> New = new List<int>();
        foreach (int i in Sortint)
        {
            if (i > 420)
            {
                miao.Add(i);
            }
            else if ((i % 100) == 2) {
                miao2.Add(i);
            }
            else if ((i % 100) == 1) {
                miao2.Add(i);
            }
            else
            {
                miao3.Add(i);
            } 
        }
        AddListToOtherList(New, miao);
        AddListToOtherList(New, miao2);
        AddListToOtherList(New, miao3);
        miao.Clear();
        miao2.Clear();
        miao3.Clear();
        return New;
    }
    //清除自己的牌组列表
    public void ClearMyPlayCard()
    {
        string PlayerNodeName = string.Format("CardPlay{0}", 0);
        GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
        for (int i = 0; i < PlayCardNode.transform.childCount; i++)
        {
            if (PlayCardNode.transform.GetChild(i).gameObject.name != "Clock")
            {
                Destroy(PlayCardNode.transform.GetChild(i).gameObject);
            }
        }
    }
    //清除玩家牌组列表
    public void ClearAllPlayCard() {
        for (int Pos = 0; Pos < 4; Pos++)
        {
            string PlayerNodeName = string.Format("CardPlay{0}", Pos);
            GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
            for (int i = 0; i < PlayCardNode.transform.childCount; i++)
            {
                if (PlayCardNode.transform.GetChild(i).gameObject.name != "Clock")
                {
                    Destroy(PlayCardNode.transform.GetChild(i).gameObject);
                }
                else
                {
                    PlayCardNode.transform.GetChild(i).gameObject.SetActive(false);
                }

            }
        }
    }
    //清除玩家头像
    private void ClearAvtorUI()
    {
        // Hides the double and bomb badges on all four seats.
        for (int i = 1; i < 5; i++)
        {
            ChangeBangNums(i, -1);
            ChangeBombNums(i, -2);
        }
        for (int pos = 1; pos < 5; pos++)
        {
            GameObject PlayerNode = GameObject.Find("PlayerNode");
            GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        }
    }
    //显示玩家的得牌组列表
    public void ShowPlayCard(int Pos,List<int> cardList,CARDType type=CARDType.ctUnkown) {
        if (cardList.Count <= 0)
        {
            return;
        }
        UnityEngine.Debug.LogWarning("ShowPlayCard :cardList count = "+ cardList.Count);
        string PlayerNodeName = string.Format("CardPlay{0}", Pos-1);
       GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
        for (int i = 0; i < PlayCardNode.transform.childCount; i++)
        {
            if (PlayCardNode.transform.GetChild(i).name == "Card"|| PlayCardNode.transform.GetChild(i).name == "PlayAct")
            {
                Destroy(PlayCardNode.transform.GetChild(i).gameObject);
            }
        }
        cardList = SortByCount(cardList);
        if ((type == CARDType.ctDoubleSerial || type == CARDType.ctSerial))
        {
            List<int> tempone = new List<int>();
            IOrderedEnumerable<int> temp = from i in cardList orderby i % 100 select i;
            foreach (int i in temp)
            {
                tempone.Add(i);
            }
            cardList = tempone;

            // A straight holding both an ace and a king is taken to end at the ace, so the ace
            // (both aces for a pair straight) moves to the end: 101, 110, 111, 112, 113 becomes
            // 110, 111, 112, 113, 101.
            if (cardList[0] % 100 == 1 && cardList[cardList.Count - 1] % 100 == 13)
            {
              
                int temppoint = cardList[0];
                cardList.RemoveAt(0);
                cardList.Add(temppoint);
                if (type == CARDType.ctDoubleSerial)
                {
                    temppoint = cardList[0];
                    cardList.RemoveAt(0);
                    cardList.Add(temppoint);
                }
            }
        }
        if (PlayCardNode)
        {
            //判断2或偶数张牌的时候
            int time = cardList.Count / 2;
            // Layout uses 28 units per card. Seat 2 is right-aligned so its last card sits at 0,
            // seat 4 is left-aligned from 0, and other seats are centred; four centred cards sit
            // at -42, -14, 14 and 42.
            float Isplit = 0;
            if (cardList.Count % 2 == 0)
            {
                Isplit = 0.5f;
            }
            else
            {
                Isplit = 0;
            }
            for (int index = 0; index < cardList.Count; index++)
            {
                GameObject _CardNew = Resources.Load("Prefebs/CardNewBig") as GameObject;
                GameObject NewCardObject = Instantiate(_CardNew, Vector3.zero, new Quaternion(0f, 0f, 0f, 0f));
                NewCardObject.transform.SetParent(PlayCardNode.transform);
                
                NewCardObject.transform.localScale = new Vector3(1, 1, 1);
                NewCardObject.name = "Card";
                    if (Pos == 2)
                {
                    NewCardObject.transform.localPosition = new Vector3((index - cardList.Count + 1) * 28 , 0 , -0.01f * index);
                }
                else if (Pos == 4)
                {
                    NewCardObject.transform.localPosition = new Vector3(index * 28 , 0 , -0.01f * index);
                }
                else
                {
                    NewCardObject.transform.localPosition = new Vector3((index-time)* 28 + Isplit * 28f, 0 , -0.01f * index);
                }
                CardCreateNew CardNew = NewCardObject.GetComponent<CardCreateNew>();
                CardNew.CreateCardPlayed(cardList[index]);
                // The banker's played cards carry a flag image on the last card.
                if (Pos == _DZ_STATION && index == cardList.Count - 1)
                {
                        GameObject flag = new GameObject("flag", new Type[] { typeof(Image) });
                        flag.GetComponent<Image>().raycastTarget = false;
                        flag.transform.SetParent(NewCardObject.transform);
                        flag.transform.localPosition = new Vector3(12.5f,42.3f, 0);
                        flag.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        flag.GetComponent<Image>().sprite = OtherImage.Get("flagBanker");
                        flag.GetComponent<Image>().SetNativeSize();
                }

            }
        }
    }
    //合并list列表
    public void AddListToOtherList(List<int> owner, List<int> son) {
        // Appends every item of son to owner; an empty son changes nothing.
        if (son.Count <= 0)
        {
            return;
        }
        foreach (int temoa in son)
        {
            owner.Add(temoa);
        }
    }
    //带出牌列表，该列表会选中符合的牌值
    public void GetListCardStandV2(List<int> temp)
    {
        // Resets the hand, then raises one card per value: the first card from the left with the
        // same point (mod 100) that is neither selected nor standing. Duplicate values therefore
        // raise distinct cards. A null list only resets.
        ResetHandCard();
        if (temp == null)
        {
            return;
        }
        foreach (int i in temp)
        {
            foreach (GameObject iCard in _lCardList)
            {
                CardControl cardtemp = iCard.GetComponent<CardControl>();
                if (cardtemp.KeyValue % 100 == i % 100 && !cardtemp.IsSelected && !cardtemp._bIsStand)
                {
                    cardtemp.ChangeStand();
                    break;
                }
            }
        }
    }
    //将手牌带出牌列表
    public void GetListStandNew(List<int> temp)
    {
        // Calls ChangeStand on the first standing, unselected card with exactly each value,
        // without resetting first.
        foreach (int i in temp)
        {
            foreach (GameObject iCard in _lCardList)
            {
                CardControl cardtemp = iCard.GetComponent<CardControl>();
                if (cardtemp.KeyValue == i && !cardtemp.IsSelected && cardtemp._bIsStand)
                {
                    cardtemp.ChangeStand();
                    break;
                }
            }
        }
    }
    //获取一张手牌带出牌
    public void GetOneCardStand(int keyValue)
    {
        // Calls ChangeStand on the card that FindHandCard returns for keyValue.
        GameObject HandCard = FindHandCard(keyValue);
        CardControl control = HandCard.GetComponent<CardControl>();
        if (control != null)
        {
            control.ChangeStand();
        }
    }
    //寻找带出牌组
    public GameObject FindHandCard(int keyValue)
    {
        // Searches from the right end for an unselected card whose point or full value equals
        // keyValue, so both 5 and 305 find a 305. Returns null when nothing matches.
        GameObject temp = null;
        for (int index = _lCardList.Count - 1; index >= 0; index--)
        {
            CardControl control = _lCardList[index].GetComponent<CardControl>();
            if (control.KeyValue % 100 == keyValue || control.KeyValue == keyValue)
            {

                if (!control.IsSelected)
                {
                    temp = _lCardList[index];
                    break;
                }
            }
        }
        return temp;
    }
    //检验手牌中有炸弹吗？
    public bool CheckHandCardBomb()
    {
        // True when FindCardByCount with 4 returns any entry for the current hand.
        Dictionary<int, int> list = _script_Type.FindCardByCount(Player1, 4);
        if (list.Count > 0)
        {
            return true;
        }
        return false;
    }
    //检验手牌中有顺子吗？
    public bool CheckHandCardShunZi()
    {
        // True when FindShunZi returns any entry for the current hand.
        Dictionary<int, int> list = _script_Type.FindShunZi(Player1);
        if (list.Count > 0)
        {
            return true;
        }
        return false;
    }
    //检验手牌中有双顺吗？
    public bool CheckHandCardDoubleShunZi()
    {
        // True when FindTwoShunZi returns any entry for the current hand.
        Dictionary<int, int> list = _script_Type.FindTwoShunZi(Player1);
        if (list.Count > 0)
        {
            return true;
        }
        return false;
    }
    //检验手牌中有飞机吗？
    public bool CheckHandCardPlane()
    {
        // True when FindPlane returns any entry for the current hand.
        Dictionary<int, int> list = _script_Type.FindPlane(Player1);
        if (list.Count > 0)
        {
            return true;
        }
        return false;
    }
    //检验手牌中有三张吗？
    public bool CheckHandCardThree()
    {
        // True when FindCardByCount with 3 returns any entry for the current hand.
        Dictionary<int, int> list = _script_Type.FindCardByCount(Player1, 3);
        if (list.Count > 0)
        {
            return true;
        }
        return false;
    }
    //展示三张的牌组
    public void ShowHandCardThree(int index)
    {
        // Raises three cards of one point found by FindCardByCount with 3. index chooses among the
        // points and wraps, so index 5 with 2 points found selects the second (5 mod 2 = 1).
        ResetHandCard();
        Dictionary<int, int> list = _script_Type.FindCardByCount(Player1, 3);
        
        List<int> pedLists = new List<int>();
        if (list.Count > 0)
        {
            index = index % list.Count;
            foreach (KeyValuePair<int, int> temp in list)
            {
                if (temp.Value == 3)
                {
                    pedLists.Add(temp.Key);
                }
                else
                {
                    pedLists.Add(temp.Key);
                }
            }
            for (int i = 0; i < 3; i++)
            {
                GetOneCardStand(pedLists[index]);
            }
        }
    }
   //展示炸弹的牌组
    public void ShowHandCardBomb(int index)
    {
        // Raises as many cards of the chosen point as the dictionary value gives, with index
        // wrapping over the points found as in ShowHandCardThree.
        ResetHandCard();
        Dictionary<int, int> list = _script_Type.FindCardByCount(Player1, 4);
       
        List<int> pedLists = new List<int>();
        if (list.Count > 0)
        {
            index = index % list.Count;
            foreach (KeyValuePair<int, int> temp in list)
            {
                pedLists.Add(temp.Key);
            }
            for (int i = 0; i < list[pedLists[index]]; i++)
            {
                GetOneCardStand(pedLists[index]);
            }
        }
    }
    //修改炸弹的数量
    private void ChangeBombNums(int pos, int bombnums)
    {
        // Shows the bomb badge of a seat. -2 hides it, 0, 1 and 2 pick the x0, x1 or x2 sprite,
        // and any other count hides it as well. The banker's seat is skipped entirely, so its
        // badge stays as it was.
        if(_DZ_STATION==pos)
        {
            return;
        }
        UnityEngine.Debug.LogFormat("ChangeBombNums: _CAN_USE_BOMB[{0}] = {1},bombnums = {2}", pos-1, _CAN_USE_BOMB[pos - 1], bombnums);
        RenbeRio.DebugLog.Log("ChangeBombNums: _CAN_USE_BOMB[{0}] = {1},bombnums = {2}", pos - 1, _CAN_USE_BOMB[pos - 1], bombnums);

        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject Background = objPlayer.transform.Find("Img_Bomb").gameObject;
        GameObject NumObj = objPlayer.transform.Find("Bomb").gameObject;
        Image numBomb = Background.GetComponent<Image>();
        if (bombnums == -2)
        {
            Background.SetActive(false);
            NumObj.SetActive(false);
            return;
        }
        Background.SetActive(true);
        NumObj.SetActive(true);
        if (bombnums == 1)
        {
            numBomb.sprite = OtherImage.Get("x1");
        }
        else if (bombnums == 2)
        {
            numBomb.sprite = OtherImage.Get("x2");
        }
        else if(bombnums == 0)
        {
            numBomb.sprite = OtherImage.Get("x0");
        }
        else
        {
            Background.SetActive(false);
            NumObj.SetActive(false);
        }
    }
    //改变bang数量
    private void ChangeBangNums(int pos,int bDouble=0)
    {
        // Shows the double badge: 1 picks x2, 0 picks x1, and other values hide it. The banker's
        // seat is always hidden.
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject Background = objPlayer.transform.Find("Img_Bang").gameObject;
        GameObject NumObj = objPlayer.transform.Find("Bang").gameObject;
        Image numBomb = Background.GetComponent<Image>();
        if (_DZ_STATION == pos)
        {
            Background.SetActive(false);
            NumObj.SetActive(false);
            return;
        }
        Background.SetActive(true);
        NumObj.SetActive(true);
        if (bDouble==1)
        {
            numBomb.sprite = OtherImage.Get("x2");
        }
        else if (bDouble == 0)
        {
            numBomb.sprite = OtherImage.Get("x1");
        }
        else
        {
            Background.SetActive(false);
            NumObj.SetActive(false);
        }
    }
    private void ChangeTrustFlag(int pos,bool btrust)
    {

        // Shows or hides another seat's trust mark; seat 1 has no mark here.
        if (pos == 1)
        {
            return;
        }
            GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject Background = objPlayer.transform.Find("Img_Trust").gameObject;

        Background.SetActive(btrust);
    }

    //修改玩家积分
    private void ChangeUserScore(int pos,long score)
    {
        // Writes the seat's score text through FormatNumsToString.
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject objInfo= objPlayer.transform.Find("Info").gameObject;
        GameObject objScroe = objInfo.transform.Find("player_score").gameObject;
        Text scoreText = objScroe.GetComponent<Text>();
        scoreText.text = FormatNumsToString(score);
    }
    //修改玩家金币
    private void ChangeUserGold(int pos, long gold)
    {
        // Writes the seat's gold text through FormatNumsToString.
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject objInfo = objPlayer.transform.Find("Info").gameObject;
        GameObject objscore = objInfo.transform.Find("player_gold").gameObject;
        Text scoreText = objscore.GetComponent<Text>();
        scoreText.text = FormatNumsToString(gold);
    }
    //修改玩家名字
    private void ChangeUserName(int pos, string name)
    {

        // Calls for seat 1 return at once and leave the local name as it is.
        if (pos == 1)
        {
            return;
        }
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[pos]).gameObject;
        GameObject objname = objPlayer.transform.Find("Name").gameObject;
        Text nameText = objname.GetComponent<Text>(); 
        nameText.text = string.Format("{0}", name);
        
    }
    //显示手牌顺子
    public void ShowHandCardShunZi(int index)
    {
        // Raises the straight picked by index (wrapping) from FindShunZi, whose key is walked as
        // the top point and whose value as the length. Points count down and 0 wraps to 13: top 1
        // with length 5 gives 1, 13, 12, 11, 10, and top 7 gives 7 down to 3.
        ResetHandCard();
        Dictionary<int, int> list = _script_Type.FindShunZi(Player1);
        List<int> pedLists = new List<int>();
        if (list.Count > 0)
        {
            foreach (KeyValuePair<int, int> temp in list)
            {
                pedLists.Add(temp.Key);
            }
            List<int> temp_ = new List<int>();
            int num = list[pedLists[index % list.Count]];
            int point = pedLists[index % list.Count];
            for (int i = 0; i < num; i++)
            {
                temp_.Add(point);
                point--;
                if (point == 0)
                {
                    point = 13;
                }
            }
            GetListCardStandV2(temp_);
        }
    }
    //显示手牌双顺子
    public void ShowHandCardTowShunZi(int index)
    {
        // Same walk for pair straights, with each point added twice: top 5 with length 3 gives 5,
        // 5, 4, 4, 3, 3.
        ResetHandCard();
        Dictionary<int, int> list = _script_Type.FindTwoShunZi(Player1);
        List<int> pedLists = new List<int>();
        if (list.Count > 0)
        {
            foreach (KeyValuePair<int, int> temp in list)
            {
                pedLists.Add(temp.Key);
            }
            List<int> temp_ = new List<int>();
            int num = list[pedLists[index % list.Count]];
            int point = pedLists[index % list.Count];
            for (int i = 0; i < num; i++)
            {

                temp_.Add(point);
                temp_.Add(point);
                point--;
                if (point == 0)
                {
                    point = 13;
                }
            }
            GetListCardStandV2(temp_);
        }
    }
    //显示手牌飞机
    public void ShowHandCardPlane(int index)
    {
        // Same walk for planes, with each point added three times.
        ResetHandCard(); 
        Dictionary<int, int> list = _script_Type.FindPlane(Player1);
        List<int> pedLists = new List<int>();
        if (list.Count > 0)
        {
            foreach (KeyValuePair<int, int> temp in list)
            {
                pedLists.Add(temp.Key);
            }
            List<int> temp_ = new List<int>();
            int num = list[pedLists[index % list.Count]];
            int point = pedLists[index % list.Count];
            for (int i = 0; i < num; i++)
            {

                temp_.Add(point);
                temp_.Add(point);
                temp_.Add(point);
                point--;
                if (point == 0)
                {
                    point = 13;
                }
            }
            GetListCardStandV2(temp_);
        }
    }
    //整理手牌
    public void SortHandCardType()
    {
        // Switches between value order and count order, then destroys and rebuilds all hand
        // objects and places them directly at their spread positions, with no animation. The first
        // call after a deal switches to count order, because CreateMySelfHandCard sorted by value.
        for (int i = _lCardList.Count; i > 0; i--)
        {
            Destroy(_lCardList[i - 1]);
        }
        _lCardList.Clear();

        List<int> temp_;
        if (_isSortByCount)
        {
            temp_ = SortByKey(Player1);
        }
        else
        {
            temp_ = SortByCount(Player1);
        }
        GameObject node = GameObject.Find("HandCard");
        Player1 = temp_;
        int wmdhs = Player1.Count / 2;
        float isplit = 0;
        if ((Player1.Count % 2) == 0)
        {
            isplit = 0.5f;
        }
        for (int index = 0; index < Player1.Count; index++)
        {
            Vector3 pos = new Vector3(distance - 683, 0, 0.01f);
            GameObject newgrid = Resources.Load("Prefebs/CardNewBig") as GameObject;
            GameObject NewObject = Instantiate(newgrid, pos, Quaternion.identity);
            NewObject.transform.SetParent(node.transform);
            CardControl control = NewObject.GetComponent<CardControl>();
            NewObject.transform.rotation = transform.rotation;
            NewObject.transform.localScale = new Vector3(1, 1, 1);
            NewObject.transform.localPosition = new Vector3(0, 0, -0.01f * index) - _vMyPos;
            NewObject.name = string.Format("Card_{0}", index);

            control.KeyValue = Player1[index];
            control.Index = _lCardList.Count;
            _lCardList.Add(NewObject); 
            distance = distance + CardDis;
            CardCreateNew CardNew = NewObject.GetComponent<CardCreateNew>();
            CardNew.CreateCardByPoint(Player1[index]);
        }
        foreach (GameObject iCard in _lCardList)
        {
            CardControl control = iCard.GetComponent<CardControl>();
            iCard.transform.localPosition = new Vector3((control.Index - wmdhs + isplit) * CardDis, iCard.transform.localPosition.y, iCard.transform.localPosition.z);
            control.setNowPosition();

        }

    }
    //测试tips
    public void TipsForTest()
    {
    }

    //展示地主牌
    public void ShowBankerCardList(List<int> banker) {
    }

    //获得最大的牌组（内部和Tips方式一样）
    public List<int> GetBiggstList(List<int> temp)//传入为已选中的牌表
    {
        // Looks in the selected cards for a run, preferring triples, then pairs, then singles,
        // through FindContinuity with a length argument equal to the number of distinct points
        // selected but at least 2, 3 or 5. The first entry found is expanded from its key
        // downward, wrapping 0 to 13; key 9 with length 5 for singles gives 9, 8, 7, 6, 5. Without
        // a run the list is empty.
        List<int> Newlist = new List<int>();
        Dictionary<int, int> NumIn = new Dictionary<int, int>();
        foreach (int i in temp)
        {
            if (NumIn.ContainsKey(i % 100))
            {
                NumIn[i % 100]++;
            }
            else
            {
                NumIn.Add(i % 100, 1);
            }
        }
        Dictionary<int, int> temp1 = new Dictionary<int, int>();
        Dictionary<int, int> temp2 = new Dictionary<int, int>();
        Dictionary<int, int> temp3 = new Dictionary<int, int>();

        //取飞机
        temp1 = _script_Type.FindContinuity(temp, 3, NumIn.Count < 2 ? 2 : NumIn.Count);
        //取连对
        temp2 = _script_Type.FindContinuity(temp, 2, NumIn.Count < 3 ? 3 : NumIn.Count);
        //取顺子
        temp3 = _script_Type.FindContinuity(temp, 1, NumIn.Count < 5 ? 5 : NumIn.Count);

        if (temp1.Count != 0)
        {
            foreach (KeyValuePair<int, int> tempdic in temp1)
            {
                for (int i = 0; i < tempdic.Value; i++)
                {
                    int size = tempdic.Key - i;
                    if (size <= 0)
                    {
                        size += 13;
                    }
                    Newlist.Add(size);
                    Newlist.Add(size);
                    Newlist.Add(size);
                }
                break;
            }
            return Newlist;

        }
        else if (temp2.Count != 0)
        {
            foreach (KeyValuePair<int, int> tempdic in temp2)
            {
                for (int i = 0; i < tempdic.Value; i++)
                {
                    int size = tempdic.Key - i;
                    if (size <= 0)
                    {
                        size += 13;
                    }
                    Newlist.Add(size);
                    Newlist.Add(size);
                }
                break;
            }
            return Newlist;

        }
        else if (temp3.Count != 0)
        {
            foreach (KeyValuePair<int, int> tempdic in temp3)
            {
                for (int i = 0; i < tempdic.Value; i++)
                {
                    int size = tempdic.Key - i;
                    if (size <= 0)
                    {
                        size += 13;
                    }
                    Newlist.Add(size);
                }
                break;
            }
            return Newlist;

        }
        return Newlist;
    }
    //发送托管
    public void SendTrust(bool temp)
    {
        // Sends trust on or off for the local station and sets m_trust_flag at once, without
        // waiting for the server's reply.
        if (!temp)
        {
        messagesend.sendSetTrust(false, HallLogic.curr_station);
        m_trust_flag = false;
        }
        else
        {
            messagesend.sendSetTrust(true, HallLogic.curr_station);
            m_trust_flag = true;
        }
    }
    //创建踢出用户对话框
    public void CreateKickOutPanel(string msg, bool disconnect)
    {
        // Forwards to the panel controller.
        _script_panel.CreateBeKickOutPanel(msg, disconnect);
    }
    //聊天效果
    public void SendChatMessage(string msg)
    {
        // Sends the text, closes an open chat panel, and echoes the message at seat 1: as an
        // emoticon when the chat config recognises the string, otherwise as a bubble.
        messagesend.sendChatMsg(msg);
        GameObject Panels = GameObject.Find("Panels").gameObject;
        if (Panels.transform.Find("Panel_Chat") != null)
        {
            PlayControl.GetInstance()._Panels_Count = 0;
            Destroy(Panels.transform.Find("Panel_Chat").gameObject);
        }
        if (ChatMessageConfig.GetInstance().getEmiByStr(msg))
        {
            _script_playImg.ShowEmiByPos(1, msg);
        }
        else
        {
            _script_playImg.ShowChatMsgByPos(1, msg);
        }
    }
    //格式化数字显示
    public string FormatNumsToString(float score)
    {
        // Below one million the number is shown as is. Below one hundred million it is shown in
        // units of 10 000, rounded to a whole number, with 万; above that, in units of 100 000 000
        // with two decimals and 亿. 2 345 678 gives "235万" and 123 456 789 gives "1.23亿". Negative
        // values always fall into the first branch.
        string money = string.Empty;
        if (score < 1000000)
        {
            money = string.Format("{0}", score);
        }
        else if(score < 100000000)
        {
            money = (score / 10000).ToString("F0");
            money += "万";
        }
        else
        {
            money = (score / 100000000).ToString("F2");
            money += "亿";
        }
        return money;
    }
    //格式化数字显示
    public string FormatNumsToString(long score)
    {
        // Same rules for long; the division is done in float before rounding.
        string money = string.Empty;
        if (score < 1000000)
        {
            money = string.Format("{0}", score);
        }
        else if (score < 100000000)
        {
            money = (score / 10000f).ToString("F0");
            money += "万";
        }
        else
        {
            money = (score / 100000000f).ToString("F2");
            money += "亿";
        }
        return money;
    }
    //单例
    public static PlayControl GetInstance()
    {
        // Returns the controller stored by Start, or null before Start has run.
        return instance;
    }
    //消息接收
    public bool UIHandleMessage(MsgItem item)
    {
        // Routes each message by main id and sub id to its handler: 3/64 tally, 1/255 heartbeat, 4
        // room events such as entry, leave, ready, chat and money, and 18 game events such as
        // deal, call, double, play, pass, trust and end. Unknown ids are ignored, and true is
        // returned in every case.
        switch (item.idMain)
        {
            case 3:
                if (item.idSub == 64)
                {
                    OnUpdateTally(item);
                }
                break;
            case 1:
                if (item.idSub == 255)
                {
                    OnHeartBeatMissed(item);
                }
                break;
            case 4:
                switch (item.idSub)
                {
                    case 94:
                        OnHallUserComeInRoomEx(item);
                        break;
                    case 54:
                        OnHallUserLeftRoom(item);
                        break;
                    case 63:
                        OnHallYouLeftRoom(item);
                        break;
                    case 64:
                        OnHallYouLeftRoomWithNoScore(item);
                        break;
                    case 83:
                        OnHallUserReady(item);
                        break;
                    case 86:
                        OnRoomChat(item);
                        break;
                    case 80:
                        OnUpdateScoreMoney(item);
                        break;
                    case 124:
                        OnHallUpdateSpecial(item);
                        break;
                    case 243:
                        OnFindSeatResp(item);
                        break;
                    default:
                        break;
                }
                break;
            case 18:
                byte[] data = (byte[])item.msg;
                switch (item.idSub)
                {
                    case 1:
                        OnMsgUserCall(item);
                        break;
                    case 2:
                        OnMsgDouble(item);
                        break;
                    case 3:
                        OnMsgPlayCardEnd(item);
                        break;
                    case 4:
                        OnMsgUserPass(item);
                        break;
                    case 5:
                        OnMsgSetTrust(item);
                        break;
                    case 32:
                        OnMsgGameBegin(item);
                        break;
                    case 35:
                        OnMsgCallEnd(item);
                        break;
                    case 36:
                        OnMsgDoubleEnd(item);
                        break;
                    case 41:
                        OnMsgGameData(item);
                        break;
                    case 46:
                        OnMsgSelMode(item);
                        break;
                    case 47:
                        OnMsgGameEnd20(item);
                        break;
                    case 251:
                        OnMsgGameConfig(item);
                        break;
                    case 49:
                        OnMsgGameBaseScore(item);
                        break;
                }
                break;
            default:
                break;
        }
        return true;
    }
    //准备阶段显示时间框以及准备框
    private void ShowReadyPanel()
    {
        // Shows the ready panel with a 30-second clock on seat 1, except in JJ rooms. Any earlier
        // timer under the clock flag is cancelled. When this timer expires, match rooms get ready
        // automatically and other rooms leave the table.
        if (HallLogic.CurrentRoom.isJJRoom)
        {
            return;
        }
        _script_panel.ShowReady();
        ShowClockAndSecendsByPos(1, _READY_TIME);
        HelperTimer.KillByFlag(TIMER_FLAG_ClOCK_COUNTER);
        HelperTimer.Wait(_READY_TIME, delegate() {
            if (HallLogic.CurrentRoom.isMatchRoom)
            {
                ClickReady();
            }
            else
            {
         
                ClickLeave();
            }
            
        },TIMER_FLAG_ClOCK_COUNTER);
    }
    //准备开始
    private void Ready()
    {
        // Turns trust off. If a game has been played, it clears that game's hand, played cards,
        // call score, rate and settle panel; before the first game it only cancels the pending
        // countdown. It then hides clocks and panels and forgets the ranking data. Random match
        // tables without seat choice ask for a quick seat and return, and OnFindSeatResp sends
        // ready once a seat is found; other tables send ready at once.
        messagesend.sendSetTrust(false, HallLogic.curr_station);
        if (_PLAY_ROUND_ > 0)
        {
            _script_settle.ClearSettlePanel();
            Player1.Clear(); 
            ClearAllPlayCard();
            ClearAllCardUI(true);
            _script_Button.ResetAllTitleButton(); 
            ChangeCallScore(0);
            _Play_RATE = 1;
            ChangeRateNums(_Play_RATE); 
            _script_playImg.ClearPlayerNodeImg(1);
        }
        else
        {
            HelperTimer.KillByFlag(TIMER_FLAG_ClOCK_COUNTER);
        }
        ShowClockAndSecendsByPos(-1, 30);
        _script_panel.CloseAllPanel();
        _script_panel.CloseTrustPanel();

        Mactch_ph = null;
        RandomMatchRoomInfo randomTableConfig = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
        if (randomTableConfig != null && !randomTableConfig.ChooseSeat)
        {
            MessageSendInterface.Singleton.SendQuickFindSeatAndPlay();
            return;
        }
        CommModule.Singleton.SendIAmReady();
        DDZ4P_SceneManage.Instance.IsChangingTable = false;
    }
    //按钮准备
    public void ClickReady()
    {
        Continue();
    }
    //继续游戏
    private void Continue()
    {
        // On random match tables without seat choice, the player's money is checked against the
        // table's sitting range first. Normal proceeds to Ready, too little or too much shows a
        // message whose button exits to the hall, and None does nothing. Other tables go straight
        // to Ready.
        RandomMatchRoomInfo randomTableConfig = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
        if (randomTableConfig != null && !randomTableConfig.ChooseSeat)
        {
            switch ((JudgeMoneyState)Lunity.API.JudgeMoneyInGame(randomTableConfig.MinSitScore, randomTableConfig.MaxSitScore, randomTableConfig.JudgeMoney))
            {
                case JudgeMoneyState.Nomal:
                    Ready();
                    break;
                case JudgeMoneyState.None:
                    break;
                case JudgeMoneyState.TooLess:
                    _script_panel.CreateMsgShowPanel("您的金币不足，换一个场次玩吧", 0, () =>
                    {
                        ExitBackToHall();
                    });
                    break;
                case JudgeMoneyState.TooNumerous:
                    _script_panel.CreateMsgShowPanel("您的金币过多，换一个场次玩吧", 0, () =>
                    {
                        ExitBackToHall();
                    });
                    break;
            }
            return;
        }
        Ready();
    }
    //按钮离开
    public void ClickLeave()
    {
        // A random match table without seat choice forces the whole scene to exit. With seat
        // choice, or without that config, only the table is left.
        RandomMatchRoomInfo randomTableConfig = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
        if (randomTableConfig != null)
        {
            if (!randomTableConfig.ChooseSeat)
            {
                DDZ4P_SceneManage.Instance.ForceExitGameScene(true);
            }
            else
            {
                DDZ4P_SceneManage.Instance.ExitGameTable();
            }
            return;
        }
        DDZ4P_SceneManage.Instance.ExitGameTable();
    }

    //显示时间和显示框
    private void ShowClockAndSecendsByPos(int pos, int seconds)
    {
        // Hides all four clocks. For pos 0 to 4 it then shows the clock at CardPlay{pos-1} with
        // two-digit seconds (8 shows "08"), clears that seat's played cards and action image, and
        // starts the countdown. Other values, such as -1, only stop the countdown.
        UnityEngine.Debug.LogFormat("ShowClockAndSecendsByPos   {0},{1}", pos, seconds);
        for (int i = 0; i < 4; i++)
        {
            string PlayerNodeName = string.Format("CardPlay{0}", i);
            GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
            GameObject clock = PlayCardNode.transform.Find("Clock").gameObject;
            clock.SetActive(false);
        }
        // When the local banker gets the 8-second doubling clock (outside GameID 44 and JJ rooms),
        // a waiting hint appears for 6 seconds under the clock flag.
        if (pos == 1 && seconds == 8 && _DZ_STATION==1&& HallLogic.CurrentRoom.GameID != 44 && !HallLogic.CurrentRoom.isJJRoom)
        {
            string PlayerNodeName = string.Format("CardPlay{0}", 0);
            GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
            GameObject flag = new GameObject("warning", new Type[] { typeof(Image) });
            flag.GetComponent<Image>().raycastTarget =false;
            flag.transform.SetParent(PlayCardNode.transform);
                flag.transform.localPosition = new Vector3(0,-10, 0);
            flag.transform.localScale = new Vector3(1, 1, 1);
                flag.GetComponent<Image>().sprite = OtherImage.Get("dengdai_wenzi");
                flag.GetComponent<Image>().SetNativeSize();
            HelperTimer.Wait(6, delegate ()
            {
                Destroy(flag.gameObject);
            }, TIMER_FLAG_ClOCK_COUNTER);
        }
        if (pos >= 0 && pos <= 4)
        {
            // Stops the clock warning sound if it may be playing for the local turn.
            if (_NOW_PLAYER == 1 && _ReadyTime <= 5)
            {
                SoundPlayManage.StopClockEffect();
            }
            string PlayerNodeName = string.Format("CardPlay{0}", pos - 1);
            GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
            for (int i = 0; i < PlayCardNode.transform.childCount; i++)
            {
                if (PlayCardNode.transform.GetChild(i).name == "Card"|| PlayCardNode.transform.GetChild(i).name == "PlayAct")
                {
                    Destroy(PlayCardNode.transform.GetChild(i).gameObject);
                }
            }
            GameObject clock = PlayCardNode.transform.Find("Clock").gameObject;
            clock.transform.GetComponentInChildren<Text>().text = string.Format("{0:D2}", seconds);
            clock.SetActive(true);
            clock.transform.SetAsLastSibling();
            SetTimerCount(seconds);
            UnityEngine.Debug.LogFormat("ShowClockAndSecendsByPos   SetTimerCount({0})", seconds);
        }
        else
        {
            SetTimerCount(-1);
            UnityEngine.Debug.LogFormat("ShowClockAndSecendsByPos   SetTimerCount(-1)");
        }
    }
    //时间_ReadyTime控制
    public void SetTimerCount(int t)
    {
        // Sets the seconds CountTimer counts down; -1 or 0 stops the countdown.
        _ReadyTime = t;
     
    }
    // 时间任务
    public void CountTimer(string panelName)
    {
        // Each call takes one second off _ReadyTime and writes the result to every clock, visible
        // or not. At 0 or below it clamps to 0 and does nothing else. Started at 30, it reaches 5
        // after 25 calls; the warning sound then plays if it is the local turn outside doubling.
        if (_ReadyTime <= 0)
        {
            _ReadyTime = 0;
            return;
        }
        _ReadyTime--;
        if (_ReadyTime == 5 && _GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsDouble && _NOW_PLAYER == 1)
        {
            SoundPlayManage.PlayClockWarningEffect();
        }
        for(int i=0;i<4;i++)
        {
            string PlayerNodeName = string.Format("CardPlay{0}", i);
            GameObject PlayCardNode = GameObject.Find(PlayerNodeName);
            GameObject clock = PlayCardNode.transform.Find("Clock").gameObject;
            clock.transform.GetComponentInChildren<Text>().text = string.Format("{0:D2}", _ReadyTime);
        }
     
        
    }
    //获取相对方位
    private int getStation(int byRoomStation)
    {
        // Turns a room station into a relative seat: station minus curr_station, plus 4 when the
        // result is 0 or less, giving 1 to 4. With curr_station 2, station 1 gives 3 and station 3
        // gives 1.
        int MyStation = HallLogic.curr_station;
        int temp = byRoomStation - MyStation;
        if (temp <= 0)
        {
            temp = temp + 4;
        }
        return temp;
    }
    private int GetStationByMsgIndex(int byRoomStation)
    {
        // Same conversion for the 0-based indexes in game messages, which are first shifted by
        // one, so an index equal to curr_station gives 1. With curr_station 2, index 0 gives 3.
        byRoomStation += 1;
        int MyStation = HallLogic.curr_station;
        int temp = byRoomStation - MyStation;
        if (temp <= 0)
        {
            temp = temp + 4;
        }
        return temp;
    }
    //接收玩家分数跟金币更新
    private void OnUpdateMoneyEx(MsgItem item)
    {
        // Applies a money or score update. Match rooms search every user by id; other rooms look
        // up the seat and ignore users not at the table (seat 0).
        WP_WPServerUpdateScoreMoneyEx rev = (WP_WPServerUpdateScoreMoneyEx)item.msg;
        if (HallLogic.CurrentRoom.isMatchRoom)
        {
            foreach (User user in users.Values)
            {
                if (user.userId == rev.iuserID)
                {
                    if (rev.MoneyType == EM_MONEY_TYPE.GOLDMONEY)
                    {
                        user.Money = rev.i64ResultNum;
                    }
                    else if (rev.MoneyType == EM_MONEY_TYPE.SCORE)
                    {
                        user.Score = rev.i64ResultNum;
                    }
                }
            }
        }
        else
        {
            int pos = GetStationFromUserId(rev.iuserID);
            if (pos == 0)
            {
                return;
            }
            if (rev.MoneyType == EM_MONEY_TYPE.GOLDMONEY)
            {
                users[pos].Money = rev.i64ResultNum;
            }
            else if (rev.MoneyType == EM_MONEY_TYPE.SCORE)
            {
                users[pos].Score = rev.i64ResultNum;
            }
        }
      
    }

    private void OnGameSetRule(MsgItem item)
    {
        byte[] rev = (byte[])item.msg;
    }
    //帮助方法 ，获取指定用户
    public User GetUser(int station)
    {
        // Returns the user at a relative seat, or null when the seat is empty.
        User user = null; 
        if (users.ContainsKey(station))
        {
            user = users[station];
        }
        return user;
    }
    //获取头像
    private void getUserHead(uint userid)
    {
        CommModule.GetUserLogoIndex(userid, 0);
    }
    //获取用户位置
    private int GetStationFromUserId(uint userId)
    {

        // Returns 1 for the local user, 0 for users missing from curr_table_users, and otherwise
        // the relative seat of their stored room station.
        if (userId == HallLogic.m_selfinfo.dwUserID)
        {
            return 1;
        }
        else if (!curr_table_users.ContainsKey(userId) || curr_table_users.Count == 0)
        {
            return 0;
        }
        byte station = (byte)curr_table_users[userId];
        return getStation(station);
    }
    //添加玩家
    private void AddUser(int station, User user)
    {
        // Registers the user at a seat, replacing any earlier occupant, and records the seat in
        // Direct.
        user.Direct = (Oritation)station; 
        if (users.ContainsKey(station))
        { 
            users.Remove(station);
        }
        users.Add(station, user);

    }
    //准备显示
    private void ShowReadyByPos(int station,bool isReady= true)
    {
        // Shows or hides a seat's ready mark and also hides its double and bomb badges.
        GameObject PlayerNode = GameObject.Find("PlayerNode");
        GameObject objPlayer = PlayerNode.transform.Find(StationNode[station]).gameObject;
        GameObject ReadyNode = objPlayer.transform.Find("Ready").gameObject;
        ChangeBangNums(station, -1);
        ChangeBombNums(station, -2);
        ReadyNode.SetActive(isReady);
    }
    //清除准备标示
    private void ClearReadyFlag()
    {
        for (int i = 1; i < 5; i++)
        {
            ShowReadyByPos(i, false);
        }
    }

    //接收玩家进入房间
    private void OnHallUserComeInRoomEx(MsgItem item)
    {
        // Handles someone sitting down. A returning user is first dropped from users (only between
        // games) and from curr_table_users. The local user triggers a full rebuild of the table
        // from HallLogic.table_users; anyone else who is not watching is drawn and registered at
        // their relative seat. Names, gold and score are written only when the room has no random
        // match config or its config allows seat choice.
        RandomMatchRoomInfo randomTableConfig = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
      
        WP_WPServe_UserComeInRoomEX rev = (WP_WPServe_UserComeInRoomEX)item.msg;
        int pos = getStation(rev.roomStation);
       
        ChangeBaseMoney(); 

        User user = new User(rev);
        user.Direct = (Oritation)pos;
        user.Money = rev.Money;
        user.Score = rev.iScore;
        user.HeadLogo = rev.HeadIndex;
        if (curr_table_users.Contains(rev._userID))
        {
            for (int i = 1; i < 5; i++)
            {
                if (users.ContainsKey(i))
                {
                    // The earlier seat is cleared only between games (gsEnd or gsNull).
                    if (users[i].userId == rev._userID && (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsEnd || _GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsNull))
                    {
                        RemovePlayerAtPos((int)users[i].Direct);
                        users.Remove(i);
                        break;
                    }
                }
            }
            curr_table_users.Remove(rev._userID);
        }
        // When the entering user is the local player, the whole table is rebuilt from
        // HallLogic.table_users. The local player becomes a watcher when their status is Watching.
        if (rev._userID == HallLogic.m_selfinfo.dwUserID)
        {
            curr_table_users.Clear(); 
            // The banker, round count and open-card grid start fresh for the newly entered table.
            _DZ_STATION = -1;
            _PLAY_ROUND_ = 0;
            OpenModePlay(null);
            if (rev.PlayerStatus != EM_PlayerStatus.Watching)
            {
                PlayerAnimotionInit(pos);
                curr_table_users.Clear();
                curr_table_users.Add(rev._userID, rev.roomStation);
                AddUser(pos, user);
                ChangeUserGold(1,rev.Money);
                ChangeUserScore( 1, rev.iScore);
                ChangeUserName( 1, rev.NickName);
                TableSetting tSet = HallLogic.m_tableDataManager.GetTableSetting((ushort)HallLogic.curr_table);
                if (tSet != null)
                {
                    GameObject lab = GameObject.Find("ServerInfo");
                    string serverMoneyInfo = tSet.iServiceFee == 0 ? "本桌不收取服务费" : string.Format("本桌每局收取服务费{0}", tSet.iServiceFee);
                    if (lab)
                    {
                        lab.transform.GetComponent<Text>().text = serverMoneyInfo;
                    }
                    HelperTimer.Wait(3, delegate ()
                    {
                        if (lab)
                        {
                            lab.SetActive(false);
                        }
                    }, "null");
                }

            }
            else
            {
                _IS_WATCHER_ = true;
            }
            ArrayList Datalist = HallLogic.table_users;
            foreach (ST_Simple_TableUser_EX temp in Datalist)
            {
                int pos_2 = getStation(temp.byRoomStation);
                User user_2 = new User(temp);
                user_2.Direct = (Oritation)pos_2;
                // When bit 128 of byStates is set, the seat's ready mark is shown, except for
                // watchers.
                if ((temp.byStates & 128) != 0 && !_IS_WATCHER_)
                {
                    ShowReadyByPos(pos_2);
                }
                curr_table_users.Add(temp.userID, temp.byRoomStation);
                PlayerAnimotionInit(pos_2);
                int Local = GetStationFromUserId(temp.userID);
                user_2.Score = temp.iScore;
                user_2.Money = temp.Money;
                user_2.HeadLogo = temp.HeadIndex;
                if (randomTableConfig != null)
                {
                    if (randomTableConfig.ChooseSeat)
                    {
                        ChangeUserGold(Local, temp.Money);
                        ChangeUserScore(Local, temp.iScore);
                        ChangeUserName(Local, temp.NickName);
                    }
                }
                else
                {
                    ChangeUserGold(Local, temp.Money);
                    ChangeUserScore(Local, temp.iScore);
                    ChangeUserName(Local, temp.NickName);
                }
                AddUser(pos_2, user_2);

            }


            m_changingTable = false;
            // Between games, a seated local player is made ready. Random match tables without seat
            // choice send ready directly; other tables show the ready panel and countdown.
            if ((_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsEnd || _GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsNull))
            {
                if (!_IS_WATCHER_)
                {
                    RandomMatchRoomInfo randomTable = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
                    if (randomTable != null && !randomTable.ChooseSeat)
                    {
                        CommModule.Singleton.SendIAmReady();
                        DDZ4P_SceneManage.Instance.IsChangingTable = false;
                        return;
                    }
                    ShowReadyPanel();

                }
            }
            
        }
        else if (rev.PlayerStatus != EM_PlayerStatus.Watching)
        {
            // The newcomer gets the banker model only if their seat equals _DZ_STATION.
            PlayerAnimotionInit(pos, (pos == _DZ_STATION) ? true : false);
            user.Money = rev.Money;
            user.Score = rev.iScore;
            user.HeadLogo = rev.HeadIndex;
            if (randomTableConfig != null)
            {
                if (randomTableConfig.ChooseSeat)
                {
                    ChangeUserGold(pos, rev.Money);
                    ChangeUserScore(pos, rev.iScore);
                    ChangeUserName(pos, rev.NickName);
                }
            }
            else
            {
                ChangeUserGold(pos, rev.Money);
                ChangeUserScore(pos, rev.iScore);
                ChangeUserName(pos, rev.NickName);
            }
            AddUser(pos, user);
            curr_table_users.Add(rev._userID, rev.roomStation);
        }
    }
    //接收性别
    private int GetUserSexByStation(int serpos)
    {
        // Returns 0 whether or not someone sits at the seat, so every voice effect receives 0.
        User tempser = GetUser(serpos);
        if (tempser == null)
        {
            return 0;
        }

        return 0;
    }
    //接收玩家离开房间
    private void OnHallUserLeftRoom(MsgItem item)
    {
        // Ignored while changing tables and for users not seated here. Otherwise it clears the
        // seat and its entries, resets the banker if the banker's seat left, and leaves the table
        // too when seat 1 leaves while watching.
        if (m_changingTable)
        {
            return;
        }
        WP_WPServer_UserLeftRoom rev = (WP_WPServer_UserLeftRoom)item.msg;
        if (GetStationFromUserId(rev._userID) == 0)
        {
            return;
        }
        int pos = GetStationFromUserId(rev._userID);

        curr_table_users.Remove(rev._userID);
        users.Remove(pos);
        ShowReadyByPos(pos,false);
        ChangeBaseMoney(); 
        RemovePlayerAtPos(pos);
        if (pos == _DZ_STATION)
        {
            _DZ_STATION = -1;
        }
        if (pos == 1 && _IS_WATCHER_)
        {
            ClickLeave();
        }
    }
    //玩家没有积分，退出游戏
    private void OnHallYouLeftRoomWithNoScore(MsgItem item)
    {
        // Calls ForceExitGameScene(false) after 3 seconds.
        HelperTimer.Wait(3, delegate () {
            DDZ4P_SceneManage.Instance.ForceExitGameScene(false);
        }, "null");
    }
    //玩家退出游戏
    private void OnHallYouLeftRoom(MsgItem item)
    {
        // For a seated player, forgets all users and the banker, and clears the ready marks and
        // hand unless a table change is under way. Watchers ignore this message.
        if (!_IS_WATCHER_)
        {
            users.Clear();
            curr_table_users.Clear();
            _DZ_STATION = -1;
            WPServer_YouLeftRoom rev = (WPServer_YouLeftRoom)item.msg;

            if (!m_changingTable)
            {
                ClearReadyFlag();
                ClearAllCardUI(true);
            }
        }
    }
    //玩家准备
    private void OnHallUserReady(MsgItem item)
    {
        // Runs only between games and outside a table change. It finds the ready user's seat,
        // turns a former banker back into the peasant model, clears that seat's images, shows the
        // ready mark and plays the ready sound.
        if (m_changingTable || (_GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsEnd && _GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsNull))
        {
            return;
        }
        WPServer_HALL_UserReady rev = (WPServer_HALL_UserReady)item.msg;
        for (int i = 1; i < 5; i++)
        {
            if (users.ContainsKey(i) && users[i].userId == rev._userID)
            {
                if (i == _DZ_STATION)
                {
                    RemovePlayerAtPos(_DZ_STATION);
                    _DZ_STATION = -1;
                    PlayerAnimotionInit(i);
                }

                _script_playImg.ClearPlayerNodeImg(i);
                ShowReadyByPos(i);
                SoundPlayManage.PlayGameReadyEffect();
                break;
            }
        }
       
    }
    //聊天
    private void OnRoomChat(MsgItem item)
    {
        WPServer_HALL_UserChat chat = (WPServer_HALL_UserChat)item.msg;
        // Messages with source 0 are dropped; senders not seated here map to seat 0.
        if (chat._srcUser == 0)
        {
            return;
        }
        int pos = 0;
        pos = GetStationFromUserId(chat._srcUser);

        if (ChatMessageConfig.GetInstance().getEmiByStr(chat.ChatString))
        {
            _script_playImg.ShowEmiByPos(pos, chat.ChatString);
        }
        else
        {
            _script_playImg.ShowChatMsgByPos(pos, chat.ChatString);
        }
    }
    //离开游戏
    public void OnDisconnect(bool isOk)
    {
        // On confirmation, disconnects from the hall and clears the dialog flag.
        if (isOk)
        {
            ((RootModule)HallModule.Singleton).Disconnect();
            m_dialogShowing = false;
        }
    }
    //断线或心跳丢失
    private void OnHeartBeatMissed(MsgItem item)
    {
        SCMDisconnectOrHeartMissed rev = (SCMDisconnectOrHeartMissed)item.msg;
        // Only records that an error was reported; no dialog is opened here.
        if (rev.IsError)
        {
            if (!m_dialogShowing)
            {
                m_dialogShowing = true;
            }
        }
    }
    //游戏开始,配牌，准备动画，出牌
    private void OnMsgGameBegin(MsgItem item)
    {
        // Starts a new deal. It resets per-game state and UI, turns the banker seat back into a
        // peasant, sets 25 cards per seat, fills eight placeholder extra cards, decodes and builds
        // the local hand, and starts the 30-second clock at the first caller, who gets the call
        // panel if that is the local player.
        RenbeRio.DebugLog.Log("___________________Enter OnMsgGameBegin");
        _script_panel.ClearRootNode();
        Player1.Clear();
        ClearAllCardUI(true);
        ClearReadyFlag();
        CardDis = 37f;
        _CHANGE_ROUND = 0;
        _Play_RATE = 1;
        _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsBegin; 
        _script_panel.CloseAllPanel();
        _script_settle.StopSettleTimer();
        LastPlayCard.Clear();
        _Banker_Play_Count = 0;
        _Other_Play_Count = 0;
        _is_Send_CALL = false;
        if (_DZ_STATION >= 1 && _DZ_STATION <= 4)
        {
            RemovePlayerAtPos(_DZ_STATION);
            PlayerAnimotionInit(_DZ_STATION);
        }
        for (int i = 0; i < 4; i++)
        {
            LastCardCount[GetStationByMsgIndex(i) - 1] = 25;
            ChangePosCardSum(GetStationByMsgIndex(i), 0, true);
        }
        
        if (_script_panel.GetCallScorePanel())
        {
            _script_panel.CloseAllPanel();
        }
        if (_script_panel.GetTrustPanel())
        {
            _script_panel.CloseTrustPanel();
        }
        ChangeBaseMoney();

        _script_playImg.ClearPlayerCall(1);
        _script_playImg.ClearPlayerCall(2);
        _script_playImg.ClearPlayerCall(3);
        _script_playImg.ClearPlayerCall(4);

        BankerCard.Clear();
        for (int index = 0; index < 8; index++)
        {
            BankerCard.Add(99);
        }
        ShowBankerCardList(BankerCard);
        byte[] rev = (byte[])item.msg;
        _DDZ_GameBegin GameOn = (_DDZ_GameBegin)ConvertToStruct(rev, typeof(_DDZ_GameBegin));
        // The hand arrives as 60 counters, four per rank: index / 4 is the rank and index % 4 + 1
        // the suit. Ranks 0 to 10 become points 3 to 13, ranks 11 and 12 become points 1 and 2,
        // and ranks 13 and 14 become 14 and 15 with suit 5. Slot 0 gives 103, slot 45 gives 201
        // and slot 56 gives 515; a counter of 2 adds its value twice.
        for (int index = 0; index < 60; index++)
        {
            for (int suoAdd = 0; suoAdd < GameOn.BaseCards.CardNums[index]; suoAdd++)
            {
                int type = (index % 4 + 1);
                int temp = 0;
                if (index / 4 == 11 || index / 4 == 12)
                {
                    temp = index / 4 - 10;
                }
                else if (index / 4 == 14 || index / 4 == 13)
                {
                    temp = index / 4 + 1;
                    type = 5;
                }
                else
                {
                    temp = index / 4 + 3;
                }
                Player1.Add((type) * 100 + temp);
            }
        }
        int FirstPeople = GetStationByMsgIndex(GameOn.FirstCall);

        // A watcher sees 25 placeholder cards instead of the decoded hand.
        if(_IS_WATCHER_)
        {
            Player1.Clear();
            for (int i = 0; i < 25; i++)
            {
                Player1.Add(99);
            }
        }
        SoundPlayManage.PlayGameBeginEffect();
        CreateMySelfHandCard();
        if (GetStationByMsgIndex(GameOn.FirstCall) == 1)
        {
          
            _script_panel.ShowCall(0);
        }
        ShowBankerCardList(BankerCard);
        ShowClockAndSecendsByPos(FirstPeople, 30);
        IsSrartDDZ4 = true;
        foreach (int i in users.Keys)
        {
            ChangeUserGold(i, users[i].Money);
            ChangeUserName(i, users[i].Username);
        }
    }
    //用户叫分
    private void OnMsgUserCall(MsgItem item)
    {
        // Shows a seat's call, where 0 is a pass, and keeps a non-zero call as the highest call.
        // It moves the turn and the clock, and opens the call panel for the local turn unless a
        // call has already been sent. The banker field receives the raw message index here, and
        // OnMsgCallEnd converts it.
        byte[] rev = (byte[])item.msg;
        _DDZ_Call obj = (_DDZ_Call)ConvertToStruct(rev, typeof(_DDZ_Call));
        _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsCall;
        
        if (obj.Score == 0)
        {
            _script_playImg.ShowPlayerAct(GetStationByMsgIndex(obj.byUser), (int)CallCOND.Call_Act_Pass);
            SoundPlayManage.PlayCallScoreEffect(0,GetUserSexByStation(GetStationByMsgIndex(obj.byUser)));
        }
        else
        {
            _script_playImg.ShowPlayerCallImg((int)GetStationByMsgIndex(obj.byUser), (int)obj.Score);
            ChangeCallScore(obj.Score); 
            ChangeBaseMoney();
            _CALL_SCORE_ = obj.Score;
            SoundPlayManage.PlayCallScoreEffect(obj.Score, GetUserSexByStation(GetStationByMsgIndex(obj.byUser)));
        }
        _NOW_PLAYER = GetStationByMsgIndex(obj.byNewCardTurn);
        if (GetStationByMsgIndex(obj.byUser) == 1 && _script_panel.GetCallScorePanel())
        {
            _script_panel.CloseAllPanel();
        }
        if (GetStationByMsgIndex(obj.byNewCardTurn) == 1 && !_is_Send_CALL)
        {
            _script_panel.ShowCall(_CALL_SCORE_);
        }
        ShowClockAndSecendsByPos(GetStationByMsgIndex(obj.byNewCardTurn), _CALL_TIME);
        _DZ_STATION = obj.byDZ;
    }
    //游戏配置
    private void OnMsgGameConfig(MsgItem item) {
    }
    //底分
    public void OnMsgGameBaseScore(MsgItem item)
    {
        byte[] rev = (byte[])item.msg;
        _DDZ_ConstBase bScore = (_DDZ_ConstBase)ConvertToStruct(rev, typeof(_DDZ_ConstBase));
        GameObject scoreNode = GameObject.Find("TableInfo");
        Text text = scoreNode.transform.Find("BaseScore").transform.GetComponent<Text>();
        // Score rooms show a base score of 1; other rooms show the value from the message.
        text.text = HallLogic.CurrentRoom.isScoreRoom ? "1" : string.Format("{0}", bScore.nBaseScore);
    }
    //叫分结束
    private void OnMsgCallEnd(MsgItem item)
    {
        // Fixes the banker. It converts _DZ_STATION, redraws all four actors, decodes the eight
        // extra cards (placeholders for watchers), and adds them to the banker's count and, for a
        // local banker, to the hand. It then sets each seat's bomb allowance and starts the
        // 8-second clock at seat 1 in the doubling state.
        byte[] rev = (byte[])item.msg;
        if (_script_panel.GetCallScorePanel())
        {
            _script_panel.CloseAllPanel();
        }
        _DDZ_CallEnd obj = (_DDZ_CallEnd)ConvertToStruct(rev, typeof(_DDZ_CallEnd));

        BankerCard.Clear();
        // Expects the raw message index that OnMsgUserCall stored in _DZ_STATION.
        _DZ_STATION = GetStationByMsgIndex(_DZ_STATION);
        _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsDouble;
        for (int i = 0; i < 4; i++)
        {
            int temp = GetStationByMsgIndex(i);
            string PlayerNodeName = string.Format("CardPlay{0}", temp - 1);
            GameObject PlayCardNode = GameObject.Find(PlayerNodeName);

            for (int indexcard = 0; indexcard < PlayCardNode.transform.childCount; indexcard++)
            {
                if (PlayCardNode.transform.GetChild(indexcard).name == "PlayAct")
                {
                    Destroy(PlayCardNode.transform.GetChild(indexcard).gameObject);
                }
            }
        }
        RemovePlayerAtPos(_DZ_STATION);
        for (int i = 1; i <= 4; i++)
        {
            if (i == _DZ_STATION)
            {
                PlayerAnimotionInit(_DZ_STATION, true);
            }
            else
            {
                PlayerAnimotionInit(i);
            }
        }
        for (int i = 0; i < 8; i++)
        {

            byte temptype = obj.BackCard[i].Type;
            byte temppoint = obj.BackCard[i].Point;
            // ParseToMyPoint turns the server's point and type into the local value.
            int bankCard = ParseToMyPoint(temppoint, temptype);
            if (!_IS_WATCHER_)
            {
            BankerCard.Add(bankCard);
            }
            else
            {
                BankerCard.Add(99);
            }
        }
        if (_DZ_STATION == 1)
        {
            AddNewCardToHand(BankerCard);
            BankerCard.Clear();
            ShowBankerCardList(BankerCard);
            if (!_IS_WATCHER_)
            {
            _script_Button.SetAllTitleGruy();
            _script_Button.SetButtonActive();
        }
            // With GameID 44 the local banker goes straight to play mode selection, and the other
            // seats get no double panel.
            if(HallLogic.CurrentRoom.GameID == 44)
            {
                _script_panel.ShowPlayMode();
            }
        }
        else
        {
            if (HallLogic.CurrentRoom.GameID != 44)
            {
                _script_panel.ShowDouble();
            }
            ShowBankerCardList(BankerCard);
        }

        ChangePosCardSum(_DZ_STATION, 8,true);
        for (int i = 0; i < 4; i++)
        {
            int I = GetStationByMsgIndex(i);
            _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1] = obj.CanUseBomb[i];
            ChangeBombNums(I, obj.CanUseBomb[i]);
        }

        // The doubling clock is always 8 seconds at seat 1, which also triggers the waiting hint
        // when the local player is banker.
        ShowClockAndSecendsByPos(1, 8);
        _NOW_PLAYER = 1;
    }
    //加倍结束
    private void OnMsgDoubleEnd(MsgItem item)
    {
        // If the local double panel is still open, "no double" is sent and the panel closed. Each
        // seat's action image index is 4 minus its double value, and its badge is updated. The
        // banker then gets 30 seconds to choose a play mode.
        byte[] rev = (byte[])item.msg;
        if (_script_panel.GetDoublePanel())
        {
            messagesend.sendCallDouble(0);
            _script_panel.CloseAllPanel();
        }
        _DDZ_DoubleEnd obj = (_DDZ_DoubleEnd)ConvertToStruct(rev, typeof(_DDZ_DoubleEnd));
        for (int i = 0; i < 4; i++)
        {
            int temp = GetStationByMsgIndex(i);
            _script_playImg.ShowPlayerAct(GetStationByMsgIndex(i), 4 - (int)obj.bDoule[i]);
            ChangeBangNums(temp, (int)obj.bDoule[i]);
        }
        if (_DZ_STATION == 1)
        {
            _script_panel.ShowPlayMode();
        }
        ShowClockAndSecendsByPos(_DZ_STATION, 30);
        _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsSelPlayMode;
        _NOW_PLAYER = _DZ_STATION;
    }
    //用户托管
    private void OnMsgSetTrust(MsgItem item)
    {
        byte[] rev = (byte[])item.msg;
        _DDZ_SetTrust obj = (_DDZ_SetTrust)ConvertToStruct(rev, typeof(_DDZ_SetTrust));
        int stationPos = GetStationByMsgIndex(obj.m_byUser);
        // A local trust message shows the trust panel and drops any raised cards; other seats only
        // toggle their mark.
        if (stationPos == 1 && obj.m_IsTrust==1)
        {
            m_trust_flag = true;
            _script_panel.ShowTrustPanel();
            ResetHandCard();
        }
        else if (stationPos == 1 && obj.m_IsTrust == 0)
        {
            m_trust_flag = false;
            _script_panel.CloseTrustPanel();
        }
       
        if (stationPos != 1)
        {
            if (obj.m_IsTrust == 1)
            {
                ChangeTrustFlag(stationPos, true);
            }
            else
            {
                ChangeTrustFlag(stationPos, false);
            }
        }
    }
   
    //模式选择
    private void OnMsgSelMode(MsgItem item)
    {
        // Clears the table. For open play it doubles the rate and shows the banker's open cards to
        // everyone except a seated local banker. The banker leads with a 30-second clock, and the
        // state becomes gsPlaying.
        ClearAllPlayCard();
        BankerCard.Clear();
        ShowBankerCardList(BankerCard);
        if (_DZ_STATION == 1 && _script_panel.GetPlayModelPanel())
        {
            _script_panel.CloseAllPanel();
        }
        for (int i = 1; i < 5; i++)
        {
            _script_playImg.ClearPlayerCall(i);
        }
        byte[] rev = (byte[])item.msg;
        _DDZ_SelMode revS = (_DDZ_SelMode)ConvertToStruct(rev, typeof(_DDZ_SelMode));
        if (revS.Mode == MODEName.mnPlay && revS.Value == MODEValue.mvOpenPlay)
        {
            SoundPlayManage.PlayOpenPlayEffect(GetUserSexByStation(_DZ_STATION));
            if (_DZ_STATION != 1 || (_DZ_STATION==1&&_IS_WATCHER_))
            {
                // Cards are appended, so BANKER_OPEN_CARDLIST must be empty beforehand; game end
                // and the game data handlers clear it.
                PutCardToListByCardPile(revS.OpenCards, BANKER_OPEN_CARDLIST);
                OpenModePlay(BANKER_OPEN_CARDLIST);
                _OPEN_PLAY_ = true;
            }
            _Play_RATE = _Play_RATE * 2;
        }
        ChangeRateNums(_Play_RATE);
        if (_DZ_STATION == 1)
        {
            _script_panel.ShowFirstPlay();
        }
        ShowClockAndSecendsByPos(_DZ_STATION, 30);
        _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsPlaying;
    }
    //接收出牌信息
    private void OnMsgPlayCardEnd(MsgItem item)
    {
        // Applies a play. It resets the pass count and the last play, animates the type, takes a
        // bomb from the player's allowance, lowers their card count, removes the cards from the
        // local hand or the open grid, and records them as the cards to beat. It then moves the
        // clock, draws the cards and plays the type sound for PlayCard[0], so a play must hold at
        // least one card.
        byte[] rev = (byte[])item.msg;
        _DDZ_PlayCard obj = (_DDZ_PlayCard)ConvertToStruct(rev, typeof(_DDZ_PlayCard));
        _CHANGE_ROUND = 0;
        LastPlayCard.Clear();
       int temp = obj.byUser;
        List<int> PlayCard = new List<int>();
        PutCardToListByCardPile(obj.PlayedCards, PlayCard);
        CreateCardTypeAni(obj.PlayedCards.Ct);
        if(obj.PlayedCards.Ct >= CARDType.ctBomb4 && obj.PlayedCards.Ct <= CARDType.ctBombJ)
        {
            // The loop only locates the player's index, so the decrement applies to that seat
            // alone.
            for (int i = 0; i < 4; i++)
            {
                if (i== temp)
                {
                    _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1] -=1;
                    ChangeBombNums(GetStationByMsgIndex(i), _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1]);
                    break;
                }
            }
        }
        int num = PlayCard.Count;
       int temp1 = GetStationByMsgIndex(obj.byUser);
        _NOW_PLAYER = GetStationByMsgIndex(obj.byNewCardTurn);
        UnityEngine.Debug.LogFormat("curStation:{0} nextStation:{1}", temp1, GetStationByMsgIndex(obj.byNewCardTurn));
        RenbeRio.DebugLog.Log("curStation:{0} nextStation:{1}", temp1, GetStationByMsgIndex(obj.byNewCardTurn));
        ChangePosCardSum(temp1,-num,true);

        // These counts decide the rate doubling in OnMsgGameEnd20.
        if (temp1 == _DZ_STATION)
        {
            _Banker_Play_Count += 1;

        }
        else
        {
            _Other_Play_Count += 1;
        }
        UnityEngine.Debug.LogFormat("playStation={0},_MY_LOCAL_STATION={1},_DZ_STATION={2}", temp1, 1, _DZ_STATION);
        RenbeRio.DebugLog.Log("playStation={0},_MY_LOCAL_STATION={1},_DZ_STATION={2}", temp1, 1, _DZ_STATION);
        // When the local player played, outside the open-play watcher case, LastPlayCard stays
        // empty after this play.
        if (temp1 == 1)
        {
            _script_Button.SetAllTitleGruy();
            _script_panel.CloseAllPanel();
            DelHandCard(PlayCard);
            if(_OPEN_PLAY_ && _IS_WATCHER_)
            {
                foreach (int temp2 in PlayCard)
                {
                    // Removes one matching entry per played card; the break leaves the foreach
                    // before the modified list is enumerated again.
                    foreach (int temp3 in BANKER_OPEN_CARDLIST)
                    {
                        if (temp3 == temp2)
                        {
                            BANKER_OPEN_CARDLIST.Remove(temp3);
                            break;
                        }
                    }
                }
                OpenModePlay(BANKER_OPEN_CARDLIST);
                LastPlayCard = PlayCard;
            }
        }
        else if(_OPEN_PLAY_ &&(temp1 == _DZ_STATION))
        {
            foreach (int temp2 in PlayCard)
            {
                foreach (int temp3 in BANKER_OPEN_CARDLIST)
                {
                    if (temp3 == temp2)
                    {
                        BANKER_OPEN_CARDLIST.Remove(temp3);
                        break;
                    }
                }
            }
            OpenModePlay(BANKER_OPEN_CARDLIST);
            LastPlayCard = PlayCard;
        }
        else
        {
            LastPlayCard = PlayCard;
        }
        // A play of more than one card clears that seat's trust mark.
        if(PlayCard.Count>1)
        {
            ChangeTrustFlag(temp1,false);
        }

        // Tips are prepared only when the turn passes to the local player from someone else.
        if (GetStationByMsgIndex(obj.byNewCardTurn) == 1 && GetStationByMsgIndex(obj.byNewCardTurn) != GetStationByMsgIndex(obj.byUser))
        {
            _Tips_Count = 0;
            _script_panel.ShowPlayCard(GetTipsCard());
        }
        ShowClockAndSecendsByPos(GetStationByMsgIndex(obj.byNewCardTurn), 30);
        ShowPlayCard(temp1, PlayCard, obj.PlayedCards.Ct);
        SoundPlayManage.PlayCardTypeEffect(obj.PlayedCards.Ct, PlayCard[0],GetUserSexByStation(GetStationByMsgIndex(obj.byUser)));
    }
    //用户不要
    private void OnMsgUserPass(MsgItem item)
    {
        // Shows a pass; the third pass in a row clears the table and the cards to beat. If the
        // turn then comes to the local player, a non-zero pass count means something is still to
        // be beaten, so the play panel shows with tips; a zero count gives a free lead.
        UnityEngine.Debug.Log("**********>>>>>OnMsgUserPass ");
        byte[] rev = (byte[])item.msg;
        _DDZ_Pass obj = (_DDZ_Pass)ConvertToStruct(rev, typeof(_DDZ_Pass));
        _CHANGE_ROUND += 1;
        _script_playImg.ShowPlayerAct(GetStationByMsgIndex(obj.byUser), (int)PlayCOND.Play_Act_PASS);
        SoundPlayManage.PlayPassEffect(GetUserSexByStation(GetStationByMsgIndex(obj.byUser)));
        if (_CHANGE_ROUND >= 3)
        {
            _CHANGE_ROUND = 0;
            ClearAllPlayCard();
            LastPlayCard.Clear();
        }
        _NOW_PLAYER = GetStationByMsgIndex(obj.byNewCardTurn);
        int temp = GetStationByMsgIndex(obj.byNewCardTurn);
        ShowClockAndSecendsByPos(_NOW_PLAYER, 30);
        RenbeRio.DebugLog.Log("OnMsgUserPass: GetStationByMsgIndex(obj.byUser) = {0},_MY_LOCAL_STATION ={1},temp={2},_NOW_PLAYER={3}",
            GetStationByMsgIndex(obj.byUser), 1, temp, _NOW_PLAYER);
        if (GetStationByMsgIndex(obj.byUser) == 1)
        {
            _script_panel.ClosePlayPanel();
        }
        if (temp == 1)
        {
            if (_CHANGE_ROUND != 0)
            {
                _Tips_Count = 0;
                _script_panel.ShowPlayCard(GetTipsCard());
            }
            else
            {
                _script_panel.ShowFirstPlay();
            }
        }
    }

    private bool GetTipsCard()
    {
        // True for a free lead, or when the tips helper finds at least one answer in Player1 to
        // LastPlayCard.
        if (LastPlayCard.Count == 0)
        {
            return true;
        }
        List<List<int>> temp = _script_Tips.GetCardListFromHandByList(Player1, LastPlayCard, _script_Type.IsCanPlay(LastPlayCard));
        if (temp == null || temp.Count == 0)
        {
            return false;
        }
        return true;
    }
    //寻找tips
    public void ClickTips()
    {
        // Raises the next suggestion; repeated clicks cycle through the list and wrap back to the
        // first.
        List<List<int>> temp = _script_Tips.GetCardListFromHandByList(Player1, LastPlayCard, _script_Type.IsCanPlay(LastPlayCard));
        if (temp == null)
        {
            return;
        }
        if (temp.Count == 0)
        {
            return;
        }
        if (_Tips_Count >= temp.Count)
        {
            _Tips_Count = 0;
        }
        GetListCardStandV2(temp[_Tips_Count]);
        _Tips_Count++;
    }
    //游戏结束
    private void OnMsgGameEnd20(MsgItem item)
    {
        // Ends the game. It resets turn, state, call and open play, counts the round, and clears
        // the hand and counts. For reason 0 or a runaway, the rate doubles when the banker played
        // only once or no one else played, and the settle panel shows every hand and each seat's
        // change in score (score rooms) or money. Random match tables without seat choice then
        // leave the table to change tables.
        RenbeRio.DebugLog.Log("____________________________OnMsgGameEnd20 ");
        byte[] rev = (byte[])item.msg;
        _DDZ_GameEnd20 obj = (_DDZ_GameEnd20)ConvertToStruct(rev, typeof(_DDZ_GameEnd20));
        OpenModePlay(null);
        _NOW_PLAYER = -1;
        _GAME_STATE_ = Eldeto.DDZ4P.emGameStateDDZ.gsEnd;
        _CALL_SCORE_ = 0;
        _is_Send_CALL = false;
        ClearCardWarning();
        _PLAY_ROUND_++;
        _OPEN_PLAY_ = false;
        ShowClockAndSecendsByPos(-1, 30);
        BANKER_OPEN_CARDLIST.Clear();
        // Player1 is cleared, but the hand objects remain until Ready or the next deal clears
        // them.
        Player1.Clear();
        ChangePosCardSum(2, 0,false);
        ChangePosCardSum(3, 0,false);
        ChangePosCardSum(4, 0, false);

        RandomMatchRoomInfo randomTableConfig = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
        if (_script_panel.GetTrustPanel())
        {
            _script_panel.CloseTrustPanel();
        }
        if ((int)obj.m_Reason == 0 || obj.m_Reason == EndReason.erRunAway)
        {
            if (_Banker_Play_Count == 1)
            {
                _Play_RATE = _Play_RATE * 2;
                ChangeRateNums(_Play_RATE);
            }
            else if (_Other_Play_Count == 0)
            {
                _Play_RATE = _Play_RATE * 2;
                ChangeRateNums(_Play_RATE);
            }
            _script_panel.ShowSettlePanel();
            for (int i = 0; i < 4; i++)
            {
                _CAN_USE_BOMB[i] = 0;
                isNeedWarning[i] = true;
                List<int> shou = new List<int>();
                MessageSendInterface.Singleton.ExchangeCardToMyCard(obj.HandCards[i], shou);
                shou = SortByKey(shou);
                _script_settle.CreateSettleCard(GetStationByMsgIndex(i), shou);
                // A table change is offered only outside JJ rooms, and only where seats can be
                // chosen or no random match config exists.
                bool isChangeTable = !Lunity.HallLogicApi.isJJRoom()&&(randomTableConfig == null || randomTableConfig.ChooseSeat);
                _script_settle.ResetCountDown(isChangeTable);
                ChangeTrustFlag(GetStationByMsgIndex(i), false);
                //结算处金钱数量变换。
                ChangeBangNums(GetStationByMsgIndex(i),-2);
                ChangeBombNums(GetStationByMsgIndex(i), -2);
                _script_settle.ShowNumsChange(GetStationByMsgIndex(i),
                    HallLogic.CurrentRoom.isScoreRoom ? obj.m_roomScoreMoney.iScore[i] : obj.m_roomScoreMoney.iMoney[i]);
            }
        }
        _Banker_Play_Count = 0;
        _Other_Play_Count = 0;
        if (randomTableConfig != null && !randomTableConfig.ChooseSeat)
        {
            DDZ4P_SceneManage.Instance.IsChangingTable = true;
            DDZ4P_SceneManage.Instance.ExitGameTable();
        }
    }
    //用户加倍
    private void OnMsgDouble(MsgItem item)
    {
        byte[] rev = (byte[])item.msg;
        _DDZ_Double obj = (_DDZ_Double)ConvertToStruct(rev, typeof(_DDZ_Double));
        // Shows a seat's double choice as action image 4 minus the value.
        _script_playImg.ShowPlayerAct(GetStationByMsgIndex(obj.station), 4 - (int)obj.bDouble);
    }
    //分数金币更新
    private void OnUpdateScoreMoney(MsgItem item)
    {
        // Match rooms update whichever user has the id. Other rooms update only users found in
        // users who also have a seat.
        WP_WPServerUpdateScoreMoney rev = (WP_WPServerUpdateScoreMoney)item.msg;
        //接受匹配场信息
        if (HallLogic.CurrentRoom.isMatchRoom)
        {
            foreach (User user in users.Values)
            {
                if (user.userId == rev._userID)
                {
                    user.Money = rev.eMoney;
                    user.Score = rev.iScore;
                    int i = GetStationFromUserId(rev._userID);
                    ChangeUserGold(i, rev.eMoney);
                    ChangeUserScore(i, rev.iScore);
                    break;
                }
            }
        }
        else
        {
            bool isIn = false;
            foreach (KeyValuePair<int, User> onen in users)
            {
                if (onen.Value.userId == rev._userID)
                {
                    isIn = true;
                    break;
                }
            }
            if(!isIn)
            {
                return;
            }
            int pos = GetStationFromUserId(rev._userID);
            if (pos == 0)
            {
                return;
            }
            users[pos].Score = rev.iScore;
            users[pos].Money = rev.eMoney;
            ChangeUserGold(pos, rev.eMoney);
            ChangeUserScore(pos, rev.iScore);
        }
    }
    //分数更新
    private void OnUpdateTally(MsgItem item)
    {
        WPServer_Update_Tally rev = (WPServer_Update_Tally)item.msg;
        // Only score-type tallies are applied, truncated to int.
        if (rev.MoneyType != EM_MONEY_TYPE.SCORE)
        {
            return;
        }
        int pos = GetStationFromUserId((uint)rev.iUserID);
        if (pos == 0)
        {
            return;
        }
        users[pos].Score = (int)rev.i64ResultNum;
    }
    //特殊物品金额更新
    private void OnHallUpdateSpecial(MsgItem item)
    {
        WP_WPServer_UpdateSpecial rev = (WP_WPServer_UpdateSpecial)item.msg;

        // Honour is updated only for users seated at 1 to 4.
        int pos = GetStationFromUserId(rev.userID);
        if (pos <= 0 || pos > 4)
        {
            return;
        }
        users[pos].Honor = rev.i64Honour;
    }
    //寻找座位
    private void OnFindSeatResp(MsgItem item)
    {
        GS_HALL_Find_Seat_RESP rev = (GS_HALL_Find_Seat_RESP)item.msg;
        // A failed search shows a toast. A success on a random match table without seat choice
        // sends ready.
        if (!rev.Success)
        {
            ToastMgr.Show("当前未匹配到合适的玩家，请稍后再试");
            return;
        }
        RandomMatchRoomInfo randomTableConfig = Lunity.HallLogicApi.GetRMMatchRoomInfo(HallLogic.CurrentRoom.server_id);
        if (randomTableConfig != null && !randomTableConfig.ChooseSeat)
        {
            CommModule.Singleton.SendIAmReady();
            DDZ4P_SceneManage.Instance.IsChangingTable = false;
        }
    }
    //游戏数据显示
    private void OnMsgGameDataDraleRen(MsgItem item)
    {
        // Rebuilds the whole table from a snapshot for GameID 44: state, banker, users, hand
        // (placeholders for watchers), bomb allowances, highest call, card counts, last plays,
        // extra cards, the panel for a local turn, and the open cards. It reads
        // _DDZ_GameData_Draleren, while OnMsgGameData does the same with _DDZ_GameData.
        UnityEngine.Debug.Log("_________________________OnMsgGameDataDraleRen ");
        HelperTimer.KillByFlag(TIMER_FLAG_ClOCK_COUNTER);
        ClearAllPlayCard();
        ClearAllCardUI(true);
        Player1.Clear();
        BANKER_OPEN_CARDLIST.Clear();
        LastPlayCard.Clear();
        byte[] rev = (byte[])item.msg;
        _DDZ_GameData_Draleren obj = (_DDZ_GameData_Draleren)ConvertToStruct(rev, typeof(_DDZ_GameData_Draleren));
        _GAME_STATE_ = obj.m_GameState;
        _script_panel.CloseAllPanel();
        // The banker index is taken only outside calling and only when it is below 5.
        if (obj.DZ < 5 && _GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsCall)
        {
            _DZ_STATION = GetStationByMsgIndex(obj.DZ);
        }
        ArrayList Datalist = HallLogic.table_users;
        foreach (ST_Simple_TableUser_EX temp in Datalist)
        {
            int pos_2 = getStation(temp.byRoomStation);
            ChangeUserGold(pos_2, temp.Money);
            ChangeUserScore(pos_2, temp.iScore);
            ChangeUserName(pos_2, temp.NickName);
            User user_2 = new User(temp);
            user_2.Direct = (Oritation)pos_2;
            user_2.Money = temp.Money;
            user_2.Score = temp.iScore;
            user_2.HeadLogo = temp.HeadIndex;
            if ((temp.byStates & 128) != 0 && _GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsBegin && !_IS_WATCHER_)
            {
                ShowReadyByPos(pos_2);
            }
            else
            {
                ShowReadyByPos(pos_2, false);
            }
            if (!curr_table_users.ContainsKey (temp.userID))
            {
                curr_table_users.Add(temp.userID, temp.byRoomStation);
            }
            PlayerAnimotionInit(pos_2);
            AddUser(pos_2, user_2);
        }
        // The snapshot makes the local user a watcher unless HallLogic.IsCutUserReturn is set.
        _IS_WATCHER_ = HallLogic.IsCutUserReturn ? false : true;

        _NOW_PLAYER = GetStationByMsgIndex(obj.CardTurn);
        ShowClockAndSecendsByPos(_NOW_PLAYER,30);

        _CALL_SCORE_ = obj.Score;
        _Play_RATE = obj.Double;
        ChangeRateNums(_Play_RATE);

        PutCardToListByCardPile(obj.UserCards, Player1);
        // A watcher's hand becomes placeholders, counted from TotalCardsNum at the index that maps
        // to seat 1.
        if (_IS_WATCHER_)
        {
            int num = 0;
            ClearAllCardUI(true);
            Player1.Clear();
            for (int i = 0; i < 4; i++)
            {
                if (GetStationByMsgIndex(i) == 1)
                {
                    num = obj.TotalCardsNum[i];
                }
            }
            for (int i = 0; i < num; i++)
            {
                Player1.Add(99);
            }
            _script_Button.SetBtnForbiten();
        }
        CreateMySelfHandCard();
        if (!_IS_WATCHER_)
        {
            ChangeUserGold(1, HallLogic.m_selfinfo.iMoney);
            ChangeUserScore(1, HallLogic.m_selfinfo.iScores);
            ChangeUserName(1, HallLogic.m_selfinfo.Nickname);
            PlayerAnimotionInit(1);
        }
        for (int i = 0; i < 4; i++)
        {
            // Remaining bombs are allowance minus used, stored as a byte.
            _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1] = (byte)(obj.CanUseBomb[i] - obj.UsedBomb[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            int temp = GetStationByMsgIndex(i);
            byte tempScore = obj.CallScore[i];
            // 0xFF entries are skipped; the highest remaining call wins, including ties.
            if (0xFF != tempScore && tempScore >= _CALL_SCORE_)
            {
                _CALL_SCORE_ = tempScore;
            }
            ChangeBombNums(GetStationByMsgIndex(i), _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1]);
            LastCardCount[temp - 1] = obj.TotalCardsNum[i];
            ChangePosCardSum(temp, 0);
            List<int> OldPlay = new List<int>();
            PutCardToListByCardPile(obj.OldCards[i], OldPlay);
            // Other seats' last plays become the cards to beat. When several seats have one, the
            // last index processed wins.
            if (OldPlay.Count > 0 && temp != 1)
            {
                LastPlayCard = OldPlay;
            }
            ShowPlayCard(temp, OldPlay);
            // The banker's actor is redrawn only once calling is over.
            if (i == obj.DZ && _GAME_STATE_ > Eldeto.DDZ4P.emGameStateDDZ.gsCall)
            {
                RemovePlayerAtPos(temp);
                PlayerAnimotionInit(temp, true);
            }
        }
        _OPEN_PLAY_ = (obj.OpenPlay == 1) ? true : false;
        int ChangeOrNot = obj.Report;
        CARDPoint report_ = obj.ReportPoint;
        ChangeBaseMoney();
        ChangeCallScore(_CALL_SCORE_);

        BankerCard.Clear();
        for (int i = 0; i < 8; i++)
        {

            byte temptype = obj.TableCard[i].Type;
            byte temppoint = obj.TableCard[i].Point;
            int bankCard = ParseToMyPoint(temppoint, temptype);
            BankerCard.Add(bankCard);
        }
        // ShowBankerCardList is called only before doubling.
        if (_GAME_STATE_ < Eldeto.DDZ4P.emGameStateDDZ.gsDouble)
        {
            ShowBankerCardList(BankerCard);
        }
        // For a local turn, the state decides which panel opens.
        if (GetStationByMsgIndex(obj.CardTurn) == 1 && !_IS_WATCHER_)
        {
            if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsPlaying)
            {
                ClearMyPlayCard();
                _script_panel.ShowPlayCard(true);
            }
            else if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsCall)
            {
                _script_panel.ShowCall(_CALL_SCORE_);
            }
            else if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsDouble)
            {
                _script_panel.ShowDouble();
            }
            else if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsSelPlayMode)
            {
                _script_panel.ShowPlayMode();
            }
        }
        // Open cards are shown to everyone except a seated banker once play has started, and to a
        // watcher at the banker's seat.
        if ((_DZ_STATION != 1 && _GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsPlaying) || (_DZ_STATION==1&&_IS_WATCHER_))
        {
            PutCardToListByCardPile(obj.OpenCards, BANKER_OPEN_CARDLIST);
            if (BANKER_OPEN_CARDLIST.Count > 0)
            {
                OpenModePlay(BANKER_OPEN_CARDLIST);
            }
            else
            {
                OpenModePlay(null);
            }
        }
    }
    //游戏数据显示
    private void OnMsgGameData(MsgItem item)
    {
        // GameID 44 goes to OnMsgGameDataDraleRen; otherwise the same rebuild runs on
        // _DDZ_GameData.
        RenbeRio.DebugLog.Log("_________________________OnMsgGameData ");
        if (HallLogic.CurrentRoom.GameID == 44)
        {
            OnMsgGameDataDraleRen(item);
            return;
        }
        HelperTimer.KillByFlag(TIMER_FLAG_ClOCK_COUNTER);
        ClearAllPlayCard();
        ClearAllCardUI(true);
        Player1.Clear();
        BANKER_OPEN_CARDLIST.Clear();
        LastPlayCard.Clear();
        byte[] rev = (byte[])item.msg;
        _DDZ_GameData obj = (_DDZ_GameData)ConvertToStruct(rev, typeof(_DDZ_GameData));
        _GAME_STATE_ = obj.m_GameState;
        _script_panel.CloseAllPanel();
        if (obj.DZ < 5 && _GAME_STATE_ != Eldeto.DDZ4P.emGameStateDDZ.gsCall)
        {
            _DZ_STATION = GetStationByMsgIndex(obj.DZ);
        }
        ArrayList Datalist = HallLogic.table_users;
        foreach (ST_Simple_TableUser_EX temp in Datalist)
        {
            int pos_2 = getStation(temp.byRoomStation);
            ChangeUserGold(pos_2, temp.Money);
            ChangeUserScore(pos_2, temp.iScore);
            ChangeUserName(pos_2, temp.NickName);
            User user_2 = new User(temp);
            user_2.Direct = (Oritation)pos_2;
            user_2.Money = temp.Money;
            user_2.Score = temp.iScore;
            user_2.HeadLogo = temp.HeadIndex;
            if ((temp.byStates & 128) != 0 && _GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsBegin && !_IS_WATCHER_)
            {
                ShowReadyByPos(pos_2);
            }
            else
            {
                ShowReadyByPos(pos_2, false);
            }
            if (!curr_table_users.ContainsKey(temp.userID))
            {
                curr_table_users.Add(temp.userID, temp.byRoomStation);
            }
            PlayerAnimotionInit(pos_2);
            AddUser(pos_2, user_2);
            int i = GetStationFromUserId(temp.userID);

        }
        _IS_WATCHER_ = HallLogic.IsCutUserReturn ? false : true;

        _NOW_PLAYER = GetStationByMsgIndex(obj.CardTurn);
        ShowClockAndSecendsByPos(_NOW_PLAYER, 30);

        _CALL_SCORE_ = obj.Score;
        _Play_RATE = obj.Double;
        ChangeRateNums(_Play_RATE);

        PutCardToListByCardPile(obj.UserCards, Player1);
        if (_IS_WATCHER_)
        {
            int num = 0;
            ClearAllCardUI(true);
            Player1.Clear();
            for (int i = 0; i < 4; i++)
            {
                if (GetStationByMsgIndex(i) == 1)
                {
                    num = obj.TotalCardsNum[i];
                }
            }
            for (int i = 0; i < num; i++)
            {
                Player1.Add(99);
            }
            _script_Button.SetBtnForbiten();
        }
        CreateMySelfHandCard();
        if (!_IS_WATCHER_)
        {
            ChangeUserGold(1, HallLogic.m_selfinfo.iMoney);
            ChangeUserScore(1, HallLogic.m_selfinfo.iScores);
            ChangeUserName(1, HallLogic.m_selfinfo.Nickname);
            PlayerAnimotionInit(1);
        }
        for (int i = 0; i < 4; i++)
        {
            _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1] = (byte)(obj.CanUseBomb[i] - obj.UsedBomb[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            int temp = GetStationByMsgIndex(i);
            byte tempScore = obj.CallScore[i];
            if (0xFF != tempScore && tempScore >= _CALL_SCORE_)
            {
                _CALL_SCORE_ = tempScore;
            }
            ChangeBombNums(GetStationByMsgIndex(i), _CAN_USE_BOMB[GetStationByMsgIndex(i) - 1]);
            LastCardCount[temp - 1] = obj.TotalCardsNum[i];
            ChangePosCardSum(temp, 0);
            List<int> OldPlay = new List<int>();
            PutCardToListByCardPile(obj.OldCards[i], OldPlay);
            if (OldPlay.Count > 0 && temp != 1)
            {
                LastPlayCard = OldPlay;
            }
            ShowPlayCard(temp, OldPlay);
            if (i == obj.DZ && _GAME_STATE_ > Eldeto.DDZ4P.emGameStateDDZ.gsCall)
            {
                RemovePlayerAtPos(temp);
                PlayerAnimotionInit(temp,true);
            }
        }
        _OPEN_PLAY_ = (obj.OpenPlay == 1) ? true : false;
        int ChangeOrNot = obj.Report;
        CARDPoint report_ = obj.ReportPoint;
        ChangeBaseMoney();
        ChangeCallScore(_CALL_SCORE_);

        BankerCard.Clear();
        for (int i = 0; i < 8; i++)
        {

            byte temptype = obj.TableCard[i].Type;
            byte temppoint = obj.TableCard[i].Point;
            int bankCard = ParseToMyPoint(temppoint, temptype);
            BankerCard.Add(bankCard);
        }
        if (_GAME_STATE_ < Eldeto.DDZ4P.emGameStateDDZ.gsDouble)
        {
            ShowBankerCardList(BankerCard);
        }
        if (GetStationByMsgIndex(obj.CardTurn) == 1&& !_IS_WATCHER_)
        {
            if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsPlaying)
            {
                ClearMyPlayCard();
                _script_panel.ShowPlayCard(true);
            }
            else if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsCall)
            {
                _script_panel.ShowCall(_CALL_SCORE_);
            }
            else if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsDouble)
            {
                _script_panel.ShowDouble();
            }
            else if (_GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsSelPlayMode)
            {
                _script_panel.ShowPlayMode();
            }
        }
        if ((_DZ_STATION != 1 && _GAME_STATE_ == Eldeto.DDZ4P.emGameStateDDZ.gsPlaying) || ((_DZ_STATION==1)&&_IS_WATCHER_))
        {
            PutCardToListByCardPile(obj.OpenCards, BANKER_OPEN_CARDLIST);
            if (BANKER_OPEN_CARDLIST.Count > 0)
            {
                OpenModePlay(BANKER_OPEN_CARDLIST);
            }
            else
            {
                OpenModePlay(null);
            }
        }
    }


    /// <summary>
    /// Same 60-counter decoding as in OnMsgGameBegin. Each value is logged and appended to temp,
    /// which is not cleared first.
    /// </summary>
    private void PutCardToListByCardPile(CCardPile card, List<int> temp)
    {
        for (int index = 0; index < 60; index++)
        {
            for (int suoAdd = 0; suoAdd < card.CardNums[index]; suoAdd++)
            {
                int type = (index % 4 + 1);
                int temp_ = 0;
                if (index / 4 == 11 || index / 4 == 12)
                {
                    temp_ = index / 4 - 10;
                }
                else if (index / 4 == 14 || index / 4 == 13)
                {
                    temp_ = index / 4 + 1;
                    type = 5;
                }
                else
                {
                    temp_ = index / 4 + 3;
                }
                UnityEngine.Debug.LogFormat("PutCardToListByCardPile：value ={0},card.CardNums[{1}] = {2}",type * 100 + temp_, index, card.CardNums[index]);
                temp.Add(type * 100 + temp_);
            }
        }
    }
    private List<int> SortCardListByCardType(List<int> temp, CARDType type)
    {
        return null;
    }
    /// <summary>
    /// Turns a server point and type into the local value (type + 1) * 100 + point + 1, where point
    /// 13 becomes 1 and type 4 gives 14 + point. Point 2 with type 0 gives 103, point 13 with type
    /// 1 gives 201, and point 1 with type 4 gives 515.
    /// </summary>
    public int ParseToMyPoint(byte point, byte type)
    {
        int temp = point + 1;
        int temp2 = type + 1;
        if (temp == 14)
        {
            temp = 1;
        }
        else if (temp > 14)
        {
            temp = point - 1;
        }
        if (temp2 == 5)
        {
            temp = 14 + point;
        }
        return (temp2) * 100 + temp;
    }
    //显示底分
    private void ChangeBaseMoney()
    {
        // Gold rooms show the table's range money when a table setting exists. Otherwise score
        // rooms show 1 and other rooms the room's base money.
        GameObject scoreNode = GameObject.Find("TableInfo");
        Text text = scoreNode.transform.Find("BaseScore").transform.GetComponent<Text>();
        if (HallLogic.CurrentRoom.isGoldRoom)
        {
            TableSetting tSet = HallLogic.m_tableDataManager.GetTableSetting((ushort)HallLogic.curr_table);
            if (tSet != null)
            {
                text.text = tSet.iRangeMoney.ToString();
                return;
            }
        }
        text.text = HallLogic.CurrentRoom.isScoreRoom ? "1" : string.Format("{0}", RoomModule.Singleton.BaseMoney);
    }
    //显示叫分
    private void ChangeCallScore(int call)
    {
        // Writes the call score into the CallScore label under TableInfo.
        GameObject scoreNode = GameObject.Find("TableInfo");
        Text text = scoreNode.transform.Find("CallScore").transform.GetComponent<Text>();
        text.text = string.Format("{0}", call);
    }
    //显示倍数
    private void ChangeRateNums(int rate)
    {
        // Writes the multiplier into the Double label under TableInfo.
        GameObject scoreNode = GameObject.Find("TableInfo");
        Text text = scoreNode.transform.Find("Double").transform.GetComponent<Text>();
        text.text = string.Format("{0}", rate);
    }
    //退出游戏场景
    public void ExitBackToHall(bool disconnect=true)
    {
        // Forces the scene to exit; disconnect defaults to true.
        DDZ4P_SceneManage.Instance.ForceExitGameScene(disconnect);
    }
    //退出游戏桌
    public void ExitBackToHallNotForce()
    {
        DDZ4P_SceneManage.Instance.ExitGameTable();
    }


    //退出提示
    public void CreateTipsPanel()
    {
        // Asks for confirmation before leaving during a game.
        _script_panel.CreateExitConfirmPanel();
    }
    //转换消息
    private object ConvertToStruct(byte[] data, Type msgType)
    {
        var rev = Eldeto.Common.Utils.BytesToStruct(data, msgType, 4);
        RenbeRio.DebugLog.Log("DDZ4P_RECEIVE_MSG: {0}", rev.ToString());
        return rev;
    }

    /// <summary>
    /// Two directions, Left = 1 and Right = 2, used as the type of the _Ddir field.
    /// </summary>
    public enum Dirc
    {
        Left = 1, 
        Right = 2,
    };
    #endregion
}
