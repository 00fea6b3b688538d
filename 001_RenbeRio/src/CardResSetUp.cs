/*
 * Chooses and applies the sprites, position, scale and rotation of one mahjong tile view from its
 * seat direction, its use (hand, meld or river) and whether it shows its face, its back or the
 * watcher style. CreateCard builds a sprite name from three parts and looks it up in the
 * ImageTitle on the scene object MJ_Image_Title. It then lays out the card_word child relative to
 * card_bg. Update calls CreateCard with the public fields every frame, so whatever the last call
 * or the Inspector stored is reapplied continuously. Awake must run first, because CreateCard
 * indexes the rotation list that Awake fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RenbeRio.Modules;

/// <summary>
/// 牌的换牌之后显示
/// </summary>
[SLua.CustomLuaClass]
public class CardResSetUp : MonoBehaviour 
{
    /// <summary>
    /// 牌的方向（右侧旋转角度）
    /// </summary>
    public enum Move_Dirction
    {
        Up = 0,
        Down,
        Left,
        Right
    }

    /// <summary>
    /// 牌的类型
    /// </summary>
	public enum Card_Type
	{
        normol = 0,
        back,
        watcher
	}

	public enum Card_Use
	{
        hand = 0,
        oper,
		river
	}

	readonly Vector3 Scale_Big = Vector3.one;
	/// <summary>
	/// Scale_Mid is used for the local player's meld face and Scale_Sml for every other meld and
	/// river face. The Pos_ values are local offsets of the face inside its background.
	/// </summary>
	readonly Vector3 Scale_Mid = new Vector3(0.73f,0.73f,0.73f);
	readonly Vector3 Scale_Sml = new Vector3(0.5f,0.5f,0.5f);
	readonly Vector3 Pos_0 =  Vector3.zero;
	readonly Vector3 Pos_Oper_Down = new Vector3(0,15,0);
	readonly Vector3 Pos_river_Down = new Vector3(0,13,0);
	readonly Vector3 Pos_river_Up = new Vector3(0,5.8f,0);
	readonly Vector3 Pos_river_Left = new Vector3(3.5f,10.75f,0);
	readonly Vector3 Pos_river_Right = new Vector3(-3.5f,10.75f,0);

	List<Quaternion> List_Qua = new List<Quaternion>();

    public Move_Dirction Dirction;
    public Card_Use CardPos;
    public Card_Type CardType;
	public GameObject card_bg;//牌背
	public GameObject card_word;//牌字
	public int cardvalue; 

	ImageTitle CardResList;

	void Awake()
	{
		// Entries are indexed by Move_Dirction: Up gets 180 degrees, Down 0, Left -90 and Right
		// 90. Changing the order here or in the enum turns tiles the wrong way.
		List_Qua.Add(Quaternion.Euler(0, 0, 180));
		List_Qua.Add(Quaternion.Euler(0, 0, 0));
		List_Qua.Add(Quaternion.Euler(0, 0, -90));
		List_Qua.Add(Quaternion.Euler(0, 0, 90));
	}

	void Update()
	{
		// Each frame this repeats the GameObject.Find and sprite lookups with the current field
		// values.
		CreateCard(Dirction,CardPos,CardType,cardvalue);
	}

    /// <summary>
    /// 创建牌的样式
    /// </summary>
    /// <param name="dir">手牌方位类型</param>
    /// <param name="pos">牌的使用的位置</param>
    /// <param name="type">牌的类型（正面，背面）</param>
    /// <param name="value">牌值</param>
    /// <returns></returns>
	public string CreateCard(Move_Dirction dir, Card_Use pos, Card_Type type, int value = 0)
	{
		Dirction = dir;
		CardPos = pos;
		CardType = type;

		// Needs a scene object named MJ_Image_Title with an ImageTitle component; if Find returns
		// null, reading its transform throws.
		CardResList = GameObject.Find("MJ_Image_Title").transform.GetComponent<ImageTitle>();

		cardvalue = value;

 		string card_direction;
        if (dir == Move_Dirction.Left || dir == Move_Dirction.Right)
		{
			card_direction = string.Format("_side");
		}
		else
		{ 
			card_direction = string.Format("");
		}

		string card_pos;
		// Hand tiles in all four directions and the Down meld tile get their own base name. Every
		// other combination, including Up, Left and Right melds, falls through to cardplayed.
		if (pos == Card_Use.hand && dir == Move_Dirction.Down)
		{
			card_pos = string.Format("cardhand_Down");
		}
		else if (pos == Card_Use.hand && dir == Move_Dirction.Up)
		{
			card_pos = string.Format("cardhand_Up");
		}
		else if (pos == Card_Use.hand && dir == Move_Dirction.Left)
		{
			card_pos = string.Format("cardhand_left");
		}
		else if (pos == Card_Use.hand && dir == Move_Dirction.Right)
		{
			card_pos = string.Format("cardhand_right");
		}
		else if (pos == Card_Use.oper && dir == Move_Dirction.Down)
		{
			card_pos = string.Format("cardopred_Down");
		}
		else
		{
			card_pos = string.Format("cardplayed");
		}

		string card_type;
        if (type == Card_Type.back)
		{
			card_type = string.Format("_bg");
		}
		else if (type == Card_Type.normol)
		{
			card_type = string.Format("");
		}
		else
		{
			card_type = string.Format("_watch");
		}

		// Example: a Left hand tile shown by its back joins cardhand_left, _side and _bg into
		// cardhand_left_side_bg; a Down river tile with a face is just cardplayed.
		string card_bg_res = string.Format("{0}{1}{2}", card_pos, card_direction, card_type);

		card_bg.transform.GetComponent<Image>().sprite = CardResList.Get(card_bg_res);
		// The face sprite name is word_ plus the value, e.g. 23 gives word_23.
		card_word.transform.GetComponent<Image>().sprite = CardResList.Get(string.Format("word_{0}", value));
		card_bg.transform.GetComponent<Image>().SetNativeSize();
		card_word.transform.GetComponent<Image>().SetNativeSize();
		// Only the root scale is reset here. card_word's scale is set only in the meld and river
		// branches below, so hand tiles keep the face scale they already had.
		transform.localScale = Vector3.one;
        if (type != Card_Type.normol)
			card_word.SetActive(false);
		else
			card_word.SetActive(true);
		// Values outside 11..58 hide the face even on a normal tile, so the default value 0 never
		// shows one.
		if (value < 11 || value > 58)
			card_word.SetActive(false);
		//设置角度偏移
		//设置牌背
		card_bg.transform.localRotation = Quaternion.Euler(0,0,0);
		//设置牌字
        if (pos == Card_Use.hand && dir == Move_Dirction.Down)//当前玩家手牌（缩放1.0倍）
		{
			card_word.transform.localPosition = Pos_0;
		}
		else if (pos == Card_Use.hand && dir == Move_Dirction.Up)//其他玩家手牌（只能看到背面：直接显示在前面也可以）
		{
			card_word.transform.localPosition = Pos_0;
		}
		else if (pos == Card_Use.hand)//左右手牌（只能看到背面：直接显示在前面也可以）
		{
			// Left and right hand tiles turn the background instead of moving the face; every
			// other case leaves the background at the zero rotation set above.
			card_bg.transform.localRotation = List_Qua[(int)dir];
		}
        else if (pos == Card_Use.oper && dir == Move_Dirction.Down)//当前玩家操作牌（缩放0.7倍）
		{
			card_word.transform.localPosition = Pos_Oper_Down;
			card_word.transform.localScale = Scale_Mid;
		}
        else if ((pos == Card_Use.oper || pos == Card_Use.river) && dir == Move_Dirction.Up)//其他玩家操作牌，和打出的牌（缩放0.5倍）
		{
			card_word.transform.localPosition = Pos_river_Up;
			card_word.transform.localScale = Scale_Sml;
		}
        else if ((pos == Card_Use.oper || pos == Card_Use.river) && dir == Move_Dirction.Left)//其他玩家操作牌，和打出的牌（缩放0.5倍）
		{
			card_word.transform.localPosition = Pos_river_Left;
			card_word.transform.localScale = Scale_Sml;
		}
        else if ((pos == Card_Use.oper || pos == Card_Use.river) && dir == Move_Dirction.Right)//其他玩家操作牌，和打出的牌（缩放0.5倍）
		{
			card_word.transform.localPosition = Pos_river_Right;
			card_word.transform.localScale = Scale_Sml;
		}
        else if (pos == Card_Use.river && dir == Move_Dirction.Down)//当前玩家打出牌（缩放0.5倍）
		{
			card_word.transform.localPosition = Pos_river_Down;
            card_word.transform.localScale = Scale_Sml;
		}

		// Runs after every branch, so the face always takes the direction's rotation.
		card_word.transform.localRotation = List_Qua[(int)dir];

		return card_bg_res;
	}

    /// <summary>
    /// 牌推到牌河之后的的牌结算
    /// </summary>
    /// <param name="cardvalue">牌值</param>
	public void CreateSettleCard(int cardvalue)
	{
		// 99 means the settlement card is shown by its back; any other value shows its face, laid
		// out as a Down river tile.
		if (cardvalue != 99)
		CreateCard(Move_Dirction.Down, Card_Use.river, Card_Type.normol, cardvalue);
		else
		CreateCard(Move_Dirction.Down, Card_Use.river, Card_Type.back, cardvalue);
    }
}
