/*
 * Runs a four-seat card table in Unity UI. It keeps each seat's hand as a list of integer card
 * values, builds card GameObjects from those lists, and lays out discards, three- and four-card
 * sets and the single held card. Update reads mouse or single-touch input to drag, tap or throw
 * seat 1's cards, and each outcome ends in a Messenger broadcast of "MessageSendCard" or
 * "MessageClickCard". The public methods, exported to Lua by the SLua attribute, change the value
 * lists Player1 to Player4 first, and objects are rebuilt from them through ResortHandMJ,
 * CreateHandCardByList or CreateOtherHandCardByPos. Seats are numbered 1 to 4, arrays per seat use
 * pos - 1, and delayed effects run through HelperTimer.Wait, so a new event can arrive while an
 * earlier delay is still pending.
 */
using DG.Tweening;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using RenbeRio.Manager;
using CodeStage.AntiCheat.ObscuredTypes;
using Lunity;


[SLua.CustomLuaClass]
public class MJTableControl: MonoBehaviour
{

    /// <summary>
    /// Holds the ImageTitle that every card sprite is fetched from by name, built as a prefix plus
    /// the card value divided by ten.
    /// </summary>
    public GameObject MJCardTitle;
    public GameObject RootNode;
    /// <summary>
    /// Parent searched for "Hand_{pos}/Hand" whenever a seat's hand objects are instantiated.
    /// </summary>
    public GameObject HandNode;

    /// <summary>
    /// Marker that PutCardToReiver moves onto the newest discard. ClearAllReiver and
    /// DelReiverCardByPos move it back under ReiverNode before they destroy river cards, so it is
    /// not destroyed with them.
    /// </summary>
    public GameObject m_blueStone;

    /// <summary>
    /// Horizontal step between seat-1 hand cards in local units; the touch hit test multiplies it
    /// by the screen scale.
    /// </summary>
    public float distance;//标准间距
    /// <summary>
    /// Added to every seat-1 card x and to both edges of the touch band, so the layout and the hit
    /// test shift together.
    /// </summary>
    public float Oper_distance;//手牌水平偏移量
    private bool CardIsMoved;//是否拖动手牌
    /// <summary>
    /// Card values per seat. A 0 marks a slot emptied by DelHandCardByCardValue, and 999 is the
    /// hidden value given to seats 2 to 4. A count of 13 means the hand is full: the next card
    /// dealt goes to the held slot through SetMP instead.
    /// </summary>
    private List<int> Player1;
    private List<int> Player2;
    private List<int> Player3;
    private List<int> Player4;
    /// <summary>
    /// Queue filled by AddFlowerCard for seat 1 and read in order by PlayFlowerAni, with
    /// flower_count as its read index.
    /// </summary>
    private List<int> Hua_List_Mine;//补花牌数组
    private int flower_count;//补花数量
    private bool isCardColor;//牌区域牌色
    /// <summary>
    /// Running offset per seat (index pos - 1) along that seat's PaileCard row. Each set placement
    /// reads it and advances it, and ClearAllPileCard or ClearAllTableUI reset it to 0.
    /// </summary>
    public float[] pile_distance = new float[4];//碰杠牌的位移

    /// <summary>
    /// Seat-1 card objects in the same order as Player1, with a null wherever Player1 holds 0, so
    /// an index from the touch test points at the same slot in both.
    /// </summary>
    private List<GameObject> HandCardList;
    private List<GameObject> HandCardList2;
    private List<GameObject> HandCardList3;
    private List<GameObject> HandCardList4;

    /// <summary>
    /// Discard objects per seat in placement order; CreateRiverCard uses each list's count to
    /// choose the next grid slot.
    /// </summary>
    private List<GameObject> ReiverCardList1;
    private List<GameObject> ReiverCardList2;
    private List<GameObject> ReiverCardList3;
    private List<GameObject> ReiverCardList4;

    /// <summary>
    /// Seat-to-node-name map filled in Start for keys 1 to 4; CreateRiverCard throws
    /// KeyNotFoundException for any other seat.
    /// </summary>
    private Dictionary<int, string> ReiverNamePos;
    private Dictionary<int, string> PlayerNodePos;//玩家节点位置，头像+手牌+牌型
    private Dictionary<int, string> Paile;        //牌型位置

    /// <summary>
    /// Card picked on press and used until release. It may be a hand card, MP_Card or null, and
    /// ResetHandCard skips it.
    /// </summary>
    private GameObject ClickCard;  //被点击的牌

    /// <summary>
    /// 1-based position of the pressed card within the seat-1 hand band.
    /// </summary>
    private int Start_Index;//拖拽的牌始

    /// <summary>
    /// Pointer path length summed over the current press; past 126 on release the picked card is
    /// sent.
    /// </summary>
    private float MovingDistance;  //手牌移动量

    /// <summary>
    /// While true, Update returns at once, so no press, drag or release is handled; PlayFlowerCard
    /// sets it for the flower sequence.
    /// </summary>
    public bool IsLockCard;        //锁定手牌状态

    public GameObject MP_Card;     //摸牌牌堆
    /// <summary>
    /// True while seat 1 has a card in MP_Card. SetMP with seat 1 sets it and DelMP(1) clears it,
    /// and PutCardToReiver ignores seat-1 discards while it is false.
    /// </summary>
    private bool IsMP;            //处于摸牌状态
    /// <summary>
    /// Value of that held card, merged into Player1 when a hand card is discarded.
    /// </summary>
    public int MP_Value;          //摸牌手牌值

    /// <summary>
    /// Kept from AddCardToHand so that later rebuilds by ResortHandMJ keep drawing seat 1 with the
    /// watcher sprite.
    /// </summary>
    private bool isWatcher;//是否是旁观者

    /// <summary>
    /// Pointer position of the previous frame; movePoint is the change since then.
    /// </summary>
    private Vector3 startPoint;
    private Vector3 movePoint;

    /// <summary>
    /// Creates the per-seat lists and river node names. Every other method expects this to have
    /// run, since until then the list fields are null.
    /// </summary>
    void Start()
    {
        Player1 = new List<int>();
        Player2 = new List<int>();
        Player3 = new List<int>();
        Player4 = new List<int>();

        pile_distance = new float[4];
        for (int i = 0; i < 4; i++)
        {
            pile_distance[i] = 0f;
        }

        Hua_List_Mine = new List<int>();

        HandCardList = new List<GameObject>();
        HandCardList2 = new List<GameObject>();
        HandCardList3 = new List<GameObject>();
        HandCardList4 = new List<GameObject>();

        ReiverCardList1 = new List<GameObject>();
        ReiverCardList2 = new List<GameObject>();
        ReiverCardList3 = new List<GameObject>();
        ReiverCardList4 = new List<GameObject>()
            ;
        ReiverNamePos = new Dictionary<int, string>();
        ReiverNamePos.Add(1, "ReiverDown");
        ReiverNamePos.Add(2, "ReiverRight");
        ReiverNamePos.Add(3, "ReiverUp");
        ReiverNamePos.Add(4, "ReiverLeft");

        PlayerNodePos = new Dictionary<int, string>();
    }

