/*
 * Drives the local player's hand of card objects for a table with up to four seat positions. It
 * buffers card IDs sent in one per call, builds and lays out card prefabs under the HandCard node,
 * and turns taps and drags into card selection. Dealing, adding and full-refresh calls share one
 * pattern: repeated calls with isend false, then one call with isend true that does the visible
 * work. Played and end-of-round cards share the PlayedCards buffer and are drawn under
 * UIContainer/PlayerNode. Selections go out through Lunity.Messenger broadcasts ending in -1, and
 * the rest shows timed chat, emoji and effect prefabs and forwards volume to AudioManager.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeRio.Modules;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Pool;
using RenbeRio.Manager;
using System;
using System.Linq;
using protocol;
using LuaInterface;
using SLua;
using UnityEngine.UI;
using protocol.ddz;

 /// <summary>
 /// Exposed to Lua so scripts can call the public methods. Every list field is created in Start, so
 /// no hand, play or sort method may run before Start has run on this component.
 /// </summary>
 [CustomLuaClass]
public class TableControl_gd : MonoBehaviour
{
	/// <summary>
	/// Holds the ImageTitle component that every sprite lookup goes through, by names such as
	/// card_{id}, Card_Play_{id} and Card_Small_{id}.
	/// </summary>
	public GameObject CardImage;
	public GameObject RootNode;
	public GameObject HandNode;
    public GameObject Logo;
    public GameObject LogoImg;
	/// <summary>
	/// Horizontal gap between neighbouring hand cards in local units. It is also the width of one
	/// hit slot when a screen x is mapped to a card.
	/// </summary>
	public float CardDis;
	/// <summary>
	/// Tween duration used by HandCardAni only when it is asked to animate; otherwise cards snap
	/// into place.
	/// </summary>
	public float AniTime;
	/// <summary>
	/// Grows by CardDis for each card built and feeds only the initial world position, which is
	/// replaced by localPosition once the card is parented.
	/// </summary>
	private float distance = 0f;
    private bool _isSortByCount = false;
    private float X_distance = 0;
    /// <summary>
    /// One-based slot where a press landed on the hand, or -1 when no press is active. A drag only
    /// tints cards while this is not -1.
    /// </summary>
    private int Start_Index = -1;
    /// <summary>
    /// One-based slot the pointer last reached while dragging, or -1. It is kept so a drag that
    /// stays on one card does not re-tint every frame.
    /// </summary>
    private int End_Index = -1;
    /// <summary>
    /// Subtracted from every hand card's local position, so all layout math is relative to this
    /// offset. It is zero as set here.
    /// </summary>
    private Vector3 _vMyPos = new Vector3(0, 0, 0);

	/// <summary>
	/// Screen-space x bounds of the hand, relative to screen center. They are recomputed on every
	/// press and drag frame from the current card count.
	/// </summary>
	private float Start_CardList = 0f;
	private float End_CardList = 0f;

	/// <summary>
	/// Card GameObjects in display order. Layout uses the list position, not the stored Index, so
	/// the hand stays evenly spaced after removals.
	/// </summary>
	private List<GameObject> _lCardList = null;
	/// <summary>
	/// Card IDs of the hand as shown. During a deal it grows in shuffled order, then is replaced by
	/// a copy of sortPlayer1.
	/// </summary>
	private List<int> Player1 = null;
    /// <summary>
    /// IDs in the order they were received, used as the final hand once the deal animation ends.
    /// </summary>
    private List<int> sortPlayer1 = null;
    /// <summary>
    /// Same IDs as sortPlayer1, shuffled just before the deal so the cards appear in random order.
    /// </summary>
    private List<int> randPlayer1 = null;
    /// <summary>
    /// Buffer shared by ShowPlayCard and createSettleCard. One buffered sequence must end with its
    /// isend call before another starts, or IDs from both end up in one display.
    /// </summary>
    private List<int> PlayedCards = null;
    /// <summary>
    /// When set by a dealing or play call, Update ignores all input. Watcher hands use ID 99 and
    /// sprite card_99 instead of real IDs.
    /// </summary>
    private bool _IS_WATCHER_ = false;
    /// <summary>
    /// Set by AddCardsToHand and cleared by the other dealing entry points. While true, Update
    /// ignores input.
    /// </summary>
    private bool IsFriend = false;
    /// <summary>
    /// Card ID whose objects show their "flag" child. Every comparison is an exact match against
    /// the full ID.
    /// </summary>
    private int uniUI = 0;

	void Start ()
	{
        _vMyPos = new Vector3(0, 0, 0);
		_lCardList = new List<GameObject>();
		Player1 = new List<int>();
        sortPlayer1 = new List<int>();
        randPlayer1 = new List<int>();
        PlayedCards = new List<int>();
        // Exactly one of Logo and LogoImg is left active, chosen by the two PermanentModel channel
        // flags.
        if (PermanentModel.IsReviewRecordChannel || PermanentModel.IsReviewVersionChannel)
        {
            Logo.SetActive(true);
            LogoImg.SetActive(false);
        }
        else
        {
            Logo.SetActive(false);
            LogoImg.SetActive(true);
        }
	}

    /// <summary>
    /// Should be called before cards are built, since the flag is only switched on at creation
    /// time. Cards already on screen are not updated.
    /// </summary>
    public void SetUniCard(int cardUI)
    {
        uniUI = cardUI;
    }

	void Update ()
    {
        // Watchers and the friend-hand mode get no pointer handling at all, and neither does an
        // empty hand.
        if (_IS_WATCHER_)
        {
            return;
        }

        if (IsFriend)
        {
            return;
        }

		if (_lCardList.Count <= 0)
		{
			return;
		}

        // A new press from the left mouse button or the first phase of a single touch. Both share
        // the same hit test.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // Converts the pointer to coordinates with x measured from the screen's horizontal
            // center and y from the bottom edge.
            var tPos = Input.mousePosition - new Vector3(Screen.width / 2, 0, 0);
            // Scale from reference-resolution units to pixels, taken from width alone, so every
            // region below grows with screen width.
            var TrueScalX = Screen.width / UIAutoCanvasScaler.ReferenceResolution.x;
            var TrueScal = Screen.width / UIAutoCanvasScaler.ReferenceResolution.x;
            // Full hand width is the spread of the card centers plus 142 units. With 27 cards and
            // CardDis 40 that is 26*40+142 = 1182 units, so the hand spans ±591 scaled units
            // around the center.
            var xOffset = ((Player1.Count - 1) * CardDis + 142) * TrueScalX;
            Start_CardList = -xOffset / 2;
            End_CardList = xOffset / 2;
            // Taps inside either of these two rectangles, both centered 95 scaled units below
            // screen center, match an empty branch. They select no card even when they overlap the
            // hand.
            if (tPos.x < 340*TrueScalX && tPos.x > 133*TrueScalX && tPos.y - Screen.height / 2 + 95*TrueScal < 48*TrueScal && tPos.y - Screen.height / 2 + 95*TrueScal > -48*TrueScal)
            {

            }
            else if (tPos.x - -11*TrueScalX < 103*TrueScalX && tPos.x - -11 * TrueScalX > -103*TrueScalX && tPos.y - Screen.height / 2 + 95*TrueScal < 48*TrueScal && tPos.y - Screen.height / 2 + 95*TrueScal > -48*TrueScal)
            {

            }
            else if (tPos.y >= 84*TrueScalX && tPos.y <= 84*TrueScalX + 174*TrueScalX && tPos.x >= Start_CardList && tPos.x <= End_CardList)
            {
                // Maps x to a one-based slot. Each slot is one CardDis wide, measured from the
                // hand's left edge; the band is 84 to 258 scaled units above the bottom. With
                // scale 1, CardDis 40 and x 100 units past the left edge, ceil(2.5) = 3, so the
                // third card is clicked.
                Start_Index = (int)Math.Ceiling((tPos.x - Start_CardList) / (CardDis * TrueScalX));
                // The last card is wider than one slot, so taps on its exposed right part can
                // compute a slot past the count and are pulled back onto it.
                if (Start_Index > Player1.Count)
                {
                    Start_Index = Player1.Count;
                }

                // A tap exactly on the left edge gives slot 0. It is rejected here, and so is a
                // hand that emptied since the press.
                if (Start_Index <= 0 || Start_Index > Player1.Count)
                {
                    return;
                }

                // Converts the one-based slot back to a list index. Start_Index is kept so a
                // following drag can extend from this card.
                var nGameObject = _lCardList[Start_Index - 1].transform.GetComponent<PK_CardControl>();
                nGameObject.ClickCard();
            }
        }

        // Right click cancels any drag and calls ResetHandCard on every card.
        if (Input.GetMouseButtonDown(1))
        {
            Start_Index = -1;
            End_Index = -1;
            ResetHandCard();
        }

        // Runs on every frame the button is held, including the press frame, so a fresh press also
        // tints its own card through GetGameObjectChose.
        if (Input.GetMouseButton(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved))
        {
            var tPos = Input.mousePosition - new Vector3(Screen.width / 2, 0, 0);
            var TrueScalX = Screen.width / UIAutoCanvasScaler.ReferenceResolution.x;
            var TrueScal = Screen.width / UIAutoCanvasScaler.ReferenceResolution.x;
            // Same width as the press formula written around the middle. For 26 cards and CardDis
            // 40: (13-0.5)*40+71 = 571, equal to (25*40+142)/2.
            float even = Player1.Count % 2 == 0 ? 0.5f : 0;
            var xOffset = ((Player1.Count / 2 - even) * CardDis + 71) * TrueScalX;
            Start_CardList = -xOffset;
            End_CardList = xOffset;
            // Leaving the hand's band ends this frame's handling but keeps Start_Index, so the
            // drag resumes when the pointer comes back.
            if (tPos.y < 84*TrueScal || tPos.y >= 84*TrueScal + 174*TrueScal || tPos.x < Start_CardList || tPos.x > End_CardList)
            {
                return;
            }

            int index = (int)Math.Ceiling((tPos.x - Start_CardList) / (CardDis * TrueScalX));
            // Skips re-tinting while the pointer stays on the card it was on last frame.
            if (index == End_Index)
            {
                return;
            }
            End_Index = index;
            if (End_Index > Player1.Count)
            {
                End_Index = Player1.Count;
            }
            if (End_Index < 0 || End_Index > Player1.Count)
            {
                return;
            }
            // Passes zero-based list indices. Start_Index - 1 is -2 when no press began on the
            // hand, but GetGameObjectChose returns early in that case.
            GetGameObjectChose(Start_Index - 1, End_Index - 1);
        }

        // On release the grey-tinted range is toggled by ClearCardFlag, and both slot indices
        // return to their idle value of -1.
        if (Input.GetMouseButtonUp(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            Start_Index = -1;
            End_Index = -1;
			X_distance = 0;
            ClearCardFlag();
        }
	}

	/// <summary>
	/// Adds the card to hand by player card.
	/// </summary>
    public void AddCardToHand(int idx, bool isWatcher = false)
    {
        // Cancels any pending step so two deal chains never run at once. The method then
        // re-schedules itself for idx + 1 every 0.15 seconds.
        HelperTimer.KillByFlag("DealCardAni");

        // Past the last shuffled card the hand is rebuilt in received order. MessageDealEnd is
        // then broadcast with -1.
        if (idx >= randPlayer1.Count)
        {
            Player1.Clear();
            Player1 = new List<int>(sortPlayer1);
            SortAllHandCard(isWatcher);
            Lunity.Messenger.Broadcast("MessageDealEnd", -1);
            return;
        }

        // Watchers see only ID 99, so their hand holds no real values.
        int cardID = 99;
        if (!isWatcher)
        {
            cardID = randPlayer1[idx];
        }

        Player1.Add(cardID);
        GameObject CardHandObj = GameObject.Find("HandCard");
        // This world position is temporary; after parenting, localPosition puts the card at the
        // center, one 0.01 z step further forward per existing card so later cards draw over
        // earlier ones.
        Vector3 pos = new Vector3(distance - 683, 0, 0.01f);
        GameObject cardObj_ = Resources.Load("Prefebs/gd_card") as GameObject;
        GameObject cardObj = UnityEngine.GameObject.Instantiate(cardObj_, pos, Quaternion.identity);
        cardObj.transform.SetParent(CardHandObj.transform);
        cardObj.transform.rotation = this.transform.rotation;
        cardObj.transform.localScale = new Vector3(1f, 1f, 1f);
        cardObj.transform.localPosition = new Vector3(0, 0, -0.01f * _lCardList.Count) - _vMyPos;
        cardObj.name = string.Format("Card_{0}", _lCardList.Count);
        PK_CardControl PK_CardControl_ = cardObj.GetComponent<PK_CardControl>();
        PK_CardControl_.KeyValue = cardID;
        // Index is the card's position when built, and HandCardAni uses it for x. For later
        // lookups the ID is kept in KeyValue.
        PK_CardControl_.Index = _lCardList.Count;
        if (cardID == uniUI)
        {
            cardObj.transform.Find("flag").gameObject.SetActive(true);
        }
        _lCardList.Add(cardObj);
        distance = distance + CardDis;
        UnityEngine.UI.Image image = cardObj.GetComponent<UnityEngine.UI.Image>();
        if (isWatcher)
        {
            image.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("card_{0}", 99));
        }
        else
        {
            image.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("card_{0}", cardID));
        }
        image.SetNativeSize();

        // Re-spreads the whole hand after each card, so the hand widens around the center as cards
        // arrive.
        SortHandCard(isWatcher);

        HelperTimer.Wait(0.15f, () =>
        {
            AddCardToHand(idx + 1, isWatcher);
        }, "DealCardAni");
    }

	/// <summary>
	/// 不断分下一张牌
	/// </summary>
	public void DealCardsToHand(int handcard, bool isWatcher = false, bool isend = false)
	{
        // Each call with isend false stores one ID in both deal lists. The closing isend call
        // shuffles the copy and starts the timed chain at card 0. Existing card objects are not
        // cleared here; the chain's final SortAllHandCard replaces them.
        _IS_WATCHER_ = isWatcher;
        IsFriend = false;
		if(isend)
		{
			Player1.Clear();
            HelperRandom.Shuffle(randPlayer1);

            AddCardToHand(0, isWatcher);
		}
		else
		{
            int cardID = 99;
            if (!isWatcher)
            {
			    cardID = handcard;
            }
            sortPlayer1.Add(cardID);
            randPlayer1.Add(cardID);
		}
	}

    //添加手牌
    public void AddCardsToHand(int handcard, bool isWatcher = false, bool isend = false)
    {
        // Collects IDs straight into Player1 with input disabled, then builds them all at once
        // with the slide-in animation when isend arrives.
        _IS_WATCHER_ = isWatcher;
        IsFriend = true;
        if (isend)
        {
            CreateMySelfHandCard(isWatcher, true);
        }
        else
        {
            int cardID = 99;
            if (!isWatcher)
            {
                cardID = handcard;
            }
            Player1.Add(cardID);
        }
    }

    /// <summary>
    /// Collects IDs into Player1 with input enabled and rebuilds the hand without animation on the
    /// closing call. IDs are appended, so the caller must clear old ones first with ClearHandCards.
    /// </summary>
    public void AllCardsToHand(int handcard, bool isWatcher = false, bool isend = false)
    {
        _IS_WATCHER_ = isWatcher;
        IsFriend = false;
        if (isend)
        {
            SortAllHandCard(isWatcher);
        }
        else
        {
            int cardID = 99;
            if (!isWatcher)
            {
                cardID = handcard;
            }
            Player1.Add(cardID);
        }
    }

    /// <summary>
    /// Removes one card, scanning from the right end. A watcher removes the rightmost card whatever
    /// value is passed, since all watcher cards are 99. Player1 loses the first entry with the same
    /// ID.
    /// </summary>
    public void DelHandCard(int play, bool isWatcher = false)
    {
        if (Player1.Count == 0 || _lCardList.Count == 0)
        {
            return;
        }

        // The break after the first match keeps duplicates of the same ID in hand. Removing inside
        // a forward loop would also skip elements.
        for (int i = _lCardList.Count - 1; i >= 0; i--)
        {
            PK_CardControl PK_CardControl_ = _lCardList[i].GetComponent<PK_CardControl>();
            if (PK_CardControl_.KeyValue == play || isWatcher)
            {
                Destroy(_lCardList[i]);
                _lCardList.Remove(_lCardList[i]);
                Player1.Remove(PK_CardControl_.KeyValue);
                break;
            }
        }

        SortHandCard(isWatcher);
    }

	/// <summary>
	/// 分发扑克牌
	/// </summary>
	public void CreateMySelfHandCard(bool isWatcher = false,bool needAni = false)
	{
        // Rebuilds every card object from Player1, so any earlier objects are destroyed first.
        // With an empty Player1 the old objects stay untouched.
        if (Player1.Count == 0)
        {
            return;
        }

        GameObject CardHandObj = GameObject.Find("HandCard");
        ClearAllCardUI();
        for (int i = 0; i < Player1.Count; i++)
        {
            Vector3 pos = new Vector3(distance - 683, 0, 0.01f);
            GameObject cardObj_ = Resources.Load("Prefebs/gd_card") as GameObject;
            GameObject cardObj = UnityEngine.GameObject.Instantiate(cardObj_, pos, Quaternion.identity);
            cardObj.transform.SetParent(CardHandObj.transform);
            cardObj.transform.rotation = this.transform.rotation;
            cardObj.transform.localScale = new Vector3(1f, 1f, 1f);
            cardObj.transform.localPosition = new Vector3(0, 0, -0.01f * i) - _vMyPos;
            cardObj.name = string.Format("Card_{0}", i);
            PK_CardControl PK_CardControl_ = cardObj.GetComponent<PK_CardControl>();
            PK_CardControl_.KeyValue = Player1[i];
            // The list count equals i here because ClearAllCardUI emptied it, so Index matches the
            // card's place in Player1.
            PK_CardControl_.Index = _lCardList.Count;
            if (Player1[i] == uniUI)
            {
                cardObj.transform.Find("flag").gameObject.SetActive(true);
            }
            _lCardList.Add(cardObj);
            distance = distance + CardDis;
            UnityEngine.UI.Image image = cardObj.GetComponent<UnityEngine.UI.Image>();
            if (isWatcher)
            {
                image.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("card_{0}", 99));
            }
            else
            {
                image.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("card_{0}", Player1[i]));
            }
            image.SetNativeSize();
        }
        // All cards start stacked at the center; HandCardAni then fans them out.
        HandCardAni(_lCardList, needAni);
	}

	/// <summary>
	/// 判断是否显示手牌动画
	/// </summary>
	public void HandCardAni(List<GameObject> temp, bool isNeedTime = false)
	{
		// Spreads cards symmetrically around x = 0 by their Index. For 4 cards, Mid 2 and even 0.5
		// give -1.5, -0.5, 0.5 and 1.5 times CardDis; for 3 cards, -1, 0 and 1.
		if (temp.Count <= 0)
		{
			return;
		}

		int Mid = temp.Count / 2;
		float even = 0.5f;
		if (temp.Count % 2 == 0)
		{
			even = 0.5f;
		}
		else
		{
			even = 0.0f;
		}
        float aniTime = 0.0f;
        if (isNeedTime)
        {
            aniTime = AniTime;
        }
        else
        {
            aniTime = 0;
        }
		foreach(var item in temp)
		{
			PK_CardControl PK_CardControl_ = item.GetComponent<PK_CardControl>();
			// With time 0 the move finishes on the next update. Each tween calls onMoveComplete on
			// this object when it ends, so that callback runs once per card.
			iTween.MoveTo(item, iTween.Hash("x", (PK_CardControl_.Index - Mid + even) * CardDis, "y", item.transform.localPosition.y, "z", item.transform.localPosition.z, "time", aniTime, "islocal", true, "oncomplete", "onMoveComplete", "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// Calls setNowPosition on every hand card, not just the one whose tween ended, once the tween
	/// settles.
	/// </summary>
	private void onMoveComplete()
	{
		foreach(var item in _lCardList)
		{
			PK_CardControl PK_CardControl_ = item.GetComponent<PK_CardControl>();
			PK_CardControl_.setNowPosition();
		}
	}
	
    //重新排列牌
    public void SortHandCard(bool isWatcher = false)
    {
        if (_lCardList.Count <= 0)
        {
            return;
        }

        int Mid = _lCardList.Count / 2;
        float even = 0.5f;
        if (_lCardList.Count % 2 == 0)
        {
            even = 0.5f;
        }
        else
        {
            even = 0.0f;
        }

        PK_CardControl temp = _lCardList[Mid].GetComponent<PK_CardControl>();
        _lCardList[Mid].transform.localPosition = new Vector3(0, 0, -0.01f * temp.Index) - _vMyPos;
        for (int i = 0; i < _lCardList.Count; i++)
        {
            PK_CardControl pkTemp = _lCardList[i].GetComponent<PK_CardControl>();
            _lCardList[i].transform.localPosition = new Vector3(_vMyPos.x + ((i - Mid + even) * CardDis), -_vMyPos.y, _lCardList[i].transform.localPosition.z);
            // Each moved card gets setNowPosition and then ResetState on its control.
            pkTemp.setNowPosition();
            pkTemp.ResetState();
        }
    }

    /// <summary>
    /// Destroys and rebuilds every card from Player1, then applies the same layout as SortHandCard.
    /// With an empty Player1 it only clears the old objects.
    /// </summary>
    public void SortAllHandCard(bool isWatcher = false)
    {
        ClearAllCardUI();

        GameObject CardHandObj = GameObject.Find("HandCard");
        for (int i = 0; i < Player1.Count; i++)
        {
            Vector3 pos = new Vector3(distance - 683, 0, 0.01f);
            GameObject cardObj_ = Resources.Load("Prefebs/gd_card") as GameObject;
            GameObject cardObj = UnityEngine.GameObject.Instantiate(cardObj_, pos, Quaternion.identity);
            cardObj.transform.SetParent(CardHandObj.transform);
            cardObj.transform.rotation = this.transform.rotation;
            cardObj.transform.localScale = new Vector3(1f, 1f, 1f);
            cardObj.transform.localPosition = new Vector3(0, 0, -0.01f * i) - _vMyPos;
            cardObj.name = string.Format("Card_{0}", i);
            PK_CardControl PK_CardControl_ = cardObj.GetComponent<PK_CardControl>();
            PK_CardControl_.KeyValue = Player1[i];
            PK_CardControl_.Index = _lCardList.Count;
            if (Player1[i] == uniUI)
            {
                cardObj.transform.Find("flag").gameObject.SetActive(true);
            }
            _lCardList.Add(cardObj);
            distance = distance + CardDis;
            UnityEngine.UI.Image image = cardObj.GetComponent<UnityEngine.UI.Image>();
            if (isWatcher)
            {
                image.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("card_{0}", 99));
            }
            else
            {
                image.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("card_{0}", Player1[i]));
            }
            image.SetNativeSize();
        }

        if (_lCardList.Count <= 0)
        {
            return;
        }

        int Mid = _lCardList.Count / 2;
        float even = 0.5f;
        if (_lCardList.Count % 2 == 0)
        {
            even = 0.5f;
        }
        else
        {
            even = 0.0f;
        }

        PK_CardControl temp = _lCardList[Mid].GetComponent<PK_CardControl>();
        _lCardList[Mid].transform.localPosition = new Vector3(0, 0, -0.01f * temp.Index) - _vMyPos;
        for (int i = 0; i < _lCardList.Count; i++)
        {
            PK_CardControl pkTemp = _lCardList[i].GetComponent<PK_CardControl>();
            _lCardList[i].transform.localPosition = new Vector3(_vMyPos.x + ((i - Mid + even) * CardDis), -_vMyPos.y, _lCardList[i].transform.localPosition.z);
            pkTemp.setNowPosition();
            pkTemp.ResetState();
        }
    }

	/// <summary>
	/// Calls ResetState on each card control without touching tint or layout.
	/// </summary>
	public void ResetHandCard()
	{
		if (_lCardList.Count > 0)
		{
			foreach(var item in _lCardList)
			{
				PK_CardControl PK_CardControl_ = item.GetComponent<PK_CardControl>();
				PK_CardControl_.ResetState();
			}
		}
	}

	/// <summary>
	/// Goes backwards so each index stays valid. Destroy only takes effect at the end of the frame,
	/// while the list is emptied at once.
	/// </summary>
	public void ClearAllCardUI()
	{
		for (int i = _lCardList.Count; i > 0; i--)
        {
			Destroy(_lCardList[i - 1]);
        }
	   _lCardList.Clear();
	}

	/// <summary>
	/// Empties the ID lists only; card objects on screen remain until the next rebuild or
	/// ClearAllCardUI.
	/// </summary>
	public void ClearHandCards()
	{
		Player1.Clear();
        sortPlayer1.Clear();
        randPlayer1.Clear();
	}

	/// <summary>
	/// Tints the inclusive range between the two indices grey in either drag direction, since even
	/// and odd are just the larger and smaller index. Every card prefab must have a "flag" child
	/// with an Image for this to work.
	/// </summary>
	void GetGameObjectChose(int index1, int index2)
	{
        if (Start_Index == -1)
        {
            return;
        }

        int even = index1 > index2 ? index1 : index2;
		int odd = index1 < index2 ? index1 : index2;
		for (int i = 0; i < _lCardList.Count; i++)
		{
			if (i <= even && i >= odd)
			{
				UnityEngine.UI.Image temp1 = _lCardList[i].transform.GetComponent<UnityEngine.UI.Image>();
                temp1.color = Color.gray;
                UnityEngine.UI.Image temp2 = _lCardList[i].transform.Find("flag").gameObject.GetComponent<UnityEngine.UI.Image>();
                temp2.color = Color.gray;
			}
			else
			{
                UnityEngine.UI.Image temp1 = _lCardList[i].transform.GetComponent<UnityEngine.UI.Image>();
                temp1.color = Color.white;
                UnityEngine.UI.Image temp2 = _lCardList[i].transform.Find("flag").gameObject.GetComponent<UnityEngine.UI.Image>();
                temp2.color = Color.white;
			}
		}
	}

	/// <summary>
	/// Grey tint marks the dragged range. Each grey card goes back to white and gets ChangeStand,
	/// and every card's IsSelected is cleared.
	/// </summary>
	void ClearCardFlag()
	{
		if (_lCardList.Count > 0)
		{
            List<GameObject> tempGame = new List<GameObject>();
            List<int> tempInt = new List<int>();

			foreach(var item in _lCardList)
			{
                PK_CardControl PK_CardControl_ = item.GetComponent<PK_CardControl>();
                // GetComponentInParent checks the card object itself first, so this reads the
                // card's own Image.
                UnityEngine.UI.Image temp = item.GetComponentInParent<UnityEngine.UI.Image>();
                if (temp.color == Color.gray)
                {
                    temp.color = Color.white;
                    UnityEngine.UI.Image Image_Flag = item.transform.Find("flag").gameObject.GetComponent<UnityEngine.UI.Image>();
                    Image_Flag.color = Color.white;
                    tempGame.Add(item);
                    tempInt.Add(PK_CardControl_.KeyValue);
                }
                PK_CardControl_.IsSelected = false;
			}

            // Toggles are applied after the scan so the tint check above sees the original state
            // of every card.
            foreach(var item in tempGame)
            {
                PK_CardControl temp = item.GetComponent<PK_CardControl>();
                temp.ChangeStand();
            }
		}
	}

    /// <summary>
    /// Reports every card with IsStand set, right to left, encoding each as KeyValue*100 + Index.
    /// KeyValue 305 at Index 7 sends 30507. A final -1 marks the end of the list for the listener.
    /// </summary>
    public void SendPlayCardToLua()
    {
        List<int> tempInt = new List<int>();
        for (int i = _lCardList.Count - 1; i >= 0; i--)
        {
            PK_CardControl temp = _lCardList[i].transform.GetComponent<PK_CardControl>();
            if (temp.IsStand)
            {
                tempInt.Add(temp.KeyValue * 100 + temp.Index);
            }
        }

        for(int i = 0; i < tempInt.Count; i++)
        {
            Lunity.Messenger.Broadcast("MessageSendCards", tempInt[i]);
        }

        Lunity.Messenger.Broadcast("MessageSendCards", -1);
    }

    /// <summary>
    /// Same encoding and -1 terminator as SendPlayCardToLua, but broadcast as MessageOperCards.
    /// </summary>
    public void SendOperCardToLua()
    {
        List<int> tempInt = new List<int>();
        for (int i = _lCardList.Count - 1; i >= 0; i--)
        {
            PK_CardControl temp = _lCardList[i].transform.GetComponent<PK_CardControl>();
            if (temp.IsStand)
            {
                tempInt.Add(temp.KeyValue * 100 + temp.Index);
            }
        }

        for (int i = 0; i < tempInt.Count; i++)
        {
            Lunity.Messenger.Broadcast("MessageOperCards", tempInt[i]);
        }

        Lunity.Messenger.Broadcast("MessageOperCards", -1);
    }

    /// <summary>
    /// Toggles ChangeStand on the first free card matching the value. Nothing happens when no card
    /// matches.
    /// </summary>
    public void GetOneCardStand(int keyValue)
    {
        GameObject temp = FindHandCard(keyValue);
        PK_CardControl PK_CardControl_ = temp != null ? temp.GetComponent<PK_CardControl>() : null;
        if (PK_CardControl_ != null)
        {
            PK_CardControl_.ChangeStand();
        }
    }

    /// <summary>
    /// Matches either the exact ID or its value modulo 100, so 5 finds 105 or 305. Cards with
    /// IsSelected set are skipped, and null comes back when nothing matches.
    /// </summary>
    public GameObject FindHandCard(int keyValue)
    {
        GameObject temp = null;
        for (int i = 0; i <= (_lCardList.Count - 1); i++)
        {
            PK_CardControl PK_CardControl_ = _lCardList[i].GetComponent<PK_CardControl>();
            if (PK_CardControl_.KeyValue % 100 == keyValue || PK_CardControl_.KeyValue == keyValue)
            {
                if (PK_CardControl_.IsSelected == false)
                {
                    temp = _lCardList[i];
                    break;
                }
            }
        }
        return temp;
    }

    /// <summary>
    /// Calls with isend false only buffer IDs. The closing call replaces the seat's displayed cards
    /// and draws the buffer, then clears it, even when nothing was drawn.
    /// </summary>
    public void ShowPlayCard(int Pos, int playcard, bool isWatcher, bool isend, bool isfriend = false)
    {
        _IS_WATCHER_ = isWatcher;
        if (isend == false)
        {
            PlayedCards.Add(playcard);
            return;
        }

        if (PlayedCards.Count <= 0)
        {
            return;
        }

        string CardParentName_ = string.Format("CardPlay{0}", Pos);
        GameObject PlayerNode = GameObject.Find("UIContainer").transform.Find("PlayerNode").gameObject;
        GameObject obj = PlayerNode.transform.Find(CardParentName_).gameObject;
        GameObject playActObj = obj.transform.Find("PlayAct").gameObject;
        playActObj.SetActive(false);
        // Index-based removal works because Destroy is deferred, so childCount and child order do
        // not change during the loop.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (((Transform)obj.transform.GetChild(i)).name == "Card")
            {
                Destroy(((Transform)obj.transform.GetChild(i)).gameObject);
            }
        }

        if (obj)
        {
            // Cards are 30 units apart and centered. For 4 cards, x = (i-2)*30+15 gives -45, -15,
            // 15 and 45; for 3 cards it gives -30, 0 and 30. Seat 1 sits at y 8 and the other
            // seats at 37.
            int Mid = PlayedCards.Count / 2;
            int y = Pos == 1 ? 8 : 37;
            float even = 0.0f;
            if (PlayedCards.Count % 2 == 0)
            {
                even = 0.5f;
            }
            else
            {
                even = 0.0f;
            }
            for (int i = 0; i < PlayedCards.Count; i++)
            {
                var cardpool_ = Resources.Load("Prefebs/gd_cardPlay") as GameObject;
                var cardObj = UnityEngine.GameObject.Instantiate<GameObject>(cardpool_, Vector3.zero, new Quaternion(0, 0, 0, 0));
                cardObj.transform.SetParent(obj.transform);
                cardObj.transform.localScale = new Vector3(1f, 1f, 1f);
                cardObj.name = "Card";
                cardObj.transform.localPosition = new Vector3((i - Mid) * 30 + even * 30, y, -0.01f * i);
                if (PlayedCards[i] == uniUI)
                {
                    cardObj.transform.Find("flag").gameObject.SetActive(true);
                }
                UnityEngine.UI.Image image_ = cardObj.GetComponent<UnityEngine.UI.Image>();
                image_.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("Card_Play_{0}", PlayedCards[i]));
                image_.SetNativeSize();
            }
        }

        // Only for these two cases does this instance also remove the played cards from the hand
        // it shows, one DelHandCard call each.
        if ((Pos == 1 && isWatcher) || (Pos == 3 && isfriend))
        {
            for (int i = 0; i < PlayedCards.Count; i++)
            {
                DelHandCard(PlayedCards[i], isWatcher);
            }
        }

        PlayedCards.Clear();
    }

    /// <summary>
    /// Clears a seat's played cards and shows its PlayAct image. It becomes the first sibling so
    /// later cards draw over it, and it ignores raycasts so it does not block clicks.
    /// </summary>
    public void ShowPlayerAct(int pos)
    {
        string CardParentName_ = string.Format("CardPlay{0}", pos);
        GameObject PlayerNode = GameObject.Find("UIContainer").transform.Find("PlayerNode").gameObject;
        GameObject obj = PlayerNode.transform.Find(CardParentName_).gameObject;
        GameObject playActObj = obj.transform.Find("PlayAct").gameObject;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (((Transform)obj.transform.GetChild(i)).name == "Card")
            {
                Destroy(((Transform)obj.transform.GetChild(i)).gameObject);
            }
        }
        playActObj.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        playActObj.transform.SetAsFirstSibling();
        playActObj.SetActive(true);
    }

    /// <summary>
    /// Hides PlayAct and removes played cards for one seat, leaving PlayedCards untouched.
    /// </summary>
    public void ClearOnePlay(int pos)
    {
        string CardParentName_ = string.Format("CardPlay{0}", pos);
        GameObject PlayerNode = GameObject.Find("UIContainer").transform.Find("PlayerNode").gameObject;
        GameObject obj = PlayerNode.transform.Find(CardParentName_).gameObject;
        GameObject playActObj = obj.transform.Find("PlayAct").gameObject;
        playActObj.SetActive(false);
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (((Transform)obj.transform.GetChild(i)).name == "Card")
            {
                Destroy(((Transform)obj.transform.GetChild(i)).gameObject);
            }
        }
    }

    /// <summary>
    /// Clears seats 1 through 4 and also drops any half-buffered played cards.
    /// </summary>
    public void ClearAllPlay()
    {
        PlayedCards.Clear();
        for (int i = 1; i <= 4; i++)
        {
            string CardParentName_ = string.Format("CardPlay{0}", i);
            GameObject PlayerNode = GameObject.Find("UIContainer").transform.Find("PlayerNode").gameObject;
            GameObject obj = PlayerNode.transform.Find(CardParentName_).gameObject;
            GameObject playActObj = obj.transform.Find("PlayAct").gameObject;
            playActObj.SetActive(false);
            for (int j = 0; j < obj.transform.childCount; j++)
            {
                if (((Transform)obj.transform.GetChild(j)).name == "Card")
                {
                    Destroy(((Transform)obj.transform.GetChild(j)).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Seats 2 to 4 only; any other seat returns before buffering, so its cards are never stored.
    /// The closing isend call draws the buffer and then clears it.
    /// </summary>
    public void createSettleCard(int seatNo, int settlecard, bool isend)
    {
        if (seatNo <= 1 || seatNo > 4)
        {
            return;
        }

        if (isend == false)
        {
            PlayedCards.Add(settlecard);
            return;
        }

        if (PlayedCards.Count <= 0)
        {
            return;
        }

        GameObject PlayerNode = GameObject.Find("UIContainer").transform.Find("PlayerNode").gameObject;
        GameObject cardSettleObj = PlayerNode.transform.Find(string.Format("CardSettle{0}", seatNo)).gameObject;
        if (cardSettleObj == null)
        {
            return;
        }
        // Children are copied to a list first so destroying them does not disturb the enumeration.
        var temp = new List<Transform>();
        foreach (Transform child in cardSettleObj.transform)
        {
            temp.Add(child);
        }

        for (int j = 0; j < temp.Count; j++)
        {
            Destroy((temp[j]).gameObject);
        }

        // Per-seat starting corner of the grid in the settle node's local space. A seat not listed
        // would start at 0,0, but the guard above rules that out.
        int x = 0;
        int y = 0;
        if (seatNo == 2)
        {
            x = -114;
            y = 52;
        }
        else if (seatNo == 3)
        {
            x = 85;
            y = 216;
        }
        else if (seatNo == 4)
        {
            x = -90;
            y = 52;
        }

        for (int i = 0; i < PlayedCards.Count; i++)
        {
            var cardpool_ = Resources.Load("Prefebs/Card_Small") as GameObject;
            var cardObj = UnityEngine.GameObject.Instantiate<GameObject>(cardpool_, Vector3.zero, Quaternion.identity);
            cardObj.transform.SetParent(cardSettleObj.transform);
            cardObj.name = string.Format("Card");
            cardObj.transform.localScale = Vector3.one;
            // Rows of 9 cards 27 units apart, each new row 55 units lower. Card 10 (i = 10) lands
            // in column 1 of row 1, at x+27, y-55.
            cardObj.transform.localPosition = new Vector3(x + (i % 9 * 27), y - (i / 9 * 55), -0.01f * i);
            UnityEngine.UI.Image image_ = cardObj.GetComponent<UnityEngine.UI.Image>();
            image_.sprite = CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(string.Format("Card_Small_{0}", PlayedCards[i]));
            image_.SetNativeSize();
        }

        PlayedCards.Clear();
    }

    /// <summary>
    /// Removes only children named Card under seats 2 to 4 and empties PlayedCards.
    /// </summary>
    public void ClearSettle()
    {
        PlayedCards.Clear();
        for (int i = 2; i <= 4; i++)
        {
            GameObject PlayerNode = GameObject.Find("UIContainer").transform.Find("PlayerNode").gameObject;
            GameObject cardSettleObj = PlayerNode.transform.Find(string.Format("CardSettle{0}", i)).gameObject;
            for (int j = 0; j < cardSettleObj.transform.childCount; j++)
            {
                if (((Transform)cardSettleObj.transform.GetChild(j)).name == "Card")
                {
                    Destroy(((Transform)cardSettleObj.transform.GetChild(j)).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Groups cards by value modulo 100, biggest group first. Ties go to the higher key, and values
    /// 1, 2 and 14 or more are lifted by 100 so they outrank the rest. [305,205,102,414] has keys
    /// 5,5,102,114 and returns [305,205,414,102].
    /// </summary>
    public List<int> SortByCount(List<int> temp)
    {
        _isSortByCount = true;
        Dictionary<int, int> pairs = new Dictionary<int, int>();
        var cards = temp;
        List<int> list = new List<int>();
        
        foreach (int item in cards)
        {
            int key_ = item % 100;
            if (key_ == 1 || key_ == 2 || key_ >= 14)
            {
                key_ += 100;
            }

            if (pairs.ContainsKey(key_))
            {
                pairs[key_] = pairs[key_] + 1;
            }
            else
            {
                pairs.Add(key_, 1);
            }
        }

        var dicSort = from objDic in pairs orderby objDic.Value descending, objDic.Key descending select objDic;
        foreach (var key_ in dicSort)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                // Lifted keys still match their cards because both sides are reduced modulo 100.
                if (temp[i] % 100 == key_.Key % 100)
                {
                    list.Add(temp[i]);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Orders by value modulo 100, descending, then moves IDs above 420 to the front and values 2
    /// and 1 next, each group keeping that order. [305,102,512,409] becomes [512,102,409,305].
    /// </summary>
    public List<int> SortByKey(List<int> temp)
    {
        _isSortByCount = false;
        var orderItems = from i in temp orderby i % 100 descending select i;
        int Count = temp.Count;
        List<int> OrderByLuaList = new List<int>();
        List<int> bigger = new List<int>();
        List<int> lessOne = new List<int>();
        List<int> less = new List<int>();
        foreach (var temp_ in orderItems)
        {
            if (temp_ > 420)
            {
                bigger.Add(temp_);
            }
            else if (temp_ % 100 == 2)
            {
                lessOne.Add(temp_);
            }
            else if (temp_ % 100 == 1)
            {
                lessOne.Add(temp_);
            }
            else
            {
                less.Add(temp_);
            }
        }

        AddListToOtherList(OrderByLuaList, bigger);
        AddListToOtherList(OrderByLuaList, lessOne);
        AddListToOtherList(OrderByLuaList, less);

        bigger.Clear();
        lessOne.Clear();
        less.Clear();
        return OrderByLuaList;
    }

    /// <summary>
    /// Appends son to owner in order; son itself is left unchanged.
    /// </summary>
    public void AddListToOtherList(List<int> owner, List<int> son)
    {
        if (son.Count <= 0)
        {
            return;
        }

        foreach (var temp in son)
        {
            owner.Add(temp);
        }
    }

    /// <summary>
    /// Text the chat config recognizes as an emoji goes to ShowEmiByPos; anything else is shown as
    /// a text bubble.
    /// </summary>
    public void ShowChatMessageByPos(int pos,string content)
    {
        if(ChatMessageConfig.GetInstance().getEmiByStr(content))
        {
            ShowEmiByPos(pos, content);
        }
        else
        {
            ShowChatMsgByPos(pos, content);
        }
    }

    /// <summary>
    /// Replaces any emoji shown on that seat with a fresh prefab named by the chat config, and
    /// destroys it after 3 seconds. The timer flag EmiAct is shared with chat bubbles.
    /// </summary>
    public void ShowEmiByPos(int pos, string emi)
    {
        if(!ChatMessageConfig.GetInstance().getEmiByStr(emi))
        {
            return;
        }

        GameObject obj = GameObject.Find(string.Format("PlayerNode/Player_{0}", pos)).gameObject;
        GameObject emiObj = obj.transform.Find ("MsgNode/EmiFace").gameObject;
        for (int i = 0; i < emiObj.transform.childCount; i++)
        {
            if (((Transform)emiObj.transform.GetChild(i)).name == "Emi")
            {
                Destroy(((Transform)emiObj.transform.GetChild(i)).gameObject);
            }
        }

        var emipool_ = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}", ChatMessageConfig.GetInstance().getEmiName(emi))) as GameObject;
        var Emi_ = UnityEngine.GameObject.Instantiate<GameObject>(emipool_, Vector3.zero, new Quaternion(0, 0, 0, 0));
        Emi_.transform.SetParent(emiObj.transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "Emi";
        Emi_.transform.SetAsLastSibling();

        HelperTimer.Wait(3.0f, () => {
            Destroy(Emi_);
        }, "EmiAct");
    }

    /// <summary>
    /// Replaces the seat's chat bubble, sizes it with FixWidthDDZ3P, and flips it for seats 2 and
    /// 3. The bubble is removed after 3 seconds under the shared EmiAct flag.
    /// </summary>
    public void ShowChatMsgByPos(int pos, string msg)
    {
        GameObject obj = GameObject.Find(string.Format("PlayerNode/Player_{0}", pos)).gameObject;
        GameObject emiObj = obj.transform.Find("MsgNode").gameObject;
        for (int i = 0; i < emiObj.transform.childCount; i++)
        {
            if (((Transform)emiObj.transform.GetChild(i)).name == "gd_MsgShow")
            {
                Destroy(((Transform)emiObj.transform.GetChild(i)).gameObject);
            }
        }
        var emipool_ = Resources.Load("Prefebs/gd_MsgShow") as GameObject;
        var msg_ = UnityEngine.GameObject.Instantiate<GameObject>(emipool_, Vector3.zero, new Quaternion(0, 0, 0, 0));
        msg_.transform.SetParent(emiObj.transform);
        msg_.transform.localScale = Vector3.one;
        msg_.transform.localPosition = Vector3.zero;
        msg_.name = "gd_MsgShow";
        msg_.transform.SetAsLastSibling();
        msg_.transform.Find("Text").GetComponent<Text>().text = msg;
        MsgShowerFix MsgShowerFix_ = msg_.GetComponent<MsgShowerFix>();
        MsgShowerFix_.FixWidthDDZ3P(pos);
        if (pos == 2)
        {
            MsgShowerFix_.RotateHorSelf();
        }
        else if (pos == 3)
        {
            MsgShowerFix_.RotateXSelf();
        }
        HelperTimer.Wait(3.0f, () =>
        {
            Destroy(msg_);
        }, "EmiAct");
    }

    /// <summary>
    /// Argument order is sound first and music second, the reverse of the order of the assignments
    /// below.
    /// </summary>
    public void SetGameValum(float sound,float music)
    {
        AudioManager.Instance.BgMusicVolume = music;
        AudioManager.Instance.EffectVolume = sound;
    }

    public float GetSoundValum()
    {
        return AudioManager.Instance.EffectVolume;
    }

    public float GetMusicValum()
    {
        return AudioManager.Instance.BgMusicVolume;
    }

    /// <summary>
    /// act_renwu always plays under Mession/AniNode whatever pos is; other names play under
    /// ReiverNode/AniShow{pos}. Prefabs load from Prefebs/fx_{name} and are destroyed after one
    /// second.
    /// </summary>
    public void AniPlayByNameAndPos(int pos, string name)
    {
        string aniParent = null;
        if (name == "act_renwu")
        {
            aniParent = string.Format("Mession/AniNode");
        }
        else
        {
            aniParent = string.Format("ReiverNode/AniShow{0}", pos);
        }

        var emipool_ = Resources.Load(string.Format("Prefebs/fx_{0}", name)) as GameObject;
        var Emi_ = UnityEngine.GameObject.Instantiate<GameObject>(emipool_, Vector3.zero, new Quaternion(0, 0, 0, 0));
        Emi_.transform.SetParent(GameObject.Find(aniParent).transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "AniPlay";
        Emi_.transform.SetAsLastSibling();
        HelperTimer.Wait(1.0f, () =>
        {
            Destroy(Emi_);
        }, "AniPlay");
    }
}
