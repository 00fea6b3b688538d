/*
 * Drives a four-seat mahjong table view in Unity. Each seat's hand is kept as a list of int card
 * values, and card GameObjects are rebuilt from those lists, while discards, melds, chat bubbles
 * and effects are laid out under scene nodes found by path. Seat 1 is the local player, whose
 * face-up cards respond to pointer input in Update, which turns taps and drags into
 * MessageSendCard and MessageClickCard broadcasts; seats 2 to 4 show backs. A hand grows to 13
 * values, and the next card goes to a separate MP slot that a discard feeds back into the hand
 * before ResortHandMJ sorts and rebuilds the view. Meld placement shares running per-seat offsets
 * in pile_distance, so ClearAllPileCard or ClearAllTableUI must reset them between rounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Modules;
using RenbeRio.Helper;
using RenbeRio.Manager;
using CodeStage.AntiCheat.ObscuredTypes;
using DG;
using DG.Tweening;

[SLua.CustomLuaClass]
public class YZHOUMJTableControl : MonoBehaviour {
    public GameObject MJCardTitle;
    //根节点
    public GameObject RootNode;
    //手牌节点
    public GameObject HandNode;
    /// <summary>
    /// Marker that PutCardToReiver re-parents onto the newest discard, raised 50 units for seats 1
    /// and 3 and 38 for seats 2 and 4. ClearAllReiver and DelReiverCardByPos park it hidden under
    /// ReiverNode again.
    /// </summary>
    public GameObject m_blueStone;

    //牌的间距
    public float distance;
    /// <summary>
    /// Discards per row (or per column for the side seats) in CreateRiverCard. With the default 12,
    /// a seat's 13th discard starts a new row.
    /// </summary>
    public int RiverCount=12;


    //牌选中后的位置偏差量
    public float Oper_distance;
    //牌是否被拖动
    private bool CardIsMoved ;
    //玩家1的手牌值
    private List<int> Player1 ;


    //玩家2的手牌值
    private List<int> Player2;
    //玩家3的手牌值
    private List<int> Player3;
    //玩家4的手牌值
    private List<int> Player4;
    //玩家补花牌
    List<int> Hua_List_Mine;
    /// <summary>
    /// Index into Hua_List_Mine of the next flower card PlayFlowerAni shows. It goes back to 0 once
    /// every queued flower has been shown.
    /// </summary>
    int flower_count = 0;

    /// <summary>
    /// SetAllCardColor stores this so that hand cards rebuilt later by CreateHandCardByList get the
    /// same color state.
    /// </summary>
    bool isCardColor = false;   /* 是否需要改变牌的颜色   */

    //保存手上的牌的gameobject
    private List<GameObject> HandCardList;
    //保存手上的牌的gameobject
    private List<GameObject> HandCardList2;
    //保存手上的牌的gameobject
    private List<GameObject> HandCardList3;
    //保存手上的牌的gameobject
    private List<GameObject> HandCardList4;
    //保存四家出牌的gameobject
    private List<GameObject> ReiverCardList1;
    //保存四家出牌的gameobject
    private List<GameObject> ReiverCardList2;
    //保存四家出牌的gameobject
    private List<GameObject> ReiverCardList3;
    //保存四家出牌的gameobject
    private List<GameObject> ReiverCardList4;

    /// <summary>
    /// Maps seats 1 to 4 to the scene object name of that seat's discard area. CreateRiverCard
    /// indexes it directly, so a seat outside 1 to 4 throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, string> ReiverNamePos;  //出牌节点位置
    private Dictionary<int, string> PlayerNodePos;  //玩家节点位置
    //拍牌的距离
    public float[] pile_distance =new float[4];

    private Dictionary<int, string> Paile;
    //当前选中牌的gamobject
    private GameObject ClickCard;
    //当前选中牌的位置索引
    private int Start_Index ;
    //选中的牌是否被拖动距离
    private float MovingDistance ;
    //手牌是否可以点击操作
    public bool IsLockCard ;
    //MP牌
    public GameObject MP_Card;
    //是否有MP牌
    private bool IsMP ;
    /// <summary>
    /// Value of the card in the local MP slot, or 0 after DelMP(1). SendPlayCardToServer writes it
    /// into the hand when another card is played.
    /// </summary>
    public int MP_Value;

    /// <summary>
    /// Set from AddCardToHand's isWa flag and passed on by ResortHandMJ, so a rebuilt local hand
    /// keeps showing watcher faces.
    /// </summary>
    bool isWatcher = false;
    /// <summary>
    /// Pointer position at press, then at the previous frame while dragging, so movePoint becomes a
    /// per-frame delta.
    /// </summary>
    private Vector3 startPoint;
    private Vector3 movePoint;
    /// <summary>
    /// Creates every per-seat list and the seat-to-node name map. Public methods that touch these
    /// lists assume Start has already run.
    /// </summary>
    void Start() {
        this.Player1 = new List<int> ();
        this.Player2 = new List<int> ();
        this.Player3 = new List<int> ();
        this.Player4 = new List<int>();

        // Replaces any inspector-set offsets, so every seat's meld row starts at 0.
        pile_distance = new float[]{0,0,0,0};
        Hua_List_Mine = new List<int>();
        this.HandCardList = new List<GameObject> ();
        this.HandCardList2 = new List<GameObject> ();
        this.HandCardList3 = new List<GameObject> ();
        this.HandCardList4 = new List<GameObject>();

        this.ReiverCardList1 = new List<GameObject>();
        this.ReiverCardList2 = new List<GameObject>();
        this.ReiverCardList3 = new List<GameObject>();
        this.ReiverCardList4 = new List<GameObject>();

        ReiverNamePos = new Dictionary<int, string>();
        ReiverNamePos.Add(1, "ReiverDown");
        ReiverNamePos.Add(2, "ReiverRight");
        ReiverNamePos.Add(3, "ReiverUp");
        ReiverNamePos.Add(4, "ReiverLeft");

        PlayerNodePos = new Dictionary<int, string>();        
    }

    /// <summary>
    /// Handles press, drag and release for the local hand once per frame. Nothing runs while
    /// IsLockCard is set, which is how flower playback and outside callers freeze input.
    /// </summary>
    void Update() {

        if (IsLockCard) return;
        if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began && !IsLockCard)) {
            // Shifts the pointer so that x is measured from the horizontal screen centre, while y
            // stays measured from the bottom edge.
            Vector3 _vP = Input.mousePosition - new Vector3(Screen.width / 2, 0f, 0f);
            GameObject HC = GameObject.Find("HandCard");

            startPoint = Input.mousePosition;
            // MovingDistance restarts at 0 on every press, so the 126 threshold checked on release
            // counts only this gesture.
            MovingDistance = 0.0f;
            //计算出当前的偏移量和间隔
            float ratio = Screen.width / 1366.0f > Screen.height / 768.0f ? Screen.height / 768.0f : Screen.width / 1366.0f;
            float ratio_x = Screen.width / 1366.0f > Screen.height / 768.0f ? Screen.height / 768.0f : Screen.width / 1366.0f;
            // Hand row span in pixels. Example: 13 cards with distance 80 and ratio 1 give 1040,
            // so the row runs from -520 to +520 around the centre, shifted by Oper_distance.
            float all_distance = this.Player1.Count * this.distance * ratio;
            float start_x_00 = -(all_distance / 2) + this.Oper_distance;
            float end_x_00 = (all_distance / 2) + this.Oper_distance;
            //强制底部手牌定位
            this.Start_Index = 0;

            //判断是否为底部手牌
            if (_vP.y >= 3.0f * ratio_x && _vP.y <= 3.0f * ratio_x + 145.0f * ratio && _vP.x >= start_x_00 && _vP.x <= end_x_00) {
                // Gives a 1-based card position from the row's left edge, rounded up. With start
                // -520 and distance 80, a press at x -430 gives ceil(90/80) = 2, the second card,
                // read as HandCardList[1]. Entries for empty slots are null, which leaves
                // ClickCard null, so drag and release skip it.
                this.Start_Index = (int)(Math.Ceiling((_vP.x - start_x_00) / (this.distance * ratio)));
                if (this.Start_Index > this.Player1.Count) {
                    this.Start_Index = this.Player1.Count;
                }

                if (this.Start_Index < 0 || this.Start_Index > this.Player1.Count) {
                    return;
                }
                // A fresh press counts as a tap until the pointer moves.
                CardIsMoved = false;
                ClickCard = HandCardList[this.Start_Index-1];
            }
            else if (_vP.y < 145.0f * ratio_x && _vP.x > end_x_00 && HandCardList.Count > 0) {
                if (IsMP) {
                    ClickCard = MP_Card;
                }
            }
            //点击的不是手牌，复位手牌
            else if(_vP.y > 145.0f * ratio_x || _vP.x < start_x_00) {
               // Any other press lowers raised hand cards and clears discard highlights through
               // ResetHandCard.
               ResetHandCard();
            }else {
               //点击的不是手牌，复位手牌
               ResetHandCard();

            }           
           
        }
      
        //移动牌
        if (Input.GetMouseButton(0) && this.MovingDistance != -1f && !IsLockCard) {
            // movePoint is the movement since the last frame. MovingDistance adds the length of
            // each step, so it measures the whole path travelled, not the net displacement;
            // startPoint then advances to the current position.
            movePoint = Input.mousePosition - startPoint;
            if (movePoint != Vector3.zero) {
                this.CardIsMoved = true;
                MovingDistance += Vector2.Distance(Input.mousePosition, startPoint);
            }

            startPoint = Input.mousePosition;
            if (ClickCard) {
                YZHOUMJCard_Control _cardCtr = ClickCard.transform.GetComponent<YZHOUMJCard_Control>();
                // Only a card whose background Image is exactly Color.white can be dragged or
                // played by dragging.
                if (_cardCtr.CardBG.transform.GetComponent<Image>().color == Color.white)
                { 
                    //手牌抬起做操作
                    if (_cardCtr._vFirstPos.y - ClickCard.transform.localPosition.y > 252){ 
                        // Fires when the card's y is more than 252 local units below its recorded
                        // _vFirstPos.y. The card value is broadcast for play, and this frame stops
                        // here.
                        Lunity.Messenger.Broadcast("MessageSendCard", _cardCtr.KeyValue);
                        return;
                    } else {
                        // SetAsLastSibling draws the dragged card above its neighbours.
                        ClickCard.transform.SetAsLastSibling();
                        ClickCard.transform.localPosition = ClickCard.transform.localPosition + movePoint;
                    }
                }
            }
        }

        //弹起牌
        if (Input.GetMouseButtonUp(0) && !IsLockCard) {
            if (ClickCard) {
                YZHOUMJCard_Control _comC = ClickCard.transform.GetComponent<YZHOUMJCard_Control>();
                //拖动距离超过126可直接出牌
                if (this.MovingDistance > 126) {
                    // A release after more than 126 pixels of total drag path plays the card
                    // directly instead of treating it as a click.
                    ResetHandCard();
                    Lunity.Messenger.Broadcast("MessageSendCard", _comC.KeyValue);
                    ClickCard = null;
                    ResetHandCard();
                    return;
                }
                // Lowers every other card first; the clicked card is excluded because ClickCard
                // still points at it.
                ResetHandCard();
                //手牌升上去，再点击出牌，或者是摇了摇头
                if (_comC.ClickCard()) {
                    // When the card's own ClickCard() reports true, the card is played. Otherwise
                    // its value is broadcast as a selection, and discards of the same value are
                    // highlighted.
                    Lunity.Messenger.Broadcast("MessageSendCard", _comC.KeyValue);
                } else {
                    //弹下来了,做排序规则，从大到小
                    Lunity.Messenger.Broadcast("MessageClickCard", _comC.KeyValue);
                    //根据点击牌获取其他牌并高亮
                    GetRiverCardByValue(_comC.KeyValue);
                }
                // Cleared so the next press starts with no selection.
                ClickCard = null;
            }
            this.CardIsMoved = false;
        }
        
    }
    //牌是否能拖动
    public void LockHandCard(bool isLock) {
        // Besides outside callers, PlayFlowerCard sets this for the local seat and PlayFlowerAni
        // clears it when done.
        this.IsLockCard = isLock;
    }
    /// <summary>
    /// Ignores content and lays one chow at each seat. PutCardToChi draws three rising values, so
    /// seat 1 shows 11, 12, 13.
    /// </summary>
    public void OnClickTest(string content) {
        //吃牌
        PutCardToChi (1, 11);
        PutCardToChi (2, 14);
        PutCardToChi (3, 21);
        PutCardToChi (4, 26);
    }

    //测试UI的表现情况
    public void ClickTest() {
        // Clears the table, then deals 13 rounds, each adding one local card and one back to each
        // other seat.
        this.ClearAllTableUI();

        for (int i=0;i< 13;i++) {
            // Values cycle through 11 to 19 by current hand size: a count of 0 gives 11, 8 gives
            // 19, and 9 gives 11 again.
            int _num = 11 + Player1.Count % 9;
            AddCardToHand(_num);
            AddCardToOtherHand(2, 204);
            AddCardToOtherHand(3, 204);
            AddCardToOtherHand(4, 204);
        }
    }
    //设置mp牌的数值
    public void SetMP(int CardValue, int pos) {
        // Hides every MP display first, so at most one seat shows an MP card after the call.
        MP_Card.SetActive(false);
        for (int i = 2; i < 5; i++) {
            // Seats 2 to 4 keep their MP card under MJ_Node/Hand_n/MP; seat 1 uses the MP_Card
            // field instead.
            GameObject obj = GameObject.Find("MJ_Node/Hand_" + i + "/MP");
            GameObject cardobj = obj.transform.Find("MJ_Card").gameObject;
            cardobj.SetActive(false);
        }


        if (pos == 1) {
            // KeyValue and MP_Value both keep the card, so SendPlayCardToServer can match it and
            // put it back into the hand.
            MP_Card.transform.GetComponent<YZHOUMJCard_Control>().KeyValue = CardValue;
            MP_Card.transform.GetComponent<YZHOUMJCard_Control>().ChangeColor(false);
            MP_Value = CardValue;
            MP_Card.SetActive(true);
            CardResSetUp _CardFz = MP_Card.transform.GetComponent<CardResSetUp>();
            // A watcher sees a watcher-type face drawn with value 0, while MP_Value still holds
            // the real card.
            if (!isWatcher) {
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.normol, CardValue);
            } else {
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.watcher, 0);
            }
            // For seats 2 to 4 only the card object is shown; CardValue is not stored.
            IsMP = true;
        } else {
            GameObject obj = GameObject.Find("MJ_Node/Hand_" + pos + "/MP");
            GameObject cardobj = obj.transform.Find("MJ_Card").gameObject;
            cardobj.SetActive(true);

        }
    }
    //移除mp牌
    public void DelMP(int pos) {
        // Seat 1 also clears IsMP and MP_Value, which SendPlayCardToServer, DelHandCardByCardValue
        // and SetCanPlayCardColor check.
        if (pos == 1) {
            MP_Card.SetActive(false);
            IsMP = false;
            MP_Value = 0;
        } else {
            GameObject obj = GameObject.Find("MJ_Node/Hand_" + pos + "/MP");
            GameObject cardobj = obj.transform.Find("MJ_Card").gameObject;
            cardobj.SetActive(false);
        }
    }

    //为其他玩家生成手牌，但是是牌背，生成的数据是默认值 204
    public void AddCardToOtherHand(int pos, int cardvalue = 204) {
        // For a pos outside 2 to 4, the card goes into this fresh local list and no seat is
        // affected.
        List<int> _otherPlayer = new List<int>();

        if (pos == 2) {
            _otherPlayer = this.Player2;
        } else if (pos == 3) {
            _otherPlayer =  this.Player3;
        } else if (pos == 4) {
            _otherPlayer = this.Player4;
        }

        // A full 13-card hand sends the extra card to the seat's MP slot instead of growing the
        // list.
        if (_otherPlayer.Count == 13) {
            SetMP(cardvalue, pos);
            return;
        }
        _otherPlayer.Add(cardvalue);

        // Backs are drawn only when the list reaches 13, so the first 12 calls change data only.
        // The rebuild first removes any backs already shown for that seat.
        if (_otherPlayer.Count == 13) {
            this.DelAllHandMJWithOutCleanUp(pos);
            this.CreateOtherHandCardByPos(pos);
        }

    }
    //补牌心跳结束：碰牌心跳后替换ＭＰ
    public void PutMPToHandWhenPile(int pos) {
        // Fills the first 0 slot of a full 13-card hand: seat 1 with MP_Value, other seats with
        // 204. A hand that is not at 13, or has no 0 slot, is left alone, and the MP slot itself
        // is not cleared here.
        if (pos == 1) {
            if (Player1.Count == 13) {
                for (int i = 0; i < Player1.Count; i++) {
                    if (Player1[i] == 0) {
                        Player1[i] = MP_Value;
                        break;
                    }
                }
            }
        } else if (pos == 2) {
            if (Player2.Count == 13) {
                for (int i = 0; i < Player2.Count; i++) {
                    if (Player2[i] == 0) {
                        Player2[i] = 204;
                        break;
                    }
                }
            }
        } else if (pos == 3) {
            if (Player3.Count == 13) {
                for (int i = 0; i < Player3.Count; i++) {
                    if (Player3[i] == 0) {
                        Player3[i] = 204;
                        break;
                    }
                }
            }
        } else if (pos == 4) {
            if (Player4.Count == 13) {
                for (int i = 0; i < Player4.Count; i++) {
                    if (Player4[i] == 0) {
                        Player4[i] = 204;
                        break;
                    }
                }
            }
        }
    }
    //为主玩家添加一张牌
    public void AddCardToHand(int value, bool isWa = false) {
        // Once 13 values are held, the new card goes to the MP slot instead.
        if (this.Player1.Count == 13) {
            this.SetMP(value, 1);
            return;
        }
        bool _filled = false;
        // A 0 slot left by DelHandCardByCardValue is reused before anything is appended, which
        // keeps the hand at no more than 13 entries.
        for (int i = 0; i < Player1.Count; i++) {
            if (this.Player1[i] == 0) {
                this.Player1[i] = value;
                _filled = true;
                break;
            }
        }

        if (!_filled) {
            this.Player1.Add(value);
        }
        //开启替换模式
        isWatcher = isWa;

        // The view is built whenever the count is 13 after the insert. This includes the 13th
        // dealt card and refilling a 0 slot in a full hand.
        if (this.Player1.Count == 13) {
            this.CreateHandCardByList(isWa);

            if (!isWa)
            { 
                // With a non-zero value and no watcher, a row of backs is played over the hand
                // after 0.3 seconds, and that row re-sorts the hand.
                if(value != 0) 
                { 
                    //补发牌动画        延迟0.3秒执行
                    HelperTimer.Wait(0.3f, () =>{
                        this.CreateHandCardBack();
                    },"null");
                }
            }
        }
    }

    //玩家手牌创建 CardUI
    public void CreateHandCardBack() {
        // Places 13 back-faced cards at (i - 6) * distance + Oper_distance. This is the same
        // centred row CreateHandCardByList uses for 13 cards, where dist is 6 and extra is 0. Each
        // back is destroyed after 0.36 s, and ResortHandMJ(1) rebuilds the face-up hand at 0.35 s,
        // just before the backs go.
        float dist = 6;
        float extra = 0.5f;
        extra = 0;

        //手牌生成动画
        for (int i = 0; i <= 12 ;i++) {
            //生成牌
            Vector3 _pos = new Vector3(distance - 683, 0f, 0.01f);
            GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;
            GameObject instanc = Instantiate(_cardObj, _pos, Quaternion.identity);
            //挂在父节点
            instanc.transform.SetParent(HandNode.transform.Find("Hand_1/Hand").transform);
            instanc.transform.rotation = HandNode.transform.Find("Hand_1/Hand").transform.rotation;
            instanc.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            instanc.transform.localPosition = new Vector3((i - dist + extra) *distance + this.Oper_distance, 0f, 0f);
            instanc.name=string.Format("Hand_Card_Back");

            CardResSetUp cardres = instanc.transform.GetComponent<CardResSetUp>();
            cardres.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.back);

            instanc.transform.SetAsLastSibling();
            HelperTimer.Wait(0.36f,()=>{
                Destroy(instanc);
            },"null");
        }
        HelperTimer.Wait(0.35f,()=>{
            ResortHandMJ(1);
        },"null");
    }

    /// <summary>
    /// Appends one entry to HandCardList for each Player1 slot, with null for a 0 slot, so list
    /// indexes match Player1 indexes; Update relies on that when it maps a press to
    /// HandCardList[index - 1]. HandCardList should be empty first, as ResortHandMJ ensures via
    /// DelAllHandMJWithOutCleanUp.
    /// </summary>
    public void CreateHandCardByList(bool isWatcher = false) {
        // Centring uses dist = Count / 2, plus 0.5 for an even count. For 13 cards the offsets run
        // from -6 to 6; for 14, dist 7 and extra 0.5 give -6.5 to 6.5, both symmetric around
        // Oper_distance.
        int dist = this.Player1.Count / 2;
        float extra = 0.5f;
        if (this.Player1.Count % 2 == 0) {
            extra = 0.5f;
        } else {
            extra = 0;
        }

        for (int i = 0; i < this.Player1.Count;i++) {

            if (this.Player1[i] == 0) {
                //补一个空位置标号，不影响原有的排序可以通过MP来操作
                this.HandCardList.Add(null);
            } else {
                //初始化人物轻牌
                Vector3 _pos = new Vector3(distance - 683, 0f, 0.01f);
                GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;
                GameObject instanc = Instantiate(_cardObj, _pos, Quaternion.identity);

                //挂在父节点，同时继承旋转角度位置
                instanc.transform.SetParent(HandNode.transform.Find("Hand_1/Hand").transform);
                instanc.transform.rotation = HandNode.transform.Find("Hand_1/Hand").transform.rotation;
                instanc.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                instanc.transform.localPosition = new Vector3((i - dist + extra) *distance + this.Oper_distance, 0f, 0f);
                instanc.name=string.Format("NJMJ_Hand_Card");
                CardResSetUp cardres = instanc.transform.GetComponent<CardResSetUp>();
                cardres.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.normol, Player1[i]);
                YZHOUMJCard_Control comB = instanc.transform.GetComponent<YZHOUMJCard_Control>();
                comB.KeyValue=Player1[i];
                // Index is the card's position in HandCardList, counting null slots.
                comB.Index=this.HandCardList.Count;
                this.HandCardList.Add(instanc);
                // Applies the stored isCardColor, so a rebuild keeps the state set by
                // SetAllCardColor.
                comB.ChangeColor(isCardColor);
                if (isWatcher) {
                    // In watcher mode the face is redrawn as the watcher type, while KeyValue
                    // keeps the real value.
                    cardres.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.watcher, 0);
                }
            }

        }
    }
    /// <summary>
    /// Calls ResetState on every hand card except the one at index and the current ClickCard. The
    /// MP card is reset too unless it is the clicked one, and then all discard highlights are
    /// cleared. The default -1 matches no index, so all other cards are reset.
    /// </summary>
    public void ResetHandCard(int index = -1) {
        if(IsMP && MP_Card && MP_Card.activeInHierarchy && ClickCard != MP_Card) {
            MP_Card.transform.GetComponent<YZHOUMJCard_Control>().ResetState();
        }
        for (int i = 0; i < this.HandCardList.Count;i++) {
            if (i != index && this.HandCardList[i] != null && this.HandCardList[i] != this.ClickCard) {
                this.HandCardList[i].transform.GetComponent<YZHOUMJCard_Control>().ResetState();
            }
        }
        SetAllRiverCardNormel();

    }
    //出牌后从手牌中移除
    public void SendPlayCardToServer(int cardValue) {

        // Removes a played card from seat 1's data and view. When the MP card holds the value,
        // only the MP slot is cleared, and the method returns before any re-sort.
        YZHOUMJCard_Control __core=MP_Card.transform.GetComponent<YZHOUMJCard_Control>();
        if (__core.KeyValue == cardValue) {
            DelMP(1);
            return;
        }
        // Otherwise the first hand object with that value is destroyed, and the first equal entry
        // is removed from Player1.
        for (int i = 0; i < HandCardList.Count;i++) {
            if (HandCardList[i] == null) {
                continue;
            }
            YZHOUMJCard_Control __com = HandCardList[i].transform.GetComponent<YZHOUMJCard_Control>();
            if (__com.KeyValue == cardValue) {

                for (int j = 0; j < Player1.Count; j++)
                {
                    if (Player1[j] == cardValue)
                    {
                        Player1.RemoveAt(j);
                        break;
                    }
                }

                Destroy(HandCardList[i].gameObject);

                // A waiting MP card joins the hand. If Player1 still has 13 entries after the
                // removal, the MP value fills the first 0 slot; otherwise it is appended, so 12
                // remaining cards plus the MP card give 13 again.
                if (IsMP ) {
                    //如果此时手牌处于满状态说明碰杠操作后重新摸牌
                    if (Player1.Count == 13) {
                        //此时不能自然排序，需要把最后一位补到位置上去
                        for (int j = 0; j < this.Player1.Count; j++) {
                            if (this.Player1[j] == 0) {
                                this.Player1[j] = this.MP_Value;
                                break;
                            }
                        }
                    } else {
                        this.Player1.Add(MP_Value);
                    }
                    DelMP(1);
                }
                break;
            }
        }



        // On this path the hand is sorted ascending and rebuilt, so any 0 slots move to the front
        // and become null entries in HandCardList.
        ResortHandMJ(1);
    }
    //卓石出牌 Player1为主玩家
    public void PutCardToReiver(int pos, int cardValue) {
        // A seat-1 discard is ignored unless an MP card is held. For seat 1 the card leaves the
        // hand data and view first, and DelMP(1) then leaves the local MP slot empty; other seats
        // just hide their MP card.
        if (!IsMP && pos == 1) {
            return;
        }
        if (pos == 1) {
            this.SendPlayCardToServer(cardValue);
            this.DelMP(1);

        } else {
            this.DelMP(pos);
        }

        //播放ＡＮＩ  显示动作重复，叫停
        GameObject _shownode = GameObject.Find("ReiverNode");
        //根据点位的regi偏移量不同来确定
        GameObject showNode = _shownode.transform.Find("PlayShow" + pos).gameObject;

        // The PlayShow node for this seat shows the discarded card and is hidden again 0.6 seconds
        // later.
        showNode.SetActive(true);
        GameObject _cardShow = showNode.transform.Find("ImgCard").gameObject;
        CardResSetUp _CardFz = _cardShow.transform.GetComponent<CardResSetUp>();
        _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
        //根据玩家的位置生成相应的位置牌
        GameObject tempObj = CreateRiverCard(pos, cardValue);
        // The marker moves onto the newest discard, so it follows the latest card on the table.
        m_blueStone.transform.SetParent(tempObj.transform);
        if (pos == 1 || pos == 3) {
            m_blueStone.transform.localPosition = new Vector3(0, 50, 0);
        } else {
            m_blueStone.transform.localPosition = new Vector3(0, 38, 0);
        }
        m_blueStone.SetActive(true);

        //定时器0.6销毁
        HelperTimer.Wait(0.6f, () =>{
            showNode.SetActive(false);
        },"null"); 

    }
    //生成其他玩家手牌
    public void CreateOtherHandCardByPos(int pos) {
        // pos must be 2, 3 or 4; any other value leaves _CurPlayer null.
        List<int> _CurPlayer = null;
        if (pos == 2) {
            _CurPlayer=Player2;

        } else if (pos == 3) {
            _CurPlayer=Player3;

        } else if (pos == 4) {
            _CurPlayer=Player4;

        }

        // Uses the same centring as the local hand. Spacing is 31 units along y for seats 2 and 4
        // and 46 along x for seat 3, around fixed anchors 41, 170 and 46.
        int dist=_CurPlayer.Count / 2;
        float extra=0.5f;
        if (_CurPlayer.Count % 2 == 0) {
            extra = 0.5f;
        } else {
            extra = 0;
        }
        for (int i = 0; i < _CurPlayer.Count;i++) {
            if (_CurPlayer[i] == 0) {
                //补一个空位置标号，不影响原有的排序可以通过MP来操作
                if (pos == 2) {
                    this.HandCardList2.Add(null);
                } else if (pos == 3) {
                    this.HandCardList3.Add(null);
                } else if (pos == 4) {
                    this.HandCardList4.Add(null);
                }

            } else {
                GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;

                GameObject instanc = Instantiate(_cardObj, Vector3.zero, Quaternion.identity);
                //挂在父节点
                instanc.transform.SetParent(HandNode.transform.Find("Hand_" + pos + "/Hand").transform);
                instanc.transform.rotation = HandNode.transform.Find("Hand_" + pos + "/Hand").transform.rotation;
                instanc.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                instanc.name=string.Format("NJMJ_Hand_Card");
                YZHOUMJCard_Control comCS = instanc.transform.GetComponent<YZHOUMJCard_Control>();
                CardResSetUp cardres = instanc.transform.GetComponent<CardResSetUp>();
                if (pos == 2) {
                    instanc.transform.localPosition = new Vector3(0, 41 + (i - dist + extra) * 31, 0f);
                    // Every back gets KeyValue 204 whatever the list held, and
                    // DelHandCardByCardValue matches 204 when removing an opponent's card.
                    comCS.KeyValue = 204;
                    comCS.Index = HandCardList2.Count;
                    cardres.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.back);
                    // SetAsFirstSibling puts each new card behind the ones created before it.
                    instanc.transform.SetAsFirstSibling();
                    this.HandCardList2.Add(instanc);


                } else if (pos == 3) {
                    instanc.transform.localPosition = new Vector3(170 + (i - dist + extra) * 46, 0f, 0f);
                    comCS.KeyValue = 204;
                    comCS.Index =this.HandCardList3.Count;

                    cardres.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.back);

                    instanc.transform.SetAsFirstSibling();
                    this.HandCardList3.Add(instanc);

                } else if (pos == 4) {
                    instanc.transform.localPosition = new Vector3(0f, 46+ (i - dist + extra) * 31, 0f);
                    comCS.KeyValue = 204;
                    comCS.Index = HandCardList4.Count;
                    cardres.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.hand, CardResSetUp.Card_Type.back);
                    instanc.transform.SetAsFirstSibling();
                    this.HandCardList4.Add(instanc);
                }

            }

        }
    }

    //生成出牌的函数
    //生成牌都用这个函数
    //生成MJCard
    //生成不同的 MJ_Card预设体
    public GameObject CreateRiverCard(int pos, int cardValue) {
        // Builds one discard under the seat's area, places it in a grid cell chosen by that seat's
        // current discard count, and records it in the seat's list. Removing discards lowers the
        // count, which changes where the next one lands.
        GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;

        GameObject _clickObj = Instantiate(_cardObj, Vector3.zero, Quaternion.identity);
        // The lookup throws KeyNotFoundException for a pos outside 1 to 4.
        string node_Name= ReiverNamePos[pos];
        GameObject node_ = GameObject.Find(node_Name);
        _clickObj.transform.SetParent(node_.transform);
        _clickObj.transform.rotation = node_.transform.rotation;
        _clickObj.transform.localScale = Vector3.one;

        _clickObj.name=string.Format("ReiverCard_{0}", cardValue);

        YZHOUMJCard_Control _comC = _clickObj.transform.GetComponent<YZHOUMJCard_Control>();
        // Cell size comes from the Img_bg RectTransform of the new card, less per-axis overlap
        // constants applied below.
        GameObject imgbg = _clickObj.transform.Find("Img_bg").gameObject;
        _comC.KeyValue=cardValue;//出牌的属性给到每个牌按钮对象
        CardResSetUp _CardFz = _clickObj.transform.GetComponent<CardResSetUp>();
        // Half-cell correction for even row lengths. With RiverCount 12, RiverCount / 2 + shuyu =
        // 5.5, so columns 0 to 11 sit at -5.5 to 5.5 cell widths; an odd 13 gives 6 and a range of
        // -6 to 6.
        float shuyu=0;
        if (RiverCount % 2 == 0) shuyu = -0.5f;
        if (pos == 1) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.river, CardResSetUp.Card_Type.normol, cardValue);
            // Seat 1 example: the 14th discard (count 13) with RiverCount 12 falls in column 1 of
            // row 1. That gives x = (1 - 5.5) * (w - 1.8) and y = -(h - 15).
            _clickObj.transform.localPosition = new Vector3((ReiverCardList1.Count % RiverCount - (RiverCount / 2+shuyu)) * (imgbg.GetComponent<RectTransform>().sizeDelta.x-1.8f), -(ReiverCardList1.Count / RiverCount) * (imgbg.GetComponent<RectTransform>().sizeDelta.y-15), 0f);
            this.ReiverCardList1.Add(_clickObj);

        } else if (pos == 2) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.river, CardResSetUp.Card_Type.normol, cardValue);
            // Seat 2 swaps axes: count / RiverCount picks the column moving in +x, and count %
            // RiverCount runs along y.
            _clickObj.transform.localPosition = new Vector3((ReiverCardList2.Count / RiverCount) * (imgbg.GetComponent<RectTransform>().sizeDelta.x - 2.5f) , (ReiverCardList2.Count % RiverCount - (RiverCount / 2 + shuyu)) * (imgbg.GetComponent<RectTransform>().sizeDelta.y-19.5f), 0f);
            _clickObj.transform.SetAsFirstSibling();
            this.ReiverCardList2.Add(_clickObj);

        } else if (pos == 3) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.river, CardResSetUp.Card_Type.normol, cardValue);
            // Seat 3 mirrors seat 1: columns run toward -x, and rows start one step down at -1 +
            // row.
            _clickObj.transform.localPosition = new Vector3((ReiverCardList3.Count % RiverCount - (RiverCount / 2+shuyu)) * (-imgbg.GetComponent<RectTransform>().sizeDelta.x+1.8f), (-1+ReiverCardList3.Count / RiverCount) * (imgbg.GetComponent<RectTransform>().sizeDelta.y-15), 0f);
            _clickObj.transform.SetAsFirstSibling();
            this.ReiverCardList3.Add(_clickObj);

        } else if (pos == 4) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.river, CardResSetUp.Card_Type.normol, cardValue);
            // Seat 4 mirrors seat 2: columns move toward -x, and the positions along y are
            // negated.
            _clickObj.transform.localPosition = new Vector3((ReiverCardList4.Count / RiverCount) * (-imgbg.GetComponent<RectTransform>().sizeDelta.x+2.5f), -(ReiverCardList4.Count % RiverCount - (RiverCount / 2+shuyu)) * (imgbg.GetComponent<RectTransform>().sizeDelta.y-19.5f), 0f);
            this.ReiverCardList4.Add(_clickObj);
        }

        return _clickObj;
    }
    //清空出牌的所有牌
    public void ClearAllReiver() {
        // Parks the marker under ReiverNode before destroying discards; it may be a child of one
        // of them, and Unity destroys children with their parent.
        GameObject _shownode = GameObject.Find("ReiverNode");

        this.m_blueStone.transform.SetParent(_shownode.transform);
        this.m_blueStone.transform.localPosition = Vector3.zero;
        this.m_blueStone.SetActive(false);

        // Backward loops let RemoveAt run without skipping entries.
        for (int i = ReiverCardList1.Count - 1; i >= 0;i--) {
            Destroy(this.ReiverCardList1[i].gameObject);
            this.ReiverCardList1.RemoveAt(i);
        }
        for (int i = ReiverCardList2.Count - 1; i >= 0;i--) {
            Destroy(this.ReiverCardList2[i].gameObject);
            this.ReiverCardList2.RemoveAt(i);
        }
        for (int i = ReiverCardList3.Count - 1; i >= 0;i--) {
            Destroy(this.ReiverCardList3[i].gameObject);
            this.ReiverCardList3.RemoveAt(i);
        }
        for (int i = ReiverCardList4.Count - 1; i >= 0;i--) {
            Destroy(this.ReiverCardList4[i].gameObject);
            this.ReiverCardList4.RemoveAt(i);
        }

    }
    //删除出牌中其他玩家最后一张牌
    public void DelReiverCardByPos(int pos, int CardValue) {
        // Removes the most recent discard of that seat with the given value, searching from the
        // end. Nothing is removed if none matches, but the marker is hidden in every case.
        GameObject _shownode = GameObject.Find("ReiverNode");
        this.m_blueStone.transform.SetParent(_shownode.transform);
        this.m_blueStone.transform.localPosition = Vector3.zero;
        this.m_blueStone.SetActive(false);
        if (pos == 1) {
            for (int i = ReiverCardList1.Count - 1; i >= 0;i--) {
                YZHOUMJCard_Control __com=ReiverCardList1[i].GetComponent<YZHOUMJCard_Control>();
                if (__com.KeyValue == CardValue) {
                    Destroy(this.ReiverCardList1[i].gameObject);
                    this.ReiverCardList1.RemoveAt(i);
                    break;
                }
            }

        } else if (pos == 2) {

            for (int i = ReiverCardList2.Count - 1; i >= 0;i--) {
                YZHOUMJCard_Control __com=ReiverCardList2[i].GetComponent<YZHOUMJCard_Control>();
                if (__com.KeyValue == CardValue) {
                    Destroy(this.ReiverCardList2[i].gameObject);
                    this.ReiverCardList2.RemoveAt(i);
                    break;
                }
            }
        } else if (pos == 3) {

            for (int i = ReiverCardList3.Count - 1; i >= 0;i--) {
                YZHOUMJCard_Control __com=ReiverCardList3[i].GetComponent<YZHOUMJCard_Control>();
                if (__com.KeyValue == CardValue) {
                    Destroy(this.ReiverCardList3[i].gameObject);
                    this.ReiverCardList3.RemoveAt(i);
                    break;
                }
            }
        } else if (pos == 4) {

            for (int i = ReiverCardList4.Count - 1; i >= 0;i--) {
                YZHOUMJCard_Control __com=ReiverCardList4[i].GetComponent<YZHOUMJCard_Control>();
                if (__com.KeyValue == CardValue) {
                    Destroy(this.ReiverCardList4[i].gameObject);
                    this.ReiverCardList4.RemoveAt(i);
                    break;
                }
            }
        }
    }

    //摸牌后整理手牌
    public void ResortHandMJ(int pos) {
        //检测牌组，重整牌组，都采取自动排序规则
        List<int> _resortList = null;
        // Sorts the seat's values into a new list, descending for seats 3 and 4 and ascending for
        // seats 1 and 2, and swaps it in. That seat's card objects are then destroyed and rebuilt.
        // Example: local [23, 0, 11, 15] becomes [0, 11, 15, 23], so the 0 slot becomes a leading
        // null card.
        if (pos == 1) {
            _resortList = this.Player1;
        } else if (pos == 2) {
            _resortList = this.Player2;
        } else if (pos == 3) {
            _resortList = this.Player3;
        } else if (pos == 4) {
            _resortList = this.Player4;
        }

        //拷贝一份原始数据
        List<int> _copyList=new List<int> ();
        if (pos == 4 || pos == 3) {
            IOrderedEnumerable<int> sortedScores=_resortList.OrderByDescending((int i) => {
                return i;
            });

            foreach (int aa in sortedScores) {

                _copyList.Add(aa);
            }
        } else {
            IOrderedEnumerable<int> sortedScores=_resortList.OrderBy((int i) => {
                return i;
            });

            foreach (int aa in sortedScores) {
                _copyList.Add(aa);
            }
        }
        //创建新表
        if (pos == 1) {
            // The sorted copy is taken before Clear because _resortList is this same list object.
            this.Player1.Clear();
            this.Player1 = _copyList;
        } else if (pos == 2) {
            this.Player2.Clear();
            this.Player2 = _copyList;
        } else if (pos == 3) {
            this.Player3.Clear();
            this.Player3 = _copyList;
        } else if (pos == 4) {
            this.Player4.Clear();
            this.Player4 = _copyList;
        }
        //重新创建牌桌UI
        this.DelAllHandMJWithOutCleanUp(pos);
        if (pos == 1) {
            this.CreateHandCardByList(isWatcher);

        } else {
            this.CreateOtherHandCardByPos(pos);
        }


    }
    //删除手牌 会删除数据，托管恢复
    public void DelAllHandCardWithCleanUp(int pos = 1) {
        // Destroys the seat's card objects, then empties its value list, so the next AddCardToHand
        // or AddCardToOtherHand starts counting from zero.
        this.DelAllHandMJWithOutCleanUp(pos);
        if (pos == 1) {
            this.Player1.Clear();
        } else if (pos == 2) {
            this.Player2.Clear();
        } else if (pos == 3) {
            this.Player3.Clear();
        } else if (pos == 4) {
            this.Player4.Clear();
        }
    }
    //删除手牌，不清空数据
    public void DelAllHandMJWithOutCleanUp(int pos = 1) {

        // Keeps the value list, so ResortHandMJ can rebuild from it. The loop skips null entries,
        // and the final Clear removes them.
        List<GameObject> _cardList = null;
        if (pos == 1) {
            _cardList = this.HandCardList;
        } else if (pos == 2) {
            _cardList = this.HandCardList2;
        } else if (pos == 3) {
            _cardList = this.HandCardList3;
        } else if (pos == 4) {
            _cardList = this.HandCardList4;
        }
        for (int i = _cardList.Count - 1; i >= 0;i--) {
            if (_cardList[i] == null) {
                continue;
            }
            Destroy(_cardList[i].gameObject);
            _cardList.RemoveAt(i);
        }

        if (pos == 1) {
            this.HandCardList.Clear();
        } else if (pos == 2) {
            this.HandCardList2.Clear();
        } else if (pos == 3) {
            this.HandCardList3.Clear();
        } else if (pos == 4) {
            this.HandCardList4.Clear();
        }
    }

    //根据出牌删除手牌
    public void DelHandCardByCardValue(int pos, int CardValue) {
        // Marks the first value slot equal to CardValue, 204 or 99 as 0 instead of removing it.
        // The hand keeps its length, and a later card can fill the slot. For seat 2, whose list
        // holds only 204 backs, any CardValue clears the first slot.
        List<GameObject> _cardList = null;

        if (pos == 1) {
            _cardList = this.HandCardList;
            for (int i = 0; i < Player1.Count; i++) {
                if (Player1[i] == CardValue || Player1[i] == 204 || Player1[i] == 99) {
                    Player1[i] = 0;
                    break;
                }

            }
        } else if (pos == 2) {
            _cardList = this.HandCardList2;
            for (int i = 0; i < Player2.Count; i++) {
                if (Player2[i] == CardValue || Player2[i] == 204 || Player2[i] == 99) {

                    Player2[i] = 0;
                    break;
                }

            }
        } else if (pos == 3) {
            _cardList = this.HandCardList3;
            for (int i = 0; i < Player3.Count; i++) {
                if (Player3[i] == CardValue || Player3[i] == 204 || Player3[i] == 99) {
                    Player3[i] = 0;
                    break;
                }

            }
        } else if (pos == 4) {
            _cardList = this.HandCardList4;
            for (int i = 0; i < Player4.Count; i++) {
                if (Player4[i] == CardValue || Player4[i] == 204 || Player4[i] == 99) {
                    Player4[i] = 0;
                    break;
                }

            }
        }
        // Seats 1 and 2 remove the first matching card object from the front; seats 3 and 4 search
        // from the back.
        if (pos == 1 || pos == 2) {
            for (int i = 0; i < _cardList.Count;i++) {
                if (_cardList[i] != null) {
                    YZHOUMJCard_Control _com = _cardList[i].GetComponent<YZHOUMJCard_Control>();
                    if (_com.KeyValue == CardValue || _com.KeyValue == 204 || _com.KeyValue == 99) {
                        Destroy(_cardList[i].gameObject);
                        _cardList.RemoveAt(i);
                        // Returns as soon as one object is destroyed, so the MP check below runs
                        // only when no hand object matched.
                        return;
                    }
                }
            }
        } else {
            for (int i = _cardList.Count - 1; i >= 0;i--) {
                if (_cardList[i] != null) {
                    YZHOUMJCard_Control _com = _cardList[i].GetComponent<YZHOUMJCard_Control>();
                    if (_com.KeyValue == CardValue || _com.KeyValue == 204 || _com.KeyValue == 99) {
                        Destroy(_cardList[i].gameObject);
                        _cardList.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        // Seat 1's MP card is dropped only when its value equals CardValue.
        if (MP_Value == CardValue && IsMP && pos == 1)
        { 
            DelMP(1);
        }
    }
    //碰后杠
    public void PutCardToPengHouGang(int pos, int cardValue) {

        // Adds the fourth card of a kong on top of an existing pung. It finds the middle card
        // OperCard_value_2 under the seat's PaileCard node and places a new face card at that
        // position, raised by a small per-seat offset. PutCardToPengPile must already have run for
        // the same seat and value.
        string CardName = string.Format("OperCard_{0}_{1}",cardValue, 2);
        GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;
        string _tempNode = "MJ_Node/Hand_"+pos+"/PaileCard";
        GameObject tempNode = GameObject.Find(_tempNode);
        GameObject _cardObjP = tempNode.transform.Find(CardName).gameObject;
        GameObject _imgBgP = _cardObjP.transform.Find("Img_bg").gameObject;

        GameObject instanc = Instantiate(_cardObj, Vector3.zero, Quaternion.identity);
        //挂在父节点，同时继承旋转角度位置
        instanc.transform.SetParent(tempNode.transform);
        instanc.transform.rotation = tempNode.transform.rotation;
        instanc.transform.localScale = Vector3.one;
        instanc.transform.localPosition = Vector3.zero;
        instanc.name=string.Format("OperCard_{0}_{1}",cardValue,4);
        //显示牌桌正面
        CardResSetUp _CardFz = instanc.transform.GetComponent<CardResSetUp>();
        if (pos == 1) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
            instanc.transform.localPosition = _cardObjP.transform.localPosition + new Vector3(-0.2f, 18.2f, 0);
            // For seat 1, the arrow that PutCardToPengPile attached to the middle card moves from
            // y 65 to 80.
            GameObject _Dir = _imgBgP.transform.Find("dir").gameObject;
            _Dir.transform.localPosition = new Vector3(0, 80, 0);
        } else if (pos == 2) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
            instanc.transform.localPosition = _cardObjP.transform.localPosition + new Vector3(0, 14.4f, 0);
        } else if (pos == 3) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
            instanc.transform.localPosition = _cardObjP.transform.localPosition + new Vector3(0, 13.4f, 0);
        } else if (pos == 4) {
            _CardFz.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
            instanc.transform.localPosition = _cardObjP.transform.localPosition + new Vector3(0, 12.2f, 0);
        }

    }

    //直杠
    public void PutCardToZhiGang(int pos, int cardValue,int dir) {
        // An exposed kong is a pung plus the stacked fourth card. If the pung already exists,
        // PutCardToPengPile returns early and only the fourth card is added.
        this.PutCardToPengPile(pos, cardValue,dir);
        this.PutCardToPengHouGang(pos, cardValue);
    }
    //暗杠
    public void PutCardToAnGang(int pos, int cardValue,int dir) {
        // Draws a concealed kong at the seat's running offset pile_distance[pos - 1]: one face
        // card stacked over the middle and three backs. Seat 1 trace from offset 0: backs at x 0
        // and 64, the face at (63, 22.4) over the second back, the last back at 128, and the
        // offset ends at 192 + 12 = 204.
        int dist = pos-1;
        for (int i = 0; i < 4;i++) {
            GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;
            GameObject instanc = Instantiate(_cardObj, Vector3.zero, Quaternion.identity);
            //挂在父节点，同时继承旋转角度位置
            string _tempNode = "MJ_Node/Hand_"+pos+"/PaileCard";
            GameObject tempNode = GameObject.Find(_tempNode);

            instanc.transform.SetParent(tempNode.transform);
            instanc.transform.rotation = tempNode.transform.rotation;
            instanc.transform.localScale = Vector3.one;

            instanc.name=string.Format("OperCard_{0}_{1}",cardValue,i + 1);
            YZHOUMJCard_Control _comC = instanc.transform.GetComponent<YZHOUMJCard_Control>();
            _comC.KeyValue=cardValue;
            _comC.Index=this.HandCardList.Count;
            //显示牌桌正面
            CardResSetUp _CardFz = instanc.transform.GetComponent<CardResSetUp>();
            if (pos == 1) {
                instanc.transform.localPosition = new Vector3(pile_distance[dist], 0f, 0f);
                if (i == 2) {
                    //显示正面
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                    instanc.transform.localPosition = new Vector3(pile_distance[dist] - 1.0f, 22.4f, 0f);
                    pile_distance[dist] += 64.0f;
                } else {
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.back, 0);
                    instanc.transform.localPosition = new Vector3(pile_distance[dist], 0f, 0f);
                    if (i != 1) {
                        pile_distance[dist] += 64.0f;
                    }
                }
            } else if (pos == 2) {
                instanc.transform.localPosition = new Vector3(pile_distance[dist], 0f, 0f);
                // Seat 2 stacks along y. From offset 0, the three backs sit at 97, 138 and 179,
                // the offset becomes 123, and the face card goes to 123 - 68.6 + 97 = 151.4, over
                // the middle back.
                if (i == 3) {
                    //显示正面
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                    instanc.transform.localPosition = new Vector3(0f, pile_distance[dist] - 32.4f - 19.2f - 17.0f + 97, 0f);
                } else {
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.back, 0);
                    instanc.transform.localPosition = new Vector3(0f, pile_distance[dist] + 97, 0f);
                    if (i == 1) {
                        instanc.transform.SetAsFirstSibling();
                    }
                    pile_distance[dist] += 41.0f;

                }
            } else if (pos == 3) {
                // Seat 3 counts leftward from x 520 and mirrors seat 1 with 47.2-unit steps.
                instanc.transform.localPosition = new Vector3(520 - pile_distance[dist], 0f, 0f);
                if (i == 2) {
                    //显示正面
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                    instanc.transform.localPosition = new Vector3(520 - pile_distance[dist] + 0.6f, 13.4f, 0f);
                    pile_distance[dist] += 47.2f;
                } else {
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.back, 0);
                    instanc.transform.localPosition = new Vector3(520 - pile_distance[dist], 0f, 0f);

                    if (i != 1) {
                        pile_distance[dist] += 47.2f;
                    }
                }
            } else if (pos == 4) {
                // Seat 4 counts down from 530 along y and mirrors seat 2, with the face card added
                // last.
                instanc.transform.localPosition = new Vector3(530 - pile_distance[dist], 0f, 0f);
                if (i == 3) {
                    //显示正面
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                    instanc.transform.localPosition = new Vector3(0f, 530 - pile_distance[dist] + 10.0f + 82, 0f);
                } else {
                    _CardFz.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.back, 0);
                    instanc.transform.localPosition = new Vector3(0f, 530 - pile_distance[dist], 0f);
                    pile_distance[dist] += 41.0f;
                }
            }
        }
        //调节间隔
        pile_distance[dist] += 12;
    }
    //碰牌
    public void PutCardToPengPile(int pos, int cardValue,int dir) {
        // Draws a pung of three face cards at the seat's running offset, named OperCard_value_1 to
        // 3 so PutCardToPengHouGang can find the middle one. The middle card gets an arrow rotated
        // by the caller's dir at (dir - 1) * 90 degrees plus a per-seat base; the arrow is hidden
        // when dir is 0.
        int dist = pos-1;
        int _dir = dir;
        dir = 2;

        //优化碰牌逻辑，查找待摆放位置
        string _tempNode = "MJ_Node/Hand_" + pos + "/PaileCard";
        GameObject tempNode = GameObject.Find(_tempNode);
        // If card 1 of this pung already exists, nothing is drawn. This lets PutCardToZhiGang call
        // the method for a kong on an existing pung.
        Transform _transC = tempNode.transform.Find(string.Format("OperCard_{0}_{1}", cardValue, 1));
        if (_transC != null) {
            Debug.Log("已存在碰牌，只需找杠牌的位置");
            return;
        }
        for (int i = 0; i < 3;i++) {
            GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;
            GameObject instanc = Instantiate(_cardObj, Vector3.zero, Quaternion.identity);
            instanc.transform.SetParent(tempNode.transform);
            instanc.transform.rotation = tempNode.transform.rotation;
            instanc.transform.localScale = Vector3.one;
            instanc.name=string.Format("OperCard_{0}_{1}",cardValue,i + 1);
            YZHOUMJCard_Control _comC = instanc.transform.GetComponent<YZHOUMJCard_Control>();
            _comC.KeyValue=cardValue;
            _comC.Index=this.HandCardList.Count;
            //显示牌桌正面
            CardResSetUp _CardFz = instanc.transform.GetComponent<CardResSetUp>();
            GameObject _imgBg = _CardFz.transform.Find("Img_bg").gameObject;
            if (pos == 1) {
                instanc.transform.localPosition = new Vector3(pile_distance[dist], 0f, 0f);
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);

                if (i == 1) {

                    // The arrow sprite comes from the ImageTitle on MJ_Other_Img under the key
                    // jiantou.
                    ImageTitle _com1 = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();

                    GameObject _Dir = new GameObject("dir", typeof(Image));
                    _Dir.GetComponent<Image>().raycastTarget = false;
                    _Dir.transform.SetParent(_imgBg.transform);
                    _Dir.transform.localScale = Vector3.one;
                    _Dir.transform.localPosition = new Vector3(0, 65, 0);
                    _Dir.GetComponent<Image>().sprite = _com1.Get("jiantou");
                    _Dir.GetComponent<Image>().SetNativeSize();
                    // Seat 1 example: dir 1 gives 0 degrees, dir 2 gives 90 and dir 3 gives 180.
                    _Dir.transform.localRotation = Quaternion.Euler(0, 0, ((_dir - 1) * 90));
                    if (_dir == 0) {
                        _Dir.SetActive(false);
                    }
                }

                // Seat 1 advances 64 per card and 84 after the third, so one pung from offset 0
                // uses x 0, 64 and 128 and leaves the offset at 212.
                if (i == 2) {
                    pile_distance[dist] += 84.0f;
                } else {
                    pile_distance[dist] += 64.0f;
                }

            } else if (pos == 2) {
                instanc.transform.localPosition = new Vector3(0f, pile_distance[dist] + 97, 0f);
                instanc.transform.SetAsFirstSibling();
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                if (i == 1) {
                    ImageTitle _com1 = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                    GameObject _Dir = new GameObject("dir", typeof(Image));
                    _Dir.GetComponent<Image>().raycastTarget = false;
                    _Dir.transform.SetParent(_imgBg.transform);
                    _Dir.transform.localScale = Vector3.one;
                    _Dir.transform.localPosition = new Vector3(-45, 6, 0);
                    _Dir.GetComponent<Image>().sprite = _com1.Get("jiantou");
                    _Dir.GetComponent<Image>().SetNativeSize();
                    _Dir.transform.localRotation = Quaternion.Euler(0, 0, 90 + ((_dir - 1) * 90));
                    if (_dir == 0) {
                        _Dir.SetActive(false);
                    }
                }
                // Seat 2 uses 41 per card and 53 after the third, so each meld takes 41 + 41 + 53
                // = 135.
                if (i == 2) {
                    pile_distance[dist] += 53.0f;
                } else {
                    pile_distance[dist] += 41.0f;
                }

            } else if (pos == 3) {
                instanc.transform.localPosition = new Vector3(520 - pile_distance[dist], 0f, 0f);
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                if (i == 1) {
                    ImageTitle _com1 = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                    GameObject _Dir = new GameObject("dir", typeof(Image));
                    _Dir.GetComponent<Image>().raycastTarget = false;
                    _Dir.transform.SetParent(_imgBg.transform);
                    _Dir.transform.localScale = Vector3.one;
                    _Dir.transform.localPosition = new Vector3(0, -47, 0);
                    _Dir.GetComponent<Image>().sprite = _com1.Get("jiantou");
                    _Dir.GetComponent<Image>().SetNativeSize();
                    _Dir.transform.localRotation = Quaternion.Euler(0, 0, 180 + ((_dir - 1) * 90));
                    if (_dir == 0) {
                        _Dir.SetActive(false);
                    }
                }
                // Seat 3 uses 45 per card and 57 after the third, 147 per meld, counted leftward
                // from x 520.
                if (i == 2) {
                    pile_distance[dist] += 57.0f;
                } else {
                    pile_distance[dist] += 45.0f;
                }
            } else if (pos == 4) {
                instanc.transform.localPosition = new Vector3(0f, 530 - pile_distance[dist], 0f);
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue);
                if (i == 1) {
                    ImageTitle _com1 = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                    GameObject _Dir = new GameObject("dir", typeof(Image));
                    _Dir.GetComponent<Image>().raycastTarget = false;
                    _Dir.transform.SetParent(_imgBg.transform);
                    _Dir.transform.localScale = Vector3.one;
                    _Dir.transform.localPosition = new Vector3(45, 6, 0);
                    _Dir.GetComponent<Image>().sprite = _com1.Get("jiantou");
                    _Dir.GetComponent<Image>().SetNativeSize();
                    _Dir.transform.localRotation = Quaternion.Euler(0, 0, 270 + ((_dir - 1) * 90));
                    if (_dir == 0) {
                        _Dir.SetActive(false);
                    }
                }
                // Seat 4 matches seat 2's 135 per meld but counts down from 530.
                if (i == 2) {
                    pile_distance[dist] += 53.0f;
                } else {
                    pile_distance[dist] += 41.0f;
                }
            }

        }
    }
    //吃牌
    //标准吃 常规吃
    //跨吃  123 吃  345
    //咬吃   345 吃 234
    //开吃    2 3 4吃1
    public void PutCardToChi(int pos, int cardValue) {
        // Draws a chow as three face cards cardValue, cardValue + 1 and cardValue + 2, so the
        // caller passes the lowest card; for example, 21 shows 21, 22, 23. Every card's KeyValue
        // stays cardValue, and spacing matches PutCardToPengPile, without an arrow.
        int dist = pos-1;
        string _tempNode = "MJ_Node/Hand_" + pos + "/PaileCard";
        GameObject tempNode = GameObject.Find(_tempNode);
        for (int i = 0; i < 3;i++) {

            GameObject _cardObj = Resources.Load("Prefebs/MJ_Card_New") as GameObject;
            GameObject instanc = Instantiate(_cardObj, Vector3.zero, Quaternion.identity);
            instanc.transform.SetParent(tempNode.transform);
            instanc.transform.rotation = tempNode.transform.rotation;
            instanc.transform.localScale = Vector3.one;

            instanc.name=string.Format("ChiCard_{0}_{1}", cardValue, (i + 1));
            YZHOUMJCard_Control _comC = instanc.transform.GetComponent<YZHOUMJCard_Control>();

            _comC.KeyValue=cardValue;
            _comC.Index=this.HandCardList.Count;
            //显示牌桌正面
            CardResSetUp _CardFz = instanc.transform.GetComponent<CardResSetUp>();

            GameObject _imgBg = _CardFz.transform.Find("Img_bg").gameObject;
            if (pos == 1) {
                instanc.transform.localPosition = new Vector3(pile_distance[dist], 0f, 0f);

                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Down, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue + i);
                if (i == 2) {
                    pile_distance[dist] += 84.0f;
                } else {
                    pile_distance[dist] += 64.0f;
                }

            } else if (pos == 2) {
                instanc.transform.localPosition = new Vector3(0f, pile_distance[dist] + 97, 0f);
                instanc.transform.SetAsFirstSibling();
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Right, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue + i);
                if (i == 2) {
                    pile_distance[dist] += 53.0f;
                } else {
                    pile_distance[dist] += 41.0f;
                }

            } else if (pos == 3) {
                instanc.transform.localPosition = new Vector3(520 - pile_distance[dist], 0f, 0f);
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Up, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue + i);
                if (i == 2) {
                    pile_distance[dist] += 57.0f;
                } else {
                    pile_distance[dist] += 45.0f;
                }
            } else if (pos == 4) {
                instanc.transform.localPosition = new Vector3(0f, 530 - pile_distance[dist], 0f);
                _CardFz.CreateCard(CardResSetUp.Move_Dirction.Left, CardResSetUp.Card_Use.oper, CardResSetUp.Card_Type.normol, cardValue + i);
                if (i == 2) {
                    pile_distance[dist] += 53.0f;
                } else {
                    pile_distance[dist] += 41.0f;
                }
            }

        }
    }

    //清楚桌面上所有的拍牌
    public void ClearAllPileCard() {
        // Resets each seat's meld offset to 0 and destroys only the PaileCard children that carry
        // a YZHOUMJCard_Control, leaving other children of that node in place.
        for (int i = 0; i < 4;i++) {
            pile_distance[i] = 0;
            string _tempNode = "MJ_Node/Hand_"+(i + 1)+"/PaileCard";
            GameObject tempNode = GameObject.Find(_tempNode);

            for (int j = tempNode.transform.childCount - 1; j >= 0;j--) {
                GameObject obj = tempNode.transform.GetChild(j).gameObject;
                if (obj.transform.GetComponent<YZHOUMJCard_Control>() != null) {
                    Destroy(obj);
                }
            }
        }
    }

    //文字聊天信息显示
    public void ShowChatMsg(int pos, string content) {
        // Shows a text bubble at MsgNode<pos> for 2.5 seconds. It is sized by FixWidth, and seat 2
        // also calls RotateHorSelf while seat 3 calls RotateVerSelf.
        GameObject MsggameObj = Resources.Load("Prefebs/MsgShowNJMJ") as GameObject;
        //根据点位的regi偏移量不同来确定
        GameObject _shownode = GameObject.Find("MsgNode" + pos);
        GameObject instanc = Instantiate(MsggameObj, Vector3.zero, Quaternion.identity);
        instanc.transform.SetParent(_shownode.transform);
        instanc.transform.rotation = _shownode.transform.rotation;

        instanc.transform.localPosition = Vector3.zero;
        instanc.transform.localScale = Vector3.one;
        instanc.name=string.Format("MsgShowNJMJ");

        instanc.transform.SetAsLastSibling();

        instanc.transform.Find("Text").GetComponent<Text>().text=content;
        //修改显示的宽高
        MsgShowerFix _com1 = instanc.GetComponent<MsgShowerFix>();
        _com1.FixWidth(pos);
        if (pos == 2) {
            _com1.RotateHorSelf();
        }
        if (pos == 3) {
            _com1.RotateVerSelf();
        }
        //定时器2.5秒销毁
        HelperTimer.Wait(2.5f, () =>{
            Destroy(instanc);
        },"EmiAct");
    }


    //设置效果音乐的音量大小
    public void SetGameValum(float sound, float music) {
        // The first argument sets the effect volume and the second the background music volume.
        Singleton<AudioManager>.Instance.BgMusicVolume = music;
        Singleton<AudioManager>.Instance.EffectVolume = sound;
    }
    public float GetSoundValum() {
        return Singleton<AudioManager>.Instance.EffectVolume;
    }
    public float GetMusicValum() {
        return Singleton<AudioManager>.Instance.BgMusicVolume;
    }

    public byte GetSoundType()
    {
        // Reads SoundType from ObscuredPrefs and casts it to byte, which keeps only the low 8
        // bits.
        return (byte)ObscuredPrefs.GetInt("SoundType");
    }

    //聊天k键盘的表情消息显示
    public void ShowChatEmiMsg(int pos, string content) {

        // Strings not recognised by getEmiByStr are ignored. Any earlier child named Emi is
        // destroyed first, so only the newest emoji shows, and it is removed after 2.5 s.
        if (!ChatMessageConfig.GetInstance().getEmiByStr(content)) {
            return;
        }
        //根据点位的regi偏移量不同来确定
        GameObject _shownode = GameObject.Find("MsgNode" + pos).gameObject;
        GameObject _node_Emi = _shownode.transform.Find("EmiFace").gameObject;

        for (int i = 0; i < _node_Emi.transform.childCount;i++) {
            if (_node_Emi.transform.GetChild(i).name=="Emi") {
                Destroy(_node_Emi.transform.GetChild(i).gameObject);
            }
        }

        GameObject EmigameObj = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}", ChatMessageConfig.GetInstance().getEmiName(content))) as GameObject;
        GameObject Emi_ = Instantiate(EmigameObj, Vector3.zero, new Quaternion(0, 0, 0, 0));

        Emi_.transform.SetParent(_node_Emi.transform);
        Emi_.transform.localScale = Vector3.one;

        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name=string.Format("Emi");

        Emi_.transform.SetAsLastSibling();

        //定时器2.5秒销毁
        HelperTimer.Wait(2.5f, () =>{
            Destroy(Emi_);
        },"EmiAct");
    }


    //清空桌面所有的数据
    public void ClearAllTableUI() {
        // Resets the whole table: discards, every seat's hand data and objects, MP cards and meld
        // offsets. This destroys every active PaileCard child, a wider sweep than
        // ClearAllPileCard's component check.
        this.ClearAllReiver();

        for (int i = 1; i < 5;i++) {
            this.DelAllHandCardWithCleanUp(i);
            this.DelMP(i);

            string _tempNode = string.Format("MJ_Node/Hand_{0}/PaileCard", i);
            GameObject tempNode = GameObject.Find(_tempNode);

            // Destroy takes effect at the end of the frame, so indexing up to childCount while
            // destroying still visits every child.
            for (int j = 0; j < tempNode.transform.childCount;j++) {
                if (tempNode.transform.GetChild(j).gameObject.activeInHierarchy) {
                    Destroy(tempNode.transform.GetChild(j).gameObject);
                }

            }
            pile_distance[i - 1] = 0.0f;
        }

    }

    /*
	 * 根据出牌值去改变出牌节点中对应值得颜色显示
     */
    public void GetRiverCardByValue(int cardValue) {
        // Highlights, through ChangeColor(true), every discard in all four seats whose value
        // matches. SetAllRiverCardNormel undoes it.
        for (int i = 0; i < ReiverCardList1.Count;i++) {
            if (ReiverCardList1[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList1[i].transform.GetComponent<YZHOUMJCard_Control>();
            if (_comC.KeyValue == cardValue) {
                _comC.ChangeColor(true);
            }
        }
        for (int i = 0; i < ReiverCardList2.Count;i++) {
            if (ReiverCardList2[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList2[i].transform.GetComponent<YZHOUMJCard_Control>();
            if (_comC.KeyValue == cardValue) {
                _comC.ChangeColor(true);
            }
        }
        for (int i = 0; i < ReiverCardList3.Count;i++) {
            if (ReiverCardList3[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList3[i].transform.GetComponent<YZHOUMJCard_Control>();
            if (_comC.KeyValue == cardValue) {
                _comC.ChangeColor(true);
            }
        }
        for (int i = 0; i < ReiverCardList4.Count;i++) {
            if (ReiverCardList4[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList4[i].transform.GetComponent<YZHOUMJCard_Control>();
            if (_comC.KeyValue == cardValue) {
                _comC.ChangeColor(true);
            }
        }
    }
    //点击弹起牌的时候，重置所有牌的颜色
    public void SetAllRiverCardNormel() {
        // Runs from ResetHandCard, which Update calls on presses outside the hand row and on
        // release.
        for (int i = 0; i < ReiverCardList1.Count;i++) {
            if (ReiverCardList1[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList1[i].transform.GetComponent<YZHOUMJCard_Control>();
            _comC.ChangeColor(false);

        }
        for (int i = 0; i < ReiverCardList2.Count;i++) {
            if (ReiverCardList2[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList2[i].transform.GetComponent<YZHOUMJCard_Control>();
            _comC.ChangeColor(false);
        }
        for (int i = 0; i < ReiverCardList3.Count;i++) {
            if (ReiverCardList3[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList3[i].transform.GetComponent<YZHOUMJCard_Control>();
            _comC.ChangeColor(false);
        }
        for (int i = 0; i < ReiverCardList4.Count;i++) {
            if (ReiverCardList4[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=ReiverCardList4[i].transform.GetComponent<YZHOUMJCard_Control>();
            _comC.ChangeColor(false);
        }
    }
    // 设置所有牌的颜色
    public void SetAllCardColor(bool needChange) {
        // Applies needChange to each hand card and the MP card, and stores it for later rebuilds.
        isCardColor = needChange;

        for (int i = 0; i < HandCardList.Count;i++) {
            if (HandCardList[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=HandCardList[i].transform.GetComponent<YZHOUMJCard_Control>();
            _comC.ChangeColor(needChange);
        }

        if (MP_Card) {
            YZHOUMJCard_Control _comC=MP_Card.transform.GetComponent<YZHOUMJCard_Control>();
            _comC.ChangeColor(needChange);
        }
    }
    //设置手牌中可以打的牌 ，应该打的牌为一张共亮。
    public void SetCanPlayCardColor(int cardValue) {
        // Only the first hand card with this value, and the MP card if it matches, get
        // ChangeColor(false). Other cards keep whatever state SetAllCardColor left.
        for (int i = 0; i < HandCardList.Count;i++) {
            if (HandCardList[i] == null) {
                continue;
            }
            YZHOUMJCard_Control _comC=HandCardList[i].transform.GetComponent<YZHOUMJCard_Control>();
            if (HandCardList[i] == null) {
                continue;
            }
            if (_comC.KeyValue == cardValue) {
                _comC.ChangeColor(false);
                break;
            }
        }
        if (IsMP) {
            YZHOUMJCard_Control _comC=MP_Card.transform.GetComponent<YZHOUMJCard_Control>();
            if (_comC.KeyValue == cardValue) {
                _comC.ChangeColor(false);
            }
        }
    }
    //播放ani动画  mj gd zg zm zz
    public void AniPlayGameStart() {
        // Spawns the fx_ prefab under UGUIPanels/Panels and removes it after one second.
        GameObject allgameObj = Resources.Load("Prefebs/fx_") as GameObject;
        GameObject Emi_ = Instantiate(allgameObj, Vector3.zero, new Quaternion(0, 0, 0, 0));

        Emi_.transform.SetParent(GameObject.Find("UGUIPanels/Panels").transform);
        Emi_.transform.localScale = Vector3.one;

        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name=string.Format("Start");

        Emi_.transform.SetAsLastSibling();
        //定时器一秒销毁
        HelperTimer.Wait(1f, () =>{
            Destroy(Emi_);
        },"StartAct");
    }
    public void AniPlayByNameAndPos(int pos,string name) {

        string _cardNode;
        // act_renwu plays under Mession/AniNode whatever pos is; other effects play at
        // ReiverNode/AniShow<pos>. The prefab path is Prefebs/fx_ plus the name.
        if (name == "act_renwu") {
            _cardNode = string.Format("Mession/AniNode");
        } else {
            _cardNode = string.Format("ReiverNode/AniShow{0}", pos);
        }
        GameObject allgameObj = Resources.Load("Prefebs/fx_" + name) as GameObject;
        GameObject Emi_ = Instantiate(allgameObj, Vector3.zero, new Quaternion(0, 0, 0, 0));

        Emi_.transform.SetParent(GameObject.Find(_cardNode).transform);
        Emi_.transform.localScale = Vector3.one;

        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name=string.Format("AniPlay");

        Emi_.transform.SetAsLastSibling();
        //定时器一秒销毁
        HelperTimer.Wait(1f, () =>{
            Destroy(Emi_);
        },"AniPlay");
    }

    //为玩家添加补花牌
    public void AddFlowerCard(int cardValue, int pos)
    {
        // Only seat 1's flower cards are queued, for PlayFlowerAni; other seats' values are
        // dropped.
        if (pos == 1) {
            this.Hua_List_Mine.Add(cardValue);
        }
    }
    //显示玩家补花牌
    public void PlayFlowerCard(int pos) {

        // Seat 1 replays its queued flowers one by one with input locked. Other seats flash an MP
        // card with value 99 and play the effect.
        if (pos == 1) {
            //手动锁住玩家手牌
            this.LockHandCard(true);
            StartCoroutine("PlayFlowerAni");
        } else {
            SetMP(99, pos);
            AniPlayByNameAndPos(pos, "act_buhua");
        }
    }
    IEnumerator PlayFlowerAni() {
        // Every 0.35 s shows the next queued flower in the local MP slot and plays the effect, so
        // three flowers appear at 0.35, 0.7 and 1.05 s. After the last one the queue is cleared,
        // input is unlocked and the counter reset. With an empty queue, Hua_List_Mine[0] throws.
        while (true) {
            yield return new WaitForSeconds(0.35f);
            this.SetMP(Hua_List_Mine[flower_count], 1);
            AniPlayByNameAndPos(1, "act_buhua");
            flower_count += 1;
            if (flower_count == Hua_List_Mine.Count) {
                Hua_List_Mine.Clear();
                LockHandCard(false);
                flower_count = 0;
                StopCoroutine("PlayFlowerAni");
                yield break;
            }
        }
    }



    //玩家发粉表现
    public void ShowFafenByPos(int pos, int score) {

        // Animates PlayerNode/Fafen_<pos>. DOLocalMoveY(-45).From(true) starts the text 45 units
        // below its position and tweens it back over one second with an elastic ease. The text is
        // shown at tween start and hidden on completion.
        GameObject _cardNode = GameObject.Find("PlayerNode");
        GameObject temp = _cardNode.transform.Find("Fafen_" + pos).gameObject;
        Vector3 _srcPos = temp.transform.localPosition;
        Tweener _tweener = temp.transform.DOLocalMoveY(-45, 1f).From(true);
        Text _text = temp.transform.GetComponent<Text>();
        string context = string.Empty;
        // A negative score keeps its own minus sign and one color; zero and positive scores get a
        // plus sign, so 0 shows as +0.
        if (score < 0) {
            context = string.Format("<color=#ace20d>{0}", score + "</color>");
        } else {
            context = string.Format("<color=#ff9239>+" + score + "</color>");
        }

        _text.text = context;
        _tweener.SetEase(Ease.InOutElastic);
        _tweener.OnStart(() =>{
            temp.SetActive(true);
        });
        _tweener.OnComplete(() =>{
            temp.SetActive(false);
        });

    }

	//聊天表情消息显示
	public void ShowChatMessageByPos(int pos, string content)  
    {
        // Sends strings recognised as emoji to ShowEmiByPos and everything else to
        // ShowChatMsgByPos, both under PlayerNode/Player_<pos>.
        if (ChatMessageConfig.GetInstance().getEmiByStr(content))
        {
            this.ShowEmiByPos(pos,content);
        }
        else {
            this.ShowChatMsgByPos(pos,content);
        }
        
    }

    //显示表情
    public void ShowEmiByPos(int pos, string emi)  
    {
        // Repeats the emoji check, so direct callers are filtered too.
        if (!ChatMessageConfig.GetInstance().getEmiByStr(emi))
        {
            return;
        }
        
        GameObject _shownode = GameObject.Find("PlayerNode/Player_"+pos).gameObject;
         GameObject _node_Emi=_shownode.transform.Find("MsgNode/EmiFace").gameObject;

         for (int i=0;i< _node_Emi.transform.childCount;i++)
         {
             if (_node_Emi.transform.GetChild(i).name=="Emi") 
             {
                Destroy(_node_Emi.transform.GetChild(i).gameObject);
             }
         }
        
        GameObject EmigameObj = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}",ChatMessageConfig.GetInstance().getEmiName(emi))) as GameObject;
        GameObject Emi_ = GameObject.Instantiate(EmigameObj, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
    
        Emi_.transform.SetParent(_node_Emi.transform);
        Emi_.transform.localScale=Vector3.one;

        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name="Emi";

        Emi_.transform.SetAsLastSibling();

        //定时器三秒销毁
        HelperTimer.Wait(3.0f, () =>{
          Destroy(Emi_);
        },"EmiAct");
    }

	//显示文字聊天
	public void ShowChatMsgByPos(int pos, string msg)  
    {
        // Replaces any existing MsgShow bubble for this seat and sizes it with FixWidthDDZ3P. Seat
        // 2 also calls RotateHorSelf and seat 3 RotateXSelf, and the bubble is destroyed after 3
        // s.
        GameObject _shownode = GameObject.Find("PlayerNode/Player_"+pos).gameObject;
         GameObject _msgNode=_shownode.transform.Find("MsgNode").gameObject;

         for (int i=0;i< _msgNode.transform.childCount;i++)
         {
             if (_msgNode.transform.GetChild(i).name=="MsgShow") 
             {
                Destroy(_msgNode.transform.GetChild(i).gameObject);
             }
         }
        
        GameObject MsggameObj = Resources.Load("Prefebs/MsgShow") as GameObject;
        GameObject msg_ = GameObject.Instantiate(MsggameObj, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
    
        msg_.transform.SetParent(_msgNode.transform);
        msg_.transform.localScale=Vector3.one;

        msg_.transform.localPosition = Vector3.zero;
        msg_.name="MsgShow";
        msg_.transform.SetAsLastSibling();
        
        msg_.transform.Find("Text").GetComponent<Text>().text=msg;

        MsgShowerFix _fix=msg_.GetComponent<MsgShowerFix>();
        _fix.FixWidthDDZ3P(pos);
        if (pos==2) {
            _fix.RotateHorSelf();
        } else if (pos==3) {
            _fix.RotateXSelf();
        }
        //定时器三秒销毁
        HelperTimer.Wait(3.0f, () =>{
            Destroy(msg_);
        },"EmiAct");
    }

}