    /// <summary>
    /// Handles seat-1 input each frame in three stages (press, hold, release), which share
    /// ClickCard, startPoint and MovingDistance across frames.
    /// </summary>
    void Update()
    {
        if (IsLockCard) return;                                  //牌堆锁定

        // 手牌屏幕内拖拽逻辑 提取牌值
        if (Input.GetMouseButtonDown(0) ||
          (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began && !IsLockCard))
        {
            // Pointer x measured from the screen's horizontal centre, y from the bottom, in
            // pixels.
            var touch = (Input.mousePosition - new Vector3(Screen.width / 2, 0, 0));

            GameObject node = GameObject.Find("HandCard");           //手牌根节点
            startPoint = Input.mousePosition;                        //初始位置
            MovingDistance = 0;                                      //置0移动距离

            Start_Index = 0;
            // Uniform scale from a 1366 by 768 reference, using the smaller of the two ratios. On
            // a 2732 by 1536 screen both ratios are 2, so a distance of 80 spans 160 pixels.
            float scaleX = (Screen.width / 1366f) > (Screen.height / 768f) ? (Screen.height / 768f) : (Screen.width / 1366f);
            float scaleY = (Screen.width / 1366f) > (Screen.height / 768f) ? (Screen.height / 768f) : (Screen.width / 1366f);
            // With 13 values, distance 80, scale 1 and Oper_distance 0, the band runs from -520 to
            // 520 pixels. The 0 slots in Player1 are counted too, so the band includes them.
            float cardlen = Player1.Count * distance * scaleX;
            float startPosX = -(cardlen / 2) + Oper_distance;
            float endPosX = (cardlen / 2) + Oper_distance;

            // Press inside the hand band, y from 3 to 148 scaled pixels.
            if((touch.y >= 3 * scaleY && touch.y <= 3 * scaleY + 145 * scaleY) //点击牌区域内
                  && (touch.x >= startPosX && touch.x <= endPosX))
            {
                // Cards are counted from 1. In the example above, x = -450 gives ceil(70 / 80) =
                // 1, the first card, and x = -420 gives ceil(100 / 80) = 2.
                Start_Index = (int)Math.Ceiling((touch.x - startPosX) / (distance * scaleX)); //获取点击的牌编号
                // A press at the far right edge can round past the last card, so the index is
                // clamped to the count.
                if (Start_Index > Player1.Count)
                {
                    Start_Index = Player1.Count;
                }

                if (Start_Index < 0 || Start_Index > Player1.Count)
                {
                    return;
                }
                CardIsMoved = false;                                   //重置手牌动态状态
                // HandCardList holds null for 0 slots, so ClickCard can come out null here; the
                // hold and release stages check it before use.
                ClickCard = HandCardList[Start_Index - 1];            //手牌赋值
            }
            else if ((touch.y < 145 * scaleY) && (touch.x > endPosX) && HandCardList.Count > 0)
            {
                //点击了摸牌堆
                if (IsMP)
                {
                    ClickCard = MP_Card;
                }
            }
            else if ((touch.y > 145 * scaleY) || (touch.x < startPosX))
            {
                ResetHandCard();
            }
            else
            {
                ResetHandCard();
            }
        }

        // 手牌屏幕内动态拖拽
        if (Input.GetMouseButton(0) && MovingDistance != -1 && !IsLockCard)
        {

            // Offset since the previous frame. startPoint is advanced every frame, so the card
            // follows the pointer by per-frame deltas rather than by total travel.
            movePoint = Input.mousePosition - startPoint;      //实时位置-初始移动距离
            if (movePoint != Vector3.zero)
            {
                CardIsMoved = true;                            //是否有效拖动过手牌
                // Adds the distance between the current and previous positions, so MovingDistance
                // is the path length, not the net displacement.
                MovingDistance += Vector2.Distance(Input.mousePosition, startPoint);   //移动距离
            }
            startPoint = Input.mousePosition;                 //当前位置重置为初始
            if (ClickCard)
            {
                MJCard_Control control = ClickCard.transform.GetComponent<MJCard_Control>();
                Image image = ClickCard.transform.GetComponent<Image>();
                Color color = image.color;
                // A card whose Image colour is anything but white stays where it is.
                if (color == Color.white)                             //牌色
                {
                    // Once _vFirstPos.y minus the current local y exceeds 252, the card is sent at
                    // once, without waiting for release.
                    if (control._vFirstPos.y - ClickCard.transform.localPosition.y > 252)  //向上拖动超过出牌线   出牌
                    {
                        Messenger.Broadcast("MessageSendCard", control.KeyValue);
                        return;
                    }
                    // Moved to the last sibling so it draws over the other hand cards while
                    // dragged.
                    ClickCard.transform.SetAsLastSibling();
                    ClickCard.transform.localPosition = ClickCard.transform.localPosition + movePoint;  //添加实时偏移量
                }
            }
        }

        // 手牌屏幕内触指抬起 出牌处理
        if (Input.GetMouseButtonUp(0) && !IsLockCard)
        {
            if (ClickCard)
            {
                MJCard_Control control = ClickCard.transform.GetComponent<MJCard_Control>();
                // A path longer than 126 units counts as a throw, wherever the pointer ends. The
                // card is sent and ClickCard is cleared, so a later hold stage has nothing to
                // move.
                if (MovingDistance > 126f)
                {
                    ResetHandCard();                                //拖牌显示
                    Messenger.Broadcast("MessageSendCard", control.KeyValue);
                    ClickCard = null;
                    ResetHandCard();
                    return;
                }
                else
                {
                    ResetHandCard();
                    // Shorter travel is a tap. The bool from control.ClickCard decides whether the
                    // tap sends the card or only selects it and lights the discards whose value
                    // divides to the same tens part.
                    if (control.ClickCard())
                    {
                        Messenger.Broadcast("MessageSendCard", control.KeyValue);
                    }
                    else
                    {
                        Messenger.Broadcast("MessageClickCard", control.KeyValue);
                        GetRiverCardByValue(control.KeyValue);
                    }

                    ClickCard = null;
                }
            }
            CardIsMoved = false;
        }
    }

    //锁定或解锁出牌
    public void LockHandCard(bool isLock)
    {
        IsLockCard = isLock;
    }

    public void OnClickTest(string content)
    {
    }

    // 游戏开始发牌测试
    public void ClickTest()
    {
        ClearAllTableUI();
        for (int i = 0; i < 13; i++)
        {
            int testcard = 11 + Player1.Count % 9;
            Debug.Log(testcard * 10);
            AddCardToHand(testcard * 10, false);

            AddCardToOtherHand(2, 999);
            AddCardToOtherHand(3, 999);
            AddCardToOtherHand(4, 999);

            PutCardToReiver(1, 121);
            PutCardToReiver(2, 131);
            PutCardToReiver(3, 141);
            PutCardToReiver(4, 151);
        }
        PutCardToPengPile(1, 122, 1);
        PutCardToPengPile(1, 142, 2);
        PutCardToZhiGang(1, 152, 3);

        PutCardToZhiGang(2, 222, 1);
        PutCardToZhiGang(2, 232, 2);
        PutCardToZhiGang(2, 242, 3);

        PutCardToAnGang(3, 252, 1);
        PutCardToAnGang(3, 262, 2);
        PutCardToAnGang(3, 272, 3);


        PutCardToZhiGang(4, 312, 1);
        PutCardToZhiGang(4, 322, 2);
        PutCardToZhiGang(4, 332, 3);
    }

    // 添加单张到摸牌
    public void SetMP(int CardValue, int pos)
    {
        MP_Card.SetActive(false);
        // Seats 2 to 4 are found by path each time; MP_Card for seat 1 was hidden just above.
        for (int i = 2; i < 5; i++)
        {
            GameObject posMP = GameObject.Find("MJ_Node/Hand_" + i + "/MP");
            Transform MP_Node = posMP.transform.Find("MJ_Card");
            GameObject cardnode = MP_Node.gameObject;
            cardnode.SetActive(false);
        }

        if (pos == 1)
        {
            Image Card_image = MP_Card.GetComponent<Image>();
            MP_Card.transform.GetComponent<MJCard_Control>().KeyValue = CardValue;
            MP_Card.transform.GetComponent<MJCard_Control>().ChangeColor(false);
            MP_Value = CardValue;
            if (!isWatcher)
            {
                Card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_l_" + (CardValue / 10));
            }
            else
            {
                Card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_l_watcher");
            }
            Card_image.SetNativeSize();
            MP_Card.SetActive(true);
            IsMP = true;
        }
        else
        {
            GameObject posMP = GameObject.Find("MJ_Node/Hand_" + pos + "/MP");
            Transform MP_Node = posMP.transform.Find("MJ_Card");
            GameObject cardnode = MP_Node.gameObject;
            if (pos == 2)
            {
                cardnode.GetComponent<Image>().sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_l_99");
            }
            else if (pos == 3)
            {
                cardnode.GetComponent<Image>().sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_99");
            }
            else if (pos == 4)
            {
                cardnode.GetComponent<Image>().sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_l_99");
            }

            cardnode.SetActive(true);
        }
    }

    // 清空摸牌
    public void DelMP(int pos)
    {
        if (pos == 1)
        {
            MP_Card.SetActive(false);
            IsMP = false;
            MP_Value = 0;
        }
        else
        {
            GameObject posMP = GameObject.Find("MJ_Node/Hand_" + pos + "/MP");
            Transform MP_Node = posMP.transform.Find("MJ_Card");
            GameObject cardnode = MP_Node.gameObject;
            cardnode.SetActive(false);
        }
    }

    // 添加单张牌到其他手牌
    public void AddCardToOtherHand(int pos, int cardvalue = 999)
    {
        List<int> Player = new List<int>();
        if (pos == 2)
        {
            Player = Player2;
        }
        else if (pos == 3)
        {
            Player = Player3;
        }
        else if (pos == 4)
        {
            Player = Player4;
        }
        if (Player.Count == 13)
        {
            SetMP(cardvalue, pos);
            return;
        }
        Player.Add(cardvalue);
        if (Player.Count == 13)
        {
            // Any existing objects for the seat are removed before the build, so it does not leave
            // duplicates.
            DelAllHandMJWithOutCleanUp(pos);
            CreateOtherHandCardByPos(pos);
        }
    }
    // 碰牌后将摸牌放到手牌
    public void PutMPToHandWhenPile(int pos)
    {
        if (pos == 1)
        {
            if (Player1.Count == 13)
            {

                for (int i = 0; i < Player1.Count; i++)
                {
                    if (Player1[i] == 0)
                    {
                        Player1[i] = MP_Value;
                        break;
                    }
                }
            }
        }
        else if (pos == 2)
        {
            if (Player2.Count == 13)
            {

                for (int i = 0; i < Player2.Count; i++)
                {
                    if (Player2[i] == 0)
                    {
                        Player2[i] = 999;
                        break;
                    }
                }
            }
        }
        else if (pos == 3)
        {
            if (Player3.Count == 13)
            {
                for (int i = 0; i < Player3.Count; i++)
                {
                    if (Player3[i] == 0)
                    {
                        Player3[i] = 999;
                        break;
                    }
                }
            }
        }
        else if (pos == 4)
        {
            if (Player4.Count == 13)
            {
                for (int i = 0; i < Player4.Count; i++)
                {
                    if (Player4[i] == 0)
                    {
                        Player4[i] = 999;
                        break;
                    }
                }
            }
        }
    }
    // 添加单张牌到摸牌
    public void AddCardToHand(int value, bool isWa = false)
    {
        if (Player1.Count == 13)
        {
            SetMP(value, 1);
            return;
        }
        bool filled = false;
        for (int i = 0; i < Player1.Count; i++)
        {
            if (Player1[i] == 0)//有碰杠牌
            {
                Player1[i] = value;
                filled = true;
                break;
            }
        }
        if (!filled)
        {
            Player1.Add(value);
        }
        // Stored before the build, so later rebuilds use the same setting.
        isWatcher = isWa;
        if (Player1.Count == 13)
        {
            CreateHandCardByList(isWa);
            if (!isWa)
            {
                RenbeRio.Helper.HelperTimer.Wait(0.3f, () =>
                {
                    CreateHandCardBack();
                });
            }
        }
    }

    // 单张牌添加卡背动画效果
    public void CreateHandCardBack()
    {
        int averge = 13 / 2;           //中间位置索引
        float offset = 0.5f;           //数量修正
        offset = 0.0f;
        for (int i = 0; i < 13; i++)
        {
            Vector3 pos = new Vector3(distance * 1 - 683, 0, 0.01f);
            GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
            GameObject instanc = Instantiate(prb, pos, Quaternion.identity);
            instanc.transform.SetParent(HandNode.transform.Find("Hand_1/Hand").transform);

            instanc.transform.rotation = HandNode.transform.Find("Hand_1/Hand").transform.rotation;
            instanc.transform.localScale = new Vector3(1, 1, 1);
            instanc.transform.localPosition = new Vector3(((i - averge) + offset) * distance + Oper_distance, 0, 0);
            instanc.name = string.Format("Hand_Card_Back", i);
            // Set as last sibling so each back draws over the face cards already built.
            instanc.transform.SetAsLastSibling();
            Image card_image = instanc.GetComponent<Image>();
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_l_" + (99));  //手牌->发牌
            card_image.SetNativeSize();

            RenbeRio.Helper.HelperTimer.Wait(0.36f, () =>
            {
                UnityEngine.Object.Destroy(instanc); //0.36s后自动销毁
            });
        }
        RenbeRio.Helper.HelperTimer.Wait(0.35f, () =>
        {
            ResortHandMJ(1);       //重置手牌队列动态
        });
    }

    // 用玩家手牌队列添加手牌
    public void CreateHandCardByList(bool isWatcher = false)
    {
        int averge = Player1.Count / 2;
        float offset = 0.5f;
        if (Player1.Count % 2 == 0)
        {
            offset = 0.5f;
        }
        else
        {
            offset = 0.0f;
        }

        for (int j = 0; j < Player1.Count; j++)
        {
            if (Player1[j] == 0)  //摸牌
            {
                HandCardList.Add(null);
                continue;
            }
            Vector3 pos = new Vector3(distance * 1 - 683, 0, 0.01f);
            GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
            GameObject instanc = Instantiate(prb, pos, Quaternion.identity);
            instanc.transform.SetParent(HandNode.transform.Find("Hand_1/Hand").transform);

            instanc.transform.rotation = HandNode.transform.Find("Hand_1/Hand").transform.rotation;
            instanc.transform.localScale = new Vector3(1, 1, 1);
            instanc.transform.localPosition = new Vector3(((j - averge) + offset) * distance + Oper_distance, 0, 0);
            instanc.name = string.Format("NJMJ_Hand_Card", j);
            var control = instanc.transform.GetComponent<MJCard_Control>();
            control.KeyValue = Player1[j];                               //手牌值对应
            // HandCardList.Count before the add equals j, because 0 slots also add an entry.
            control.Index = HandCardList.Count;                          //序号
            HandCardList.Add(instanc);
            control.ChangeColor(isCardColor);                            //牌色

            Image card_image = instanc.GetComponent<Image>();
            if (!isWatcher)
            {
                // Value 121 picks "card_u_b_l_12"; the last digit does not affect the sprite.
                card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_l_" + (Player1[j] / 10));
            }
            else
            {
                card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_l_watcher");

            }
            card_image.SetNativeSize();
        }
    }


    // 重置手牌视觉位置
    public void ResetHandCard(int index = -1)
    {
        if (IsMP && MP_Card && MP_Card.activeInHierarchy && ClickCard != MP_Card)
        {
            MP_Card.transform.GetComponent<MJCard_Control>().ResetState();
        }
        for (int i = 0; i < HandCardList.Count; i++)
        {
            if (i != index && HandCardList[i] != null && HandCardList[i] != ClickCard)
            {
                HandCardList[i].transform.GetComponent<MJCard_Control>().ResetState();
            }
        }
        SetAllRiverCardNormel();  //重置河牌牌值
    }

    // 出牌动画
    public void SendPlayCardToServer(int cardValue)
    {
        MJCard_Control control = MP_Card.transform.GetComponent<MJCard_Control>();
        if (control.KeyValue == cardValue)     //直接出摸牌
        {
            DelMP(1);
            return;
        }
        for (int i = 0; i < HandCardList.Count; i++)   //遍历找出手牌
        {
            if (HandCardList[i] == null) continue;   //剔除碰杠
            var handcard_control = HandCardList[i].transform.GetComponent<MJCard_Control>();
            if (handcard_control.KeyValue == cardValue)
            {
                for (int j = 0; j < Player1.Count; j++)
                {
                    if (Player1[j] == cardValue)
                    {
                        Player1.RemoveAt(j);
                        break;
                    }
                }
                // The destroyed object's entry stays in HandCardList until ResortHandMJ below
                // clears and rebuilds the list.
                Destroy(HandCardList[i].gameObject);
                if (IsMP)
                {
                    // With 13 entries left, the held value refills the first 0 slot if there is
                    // one; otherwise it is appended.
                    if (Player1.Count == 13)
                    {
                        for (int j = 0; j < Player1.Count; j++)
                        {
                            if (Player1[j] == 0)
                            {
                                Player1[j] = MP_Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Player1.Add(MP_Value);
                    }

                    DelMP(1);
                }
                break;
            }
        }
        ResortHandMJ(1);            //按计算重排手牌
    }

    // 弃牌动作
    public void PutCardToReiver(int pos, int cardValue)
    {
        if (!IsMP && pos == 1)
            return;
        if (pos == 1)
        {
            SendPlayCardToServer(cardValue);
            DelMP(1);

        }
        else
        {
            DelMP(pos);
        }

        GameObject reiverNode = GameObject.Find("ReiverNode");
        GameObject showNode = reiverNode.transform.Find("PlayShow" + pos).gameObject;
        showNode.SetActive(true);
        GameObject cardNode = showNode.transform.Find("ImgCard").gameObject;

        cardNode.transform.GetComponent<Image>().sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_d_" + (cardValue / 10));
        cardNode.transform.GetComponent<Image>().SetNativeSize();

        var rivercard = CreateRiverCard(pos, cardValue);//生成海底牌
        rivercard.SetActive(false);

        RenbeRio.Helper.HelperTimer.Wait(0.68f, () =>
        {
            showNode.SetActive(false);
            rivercard.SetActive(true);

            m_blueStone.transform.SetParent(rivercard.transform);   //跟随最新河牌

            // Marker y offset relative to the new discard: 50 for seats 1 and 3, 38 for seats 2
            // and 4.
            if (pos == 1 || pos == 3)
            {
                m_blueStone.transform.localPosition = new Vector2(0, 50);
            }
            else
            {
                m_blueStone.transform.localPosition = new Vector2(0, 38);
            }

            m_blueStone.SetActive(true);
        });
    }

    // 用其他玩家手牌队列生成其他玩家手牌
    public void CreateOtherHandCardByPos(int pos)
    {
        List<int> Player = null;
        if (pos == 2)
        {
            Player = Player2;
        }
        else if (pos == 3)
        {
            Player = Player3;
        }
        else if (pos == 4)
        {
            Player = Player4;
        }
        int averge = Player.Count / 2;
        float offset = 0.5f;
        if (Player.Count % 2 == 0)
        {
            offset = 0.5f;
        }
        else
        {
            offset = 0.0f;
        }

        for (int j = 0; j < Player.Count; j++)
        {
            // 0 slots add a null placeholder, keeping the object list in the same order as the
            // values.
            if (Player[j] == 0) //摸牌
            {
                if (pos == 2)
                {
                    HandCardList2.Add(null);
                }
                else if (pos == 3)
                {
                    HandCardList3.Add(null);
                }
                else if (pos == 4)
                {
                    HandCardList4.Add(null);
                }
                continue;
            }
            GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
            GameObject instanc = Instantiate(prb, Vector3.zero, Quaternion.identity);
            instanc.transform.SetParent(HandNode.transform.Find("Hand_" + pos + "/Hand").transform);

            instanc.transform.rotation = HandNode.transform.Find("Hand_" + pos + "/Hand").transform.rotation;
            instanc.transform.localScale = new Vector3(1, 1, 1);
            instanc.name = string.Format("NJMJ_Hand_Card", j);
            var control = instanc.transform.GetComponent<MJCard_Control>();

            Image card_image = instanc.GetComponent<Image>();
            if (pos == 2)                                                                                        //玩家2（右）      
            {
                instanc.transform.localPosition = new Vector3(0, 41 + ((j - averge) + offset) * 31, 0);
                control.KeyValue = 999;                                                  //默认值999
                control.Index = HandCardList2.Count;                                     //独立队列序号
                card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_l_99");    //牌背
                // Each new card goes to the front of the sibling order, so later cards draw behind
                // earlier ones.
                instanc.transform.SetAsFirstSibling();                                   //设置为第一层级
                card_image.SetNativeSize();
                HandCardList2.Add(instanc);
            }
            else if (pos == 3)                                                                                      //玩家3（顶）
            {
                instanc.transform.localPosition = new Vector3(170 + ((j - averge) + offset) * 46, 0, 0);
                control.KeyValue = 999;
                control.Index = HandCardList3.Count;
                card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_99");
                instanc.transform.SetAsFirstSibling();
                card_image.SetNativeSize();
                HandCardList3.Add(instanc);
            }
            else if (pos == 4)                                                                                  //玩家4（左）
            {
                instanc.transform.localPosition = new Vector3(0, 46 + ((j - averge) + offset) * 31, 0);
                control.KeyValue = 999;
                control.Index = HandCardList4.Count;
                card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_l_99");
                instanc.transform.SetAsFirstSibling();
                card_image.SetNativeSize();
                HandCardList4.Add(instanc);
            }

        }
    }

    //生成河牌
    public GameObject CreateRiverCard(int pos, int cardValue)
    {
        GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
        GameObject instanc = Instantiate(prb, Vector3.zero, Quaternion.identity);

        string nodeName = ReiverNamePos[pos];
        GameObject reiverNode = GameObject.Find(nodeName);
        instanc.transform.SetParent(reiverNode.transform);
        instanc.transform.rotation = reiverNode.transform.rotation;
        instanc.transform.localScale = Vector3.one;
        instanc.name = string.Format("ReiverCard_{0}", cardValue);
        var control = instanc.transform.GetComponent<MJCard_Control>();

        control.KeyValue = cardValue;
        control.Index = HandCardList.Count;
        Image card_image = instanc.GetComponent<Image>();
        // averge is fixed at 12, so fix is always -0.5 and column offsets run from -5.5 to +5.5.
        int averge = 12;
        float fix = 0;
        if (averge % 2 == 0)
        {
            fix = -0.5f;
        }
        if (pos == 1)           //下方河牌
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_s_d_" + (cardValue / 10));
            card_image.SetNativeSize();
            instanc.transform.localPosition = new Vector3((ReiverCardList1.Count % averge - (averge / 2 + fix)) * (instanc.GetComponent<RectTransform>().sizeDelta.x - 1.8f), -(ReiverCardList1.Count / averge) * (instanc.GetComponent<RectTransform>().sizeDelta.y - 15), 0);
            ReiverCardList1.Add(instanc);
        }
        else if (pos == 2)      //右方河牌
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_d_" + (cardValue / 10));
            card_image.SetNativeSize();
            // Count / averge is integer division done before the float multiply, so the row index
            // is whole: 13 / 12 is 1.
            instanc.transform.localPosition = new Vector3(ReiverCardList2.Count / averge * (instanc.GetComponent<RectTransform>().sizeDelta.x - 2.5f), (ReiverCardList2.Count % averge - (averge / 2 + fix)) * (instanc.GetComponent<RectTransform>().sizeDelta.y - 19.5f), 0);
            instanc.transform.SetAsFirstSibling();
            ReiverCardList2.Add(instanc);
        }
        else if (pos == 3)      //上方河牌
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_" + (cardValue / 10));
            card_image.SetNativeSize();
            // Seat 3's first row has y = -(height - 15) and later rows step upward from there.
            instanc.transform.localPosition = new Vector3((ReiverCardList3.Count % averge - (averge / 2 + fix)) * (-instanc.GetComponent<RectTransform>().sizeDelta.x + 1.8f), (-1 + ReiverCardList3.Count / averge) * (instanc.GetComponent<RectTransform>().sizeDelta.y - 15), 0);
            instanc.transform.SetAsFirstSibling();
            ReiverCardList3.Add(instanc);
        }
        else if (pos == 4)      //左方河牌
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_d_" + (cardValue / 10));
            card_image.SetNativeSize();
            instanc.transform.localPosition = new Vector3(ReiverCardList4.Count / averge * (-instanc.GetComponent<RectTransform>().sizeDelta.x + 2.5f), -(ReiverCardList4.Count % averge - (averge / 2 + fix)) * (instanc.GetComponent<RectTransform>().sizeDelta.y - 19.5f), 0);
            ReiverCardList4.Add(instanc);
        }

        return instanc;
    }

    // 清除所有桌面河牌
    public void ClearAllReiver()
    {
        GameObject reiverNode = GameObject.Find("ReiverNode");
        m_blueStone.transform.SetParent(reiverNode.transform);                                 //恢复出牌标记
        m_blueStone.transform.localPosition = Vector3.zero;
        m_blueStone.SetActive(false);

        for (int i = ReiverCardList1.Count - 1; i >= 0; i--)                                     //清除ReiverCard1
        {
            Destroy(ReiverCardList1[i].gameObject);
            ReiverCardList1.RemoveAt(i);
        }
        for (int i = ReiverCardList2.Count - 1; i >= 0; i--)
        {
            Destroy(ReiverCardList2[i].gameObject);
            ReiverCardList2.RemoveAt(i);
        }
        for (int i = ReiverCardList3.Count - 1; i >= 0; i--)
        {
            Destroy(ReiverCardList3[i].gameObject);
            ReiverCardList3.RemoveAt(i);
        }
        for (int i = ReiverCardList4.Count - 1; i >= 0; i--)
        {
            Destroy(ReiverCardList4[i].gameObject);
            ReiverCardList4.RemoveAt(i);
        }
    }

    // 通过位置和值删除河牌队列指定项     用于移除被碰杠的河牌
    public void DelReiverCardByPos(int pos, int CardValue)
    {

        GameObject reiverNode = GameObject.Find("ReiverNode");
        m_blueStone.transform.SetParent(reiverNode.transform);                                 //恢复出牌标记
        m_blueStone.transform.localPosition = Vector3.zero;
        m_blueStone.SetActive(false);



        if (pos == 1)
        {
            for (int i = ReiverCardList1.Count - 1; i >= 0; i--)
            {
                MJCard_Control control = ReiverCardList1[i].GetComponent<MJCard_Control>();
                if (control.KeyValue == CardValue)
                {
                    Destroy(ReiverCardList1[i].gameObject);
                    ReiverCardList1.RemoveAt(i);
                    break;
                }
            }
        }
        else if (pos == 2)
        {
            for (int i = ReiverCardList2.Count - 1; i >= 0; i--)
            {
                MJCard_Control control = ReiverCardList2[i].GetComponent<MJCard_Control>();
                if (control.KeyValue == CardValue)
                {
                    Destroy(ReiverCardList2[i].gameObject);
                    ReiverCardList2.RemoveAt(i);
                    break;
                }
            }
        }
        else if (pos == 3)
        {
            for (int i = ReiverCardList3.Count - 1; i >= 0; i--)
            {
                MJCard_Control control = ReiverCardList3[i].GetComponent<MJCard_Control>();
                if (control.KeyValue == CardValue)
                {
                    Destroy(ReiverCardList3[i].gameObject);
                    ReiverCardList3.RemoveAt(i);
                    break;
                }
            }
        }
        else if (pos == 4)
        {
            for (int i = ReiverCardList4.Count - 1; i >= 0; i--)
            {
                MJCard_Control control = ReiverCardList4[i].GetComponent<MJCard_Control>();
                if (control.KeyValue == CardValue)
                {
                    Destroy(ReiverCardList4[i].gameObject);
                    ReiverCardList4.RemoveAt(i);
                    break;
                }
            }
        }
    }
    //整理手牌 排序
    public void ResortHandMJ(int pos)
    {
        List<int> sortmj = null;
        if (pos == 1)
        {
            sortmj = Player1;
        }
        else if (pos == 2)
        {
            sortmj = Player2;
        }
        else if (pos == 3)
        {
            sortmj = Player3;
        }
        else if (pos == 4)
        {
            sortmj = Player4;
        }
        List<int> newmj = new List<int>();

        if ((pos == 4) || (pos == 3))  //降序
        {
            var query = from i in sortmj
                        orderby i descending
                        select i;
            foreach (var i in query)
            {
                newmj.Add(i);
            }
        }
        else   //升序
        {
            var query = from i in sortmj
                        orderby i
                        select i;
            foreach (var i in query)
            {
                newmj.Add(i);
            }
        }

        //把新队列赋值给原始队列
        if (pos == 1)
        {
            // Anything else still holding the old list reference now sees it empty.
            Player1.Clear();
            Player1 = newmj;
        }
        else if (pos == 2)
        {
            Player2.Clear();
            Player2 = newmj;
        }
        else if (pos == 3)
        {
            Player3.Clear();
            Player3 = newmj;
        }
        else if (pos == 4)
        {
            Player4.Clear();
            Player4 = newmj;
        }

        //还原手牌
        DelAllHandMJWithOutCleanUp(pos);     //删除自己所有手牌

        //再添加
        if (pos == 1)
        {
            // isWatcher comes from the most recent AddCardToHand call.
            CreateHandCardByList(isWatcher);
        }
        else
        {
            CreateOtherHandCardByPos(pos);
        }
    }

    // 删除手牌仅手牌
    public void DelAllHandCardWithCleanUp(int pos = 1)
    {
        DelAllHandMJWithOutCleanUp(pos);  //清除实际
        if (pos == 1)                     //清数据
        {
            Player1.Clear();
        }
        else if (pos == 2)
        {
            Player2.Clear();
        }
        else if (pos == 3)
        {
            Player3.Clear();
        }
        else if (pos == 4)
        {
            Player4.Clear();
        }
    }

    // 删除所有手牌
    public void DelAllHandMJWithOutCleanUp(int pos = 1)
    {
        List<GameObject> HandCards = null;
        if (pos == 1)
        {
            HandCards = HandCardList;
        }
        else if (pos == 2)
        {
            HandCards = HandCardList2;
        }
        else if (pos == 3)
        {
            HandCards = HandCardList3;
        }
        else if (pos == 4)
        {
            HandCards = HandCardList4;
        }
        // The backward loop keeps RemoveAt from shifting entries not yet visited.
        for (int i = HandCards.Count - 1; i >= 0; i--)
        {
            if (HandCards[i] == null) continue;
            Destroy(HandCards[i].gameObject);
            HandCards.RemoveAt(i);
        }
        if (pos == 1)
        {
            HandCardList.Clear();
        }
        else if (pos == 2)
        {
            HandCardList2.Clear();
        }
        else if (pos == 3)
        {
            HandCardList3.Clear();
        }
        else if (pos == 4)
        {
            HandCardList4.Clear();
        }
    }

    // 删除指定手牌
    public void DelHandCardByCardValue(int pos, int CardValue)
    {
        List<int> Player = null;
        List<GameObject> HandCards = null;
        if (pos == 1)
        {
            Player = Player1;
            HandCards = HandCardList;
        }
        else if (pos == 2)
        {
            Player = Player2;
            HandCards = HandCardList2;
        }
        else if (pos == 3)
        {
            Player = Player3;
            HandCards = HandCardList3;
        }
        else if (pos == 4)
        {
            Player = Player4;
            HandCards = HandCardList4;
        }
        for (int i = 0; i < Player.Count; i++)
        {
            // Entries holding 999 or 99 match any requested value, so a face-down card can always
            // be taken.
            if (Player[i] == CardValue || Player[i] == 999 || Player[i] == 99)   //默认牌匹配
            {
                Player[i] = 0;                                        //0表示碰杠摸牌
                break;
            }
        }

        if (pos == 1 || pos == 2)                                     //1或2 正序
        {
            for (int i = 0; i < HandCards.Count; i++)
            {
                if (HandCards[i] != null)
                {
                    MJCard_Control control = HandCards[i].GetComponent<MJCard_Control>();
                    if (control.KeyValue == CardValue || control.KeyValue == 999 || control.KeyValue == 99)
                    {
                        Destroy(HandCards[i].gameObject);
                        HandCards.RemoveAt(i);
                        return;
                    }
                }
            }
        }
        else                                                         //3或4 逆序
        {
            for (int i = HandCards.Count - 1; i >= 0; i--)
            {
                if (HandCards[i] != null)
                {
                    MJCard_Control control = HandCards[i].GetComponent<MJCard_Control>();
                    if (control.KeyValue == CardValue || control.KeyValue == 999 || control.KeyValue == 99)
                    {
                        Destroy(HandCards[i].gameObject);
                        HandCards.RemoveAt(i);
                        return;
                    }
                }
            }
        }
        // Reached only when no hand object matched, since each match returns above. In that case a
        // seat-1 held card with that value is cleared instead.
        if (MP_Value == CardValue && IsMP && pos == 1)              //清理自己的摸牌
        {
            DelMP(1);
        }
    }

    //碰后杠  处理牌型之一    以碰牌id查找，填充新张
    public void PutCardToPengHouGang(int pos, int cardValue)
    {
        string searchName = "OperCard_" + cardValue / 10 + "_" + 2;
        GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
        string posName = string.Format("MJ_Node/Hand_{0}/PaileCard", pos);  //自己的牌型区域
        GameObject op_node = GameObject.Find(posName);
        GameObject pengNode = op_node.transform.Find(searchName).gameObject; //碰牌的区域

        //生成新牌
        GameObject instanc = Instantiate(prb, Vector3.zero, Quaternion.identity);
        instanc.transform.SetParent(op_node.transform);
        instanc.transform.rotation = op_node.transform.rotation;
        instanc.transform.localScale = Vector3.one;
        instanc.transform.localPosition = Vector3.zero;
        instanc.name = string.Format("OperCard_{0}_{1}", cardValue / 10, 4);
        Image card_image = instanc.GetComponent<Image>();
        if (pos == 1)
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_d_" + (cardValue / 10));
            instanc.transform.localPosition = pengNode.transform.localPosition + new Vector3(-0.2f, 18.2f, 0);
            // Seat 1's arrow child, created at y 65 by PutCardToPengPile, is raised to y 80.
            GameObject dir = pengNode.transform.Find("dir").gameObject;      //指向索引定位
            dir.transform.localPosition = new Vector3(0, 80, 0);
        }
        else if (pos == 2)
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_d_" + (cardValue / 10));
            instanc.transform.localPosition = pengNode.transform.localPosition + new Vector3(0, 14.4f, 0);
        }
        else if (pos == 3)
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_" + (cardValue / 10));
            instanc.transform.localPosition = pengNode.transform.localPosition + new Vector3(0, 13.4f, 0);
        }
        else if (pos == 4)
        {
            card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_d_" + (cardValue / 10));
            instanc.transform.localPosition = pengNode.transform.localPosition + new Vector3(0, 12.2f, 0);
        }
        card_image.SetNativeSize();
    }

    //直杠  处理牌型之二
    public void PutCardToZhiGang(int pos, int cardValue, int dir)
    {

        // The order matters: the three-card set must exist before the fourth card looks up its
        // middle card by name.
        PutCardToPengPile(pos, cardValue, dir);  //直杠就是根据摸牌方向配置好碰牌
        PutCardToPengHouGang(pos, cardValue);   //添加后杠
    }

    //暗牌 处理牌型之三
    public void PutCardToAnGang(int pos, int cardValue, int dir)
    {
        int pile_number = pos - 1;
        for (int i = 0; i < 4; i++)
        {
            GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
            GameObject instanc = Instantiate(prb, Vector3.zero, Quaternion.identity);
            string posName = string.Format("MJ_Node/Hand_{0}/PaileCard", pos);
            GameObject op_node = GameObject.Find(posName);
            instanc.transform.SetParent(op_node.transform);
            instanc.transform.rotation = op_node.transform.rotation;
            instanc.transform.localScale = Vector3.one;
            instanc.name = string.Format("OperCard_{0}_{1}", cardValue / 10, i + 1);
            var control = instanc.transform.GetComponent<MJCard_Control>();
            control.KeyValue = cardValue;
            control.Index = HandCardList.Count;
            Image card_image = instanc.GetComponent<Image>();

            if (pos == 1)
            {
                instanc.transform.localPosition = new Vector3(pile_distance[pile_number], 0, 0);
                if (i == 2)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(pile_distance[pile_number] - 1f, 22.4f, 0);
                    pile_distance[pile_number] += 64;
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_d_99");
                    instanc.transform.localPosition = new Vector3(pile_distance[pile_number], 0, 0);
                    if (i != 1)
                    {
                        pile_distance[pile_number] += 64;
                    }
                }
                card_image.SetNativeSize();
            }
            else if (pos == 2)
            {
                instanc.transform.localPosition = new Vector3(pile_distance[pile_number], 0, 0);
                if (i == 3)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_d_" + (cardValue / 10));
                    // After three steps from 0 the offset is 123, so the face card's y is 123 -
                    // 68.6 + 97 = 151.4, within the span of the three backs at 97, 138 and 179.
                    instanc.transform.localPosition = new Vector3(0, (pile_distance[pile_number] - 32.4f - 19.2f - 17f + 97f), 0);
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_d_99");
                    instanc.transform.localPosition = new Vector3(0, pile_distance[pile_number] + 97, 0);
                    if (i == 1)
                    {
                        instanc.transform.SetAsFirstSibling();
                    }
                    pile_distance[pile_number] += 41;
                }
                card_image.SetNativeSize();
            }
            else if (pos == 3)
            {
                // Seat 3 from 0: backs at x 520, 472.8 and 425.6, face at (473.4, 13.4) over the
                // middle one, and the offset ends at 141.6 before the closing 12.
                instanc.transform.localPosition = new Vector3(520 - pile_distance[pile_number], 0, 0);
                if (i == 2)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(520 - pile_distance[pile_number] + 0.6f, 13.4f, 0);
                    pile_distance[pile_number] += 47.2f;
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_s_d_99");
                    instanc.transform.localPosition = new Vector3(520 - pile_distance[pile_number], 0, 0);
                    if (i != 1)
                    {
                        pile_distance[pile_number] += 47.2f;
                    }

                }
                card_image.SetNativeSize();
            }
            else if (pos == 4)
            {
                instanc.transform.localPosition = new Vector3(530 - pile_distance[pile_number], 0, 0);
                if (i == 3)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_d_" + (cardValue / 10));
                    // After three steps the offset is 123, so y = 530 - 123 + 92 = 499, between
                    // the backs at 530, 489 and 448.
                    instanc.transform.localPosition = new Vector3(0, 530 - pile_distance[pile_number] + 10f + 82f, 0);
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_d_99");
                    instanc.transform.localPosition = new Vector3(0, 530 - pile_distance[pile_number], 0);
                    pile_distance[pile_number] += 41;
                }
                card_image.SetNativeSize();
            }

        }
        // A 12-unit gap separates this set from the next one on the row.
        pile_distance[pile_number] += 12f;
    }

    //碰牌 处理牌型之四   服务端传牌型，面值 牌，方向
    public void PutCardToPengPile(int pos, int cardValue, int dir)
    {
        int pile_number = pos - 1;
        int relative_dir = dir;
        dir = 2;
        for (int i = 0; i < 3; i++)
        {
            GameObject prb = Resources.Load("Prefebs/MJ_Card") as GameObject;
            GameObject instanc = Instantiate(prb, Vector3.zero, Quaternion.identity);
            string posName = string.Format("MJ_Node/Hand_{0}/PaileCard", pos);
            GameObject op_node = GameObject.Find(posName);
            instanc.transform.SetParent(op_node.transform);
            instanc.transform.rotation = op_node.transform.rotation;
            instanc.transform.localScale = Vector3.one;
            instanc.name = string.Format("OperCard_{0}_{1}", cardValue / 10, i + 1);
            var control = instanc.transform.GetComponent<MJCard_Control>();
            control.KeyValue = cardValue;
            control.Index = HandCardList.Count;
            Image card_image = instanc.GetComponent<Image>();
            if (pos == 1)
            {
                instanc.transform.localPosition = new Vector3(pile_distance[pile_number], 0, 0);
                if (dir == 1 && i == 2)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_b_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(pile_distance[pile_number] + 10, -11, 0);
                    pile_distance[pile_number] += 101;
                }
                else if (dir == 3 && i == 0)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_b_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(pile_distance[pile_number] + 8, -11, 0);
                    pile_distance[pile_number] += 83;
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_b_d_" + (cardValue / 10));
                    if (i == 1)
                    {
                        // The arrow is a new Image child of the middle card with raycastTarget
                        // off, so it does not take pointer hits.
                        var obj = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                        GameObject newNode = new GameObject("dir", new Type[] { typeof(Image) });
                        newNode.GetComponent<Image>().raycastTarget = false;
                        newNode.transform.SetParent(card_image.transform);
                        newNode.transform.localScale = Vector3.one;
                        newNode.transform.localPosition = new Vector3(0, 65, 0);
                        newNode.GetComponent<Image>().sprite = obj.Get("jiantou");
                        newNode.GetComponent<Image>().SetNativeSize();
                        // Seat 1 arrow angle: relative_dir 1 gives 0 degrees, 2 gives 90 and 3
                        // gives 180.
                        newNode.transform.localRotation = Quaternion.Euler(0, 0, (relative_dir - 1) * 90);
                    }
                    if (i == 2)
                    {
                        pile_distance[pile_number] += 84;
                    }
                    else
                    {
                        pile_distance[pile_number] += 64;
                    }
                }
            }
            else if (pos == 2)
            {
                // Seat 2 stacks along y from 97, each card moved to the front of the sibling
                // order; the steps are 41, 41 and 53, ending at 135.
                instanc.transform.localPosition = new Vector3(0, pile_distance[pile_number] + 97, 0);
                instanc.transform.SetAsFirstSibling();
                if (dir == 1 && i == 2)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(5.8f, (pile_distance[pile_number] + 7.2f + 97), 0);
                    pile_distance[pile_number] += 68.1f;
                }
                else if (dir == 3 && i == 0)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(4.6f, pile_distance[pile_number] + 97, 0);
                    pile_distance[pile_number] += 47.1f;
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_d_" + (cardValue / 10));
                    if (i == 1)
                    {
                        var obj = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                        GameObject newNode = new GameObject("dir", new Type[] { typeof(Image) });
                        newNode.GetComponent<Image>().raycastTarget = false;
                        newNode.transform.SetParent(card_image.transform);
                        newNode.transform.localScale = Vector3.one;
                        newNode.transform.localPosition = new Vector3(-45, 6, 0);
                        newNode.GetComponent<Image>().sprite = obj.Get("jiantou");
                        newNode.GetComponent<Image>().SetNativeSize();
                        newNode.transform.localRotation = Quaternion.Euler(0, 0, 90 + (relative_dir - 1) * 90);
                    }
                    if (i == 2)
                    {
                        pile_distance[pile_number] += 53;
                    }
                    else
                    {
                        pile_distance[pile_number] += 41;
                    }
                }
            }
            else if (pos == 3)
            {
                // Seat 3 runs leftward from x 520 in steps of 45, 45 and 57, ending at 147.
                instanc.transform.localPosition = new Vector3(520 - pile_distance[pile_number], 0, 0);
                if (dir == 1 && i == 2)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_r_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(520 - pile_distance[pile_number] - 6.5f, 7.3f, 0);
                    pile_distance[pile_number] += 74.1f;
                }
                else if (dir == 3 && i == 0)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(520 - pile_distance[pile_number], 7.3f, 0);
                    pile_distance[pile_number] += 52.8f;
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_" + (cardValue / 10));
                    if (i == 1)
                    {

                        var obj = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                        GameObject newNode = new GameObject("dir", new Type[] { typeof(Image) });
                        newNode.GetComponent<Image>().raycastTarget = false;
                        newNode.transform.SetParent(card_image.transform);
                        newNode.transform.localScale = Vector3.one;
                        newNode.transform.localPosition = new Vector3(0, -47, 0);
                        newNode.GetComponent<Image>().sprite = obj.Get("jiantou");
                        newNode.GetComponent<Image>().SetNativeSize();
                        newNode.transform.localRotation = Quaternion.Euler(0, 0, 180 + (relative_dir - 1) * 90);
                    }
                    if (i == 2)
                    {
                        pile_distance[pile_number] += 57;
                    }
                    else
                    {
                        pile_distance[pile_number] += 45;
                    }
                }
            }
            else if (pos == 4)
            {
                // Seat 4 runs downward from y 530 in steps of 41, 41 and 53, ending at 135.
                instanc.transform.localPosition = new Vector3(0, 530 - pile_distance[pile_number], 0);
                if (dir == 1 && i == 2)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_d_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(-5.1f, 530 - pile_distance[pile_number] - 7.2f, 0);
                    pile_distance[pile_number] += 75.299995f;
                }
                else if (dir == 3 && i == 0)
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_u_s_d_" + (cardValue / 10));
                    instanc.transform.localPosition = new Vector3(-5.1f, 530 - pile_distance[pile_number], 0);
                    pile_distance[pile_number] += 51.1f;
                }
                else
                {
                    card_image.sprite = MJCardTitle.transform.GetComponent<ImageTitle>().Get("card_l_s_d_" + (cardValue / 10));
                    if (i == 1)
                    {
                        var obj = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>();
                        GameObject newNode = new GameObject("dir", new Type[] { typeof(Image) });
                        newNode.GetComponent<Image>().raycastTarget = false;
                        newNode.transform.SetParent(card_image.transform);
                        newNode.transform.localScale = Vector3.one;
                        newNode.transform.localPosition = new Vector3(45, 6, 0);
                        newNode.GetComponent<Image>().sprite = obj.Get("jiantou");
                        newNode.GetComponent<Image>().SetNativeSize();
                        newNode.transform.localRotation = Quaternion.Euler(0, 0, 270 + (relative_dir - 1) * 90);
                    }
                    if (i == 2)
                    {
                        pile_distance[pile_number] += 53;
                    }
                    else
                    {
                        pile_distance[pile_number] += 41;
                    }
                }
            }

            card_image.SetNativeSize();
        }
    }

    // 清除牌桌上所有牌型
    public void ClearAllPileCard()
    {
        for (int i = 0; i < 4; i++)
        {
            pile_distance[i] = 0f;
            string posName = string.Format("MJ_Node/Hand_{0}/PaileCard", i + 1);
            GameObject pile_node = GameObject.Find(posName);
            for (int j = pile_node.transform.childCount - 1; j >= 0; j--)
            {
                GameObject child = pile_node.transform.GetChild(j).gameObject;
                if (child.transform.GetComponent<MJCard_Control>() != null)
                {
                    Destroy(child);
                }
            }
        }
    }

    // 显示聊天消息 普通表情
    public void ShowChatMsg(int pos, string content)
    {
        GameObject prb = Resources.Load("Prefebs/MsgShowNJMJ") as GameObject;  //模板
        GameObject msg_ = Instantiate(prb, Vector3.zero, Quaternion.identity);

        GameObject msgNode = GameObject.Find(string.Format("MsgNode{0}", pos));
        msg_.transform.SetParent(msgNode.transform);
        msg_.transform.rotation = msgNode.transform.rotation;
        msg_.transform.localPosition = Vector3.zero;
        msg_.transform.localScale = Vector3.one;
        msg_.name = "MsgShowNJMJ";
        msg_.transform.SetAsLastSibling();

        msg_.transform.Find("Text").GetComponent<Text>().text = content;
        MsgShowerFix fixItem = msg_.GetComponent<MsgShowerFix>();
        fixItem.FixWidth(pos);

        if (pos == 2)
        {
            fixItem.RotateHorSelf();
        }
        if (pos == 3)
        {
            fixItem.RotateVerSelf();
        }

        RenbeRio.Helper.HelperTimer.Wait(2.5f, () =>
        {
            Destroy(msg_); //2.5s后自动删除
        }, "EmiAct");
    }

    /// <summary>
    /// Returns at once unless ChatMessageConfig recognises the content as an emoji. Any "Emi" child
    /// already under EmiFace is destroyed before the new one is added, so each seat shows one at a
    /// time; the new one is destroyed after 2.5 s.
    /// </summary>
    public void ShowChatEmiMsg(int pos, string content)
    {
        if (!ChatMessageConfig.GetInstance().getEmiByStr(content))
            return;
        GameObject msgNode = GameObject.Find(string.Format("MsgNode{0}", pos)).gameObject;
        GameObject emiNode = msgNode.transform.Find("EmiFace").gameObject;

        for (int index = 0; index < emiNode.transform.childCount; index++)
        {
            if (emiNode.transform.GetChild(index).name == "Emi")
            {
                Destroy(emiNode.transform.GetChild(index).gameObject);
            }
        }

        GameObject prb = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}", ChatMessageConfig.GetInstance().getEmiName(content))) as GameObject;  //模板

        GameObject Emi_ = Instantiate(prb, Vector3.zero, new Quaternion(0, 0, 0, 0));
        Emi_.transform.SetParent(emiNode.transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "Emi";
        Emi_.transform.SetAsLastSibling();

        RenbeRio.Helper.HelperTimer.Wait(2.5f, () =>
        {
            Destroy(Emi_); //2.5s后自动删除
        }, "EmiAct");


    }


    /**  《---------------------------------- 其他非通用牌桌UI接口 ----------------------------------》   **/


    // 设置音乐和音效音量
    public void SetGameValum(float sound, float music)
    {
        // sound sets the effect volume and music sets the background volume, the reverse of their
        // order in the signature.
        AudioManager.Instance.BgMusicVolume = music;
        AudioManager.Instance.EffectVolume = sound;
    }

    // 获取当前音效音量
    public float GetSoundValum()
    {
        return AudioManager.Instance.EffectVolume;
    }

    // 获取当前音乐音量
    public float GetMusicValum()
    {
        return AudioManager.Instance.BgMusicVolume;
    }

    // 获取当前音效类型
    public byte GetSoundType()
    {
        // The stored int is cast to byte, so in C#'s default unchecked context only the low eight
        // bits are kept: a stored 257 reads back as 1.
        return (byte)ObscuredPrefs.GetInt("SoundType");
    }

    // 清除所有UI元素
    public void ClearAllTableUI()
    {
        ClearAllReiver();      //清除所有河牌
        for (int i = 1; i < 5; i++)
        {
            DelAllHandCardWithCleanUp(i);      //清除所有手牌
            DelMP(i);                          //清除所有摸牌
            string posName = string.Format("MJ_Node/Hand_{0}/PaileCard", i);  //清除碰杠组牌
            GameObject pile_node = GameObject.Find(posName);
            for (int j = 0; j < pile_node.transform.childCount; j++)
            {
                if (pile_node.transform.GetChild(j).gameObject.activeInHierarchy == true)
                    Destroy(pile_node.transform.GetChild(j).gameObject);
            }
            pile_distance[i - 1] = 0f;       //碰牌偏移量清0
        }
    }

    // 通过对应值修改河牌颜色
    public void GetRiverCardByValue(int cardValue)
    {

        for (int i = 0; i < ReiverCardList1.Count; i++)
        {
            if (ReiverCardList1[i] == null) continue;
            var control = ReiverCardList1[i].transform.GetComponent<MJCard_Control>();
            if (control.KeyValue / 10 == cardValue / 10)
            {
                control.ChangeColor(true);
            }
        }
        for (int i = 0; i < ReiverCardList2.Count; i++)
        {
            if (ReiverCardList2[i] == null) continue;
            var control = ReiverCardList2[i].transform.GetComponent<MJCard_Control>();
            if (control.KeyValue / 10 == cardValue / 10)
            {
                control.ChangeColor(true);
            }
        }
        for (int i = 0; i < ReiverCardList3.Count; i++)
        {
            if (ReiverCardList3[i] == null) continue;
            var control = ReiverCardList3[i].transform.GetComponent<MJCard_Control>();
            if (control.KeyValue / 10 == cardValue / 10)
            {
                control.ChangeColor(true);
            }
        }
        for (int i = 0; i < ReiverCardList4.Count; i++)
        {
            if (ReiverCardList4[i] == null) continue;
            var control = ReiverCardList4[i].transform.GetComponent<MJCard_Control>();
            if (control.KeyValue / 10 == cardValue / 10)
            {
                control.ChangeColor(true);
            }
        }
    }

    // 设置所有河牌正常状态颜色
    public void SetAllRiverCardNormel()
    {

        for (int i = 0; i < ReiverCardList1.Count; i++)
        {
            if (ReiverCardList1[i] == null) continue;
            var control = ReiverCardList1[i].transform.GetComponent<MJCard_Control>();
            control.ChangeColor(false);
        }
        for (int i = 0; i < ReiverCardList2.Count; i++)
        {
            if (ReiverCardList2[i] == null) continue;
            var control = ReiverCardList2[i].transform.GetComponent<MJCard_Control>();
            control.ChangeColor(false);
        }
        for (int i = 0; i < ReiverCardList3.Count; i++)
        {
            if (ReiverCardList3[i] == null) continue;
            var control = ReiverCardList3[i].transform.GetComponent<MJCard_Control>();
            control.ChangeColor(false);
        }
        for (int i = 0; i < ReiverCardList4.Count; i++)
        {
            if (ReiverCardList4[i] == null) continue;
            var control = ReiverCardList4[i].transform.GetComponent<MJCard_Control>();
            control.ChangeColor(false);
        }
    }

    // 设置所有手牌正常牌色
    public void SetAllCardColor(bool needChange)
    {
        isCardColor = needChange;
        for (int i = 0; i < HandCardList.Count; i++)
        {
            if (HandCardList[i] == null) continue;
            var control = HandCardList[i].transform.GetComponent<MJCard_Control>();
            control.ChangeColor(needChange);
        }
        if (MP_Card)
        {
            var control = MP_Card.transform.GetComponent<MJCard_Control>();
            control.ChangeColor(needChange);
        }
    }

    // 设置当前可以出牌的值为正色，其他的置灰
    public void SetCanPlayCardColor(int cardValue)
    {
        for (int i = 0; i < HandCardList.Count; i++)
        {
            if (HandCardList[i] == null) continue;
            var control = HandCardList[i].transform.GetComponent<MJCard_Control>();
            if (HandCardList[i] == null) continue;
            if (control.KeyValue == cardValue)
            {
                control.ChangeColor(false);
                break;
            }
        }
        if (IsMP)
        {
            var control = MP_Card.transform.GetComponent<MJCard_Control>();
            if (control.KeyValue == cardValue)
            {
                control.ChangeColor(false);
            }
        }
    }

    // 开局动画
    public void AniPlayGameStart()
    {
        GameObject prb = Resources.Load("Prefebs/fx_") as GameObject;  //模板

        GameObject Emi_ = Instantiate(prb, Vector3.zero, new Quaternion(0, 0, 0, 0));
        Emi_.transform.SetParent(GameObject.Find("UGUIPanels/Panels").transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "Start";
        Emi_.transform.SetAsLastSibling();

        RenbeRio.Helper.HelperTimer.Wait(1f, () =>
        {
            Destroy(Emi_); //1s后自动删除
        }, "StartAct");

    }

    // 播放动画 通过位置+动画资源（可界面可角标）
    public void AniPlayByNameAndPos(int pos, string name)
    {


        string Path = null;
        if (name == "act_renwu")  //界面动画
        {
            Path = string.Format("Mession/AniNode");
        }
        else
        {
            Path = string.Format("ReiverNode/AniShow{0}", pos);  //角标动画
        }

        GameObject prb = Resources.Load(string.Format("Prefebs/fx_{0}", name)) as GameObject;  //模板

        GameObject Emi_ = Instantiate(prb, Vector3.zero, new Quaternion(0, 0, 0, 0));
        Emi_.transform.SetParent(GameObject.Find(Path).transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "AniPlay";
        Emi_.transform.SetAsLastSibling();
        RenbeRio.Helper.HelperTimer.Wait(1f, () =>
        {
            Destroy(Emi_); //1s自动销毁
        }, "AniPlay");
    }


    //增加补花
    public void AddFlowerCard(int cardValue, int pos)
    {
        if (pos == 1)
        {
            Hua_List_Mine.Add(cardValue);
        }
    }

    // 处理补花  自己播放手牌动画，其他角标动画
    public void PlayFlowerCard(int pos, bool isTrust = false)
    {
        if (pos == 1)
        {
            LockHandCard(true);
            StartCoroutine(PlayFlowerAni(isTrust));
        }
        else
        {
            SetMP(99, pos);
            AniPlayByNameAndPos(pos, "act_buhua");
        }
    }

    // 自己补花动画
    IEnumerator PlayFlowerAni(bool isTrust = false)
    {
        while (true)
        {
            yield return new WaitForSeconds(0.35f);
            SetMP(Hua_List_Mine[flower_count], 1);
            AniPlayByNameAndPos(1, "act_buhua");
            flower_count++;
            if (flower_count == Hua_List_Mine.Count)
            {
                Hua_List_Mine.Clear();
                if (!isTrust)
                {
                    LockHandCard(false);
                }
                flower_count = 0;
                StopCoroutine(PlayFlowerAni(isTrust));
                yield break;
            }
        }
    }

    // 显示分数（摊位获取分数）
    public void ShowFafenByPos(int pos, int score)
    {
        string posName = string.Format("PlayerNode");
        GameObject node = GameObject.Find(posName);
        GameObject temp = node.transform.Find(string.Format("Fafen_{0}", pos)).gameObject;

        Vector3 final_position = temp.transform.localPosition;
        var tween = temp.transform.DOLocalMoveY(-45, 1).From(true);

        Text fafen_text = temp.transform.GetComponent<Text>();
        string strscore = string.Empty;
        if (score < 0)
        {
            strscore = "<color=#ace20d>" + score + "</color>";
        }
        else
        {
            strscore = "<color=#ff9239>+" + score + "</color>";
        }
        fafen_text.text = strscore;
        tween.SetEase(Ease.InOutElastic);
        tween.OnStart(() =>
        {
            temp.SetActive(true);
        });
        tween.OnComplete(() =>
        {
            temp.SetActive(false);
        });
    }

    // 显示聊天消息
    public void ShowChatMessageByPos(int pos, string content)
    {
        if (ChatMessageConfig.GetInstance().getEmiByStr(content))
        {
            ShowEmiByPos(pos, content);
        }
        else
        {
            ShowChatMsgByPos(pos, content);
        }

    }

    // 显示聊天消息 动画表情
    public void ShowEmiByPos(int pos, string emi)
    {
        if (!ChatMessageConfig.GetInstance().getEmiByStr(emi))
            return;
        GameObject node = GameObject.Find(string.Format("PlayerNode/Player_{0}", pos)).gameObject;
        GameObject msgNode = node.transform.Find("MsgNode/EmiFace").gameObject;

        for (int index = 0; index < msgNode.transform.childCount; index++)
        {
            if (msgNode.transform.GetChild(index).name == "Emi")
            {
                Destroy(msgNode.transform.GetChild(index).gameObject);
            }
        }

        GameObject prb = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}", ChatMessageConfig.GetInstance().getEmiName(emi))) as GameObject;  //模板

        GameObject Emi_ = Instantiate(prb, Vector3.zero, new Quaternion(0, 0, 0, 0));
        Emi_.transform.SetParent(msgNode.transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "Emi";
        Emi_.transform.SetAsLastSibling();

        RenbeRio.Helper.HelperTimer.Wait(3f, () =>
        {
            Destroy(Emi_); //3s后自动消失
        }, "EmiAct");
    }

    // 显示聊天消息
    public void ShowChatMsgByPos(int pos, string msg)
    {

        GameObject node = GameObject.Find(string.Format("PlayerNode/Player_{0}", pos)).gameObject;
        GameObject msgNode = node.transform.Find("MsgNode").gameObject;

        for (int index = 0; index < msgNode.transform.childCount; index++)
        {
            if (msgNode.transform.GetChild(index).name == "MsgShow")
            {
                Destroy(msgNode.transform.GetChild(index).gameObject);
            }
        }

        GameObject prb = Resources.Load("Prefebs/MsgShow") as GameObject;  //模板

        GameObject msg_ = Instantiate(prb, Vector3.zero, new Quaternion(0, 0, 0, 0));
        msg_.transform.SetParent(msgNode.transform);
        msg_.transform.localScale = Vector3.one;
        msg_.transform.localPosition = Vector3.zero;
        msg_.name = "MsgShow";
        msg_.transform.SetAsLastSibling();

        msg_.transform.Find("Text").GetComponent<Text>().text = msg;
        MsgShowerFix fixItem = msg_.GetComponent<MsgShowerFix>();
        fixItem.FixWidthDDZ3P(pos);

        if (pos == 2)
        {
            fixItem.RotateHorSelf();
        }
        else if (pos == 3)
        {
            fixItem.RotateXSelf();
        }

        RenbeRio.Helper.HelperTimer.Wait(3f, () =>
        {
            Destroy(msg_); //3s后自动消失
        }, "EmiAct");
    }
}
