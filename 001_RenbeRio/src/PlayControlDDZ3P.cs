/*
 * Runs the client side of a three-player card table in Unity. UIHandleMessage routes incoming
 * messages by main and sub id to handlers, which decode byte payloads into structs, update shared
 * state and redraw the table. That state covers the hand, banker station, bid, multiplier, last
 * play, turn and clock. Every seat is shown relative to the local player, who is always station 1.
 * Update and the public button methods turn clicks and drags into selections and send choices
 * through MessageSendDDZ3P. A one-second coroutine counts down the shared clock, and Start must
 * run before any handler, because it creates the collections they use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio.Modules;
using Eldeto.Common;
using Eldeto.DDZ3P;
using UnityEngine;
using UnityEngine.UI;

public class PlayControlDDZ3P : MonoBehaviour
{
	private static bool bServerCut_MainServer;

	/// <summary>
	/// Set in Awake and handed out by GetInstance; the latest awakened component wins.
	/// </summary>
	private static PlayControlDDZ3P instance = null;

	/// <summary>
	/// Horizontal gap between neighbouring hand cards in local units. Layout multiplies by it and
	/// the touch hit test in Update divides by it, so both stay aligned only while they read this
	/// same value.
	/// </summary>
	public float CardDis;

	/// <summary>
	/// Tween duration that HandCardAni passes to iTween when cards slide into place; callers
	/// passing isNeedTime false get 0 instead.
	/// </summary>
	public float AniTime;

	public GameObject CardImage;

	public ImageTitle OtherImage;

	/// <summary>
	/// Grows by CardDis for every hand card built and is never reset here; it only feeds the spawn
	/// position, which localPosition overwrites right after.
	/// </summary>
	private float distance;

	private enum Dirc
	{
		Left = 1,
		Right
	}

	private bool m_dialogShowing;

	/// <summary>
	/// Maps user id to room station for everyone seen at the table. Hashtable.Add throws on a
	/// repeated key, so an entering user is removed before being added again.
	/// </summary>
	private static Hashtable curr_table_users;

	private static bool m_alwaysNotReady;

	/// <summary>
	/// While true, hall leave, left-room and ready messages are ignored; the local player's own
	/// room-entry message sets it back to false.
	/// </summary>
	private volatile bool m_changingTable;

	private const string TIMER_FLAG_ClOCK_COUNTER = "TIMER_FLAG_ClOCK_COUNTER";

	/// <summary>
	/// Seconds left on the visible turn clock. CountTimer lowers it once a second; 0 or -1 means no
	/// clock is counting.
	/// </summary>
	private int _ReadyTime = -1;

	/// <summary>
	/// Local station (1 to 3) of this hand's banker, or -1 before a banker is chosen and after
	/// leaving or a ready reset.
	/// </summary>
	private int _DZ_STATION = -1;

	private int _Panels_Count;

	/// <summary>
	/// Passes in a row since the last real play; HandleMsgUserPass clears the table when it reaches
	/// 2, so the next player leads freely.
	/// </summary>
	private int _CHANGE_ROUND;

	public GameStateType _GAME_STATE_;

	/// <summary>
	/// Set when the banker's hand is revealed; while true, the banker's plays are also struck from
	/// BANKER_OPEN_CARDLIST.
	/// </summary>
	private bool _OPEN_PLAY_;

	/// <summary>
	/// Highest bid seen this hand; bids only replace it when they are at least as large.
	/// </summary>
	private byte _CALL_SCORE_;

	private byte _BYTE_DOUBLE_;

	/// <summary>
	/// Local station whose turn it is, or -1 after the game ends; CountTimer plays clock sounds
	/// only when it is 1.
	/// </summary>
	private int _NOW_PLAYER = -1;

	private uint _ReadyClockKey;

	/// <summary>
	/// Table multiplier shown in the Double text. It resets to 1 each hand, doubles on every bomb
	/// or rocket and is tripled for an open hand.
	/// </summary>
	private int _Play_RATE = 1;

	private const int _MY_LOCAL_STATION = 1;

	private int _PLAY_ROUND_;

	public bool _IS_WATCHER_;

	/// <summary>
	/// Cards the next play must beat. Empty means the player to act may lead anything, which
	/// GetTipsCard and OnCheckAvi both rely on.
	/// </summary>
	private List<int> LastPlayCard;

	private static bool m_trust_flag;

	/// <summary>
	/// Position in the current tips list; reset to 0 whenever the local player's turn to follow
	/// starts, so ClickTips begins with the first hint.
	/// </summary>
	private int _Tips_Count;

	/// <summary>
	/// Revealed banker cards still unplayed, drawn by OpenModePlay; plays remove one copy per
	/// played card.
	/// </summary>
	private List<int> BANKER_OPEN_CARDLIST;

	private int _Banker_Play_Count;

	private int _Other_Play_Count;

	/// <summary>
	/// Users keyed by local station 1 to 3; AddUser replaces an existing entry for the same
	/// station.
	/// </summary>
	private static Dictionary<int, User> users;

	/// <summary>
	/// Set once the local bid was accepted by MessageSendDDZ3P, so later call messages do not
	/// reopen the call panel; cleared at game end.
	/// </summary>
	private bool _is_Send_CALL;

	public List<int> cardList;

	/// <summary>
	/// These timer constants equal the literal seconds passed below (25, 23, 6), but the calls do
	/// not read them, so a change must be made in both places.
	/// </summary>
	private const int _READY_TIME = 25;

	private const int _CALL_TIME = 23;

	private const int _DOUBLE_TIME = 6;

	private const int _PLAYMODE_TIME = 23;

	private const int _PLAY_TIME = 23;

	/// <summary>
	/// Records which sort ran last: SortByCount sets it, SortByKey clears it, and SortHandCardType
	/// uses it to switch to the other order.
	/// </summary>
	private bool _isSortByCount;

	/// <summary>
	/// Left and right screen edges of the hand, relative to screen centre, recomputed on each press
	/// and drag in Update.
	/// </summary>
	private float Start_CardList;

	private float End_CardList;

	private Vector3 _Touch_Point;

	/// <summary>
	/// Hand card objects from left to right. Each CardControl.Index is its position at build time,
	/// and the touch math expects this list to match Player1 in length and order.
	/// </summary>
	private List<GameObject> _lCardList;

	/// <summary>
	/// Local hand as codes of suit times 100 plus point, with 5xx for jokers. The code 99 stands
	/// for a face-down card, as in a watcher's hand.
	/// </summary>
	public List<int> Player1;

	/// <summary>
	/// The three bottom cards revealed after bidding; ShowBankerCardList draws them only when
	/// exactly three are present.
	/// </summary>
	private List<int> BankerCard;

	/// <summary>
	/// Cards left per station, indexed by station minus 1; ChangePosCardSum adds to it and redraws
	/// the count.
	/// </summary>
	private byte[] LastCardCount;

	/// <summary>
	/// One flag per station, so the low-card warning plays at most once per hand; game end sets all
	/// three back to true.
	/// </summary>
	private bool[] isNeedWarning;

	private PlayCardTypeDDZ3P _script_Type;

	private TitleButtonDDZ3P _script_Button;

	private TipsLogicDDZ3P _script_Tips;

	public PanelControlDDZ3P _script_panel;

	public PlayerNodeShowDDZ3P _script_playImg;

	private MessageSendDDZ3P messagesend;

	private SettleScriptDDZ3P _script_settle;

	private Vector3 _vMyPos;

	private float X_distance;

	private Dirc _Ddir;

	public int CheckDis;

	/// <summary>
	/// Station to player node name under PlayerNode: 1 is Player_Down, 2 Player_Right, 3
	/// Player_Left.
	/// </summary>
	public Dictionary<int, string> StationNode;

	/// <summary>
	/// Rank data from SetMatchRankInfo; the rank button in Start opens a panel only when it is not
	/// null, and ClickReady clears it.
	/// </summary>
	private Dictionary<string, object> Mactch_ph;

	/// <summary>
	/// 1-based index of the hand card under the press (Start) and under the drag (End), or -1 when
	/// no selection is in progress.
	/// </summary>
	private int Start_Index = -1;

	private int End_Index = -1;

	/// <summary>
	/// Counts down each frame and wraps back to 1 second; nothing else in this class reads it.
	/// </summary>
	public float timer = 1f;

	public static PlayControlDDZ3P GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// Kills the clock timer so its pending leave callback cannot run after this component is gone.
	/// </summary>
	private void OnDestroy()
	{
		RenbeRio.Helper.HelperTimer.KillByFlag("TIMER_FLAG_ClOCK_COUNTER");
	}

	/// <summary>
	/// Dispatches on idMain, then idSub; unmatched pairs are dropped. Group 3 carries tally (64)
	/// and room entry (97), group 1 only sub 255, group 4 hall events and group 18 the game events.
	/// It returns true in every case.
	/// </summary>
	public bool UIHandleMessage(Eldeto.Common.MsgItem item)
	{
		switch ((uint)item.idMain)
		{
		case 3u:
		{
			uint idSub2 = item.idSub;
			if (idSub2 != 64)
			{
				if (idSub2 == 97)
				{
					OnEnterRoomResp(item);
				}
			}
			else
			{
				OnUpdateTally(item);
			}
			break;
		}
		case 1u:
			if (item.idSub == byte.MaxValue)
			{
				OnHeartBeatMissed(item);
			}
			break;
		case 4u:
			switch (item.idSub)
			{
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
			case 85:
				OnHallEnd(item);
				break;
			case 86:
				OnRoomChat(item);
				break;
			case 93:
				OnTableUserEX(item);
				break;
			case 94:
				OnHallUserComeInRoomEx(item);
				break;
			case 80:
				OnUpdateScoreMoney(item);
				break;
			case 124:
				OnHallUpdateSpecial(item);
				break;
			}
			break;
		case 18u:
			switch (item.idSub)
			{
			case 32:
				HandleMsgGameStart(item);
				break;
			case 37:
				HandleMsgPokerPCPlayCard(item);
				break;
			case 7:
				HandleMsgTrust(item);
				break;
			case 79:
				HandleMsgGameEnd20(item);
				break;
			case 34:
				HandleMsgUserCall(item);
				break;
			case 35:
				HandleMsgCallEnd(item);
				break;
			case 38:
				HandleMsgUserPass(item);
				break;
			case 80:
				HandleMsgUserRunaway(item);
				break;
			case 49:
				HandleMsgPokerPlayCard(item);
				break;
			case 41:
				HandleMsgUserComeIn(item);
				break;
			case 43:
				HandleMsgCanWatch(item);
				break;
			case 44:
				HandleMsgCantWatch(item);
				break;
			case 46:
				HandleMsgADDEND(item);
				break;
			case 47:
				HandleDZMingPai(item);
				break;
			case 48:
				HandleBaseMoney(item);
				break;
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Converts client codes to the fixed 20-slot server array; slots past temp.Count stay default
	/// Cards. Suit and point both drop by one, suits 2 and 3 swap, and jokers become type 4. An ace
	/// gets point 12 and other ranks lose one more, so 103 becomes Type 0 Point 1 and 401 becomes
	/// Type 2 Point 12.
	/// </summary>
	public Eldeto.DDZ3P.Card[] PokerToServerCard(List<int> temp)
	{
		Eldeto.DDZ3P.Card[] cards = new Eldeto.DDZ3P.Card[20];
		for (int i = 0; i < 20; i++)
		{
			cards[i] = new Eldeto.DDZ3P.Card();
		}
		for (int i = 0; i < temp.Count; i++)
		{
			int type = temp[i] / 100;
			int point = temp[i] % 100;
			type--;
			point--;
			if (type == 2)
			{
				type = 3;
			}
			else if (type == 3)
			{
				type = 2;
			}
			// Points 13 and 14 here are the two jokers; they keep their point and only the type
			// changes.
			if (point >= 13 && point <= 14)
			{
				type = 4;
			}
			else if (point == 0)
			{
				point = 12;
			}
			else
			{
				point--;
			}
			cards[i].Point = (byte)point;
			cards[i].Type = (byte)type;
		}
		return cards;
	}

	/// <summary>
	/// Maps a server Card back to a client code, or to -1 when Type is above 5; every caller drops
	/// -1. Types 2 and 3 swap back, points are PokerToServerCard's, and Type 4 is a joker. Example:
	/// Type 4, Point 13 gives 514; Type 2, Point 3 gives 405.
	/// </summary>
	public int ServerCardsToPoker(Eldeto.DDZ3P.Card card)
	{
		if (card.Type < 0 || card.Type > 5)
		{
			return -1;
		}
		int type = card.Type + 1;
		int point = (card.Point + 1) % 13 + 1;
		if (type == 5)
		{
			point = card.Point + 1;
		}
		else if (type == 3)
		{
			type = 4;
		}
		else if (type == 4)
		{
			type = 3;
		}
		return type * 100 + point;
	}

	/// <summary>
	/// Unpacks the bit-packed card set into client codes, ordered by point from 2 upward and then
	/// by colour. Each point/colour cell holds two bits, but only a cell equal to 1 produces a
	/// card.
	/// </summary>
	public List<int> BITCardsToPoker(BITCards bcs)
	{
		int[,] grid = new int[15, 4];
		for (int i = 0; i < 15; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				grid[i, j] = 0;
			}
		}
		int bits = 0;
		short jokerBits = 0;
		if (bcs.dwCards0 != 0)
		{
			for (emCARDPoint point = emCARDPoint.cp2; (int)point < 4; point++)
			{
				for (emCOLORType color = emCOLORType.clSpade; (int)color < 4; color++)
				{
					// dwCards0 holds points 0 to 3, eight bits per point and two per colour;
					// dwCards1 and dwCards2 hold the next four points each with the same layout,
					// after subtracting 4 or 8.
					bits = (int)((bcs.dwCards0 >> ((int)point * 8 + (int)color * 2)) & 3);
					grid[(int)point, (int)color] = bits;
				}
			}
		}
		if (bcs.dwCards1 != 0)
		{
			for (emCARDPoint point = emCARDPoint.cp6; (int)point < 8; point++)
			{
				for (emCOLORType color = emCOLORType.clSpade; (int)color < 4; color++)
				{
					bits = (int)((bcs.dwCards1 >> (((int)point - 4) * 8 + (int)color * 2)) & 3);
					grid[(int)point, (int)color] = bits;
				}
			}
		}
		if (bcs.dwCards2 != 0)
		{
			for (emCARDPoint point = emCARDPoint.cp10; (int)point < 12; point++)
			{
				for (emCOLORType color = emCOLORType.clSpade; (int)color < 4; color++)
				{
					bits = (int)((bcs.dwCards2 >> (((int)point - 8) * 8 + (int)color * 2)) & 3);
					grid[(int)point, (int)color] = bits;
				}
			}
		}
		// wCards3 keeps point 12 in its low eight bits, then from bit 8 two bits each for points
		// cpJa to 14, stored in colour 0 only.
		if (bcs.wCards3 != 0)
		{
			for (emCOLORType color = emCOLORType.clSpade; (int)color < 4; color++)
			{
				jokerBits = (short)((bcs.wCards3 >> ((int)color * 2)) & 3);
				grid[12, (int)color] = jokerBits;
			}
			for (emCARDPoint point = emCARDPoint.cpJa; (int)point <= 14; point++)
			{
				jokerBits = (short)((bcs.wCards3 >> (8 + ((int)point - 13) * 2)) & 3);
				grid[(int)point, 0] = jokerBits;
			}
		}
		List<int> result = new List<int>();
		for (int pointIndex = 0; pointIndex < 15; pointIndex++)
		{
			for (int colorIndex = 0; colorIndex < 4; colorIndex++)
			{
				// Grid row 0 is point 2, so rows map to points 2 to 16. Row 12 (14) becomes ace 1,
				// and rows 13 and 14 become suit 5 with points 14 and 15. For example, row 0
				// colour 3 gives 302 and row 13 gives 514.
				int point = pointIndex + 2;
				int suit = 0;
				if (grid[pointIndex, colorIndex] == 1)
				{
					// Colours 2 and 3 swap to suits 4 and 3; colours 0 and 1 become suits 1 and 2.
					if (colorIndex == 2)
					{
						suit = 4;
					}
					else if (colorIndex == 3)
					{
						suit = 3;
					}
					else
					{
						suit = colorIndex + 1;
					}
					if (point == 14)
					{
						point = 1;
					}
					else if (point > 14)
					{
						suit = 5;
						point--;
					}
					result.Add(suit * 100 + point);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Starts a new hand. It wipes the table, cards and ready flags, resets the multiplier, bid and
	/// pass count, and deals the decoded hand. It then opens the call panel if the local player
	/// calls first and starts a 23-second clock at the first caller.
	/// </summary>
	public void HandleMsgGameStart(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_GameBegin begin = (Eldeto.DDZ3P._DDZ3_GameBegin)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_GameBegin));
		_script_panel.ClearRootNode();
		Player1.Clear();
		ClearAllCardUI();
		ClearReadyFlag();
		_CHANGE_ROUND = 0;
		_Play_RATE = 1;
		_GAME_STATE_ = GameStateType.Begin;
		ChangeRateNums(_Play_RATE);
		ChangeCallScore(0);
		_script_panel.CloseAllPanel();
		LastPlayCard.Clear();
		// Each seat starts with 17 cards; ChangePosCardSum with 0 only redraws the counts.
		for (int i = 0; i < 3; i++)
		{
			LastCardCount[GetStationByMsgIndex(i) - 1] = 17;
			ChangePosCardSum(GetStationByMsgIndex(i), 0);
		}
		if (_script_panel.GetCallScorePanel())
		{
			_script_panel.CloseAllPanel();
		}
		Player1 = BITCardsToPoker(begin.UserCard);
		// A watcher sees 17 face-down cards (code 99) instead of the decoded hand.
		if (_IS_WATCHER_)
		{
			_script_settle.ClearSettlePanel();
			Player1.Clear();
			for (int j = 0; j < 17; j++)
			{
				Player1.Add(99);
			}
		}
		_script_playImg.ClearPlayerCall(1);
		_script_playImg.ClearPlayerCall(2);
		_script_playImg.ClearPlayerCall(3);
		int station = GetStationByMsgIndex(begin.FirstCall);
		createMatchStart();
		SoundPlayManageDDZ3P.PlayGameBeginEffect();
		CreateMySelfHandCard();
		HideBankerCard();
		if (GetStationByMsgIndex(begin.FirstCall) == 1)
		{
			_script_panel.ShowCall(0);
		}
		ShowClockAndSecendsByPos(station, 23);
	}

	/// <summary>
	/// Ends the hand. It splits the 60 revealed cards into three blocks of 20 by server seat,
	/// dropping empty slots, resets all per-hand state and shows each seat's sorted cards and score
	/// change on the settle panel.
	/// </summary>
	public void HandleMsgGameEnd20(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_GameEnd20 gameEnd = (Eldeto.DDZ3P._DDZ3_GameEnd20)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_GameEnd20));
		List<int> cards0 = new List<int>();
		List<int> cards1 = new List<int>();
		List<int> cards2 = new List<int>();
		for (int i = 1; i <= 60; i++)
		{
			int card = ServerCardsToPoker(gameEnd.UserCard[i - 1]);
			if (i <= 20)
			{
				if (card != -1)
				{
					cards0.Add(card);
				}
			}
			else if (i > 20 && i <= 40)
			{
				if (card != -1)
				{
					cards1.Add(card);
				}
			}
			else if (i > 40 && i <= 60 && card != -1)
			{
				cards2.Add(card);
			}
		}
		OpenModePlay(null);
		HideBankerCard(false);
		ClearCardWarning();
		_NOW_PLAYER = -1;
		_GAME_STATE_ = GameStateType.GameEnd;
		_CALL_SCORE_ = 0;
		_is_Send_CALL = false;
		_PLAY_ROUND_ = 0;
		_OPEN_PLAY_ = false;
		ShowClockAndSecendsByPos(-1, 25);
		BANKER_OPEN_CARDLIST.Clear();
		Player1.Clear();
		ChangePosCardSum(2, 0, false);
		ChangePosCardSum(3, 0, false);
		ChangeBangNums(2, 0);
		ChangeBangNums(3, 0);
		ChangeRateNums(gameEnd.Double);
		_script_panel.ShowSettlePanel();
		// allZero tells ShowNumsChange whether every seat scored 0 this hand.
		bool allZero = true;
		for (int j = 0; j < 3; j++)
		{
			if (gameEnd.Score[j] != 0)
			{
				allZero = false;
			}
		}
		for (int k = 0; k < 3; k++)
		{
			// Re-arms the low-card warning and clears trust marks for the next hand.
			isNeedWarning[k] = true;
			ChangeTrustFlag(GetStationByMsgIndex(k), false);
			List<int> settleCards = new List<int>();
			settleCards.Clear();
			if (k == 0)
			{
				settleCards = cards0;
				settleCards = SortByKey(settleCards);
				_script_settle.createSettleCard(GetStationByMsgIndex(k), settleCards);
			}
			else if (k == 1)
			{
				settleCards = cards1;
				settleCards = SortByKey(settleCards);
				_script_settle.createSettleCard(GetStationByMsgIndex(k), settleCards);
			}
			else
			{
				settleCards = cards2;
				settleCards = SortByKey(settleCards);
				_script_settle.createSettleCard(GetStationByMsgIndex(k), settleCards);
			}
			if (HallLogic.CurrentRoom.isScoreRoom)
			{
				_script_settle.ShowNumsChange(GetStationByMsgIndex(k), gameEnd.Score[k], allZero);
			}
			else
			{
				_script_settle.ShowNumsChange(GetStationByMsgIndex(k), gameEnd.Score[k], allZero);
			}
		}
		_Banker_Play_Count = 0;
		_Other_Play_Count = 0;
	}

	public void OnTableUserEX(Eldeto.Common.MsgItem item)
	{
	}

	/// <summary>
	/// Handles one bid. A score of 0 shows the pass image; otherwise the seat's bid is shown and
	/// the table bid is raised if the bid is not lower. The turn and a 23-second clock then move to
	/// CallTurn.
	/// </summary>
	public void HandleMsgUserCall(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_Call call = (Eldeto.DDZ3P._DDZ3_Call)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_Call));
		_GAME_STATE_ = GameStateType.CallScore;
		if (call.Score == 0)
		{
			_script_playImg.ShowPlayerAct(GetStationByMsgIndex(call.CallUser), 1);
			SoundPlayManageDDZ3P.PlayCallScoreEffect(0, GetUserSexByStation(GetStationByMsgIndex(call.CallUser)));
		}
		else
		{
			_script_playImg.ShowPlayerCallImg(GetStationByMsgIndex(call.CallUser), call.Score);
			if (_CALL_SCORE_ <= call.Score)
			{
				_CALL_SCORE_ = (byte)call.Score;
				ChangeCallScore(call.Score);
			}
			SoundPlayManageDDZ3P.PlayCallScoreEffect(call.Score, GetUserSexByStation(GetStationByMsgIndex(call.CallUser)));
		}
		_NOW_PLAYER = GetStationByMsgIndex(call.CallTurn);
		// The call panel opens only for the local player and only if a bid has not already been
		// sent this hand.
		if (GetStationByMsgIndex(call.CallTurn) == 1 && !_is_Send_CALL)
		{
			_script_panel.ShowCall(_CALL_SCORE_);
		}
		if (GetStationByMsgIndex(call.CallUser) == 1 && _script_panel.GetCallScorePanel())
		{
			_script_panel.CloseAllPanel();
		}
		ShowClockAndSecendsByPos(GetStationByMsgIndex(call.CallTurn), 23);
	}

	/// <summary>
	/// Ends bidding. It records the bottom cards and banker station, redraws all three avatars, and
	/// gives the bottom cards to the banker. It then starts a 6-second clock at station 1.
	/// </summary>
	public void HandleMsgCallEnd(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_CallEnd callEnd = (Eldeto.DDZ3P._DDZ3_CallEnd)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_CallEnd));
		ClearAllPlayCard();
		BankerCard.Clear();
		for (int i = 0; i < 3; i++)
		{
			int card = ServerCardsToPoker(callEnd.BackCard[i]);
			if (card != -1)
			{
				BankerCard.Add(card);
			}
		}
		_DZ_STATION = GetStationByMsgIndex(callEnd.Dz);
		RemovePlayerAtPos(_DZ_STATION);
		for (int i = 1; i <= 3; i++)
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
		if (_DZ_STATION == 1)
		{
			// The local banker adds the real bottom cards to the hand, while a watching banker
			// view shows them on the table but adds three face-down 99 codes to the hand.
			if (!_IS_WATCHER_)
			{
				AddNewCardToHand(BankerCard);
				ShowBankerCardList(BankerCard);
				_script_Button.SetAllTitleGruy();
				_script_Button.SetButtonActive();
			}
			else
			{
				ShowBankerCardList(BankerCard);
				BankerCard.Clear();
				BankerCard.Add(99);
				BankerCard.Add(99);
				BankerCard.Add(99);
				AddNewCardToHand(BankerCard);
				_script_Button.SetAllTitleGruy();
			}
		}
		else
		{
			// Non-banker seats are offered the double choice.
			_script_panel.ShowDouble();
			ShowBankerCardList(BankerCard);
			_script_Button.SetButtonActive();
		}
		_NOW_PLAYER = 1;
		// The banker's card count rises by 3 for the added bottom cards.
		ChangePosCardSum(_DZ_STATION, 3, true);
		if (callEnd.Score != 0)
		{
			ChangeCallScore(callEnd.Score);
		}
		SoundPlayManageDDZ3P.PlayCallScoreEffect(callEnd.Score, GetUserSexByStation(GetStationByMsgIndex(callEnd.CallUser)));
		// At station 1 with 6 seconds, ShowClockAndSecendsByPos also shows a 6-second banner when
		// the local player is banker outside JJ rooms.
		ShowClockAndSecendsByPos(1, 6);
	}

	/// <summary>
	/// Handles the banker revealing the hand. For the local banker (not watching) only the
	/// multiplier changes, since that hand is already visible; other views decode the revealed
	/// cards and draw them with OpenModePlay.
	/// </summary>
	public void HandleDZMingPai(Eldeto.Common.MsgItem item)
	{
		if (_DZ_STATION == 1 && !_IS_WATCHER_)
		{
			// The multiplier is tripled only when not already divisible by 3: 1 becomes 3 and 2
			// becomes 6, but 6 stays 6.
			if (_Play_RATE % 3 != 0)
			{
				_Play_RATE *= 3;
			}
			ChangeRateNums(_Play_RATE);
			return;
		}
		BANKER_OPEN_CARDLIST.Clear();
		byte[] data = (byte[])item.msg;
		// Payloads longer than 20 bytes use the 20-slot Card array layout, and shorter ones the
		// packed bit layout.
		if (data.Length > 20)
		{
			Eldeto.DDZ3P._DDZ3_UserCard_PC userCardPC = (Eldeto.DDZ3P._DDZ3_UserCard_PC)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_UserCard_PC));
			for (int i = 0; i < 20; i++)
			{
				int card = ServerCardsToPoker(userCardPC.UserCard[i]);
				if (card != -1)
				{
					BANKER_OPEN_CARDLIST.Add(card);
				}
			}
		}
		else
		{
			Eldeto.DDZ3P._DDZ3_UserCard userCard = (Eldeto.DDZ3P._DDZ3_UserCard)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_UserCard));
			BANKER_OPEN_CARDLIST = BITCardsToPoker(userCard.UserCard);
		}
		ClearAllPlayCard();
		BankerCard.Clear();
		HideBankerCard(false);
		_OPEN_PLAY_ = true;
		if (_Play_RATE % 3 != 0)
		{
			_Play_RATE *= 3;
		}
		ChangeRateNums(_Play_RATE);
		OpenModePlay(BANKER_OPEN_CARDLIST);
		ShowClockAndSecendsByPos(_DZ_STATION, 23);
	}

	/// <summary>
	/// Ends the doubling round. In rules below 2 it shows each seat's double marker and sound, then
	/// clears the node images and hands the 23-second clock to the banker; a local banker gets the
	/// reveal-or-play panel.
	/// </summary>
	public void HandleMsgADDEND(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_AddEnd addEnd = (Eldeto.DDZ3P._DDZ3_AddEnd)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_AddEnd));
		for (int i = 0; i < 3; i++)
		{
			int station = GetStationByMsgIndex(i);
			if ((int)HallLogic.CurrentRoom.nnRuleID < 2)
			{
				if (addEnd.dubScore[i] != 0)
				{
					ChangeBangNums(station, addEnd.dubScore[i]);
					SoundPlayManageDDZ3P.PlayDoubleEffect(true, GetUserSexByStation(GetStationByMsgIndex(i)));
				}
				else
				{
					SoundPlayManageDDZ3P.PlayDoubleEffect(false, GetUserSexByStation(GetStationByMsgIndex(i)));
				}
			}
			_script_playImg.ClearPlayerNodeImg(station);
		}
		if (_DZ_STATION == 1)
		{
			_script_panel.ShowPlayCardWithMingPai();
		}
		ShowClockAndSecendsByPos(_DZ_STATION, 23);
	}

	/// <summary>
	/// Applies a play from the packed-bit message. It doubles the multiplier on bombs, orders
	/// straights for display and lowers the seat's count. It also updates the hand or revealed
	/// cards, records the play as the one to beat and offers tips when the local player must
	/// follow.
	/// </summary>
	public void HandleMsgPokerPlayCard(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_UserPlayCard playCard = (Eldeto.DDZ3P._DDZ3_UserPlayCard)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_UserPlayCard));
		_CHANGE_ROUND = 0;
		LastPlayCard.Clear();
		List<int> cards = new List<int>();
		cards = BITCardsToPoker(playCard.PlayCard);
		CARDType cardType = _script_Type.IsCanPlay(cards);
		// Both a four-card bomb and a joker rocket double the multiplier; e.g. two bombs in one
		// hand take 1 to 4.
		if (cardType == CARDType.ctBomb4 || _script_Type.IsCanPlay(cards) == CARDType.ctBombJ)
		{
			_Play_RATE *= 2;
			ChangeRateNums(_Play_RATE);
		}
		if (cardType == CARDType.ctDoubleSerial || cardType == CARDType.ctSerial)
		{
			// Straights are sorted by point, and a run holding both ace and king moves its ace
			// (two aces for pairs) to the end. For example, 101,110,111,112,113 shows as
			// 110,111,112,113,101.
			IOrderedEnumerable<int> ordered = Enumerable.OrderBy(cards, (int i) => i % 100);
			List<int> sorted = new List<int>();
			foreach (int card in ordered)
			{
				sorted.Add(card);
			}
			cards = sorted;
			if (cards[0] % 100 == 1 && cards[cards.Count - 1] % 100 == 13)
			{
				int first = cards[0];
				cards.RemoveAt(0);
				cards.Add(first);
				if (cardType == CARDType.ctDoubleSerial)
				{
					int second = cards[0];
					cards.RemoveAt(0);
					cards.Add(second);
				}
			}
		}
		int playCardNums = playCard.PlayCardNums;
		int station = GetStationByMsgIndex(playCard.user);
		_NOW_PLAYER = GetStationByMsgIndex(playCard.next);
		CreateCardTypeAni(cardType);
		// The count drops by the number the server reports, not by cards.Count.
		ChangePosCardSum(station, -playCardNums);
		if (station == _DZ_STATION)
		{
			_Banker_Play_Count++;
		}
		else
		{
			_Other_Play_Count++;
		}
		if (station == 1)
		{
			_script_Button.SetAllTitleGruy();
			_script_panel.CloseAllPanel();
			DelHandCard(cards);
			if (_OPEN_PLAY_ && _IS_WATCHER_)
			{
				foreach (int played in cards)
				{
					// The break right after Remove stops the inner foreach before it sees the
					// changed list, and removes only one copy per played card.
					foreach (int open in BANKER_OPEN_CARDLIST)
					{
						if (open == played)
						{
							BANKER_OPEN_CARDLIST.Remove(open);
							break;
						}
					}
				}
				OpenModePlay(BANKER_OPEN_CARDLIST);
				LastPlayCard = cards;
			}
		}
		else if (_OPEN_PLAY_ && station == _DZ_STATION)
		{
			foreach (int played in cards)
			{
				foreach (int open in BANKER_OPEN_CARDLIST)
				{
					if (open == played)
					{
						BANKER_OPEN_CARDLIST.Remove(open);
						break;
					}
				}
			}
			OpenModePlay(BANKER_OPEN_CARDLIST);
			LastPlayCard = cards;
		}
		else
		{
			LastPlayCard = cards;
		}
		// Tips are offered only when the next player is local and differs from the one who just
		// played.
		if (GetStationByMsgIndex(playCard.next) == 1 && playCard.next != playCard.user)
		{
			_Tips_Count = 0;
			_script_panel.ShowPlayCard(GetTipsCard());
		}
		ShowClockAndSecendsByPos(GetStationByMsgIndex(playCard.next), 23);
		ShowPlayCard(station, cards);
		// cards[0] picks the sound, so this relies on the play holding at least one card.
		SoundPlayManageDDZ3P.PlayCardTypeEffect(cardType, cards[0], GetUserSexByStation(GetStationByMsgIndex(playCard.user)));
	}

	/// <summary>
	/// Same flow as HandleMsgPokerPlayCard for the 20-slot Card array layout, without the straight
	/// reordering; the follow check compares the raw next seat with HallLogic.curr_station.
	/// </summary>
	public void HandleMsgPokerPCPlayCard(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_UserPCPlayCard playCard = (Eldeto.DDZ3P._DDZ3_UserPCPlayCard)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_UserPCPlayCard));
		_CHANGE_ROUND = 0;
		LastPlayCard.Clear();
		List<int> cards = new List<int>();
		// Empty slots decode to -1 and are skipped.
		for (int i = 0; i < 20; i++)
		{
			if (ServerCardsToPoker(playCard.PlayCard[i]) != -1)
			{
				cards.Add(ServerCardsToPoker(playCard.PlayCard[i]));
			}
		}
		int playCardNums = playCard.PlayCardNums;
		int station = GetStationByMsgIndex(playCard.user);
		CARDType cardType = _script_Type.IsCanPlay(cards);
		_NOW_PLAYER = GetStationByMsgIndex(playCard.next);
		CreateCardTypeAni(cardType);
		if (cardType == CARDType.ctBomb4 || _script_Type.IsCanPlay(cards) == CARDType.ctBombJ)
		{
			_Play_RATE *= 2;
			ChangeRateNums(_Play_RATE);
		}
		ChangePosCardSum(station, -playCardNums);
		if (station == _DZ_STATION)
		{
			_Banker_Play_Count++;
		}
		else
		{
			_Other_Play_Count++;
		}
		if (station == 1)
		{
			_script_Button.SetAllTitleGruy();
			_script_panel.CloseAllPanel();
			DelHandCard(cards);
			if (_OPEN_PLAY_ && _IS_WATCHER_)
			{
				foreach (int played in cards)
				{
					foreach (int open in BANKER_OPEN_CARDLIST)
					{
						if (open == played)
						{
							BANKER_OPEN_CARDLIST.Remove(open);
							break;
						}
					}
				}
				OpenModePlay(BANKER_OPEN_CARDLIST);
				LastPlayCard = cards;
			}
		}
		else if (_OPEN_PLAY_ && station == _DZ_STATION)
		{
			foreach (int played in cards)
			{
				foreach (int open in BANKER_OPEN_CARDLIST)
				{
					if (open == played)
					{
						BANKER_OPEN_CARDLIST.Remove(open);
						break;
					}
				}
			}
			OpenModePlay(BANKER_OPEN_CARDLIST);
			LastPlayCard = cards;
		}
		else
		{
			LastPlayCard = cards;
		}
		if (playCard.next == HallLogic.curr_station && playCard.next != playCard.user)
		{
			_Tips_Count = 0;
			_script_panel.ShowPlayCard(GetTipsCard());
		}
		ShowClockAndSecendsByPos(GetStationByMsgIndex(playCard.next), 23);
		ShowPlayCard(station, cards);
		SoundPlayManageDDZ3P.PlayCardTypeEffect(cardType, cards[0], GetUserSexByStation(GetStationByMsgIndex(playCard.user)));
	}

	/// <summary>
	/// Handles a pass. After two passes in a row the table and LastPlayCard are cleared, so the
	/// next player leads; the turn and a 23-second clock move to the next seat.
	/// </summary>
	public void HandleMsgUserPass(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_Pass pass = (Eldeto.DDZ3P._DDZ3_Pass)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_Pass));
		_CHANGE_ROUND++;
		_script_playImg.ShowPlayerAct(GetStationByMsgIndex(pass.user), 2);
		SoundPlayManageDDZ3P.PlayPassEffect(GetUserSexByStation(GetStationByMsgIndex(pass.user)));
		if (_CHANGE_ROUND >= 2)
		{
			_CHANGE_ROUND = 0;
			ClearAllPlayCard();
			LastPlayCard.Clear();
		}
		_NOW_PLAYER = GetStationByMsgIndex(pass.next);
		ShowClockAndSecendsByPos(_NOW_PLAYER, 23);
		if (pass.user == HallLogic.curr_station)
		{
			_script_panel.ClosePlayPanel();
		}
		// When the local player is next, a non-zero pass count means following, so tips are
		// computed; a count just reset to 0 means leading, so the lead panel opens.
		if (pass.next == HallLogic.curr_station && _CHANGE_ROUND != 0)
		{
			_Tips_Count = 0;
			_script_panel.ShowPlayCard(GetTipsCard());
		}
		else if (pass.next == HallLogic.curr_station && _CHANGE_ROUND == 0)
		{
			_script_panel.ShowFirstPlay();
		}
	}

	/// <summary>
	/// Shows the settle result after a player runs away: empty card rows for all three stations and
	/// each server seat's score change.
	/// </summary>
	public void HandleMsgUserRunaway(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_UserRunAway runAway = (Eldeto.DDZ3P._DDZ3_UserRunAway)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_UserRunAway));
		List<int> cardlist = new List<int>();
		_script_settle.createSettleCard(1, cardlist);
		_script_settle.createSettleCard(2, cardlist);
		_script_settle.createSettleCard(3, cardlist);
		for (int i = 0; i < 3; i++)
		{
			_script_settle.ShowNumsChange(GetStationByMsgIndex(i), runAway.score[i], false);
		}
	}

	/// <summary>
	/// Restores a table after reconnecting. It rebuilds the hand, bid, multiplier, bottom cards,
	/// card counts, double markers and trust flags, and each seat's last play. The Call, Add and
	/// Game end flags then pick which panel and clock to show.
	/// </summary>
	public void HandleMsgUserComeIn(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		ClearAllPlayCard();
		ClearAllCardUI();
		Eldeto.DDZ3P._DDZ3_CutUserComeIn comeIn = (Eldeto.DDZ3P._DDZ3_CutUserComeIn)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_CutUserComeIn));
		_script_panel.CloseAllPanel();
		Player1.Clear();
		Player1 = BITCardsToPoker(comeIn.UserCard);
		CreateMySelfHandCard();
		_CALL_SCORE_ = 0;
		for (int i = 0; i < 3; i++)
		{
			// Entries of 205 or above 3 are skipped when finding the highest bid; e.g. 1, 205, 3
			// yields 3.
			if (comeIn.CallScore[i] != 205 && comeIn.CallScore[i] <= 3 && _CALL_SCORE_ <= comeIn.CallScore[i])
			{
				_CALL_SCORE_ = comeIn.CallScore[i];
			}
		}
		_Play_RATE = comeIn.Double;
		ChangeBaseMoney(comeIn.PerScore);
		// A stored multiplier divisible by 3 is divided by 3 once, e.g. 12 becomes 4.
		if (_Play_RATE % 3 == 0)
		{
			_Play_RATE /= 3;
		}
		ChangeRateNums(_Play_RATE);
		ChangeCallScore(_CALL_SCORE_);
		byte callEnd = comeIn.CallEnd;
		byte addEnd = comeIn.AddEnd;
		byte gameEnd = comeIn.GameEnd;
		_DZ_STATION = GetStationByMsgIndex(comeIn.DZ);
		if (callEnd == 1)
		{
			RemovePlayerAtPos(_DZ_STATION);
			PlayerAnimotionInit(_DZ_STATION, true);
		}
		BankerCard.Clear();
		for (int i = 0; i < 3; i++)
		{
			int station = GetStationByMsgIndex(i);
			ShowReadyByPos(station, false);
			if (ServerCardsToPoker(comeIn.TableCard[i]) != -1)
			{
				BankerCard.Add(ServerCardsToPoker(comeIn.TableCard[i]));
			}
			LastCardCount[station - 1] = (byte)comeIn.UserCardNums[i];
			ChangePosCardSum(station, 0);
			if (comeIn.AddEnd == 1)
			{
				int bangStation = GetStationByMsgIndex(i);
				ChangeBangNums(bangStation, comeIn.AddScore[i]);
			}
			if (station != 1)
			{
				if (comeIn.m_bUserTrust[i] == 1)
				{
					ChangeTrustFlag(station, true);
				}
				else
				{
					ChangeTrustFlag(station, false);
				}
			}
			else if (comeIn.m_bUserTrust[i] == 1)
			{
				m_trust_flag = true;
				_script_panel.ShowTrustPanel();
			}
			else if (comeIn.m_bUserTrust[i] == 0)
			{
				m_trust_flag = false;
				_script_panel.CloseTrustPanel();
			}
		}
		// isFirstPlay stays true unless another seat has cards on the table; in that case
		// LastPlayCard takes the last such seat's cards and the local player must follow rather
		// than lead.
		bool isFirstPlay = true;
		for (int i = 0; i < 3; i++)
		{
			List<int> oldCards = BITCardsToPoker(comeIn.OldCard[i]);
			if (oldCards.Count > 0)
			{
				if (GetStationByMsgIndex(i) != 1)
				{
					LastPlayCard.Clear();
					isFirstPlay = false;
					LastPlayCard = oldCards;
				}
			}
			if (oldCards.Count > 0)
			{
				ShowPlayCard(GetStationByMsgIndex(i), oldCards);
			}
			else if (comeIn.CallEnd == 1)
			{
				_script_playImg.ShowPlayerAct(GetStationByMsgIndex(i), 2);
			}
		}
		// After bidding without doubles done, non-bankers get the double panel; with doubles done
		// and the game running, the local player's turn opens follow or lead, and the clock goes
		// to CardTurn.
		if (callEnd == 1)
		{
			ShowBankerCardList(BankerCard);
			if (addEnd == 0 && _DZ_STATION != 1)
			{
				_GAME_STATE_ = GameStateType.Redouble;
				_script_panel.ShowDouble();
			}
			else if (addEnd == 1 && gameEnd == 0)
			{
				_GAME_STATE_ = GameStateType.PlayCard;
				if (GetStationByMsgIndex(comeIn.CardTurn) == 1)
				{
					ClearMyPlayCard();
					if (!isFirstPlay)
					{
						_script_panel.ShowPlayCard(true);
					}
					else
					{
						_script_panel.ShowFirstPlay();
					}
					ShowClockAndSecendsByPos(GetStationByMsgIndex(comeIn.CardTurn), 23);
				}
				else
				{
					ShowClockAndSecendsByPos(GetStationByMsgIndex(comeIn.CardTurn), 23);
				}
			}
		}
		else if (callEnd == 0 && addEnd == 0 && gameEnd == 0)
		{
			_GAME_STATE_ = GameStateType.CallScore;
			HideBankerCard();
			if (GetStationByMsgIndex(comeIn.CallTurn) == 1)
			{
				_script_panel.ShowCall((int)comeIn.Score);
			}
		}
	}

	/// <summary>
	/// Enters watch mode from a full state snapshot. Payloads under 125 bytes use the come-in
	/// layout handled here; longer ones go to SecendDealWatchData.
	/// </summary>
	public void HandleMsgCanWatch(Eldeto.Common.MsgItem item)
	{
		_IS_WATCHER_ = true;
		byte[] data = (byte[])item.msg;
		RenbeRio.Helper.HelperTimer.KillByFlag("TIMER_FLAG_ClOCK_COUNTER");
		ClearAllPlayCard();
		ClearAllCardUI();
		Player1.Clear();
		BANKER_OPEN_CARDLIST.Clear();
		LastPlayCard.Clear();
		if (data.Length < 125)
		{
			Eldeto.DDZ3P._DDZ3_CutUserComeIn comeIn = (Eldeto.DDZ3P._DDZ3_CutUserComeIn)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_CutUserComeIn));
			_script_panel.CloseAllPanel();
			_DZ_STATION = GetStationByMsgIndex(comeIn.DZ);
			Player1.Clear();
			ClearAllCardUI();
			Player1 = BITCardsToPoker(comeIn.UserCard);
			CreateMySelfHandCard();
			_CALL_SCORE_ = comeIn.Score;
			_Play_RATE = comeIn.Double;
			ChangeBaseMoney(comeIn.PerScore);
			// The multiplier is divided by 3 only when the watched station is not the banker.
			if (_Play_RATE % 3 == 0 && _DZ_STATION != 1)
			{
				_Play_RATE /= 3;
			}
			ChangeRateNums(_Play_RATE);
			ChangeCallScore(_CALL_SCORE_);
			byte callEnd = comeIn.CallEnd;
			byte addEnd = comeIn.AddEnd;
			byte gameEnd = comeIn.GameEnd;
			_DZ_STATION = GetStationByMsgIndex(comeIn.DZ);
			RemovePlayerAtPos(_DZ_STATION);
			PlayerAnimotionInit(_DZ_STATION, true);
			for (int i = 0; i < 3; i++)
			{
				int station = GetStationByMsgIndex(i);
				if (ServerCardsToPoker(comeIn.TableCard[i]) != -1)
				{
					BankerCard.Add(ServerCardsToPoker(comeIn.TableCard[i]));
				}
				LastCardCount[station - 1] = (byte)comeIn.UserCardNums[i];
				ChangePosCardSum(station, 0);
				ChangeBangNums(station, comeIn.AddScore[i]);
				if (station != 1)
				{
					if (comeIn.m_bUserTrust[i] == 1)
					{
						ChangeTrustFlag(station, true);
					}
					else
					{
						ChangeTrustFlag(station, false);
					}
				}
				else if (comeIn.m_bUserTrust[i] == 1)
				{
					m_trust_flag = true;
					_script_panel.ShowTrustPanel();
				}
				else if (comeIn.m_bUserTrust[i] == 0)
				{
					m_trust_flag = false;
					_script_panel.CloseTrustPanel();
				}
			}
			// ifCanPass ends up true when the last seat with cards on the table is station 1; that
			// seat's turn then opens the lead panel instead of the follow panel.
			bool ifCanPass = false;
			for (int i = 0; i < 3; i++)
			{
				List<int> oldCards = BITCardsToPoker(comeIn.OldCard[i]);
				if (oldCards.Count > 0)
				{
					LastPlayCard.Clear();
					if (GetStationByMsgIndex(i) == 1)
					{
						ifCanPass = true;
					}
					else
					{
						ifCanPass = false;
						LastPlayCard = oldCards;
					}
				}
				if (oldCards.Count > 0)
				{
					ShowPlayCard(GetStationByMsgIndex(i), oldCards);
				}
				else if (comeIn.CallEnd == 1)
				{
					_script_playImg.ShowPlayerAct(GetStationByMsgIndex(i), 2);
				}
			}
			_GAME_STATE_ = GameStateType.Begin;
			if (callEnd == 1)
			{
				if (addEnd == 0 && _DZ_STATION != 1)
				{
					_script_panel.ShowDouble();
					_GAME_STATE_ = GameStateType.Redouble;
				}
				else if (addEnd == 1 && gameEnd == 0)
				{
					_GAME_STATE_ = GameStateType.PlayCard;
					if (GetStationByMsgIndex(comeIn.CardTurn) == 1)
					{
						ClearMyPlayCard();
						if (!ifCanPass)
						{
							_script_panel.ShowPlayCard(true);
						}
						else
						{
							_script_panel.ShowFirstPlay();
						}
						ShowClockAndSecendsByPos(GetStationByMsgIndex(comeIn.CardTurn), 23);
					}
					else
					{
						ShowClockAndSecendsByPos(GetStationByMsgIndex(comeIn.CardTurn), 23);
					}
				}
			}
			else if (callEnd == 0 && addEnd == 0)
			{
				_GAME_STATE_ = GameStateType.CallScore;
			}
			ShowBankerCardList(BankerCard);
		}
		else
		{
			SecendDealWatchData(item);
		}
	}

	/// <summary>
	/// Enters watch mode when the watched hand cannot be shown. It rebuilds counts and markers,
	/// gives station 1 one face-down card per card held, and rebuilds last plays from the 60-slot
	/// OldCard array with per-seat counts.
	/// </summary>
	public void HandleMsgCantWatch(Eldeto.Common.MsgItem item)
	{
		_IS_WATCHER_ = true;
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ_MobileCantWatchData watchData = (Eldeto.DDZ3P._DDZ_MobileCantWatchData)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ_MobileCantWatchData));
		_script_panel.CloseAllPanel();
		RenbeRio.Helper.HelperTimer.KillByFlag("TIMER_FLAG_ClOCK_COUNTER");
		_DZ_STATION = GetStationByMsgIndex(watchData.DZ);
		ClearAllPlayCard();
		ClearAllCardUI();
		Player1.Clear();
		BANKER_OPEN_CARDLIST.Clear();
		LastPlayCard.Clear();
		_CALL_SCORE_ = watchData.Score;
		_Play_RATE = watchData.Double;
		ChangeBaseMoney(watchData.PerScore);
		if (_Play_RATE % 3 == 0 && _DZ_STATION != 1)
		{
			_Play_RATE /= 3;
		}
		ChangeRateNums(_Play_RATE);
		ChangeCallScore(_CALL_SCORE_);
		byte callEnd = watchData.CallEnd;
		byte addEnd = watchData.AddEnd;
		byte gameEnd = watchData.GameEnd;
		for (int i = 0; i < 3; i++)
		{
			int station = GetStationByMsgIndex(i);
			if (ServerCardsToPoker(watchData.TableCard[i]) != -1)
			{
				BankerCard.Add(ServerCardsToPoker(watchData.TableCard[i]));
			}
			LastCardCount[station - 1] = (byte)watchData.UserCardNums[i];
			ChangeBangNums(station, watchData.AddScore[i]);
			if (station != 1)
			{
				ChangePosCardSum(station, 0);
				continue;
			}
			Player1.Clear();
			ClearAllCardUI();
			for (int j = 0; j < watchData.UserCardNums[i]; j++)
			{
				Player1.Add(99);
			}
			CreateMySelfHandCard();
		}
		bool ifCanPass = false;
		List<int> oldCards0 = new List<int>();
		List<int> oldCards1 = new List<int>();
		List<int> oldCards2 = new List<int>();
		oldCards0.Clear();
		oldCards1.Clear();
		oldCards2.Clear();
		int count0 = watchData.OldCardNums[0];
		int count1 = watchData.OldCardNums[1];
		int count2 = watchData.OldCardNums[2];
		// k / 20 picks the list: k 1 to 19 gives the first, 20 to 39 the second and 40 to 60 the
		// third. A card is taken only while that list's remaining count is above 0, and empty
		// slots and 101 are skipped.
		for (int k = 1; k <= 60; k++)
		{
			int card = ServerCardsToPoker(watchData.OldCard[k - 1]);
			if (k / 20 == 0)
			{
				if (card != -1 && count0 > 0 && card != 101)
				{
					count0--;
					oldCards0.Add(card);
				}
			}
			else if (k / 20 == 1)
			{
				if (card != -1 && count1 > 0 && card != 101)
				{
					count1--;
					oldCards1.Add(card);
				}
			}
			else if (card != -1 && count2 > 0 && card != 101)
			{
				count2--;
				oldCards2.Add(card);
			}
			// At the final slot, lists whose size differs from their remaining count get 101 codes
			// appended.
			if (k != 60)
			{
				continue;
			}
			if (oldCards0.Count != count0)
			{
				for (int j = 0; j < count0 - oldCards0.Count; j++)
				{
					oldCards0.Add(101);
				}
			}
			if (oldCards1.Count != count1)
			{
				for (int j = 0; j < count1 - oldCards1.Count; j++)
				{
					oldCards1.Add(101);
				}
			}
			if (oldCards2.Count != count2)
			{
				for (int j = 0; j < count2 - oldCards2.Count; j++)
				{
					oldCards2.Add(101);
				}
			}
		}
		for (int k = 0; k < 3; k++)
		{
			List<int> oldCards = new List<int>();
			oldCards.Clear();
			if (k == 0)
			{
				oldCards = oldCards0;
			}
			else if (k == 1)
			{
				oldCards = oldCards1;
			}
			else if (k == 2)
			{
				oldCards = oldCards2;
			}
			if (oldCards.Count > 0)
			{
				LastPlayCard.Clear();
				if (GetStationByMsgIndex(k) == 1)
				{
					ifCanPass = true;
				}
				else
				{
					ifCanPass = false;
					LastPlayCard = oldCards;
				}
			}
			if (oldCards.Count > 0)
			{
				ShowPlayCard(GetStationByMsgIndex(k), oldCards);
			}
			else if (watchData.CallEnd == 1)
			{
				_script_playImg.ShowPlayerAct(GetStationByMsgIndex(k), 2);
			}
		}
		_GAME_STATE_ = GameStateType.Begin;
		if (callEnd == 1)
		{
			RemovePlayerAtPos(_DZ_STATION);
			PlayerAnimotionInit(_DZ_STATION, true);
			ShowBankerCardList(BankerCard);
			if (addEnd == 0 && _DZ_STATION != 1)
			{
				_GAME_STATE_ = GameStateType.Redouble;
				_script_panel.ShowDouble();
			}
			else if (addEnd == 1 && gameEnd == 0)
			{
				_GAME_STATE_ = GameStateType.PlayCard;
				if (GetStationByMsgIndex(watchData.CardTurn) == 1)
				{
					ClearMyPlayCard();
					if (!ifCanPass)
					{
						_script_panel.ShowPlayCard(true);
					}
					else
					{
						_script_panel.ShowFirstPlay();
					}
					ShowClockAndSecendsByPos(GetStationByMsgIndex(watchData.CardTurn), 23);
				}
				else
				{
					ShowClockAndSecendsByPos(GetStationByMsgIndex(watchData.CardTurn), 23);
				}
			}
		}
		else if (callEnd == 0 && addEnd == 0)
		{
			_GAME_STATE_ = GameStateType.CallScore;
		}
	}

	/// <summary>
	/// Updates the base stake text from the server's number.
	/// </summary>
	public void HandleBaseMoney(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_Prints_ prints = (Eldeto.DDZ3P._DDZ3_Prints_)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_Prints_));
		ChangeBaseMoney(prints.Number);
	}

	/// <summary>
	/// Marks trust for other seats; for the local seat it shows or hides the trust panel and resets
	/// raised hand cards when trust turns on.
	/// </summary>
	public void HandleMsgTrust(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_Trust trust = (Eldeto.DDZ3P._DDZ3_Trust)ConvertToStruct(data, typeof(Eldeto.DDZ3P._DDZ3_Trust));
		int station = GetStationByMsgIndex(trust.station);
		if (station != 1)
		{
			if (trust.isTrust == 1)
			{
				ChangeTrustFlag(station, true);
			}
			else
			{
				ChangeTrustFlag(station, false);
			}
		}
		else if (trust.isTrust == 1)
		{
			m_trust_flag = true;
			_script_panel.ShowTrustPanel();
			ResetHandCard();
		}
		else if (trust.isTrust == 0)
		{
			m_trust_flag = false;
			_script_panel.CloseTrustPanel();
		}
	}

	/// <summary>
	/// Shows the ready panel with a 25-second clock outside JJ rooms. If the player has not readied
	/// when the wait ends, the table is left, except in match rooms.
	/// </summary>
	public void ShowReadyPanel()
	{
		if (HallLogic.CurrentRoom.isJJRoom)
		{
			return;
		}
		_script_panel.ShowReady();
		ShowClockAndSecendsByPos(1, 25);
		// Killing the clock flag first means a repeat call restarts the 25-second wait instead of
		// adding another under the same flag.
		RenbeRio.Helper.HelperTimer.KillByFlag("TIMER_FLAG_ClOCK_COUNTER");
		RenbeRio.Helper.HelperTimer.Wait(25f, delegate
		{
			if (!HallLogic.CurrentRoom.isMatchRoom)
			{
				ClickLeave();
			}
		}, "TIMER_FLAG_ClOCK_COUNTER");
	}

	/// <summary>
	/// Readies for the next hand. It hides the clock, clears the last hand's cards, settle panel
	/// and table texts, cancels the leave timer and sends ready to the server.
	/// </summary>
	public void ClickReady()
	{
		ShowClockAndSecendsByPos(-1, 25);
		if (_PLAY_ROUND_ >= 0)
		{
			_script_settle.ClearSettlePanel();
			Player1.Clear();
			ClearAllPlayCard();
			ClearAllCardUI();
			_script_Button.ResetAllTitleButton();
			ChangeCallScore(0);
			_Play_RATE = 1;
			ChangeRateNums(_Play_RATE);
			ChangeBaseMoney(0);
			ChangeCallScore(0);
			_script_playImg.ClearPlayerNodeImg(1);
		}
		RenbeRio.Helper.HelperTimer.KillByFlag("TIMER_FLAG_ClOCK_COUNTER");
		_script_panel.CloseAllPanel();
		_script_panel.CloseTrustPanel();
		Mactch_ph = null;
		CommModule.Singleton.SendIAmReady();
	}

	public void ClickLeave()
	{
		RenbeRio.Helper.HelperTimer.KillByFlag("TIMER_FLAG_ClOCK_COUNTER");
		SceneManageDDZ3P.Instance.ExitGameTable();
	}

	/// <summary>
	/// Hides all three clocks, then shows one at station pos and restarts the countdown at seconds.
	/// It also clears the Card and PlayAct children at that station, since a new turn replaces
	/// them; any pos outside 1 to 3 stops the countdown at -1.
	/// </summary>
	private void ShowClockAndSecendsByPos(int pos, int seconds)
	{
		for (int i = 0; i < 3; i++)
		{
			string name = $"CardPlay{i}";
			GameObject playNode = GameObject.Find(name);
			GameObject clock = playNode.transform.Find("Clock").gameObject;
			clock.SetActive(false);
		}
		// Only the call from HandleMsgCallEnd (station 1, 6 seconds) while the local player is
		// banker and outside JJ rooms spawns a non-clickable image under CardPlay0, destroyed
		// after 6 seconds.
		if (pos == 1 && seconds == 6 && _DZ_STATION == 1 && !HallLogic.CurrentRoom.isJJRoom)
		{
			GameObject myPlayNode = GameObject.Find("CardPlay0");
			GameObject flag = new GameObject("warning", typeof(Image));
			flag.GetComponent<Image>().raycastTarget = false;
			flag.transform.SetParent(myPlayNode.transform);
			flag.transform.localPosition = new Vector3(0f, -10f, 0f);
			flag.transform.localScale = Vector3.one;
			flag.GetComponent<Image>().sprite = OtherImage.Get("jb_wenzi");
			flag.GetComponent<Image>().SetNativeSize();
			RenbeRio.Helper.HelperTimer.Wait(6f, delegate
			{
				UnityEngine.Object.Destroy(flag.gameObject);
			}, "null");
		}
		if (pos > 0 && pos <= 3)
		{
			// Stops the warning sound that CountTimer starts at 5 seconds when the local turn
			// moves on with the clock already that low.
			if (_NOW_PLAYER == 1 && _ReadyTime <= 5)
			{
				SoundPlayManageDDZ3P.StopClockEffect();
			}
			string name2 = $"CardPlay{pos - 1}";
			GameObject playNode = GameObject.Find(name2);
			for (int j = 0; j < playNode.transform.childCount; j++)
			{
				if (playNode.transform.GetChild(j).name == "Card" || playNode.transform.GetChild(j).name == "PlayAct")
				{
					UnityEngine.Object.Destroy(playNode.transform.GetChild(j).gameObject);
				}
			}
			GameObject clock = playNode.transform.Find("Clock").gameObject;
			clock.transform.GetComponentInChildren<Text>().text = $"{seconds:D2}";
			clock.SetActive(true);
			clock.transform.SetAsLastSibling();
			SetTimerCount(seconds);
		}
		else
		{
			SetTimerCount(-1);
		}
	}

	public void SetTimerCount(int t)
	{
		_ReadyTime = t;
	}

	/// <summary>
	/// Ticks once a second from Timer. Stops at 0, answers an open double or call panel with 0 on
	/// the last second, plays the warning at 5 seconds on the local turn outside doubling, and
	/// writes the new value into all three clocks.
	/// </summary>
	public void CountTimer(string panelName)
	{
		if (_ReadyTime <= 0)
		{
			_ReadyTime = 0;
			return;
		}
		// With one second left, the open double or call panel is answered with 0 and closed before
		// the count reaches zero.
		if (_ReadyTime == 1)
		{
			if (_script_panel.GetDoublePanel())
			{
				MessageSendDDZ3P.Singleton.sendAddScore(0);
				_script_panel.CloseAllPanel();
			}
			if (_script_panel.GetCallScorePanel())
			{
				MessageSendDDZ3P.Singleton.sendCall(0);
				_script_panel.CloseAllPanel();
			}
		}
		_ReadyTime--;
		if (_ReadyTime == 5 && _GAME_STATE_ != GameStateType.Redouble && _NOW_PLAYER == 1)
		{
			SoundPlayManageDDZ3P.PlayClockWarningEffect();
		}
		for (int i = 0; i < 3; i++)
		{
			string name = $"CardPlay{i}";
			GameObject playNode = GameObject.Find(name);
			GameObject clock = playNode.transform.Find("Clock").gameObject;
			clock.transform.GetComponentInChildren<Text>().text = $"{_ReadyTime:D2}";
		}
	}

	/// <summary>
	/// Turns a room station into a local station by subtracting HallLogic.curr_station and adding 3
	/// when the result is 0 or less.
	/// </summary>
	private int getStation(int byRoomStation)
	{
		int curr_station = HallLogic.curr_station;
		int station = byRoomStation - curr_station;
		if (station <= 0)
		{
			station += 3;
		}
		return station;
	}

	private int getStation(byte byRoomStation)
	{
		int curr_station = HallLogic.curr_station;
		int station = byRoomStation - curr_station;
		if (station <= 0)
		{
			station += 3;
		}
		return station;
	}

	/// <summary>
	/// Turns a 0-based message seat into a local station, so the local seat always becomes 1. With
	/// curr_station 2: seat 2 gives 1, seat 0 gives 2, seat 1 gives 3. The int and byte getStation
	/// overloads skip the +1 because room stations come one higher.
	/// </summary>
	private int GetStationByMsgIndex(int byRoomStation)
	{
		byRoomStation++;
		int curr_station = HallLogic.curr_station;
		int station = byRoomStation - curr_station;
		if (station <= 0)
		{
			station += 3;
		}
		return station;
	}

	private void OnEnterRoomResp(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WPServer_EnterRoomResp enterRoomResp = (Eldeto.Common.WPServer_EnterRoomResp)item.msg;
	}

	/// <summary>
	/// Updates money or score for a user. Match rooms update every matching entry in users; other
	/// rooms look up the station and do nothing when it is 0.
	/// </summary>
	private void OnUpdateMoneyEx(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WP_WPServerUpdateScoreMoneyEx update = (Eldeto.Common.WP_WPServerUpdateScoreMoneyEx)item.msg;
		if (HallLogic.CurrentRoom.isMatchRoom)
		{
			foreach (User value in users.Values)
			{
				if (value.userId == update.iuserID)
				{
					if (update.MoneyType == EM_MONEY_TYPE.GOLDMONEY)
					{
						value.Money = update.i64ResultNum;
					}
					else if (update.MoneyType == EM_MONEY_TYPE.SCORE)
					{
						value.Score = update.i64ResultNum;
					}
				}
			}
			return;
		}
		int station = GetStationFromUserId(update.iuserID);
		if (station != 0)
		{
			if (update.MoneyType == EM_MONEY_TYPE.GOLDMONEY)
			{
				users[station].Money = update.i64ResultNum;
			}
			else if (update.MoneyType == EM_MONEY_TYPE.SCORE)
			{
				users[station].Score = update.i64ResultNum;
			}
		}
	}

	private void OnGameSetRule(Eldeto.Common.MsgItem item)
	{
		byte[] data = (byte[])item.msg;
	}

	/// <summary>
	/// Returns the user at a local station, or null when that station is empty.
	/// </summary>
	public User GetUser(int station)
	{
		User result = null;
		if (users.ContainsKey(station))
		{
			result = users[station];
		}
		return result;
	}

	private void getUserHead(uint userid)
	{
		CommModule.GetUserLogoIndex(userid, 0);
	}

	/// <summary>
	/// Returns 1 for the local user without checking users, the matching station for others, and 0
	/// when the id is not seated.
	/// </summary>
	private int GetStationFromUserId(uint userId)
	{
		if (userId == HallLogic.m_selfinfo.dwUserID)
		{
			return 1;
		}
		foreach (KeyValuePair<int, User> user in users)
		{
			if (user.Value.userId == userId)
			{
				return user.Key;
			}
		}
		return 0;
	}

	/// <summary>
	/// Stamps the station as the user's direction, then replaces any user already at that station.
	/// </summary>
	private void AddUser(int station, User user)
	{
		user.Direct = (Oritation)station;
		if (users.ContainsKey(station))
		{
			users.Remove(station);
		}
		users.Add(station, user);
	}

	/// <summary>
	/// Shows or hides the ready mark at a station; it also clears that station's double marker,
	/// since ChangeBangNums treats -1 as none.
	/// </summary>
	private void ShowReadyByPos(int station, bool isReady = true)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[station]).gameObject;
		GameObject ready = playerNode.transform.Find("Ready").gameObject;
		ChangeBangNums(station, -1);
		ready.SetActive(isReady);
	}

	/// <summary>
	/// Hides the ready mark at all three stations.
	/// </summary>
	private void ClearReadyFlag()
	{
		for (int i = 1; i < 4; i++)
		{
			ShowReadyByPos(i, isReady: false);
		}
	}

	/// <summary>
	/// Handles a user entering. For the local player it resets table state and seats everyone from
	/// HallLogic.table_users; for others it only seats that user. Watchers are tracked by id but
	/// get no seat.
	/// </summary>
	private void OnHallUserComeInRoomEx(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WP_WPServe_UserComeInRoomEX comeIn = (Eldeto.Common.WP_WPServe_UserComeInRoomEX)item.msg;
		DebugLog.Log("用户进房间  [{0}], roomID：{1} - station-{2}", comeIn._userID, comeIn.roomID, comeIn.roomStation);
		int station = getStation(comeIn.roomStation);
		User user = new User(comeIn);
		user.Direct = (Oritation)station;
		user.Money = comeIn.Money;
		user.Score = comeIn.iScore;
		user.HeadLogo = comeIn.HeadIndex;
		// A user already known is forgotten first; during Begin, a seated copy is also removed
		// from the table and from users.
		if (curr_table_users.Contains(comeIn._userID))
		{
			for (int i = 1; i <= 3; i++)
			{
				if (users.ContainsKey(i) && users[i].userId == comeIn._userID && _GAME_STATE_ == GameStateType.Begin)
				{
					RemovePlayerAtPos((int)users[i].Direct);
					users.Remove(i);
					break;
				}
			}
			curr_table_users.Remove(comeIn._userID);
		}
		curr_table_users.Add(comeIn._userID, comeIn.roomStation);
		if (comeIn._userID == HallLogic.m_selfinfo.dwUserID)
		{
			_DZ_STATION = -1;
			_PLAY_ROUND_ = 0;
			OpenModePlay(null);
			if (comeIn.PlayerStatus != EM_PlayerStatus.Watching)
			{
				PlayerAnimotionInit(station);
				// The local player's entry clears every tracked id, so only users seated below are
				// tracked.
				curr_table_users.Clear();
				curr_table_users.Add(comeIn._userID, comeIn.roomStation);
				AddUser(station, user);
				ChangeUserGold(1, comeIn.Money);
				ChangeUserScore(1, comeIn.iScore);
				ChangeUserName(1, comeIn.NickName);
				TableSetting tableSetting = HallLogic.m_tableDataManager.GetTableSetting((ushort)HallLogic.curr_table);
				if (tableSetting != null)
				{
					GameObject Label = GameObject.Find("ServerInfo");
					// A table setting with a nonzero iServiceFee shows a per-hand fee text and
					// otherwise a no-fee text; the label hides after 3 seconds.
					string s = ((tableSetting.iServiceFee != 0) ? string.Format("本桌每局收取服务费{0}", tableSetting.iServiceFee) : string.Format("本桌不收取服务费"));
					if ((bool)Label)
					{
						Label.transform.GetComponent<Text>().text = s;
					}
					RenbeRio.Helper.HelperTimer.Wait(3f, delegate
					{
						Label.SetActive(value: false);
					}, "null");
				}
			}
			else
			{
				_IS_WATCHER_ = true;
			}
			ArrayList table_users = HallLogic.table_users;
			foreach (ST_Simple_TableUser_EX tableUser in table_users)
			{
				int userStation = getStation(tableUser.byRoomStation);
				User otherUser = new User(tableUser);
				otherUser.Score = tableUser.iScore;
				otherUser.Money = tableUser.Money;
				otherUser.HeadLogo = tableUser.HeadIndex;
				otherUser.Direct = (Oritation)userStation;
				// The seat's ready mark is shown when bit 0x80 of byStates is set, except for
				// watchers.
				if ((tableUser.byStates & 0x80) != 0 && !_IS_WATCHER_)
				{
					ShowReadyByPos(userStation);
				}
				curr_table_users.Add(tableUser.userID, tableUser.byRoomStation);
				PlayerAnimotionInit(userStation);
				ChangeUserGold(userStation, tableUser.Money);
				ChangeUserScore(userStation, tableUser.iScore);
				ChangeUserName(userStation, tableUser.NickName);
				AddUser(userStation, otherUser);
			}
			m_changingTable = false;
			// Entering while no hand is running opens the ready panel and its 25-second leave
			// timer.
			if (_GAME_STATE_ == GameStateType.Begin && comeIn.PlayerStatus != EM_PlayerStatus.Watching)
			{
				ShowReadyPanel();
			}
		}
		else if (comeIn.PlayerStatus != EM_PlayerStatus.Watching)
		{
			PlayerAnimotionInit(station);
			user.Money = comeIn.Money;
			user.Score = comeIn.iScore;
			ChangeUserGold(station, comeIn.Money);
			ChangeUserScore(station, comeIn.iScore);
			ChangeUserName(station, comeIn.NickName);
			AddUser(station, user);
		}
	}

	public int GetUserSexByStation(int serpos)
	{
		User user = GetUser(serpos);
		if (user == null)
		{
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// Clears a departed user's seat. A watcher whose watched station 1 leaves exits the table too.
	/// </summary>
	private void OnHallUserLeftRoom(Eldeto.Common.MsgItem item)
	{
		if (!m_changingTable)
		{
			Eldeto.Common.WP_WPServer_UserLeftRoom leftRoom = (Eldeto.Common.WP_WPServer_UserLeftRoom)item.msg;
			int station = GetStationFromUserId(leftRoom._userID);
			curr_table_users.Remove(leftRoom._userID);
			if (station != 0)
			{
				users.Remove(station);
				ShowReadyByPos(station, isReady: false);
				RemovePlayerAtPos(station);
				if (station == 1 && _IS_WATCHER_)
				{
					ClickLeave();
				}
			}
		}
	}

	/// <summary>
	/// Forces the game scene closed 3 seconds after the server removes the local player.
	/// </summary>
	private void OnHallYouLeftRoomWithNoScore(Eldeto.Common.MsgItem item)
	{
		RenbeRio.Helper.HelperTimer.Wait(3f, delegate
		{
			SceneManageDDZ3P.Instance.ForceExitGameScene(false);
		}, "null");
	}

	/// <summary>
	/// Forgets all users and the banker; UI is cleared only when not changing tables.
	/// </summary>
	private void OnHallYouLeftRoom(Eldeto.Common.MsgItem item)
	{
		users.Clear();
		curr_table_users.Clear();
		_DZ_STATION = -1;
		_ = (Eldeto.Common.WPServer_YouLeftRoom)item.msg;
		if (!m_changingTable)
		{
			ClearReadyFlag();
			ClearAllCardUI();
		}
	}

	/// <summary>
	/// Shows a ready mark between hands, i.e. in Begin or GameEnd. A readied former banker gets the
	/// farmer avatar back and the banker is reset, and a readied local player has the old hand
	/// cleared.
	/// </summary>
	private void OnHallUserReady(Eldeto.Common.MsgItem item)
	{
		if (!m_changingTable && (_GAME_STATE_ == GameStateType.Begin || _GAME_STATE_ == GameStateType.GameEnd))
		{
			Eldeto.Common.WPServer_HALL_UserReady userReady = (Eldeto.Common.WPServer_HALL_UserReady)item.msg;
			for (int i = 1; i < 4; i++)
			{
				if (users.ContainsKey(i) && users[i].userId == userReady._userID)
				{
					if (i == _DZ_STATION && (_GAME_STATE_ == GameStateType.Begin || _GAME_STATE_ == GameStateType.GameEnd))
					{
						RemovePlayerAtPos(_DZ_STATION);
						_DZ_STATION = -1;
						PlayerAnimotionInit(i);
					}
					else if (i == 1 && (_GAME_STATE_ == GameStateType.Begin || _GAME_STATE_ == GameStateType.GameEnd))
					{
						ClearAllPlayCard();
						ClearAllCardUI();
					}
					_script_playImg.ClearPlayerNodeImg(i);
					if (_GAME_STATE_ == GameStateType.Begin || _GAME_STATE_ == GameStateType.GameEnd)
					{
						ShowReadyByPos(i);
					}
					SoundPlayManageDDZ3P.PlayGameReadyEffect();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the watch view from the longer snapshot, parsed with Utils.BytesToStruct at
	/// argument 4. It follows HandleMsgCantWatch: station 1 gets face-down cards, last plays come
	/// from the 60-slot array, and the flags pick the panel and clock.
	/// </summary>
	public void SecendDealWatchData(Eldeto.Common.MsgItem item)
	{
		byte[] buffer = (byte[])item.msg;
		Eldeto.DDZ3P._DDZ3_CanWatchData watchData = (Eldeto.DDZ3P._DDZ3_CanWatchData)Utils.BytesToStruct(buffer, typeof(Eldeto.DDZ3P._DDZ3_CanWatchData), 4);
		_script_panel.CloseAllPanel();
		_DZ_STATION = GetStationByMsgIndex(watchData.DZ);
		Player1.Clear();
		ClearAllCardUI();
		_CALL_SCORE_ = (byte)watchData.Score;
		_Play_RATE = watchData.Double;
		ChangeBaseMoney(watchData.PerScore);
		if (_Play_RATE % 3 == 0 && _DZ_STATION != 1)
		{
			_Play_RATE /= 3;
		}
		ChangeRateNums(_Play_RATE);
		ChangeCallScore(_CALL_SCORE_);
		byte callEnd = watchData.CallEnd;
		byte addEnd = watchData.AddEnd;
		byte gameEnd = watchData.GameEnd;
		_DZ_STATION = GetStationByMsgIndex(watchData.DZ);
		RemovePlayerAtPos(_DZ_STATION);
		PlayerAnimotionInit(_DZ_STATION, true);
		for (int i = 0; i < 3; i++)
		{
			int station = GetStationByMsgIndex(i);
			if (ServerCardsToPoker(watchData.TableCard[i]) != -1)
			{
				BankerCard.Add(ServerCardsToPoker(watchData.TableCard[i]));
			}
			LastCardCount[station - 1] = (byte)watchData.UserCardNums[i];
			ChangePosCardSum(station, 0);
			ChangeBangNums(station, watchData.AddScore[i]);
			// Only station 1 gets placeholders; for other stations the loop breaks at once.
			for (int j = 0; j < watchData.UserCardNums[i]; j++)
			{
				if (station == 1)
				{
					Player1.Add(99);
					continue;
				}
				break;
			}
			if (station != 1)
			{
				if (watchData.m_bUserTrust[i] == 1)
				{
					ChangeTrustFlag(station, true);
				}
				else
				{
					ChangeTrustFlag(station, false);
				}
			}
			else if (watchData.m_bUserTrust[i] == 1)
			{
				m_trust_flag = true;
				_script_panel.ShowTrustPanel();
			}
			else if (watchData.m_bUserTrust[i] == 0)
			{
				m_trust_flag = false;
				_script_panel.CloseTrustPanel();
			}
		}
		CreateMySelfHandCard();
		bool ifCanPass = false;
		List<int> oldCards0 = new List<int>();
		List<int> oldCards1 = new List<int>();
		List<int> oldCards2 = new List<int>();
		int count0 = watchData.OldCardNums[0];
		int count1 = watchData.OldCardNums[1];
		int count2 = watchData.OldCardNums[2];
		for (int i = 1; i <= 60; i++)
		{
			int card = ServerCardsToPoker(watchData.OldCard[i - 1]);
			if (i / 20 == 0)
			{
				if (card != -1 && count0 > 0 && card != 101)
				{
					count0--;
					oldCards0.Add(card);
				}
			}
			else if (i / 20 == 1)
			{
				if (card != -1 && count1 > 0 && card != 101)
				{
					count1--;
					oldCards1.Add(card);
				}
			}
			else if (card != -1 && count2 > 0 && card != 101)
			{
				count2--;
				oldCards2.Add(card);
			}
			if (i != 60)
			{
				continue;
			}
			if (oldCards0.Count != count0)
			{
				for (int j = 0; j < count0 - oldCards0.Count; j++)
				{
					oldCards0.Add(101);
				}
			}
			if (oldCards1.Count != count1)
			{
				for (int j = 0; j < count1 - oldCards1.Count; j++)
				{
					oldCards1.Add(101);
				}
			}
			if (oldCards2.Count != count2)
			{
				for (int j = 0; j < count2 - oldCards2.Count; j++)
				{
					oldCards2.Add(101);
				}
			}
		}
		for (int i = 0; i < 3; i++)
		{
			List<int> oldCards = new List<int>();
			if (i == 0)
			{
				oldCards = oldCards0;
			}
			else if (i == 1)
			{
				oldCards = oldCards1;
			}
			else if (i == 2)
			{
				oldCards = oldCards2;
			}
			if (oldCards.Count > 0)
			{
				LastPlayCard.Clear();
				if (GetStationByMsgIndex(i) == 1)
				{
					ifCanPass = true;
				}
				else
				{
					ifCanPass = false;
					LastPlayCard = oldCards;
				}
			}
			if (oldCards.Count > 0)
			{
				ShowPlayCard(GetStationByMsgIndex(i), oldCards);
			}
			else if (watchData.CallEnd == 1)
			{
				_script_playImg.ShowPlayerAct(GetStationByMsgIndex(i), 2);
			}
		}
		_GAME_STATE_ = GameStateType.Begin;
		if (callEnd == 1)
		{
			ShowBankerCardList(BankerCard);
			if (addEnd == 0 && _DZ_STATION != 1)
			{
				_script_panel.ShowDouble();
				_GAME_STATE_ = GameStateType.Redouble;
			}
			else if (addEnd == 1 && gameEnd == 0)
			{
				if (GetStationByMsgIndex(watchData.CardTurn) == 1)
				{
					ClearMyPlayCard();
					if (!ifCanPass)
					{
						_script_panel.ShowPlayCard(true);
					}
					else
					{
						_script_panel.ShowFirstPlay();
					}
					ShowClockAndSecendsByPos(GetStationByMsgIndex(watchData.CardTurn), 23);
				}
				else
				{
					ShowClockAndSecendsByPos(GetStationByMsgIndex(watchData.CardTurn), 23);
				}
				_GAME_STATE_ = GameStateType.PlayCard;
			}
		}
		else
		{
			_GAME_STATE_ = GameStateType.CallScore;
		}
	}

	private void OnHallEnd(Eldeto.Common.MsgItem item)
	{
	}

	private void BackToLogin(bool isok)
	{
		if (isok)
		{
			HallModule.Singleton.Disconnect();
		}
	}

	/// <summary>
	/// Shows a chat line or, when ChatMessageConfig recognises the text, an emoticon above the
	/// sender; messages with sender 0 are ignored.
	/// </summary>
	private void OnRoomChat(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WPServer_HALL_UserChat userChat = (Eldeto.Common.WPServer_HALL_UserChat)item.msg;
		if (userChat._srcUser == 0)
		{
			return;
		}
		int station = 0;
		station = GetStationFromUserId(userChat._srcUser);
		if (ChatMessageConfig.GetInstance().getEmiByStr(userChat.ChatString))
		{
			_script_playImg.ShowEmiByPos(station, userChat.ChatString);
		}
		else
		{
			_script_playImg.ShowChatMsgByPos(station, userChat.ChatString);
		}
	}

	/// <summary>
	/// Disconnects from the hall when confirmed and allows the missed-heartbeat dialog flag to be
	/// set again.
	/// </summary>
	public void OnDisconnect(bool isOk)
	{
		if (isOk)
		{
			HallModule.Singleton.Disconnect();
			m_dialogShowing = false;
		}
	}

	/// <summary>
	/// Sets m_dialogShowing on an error heartbeat notice; later notices leave it as is until
	/// OnDisconnect clears it.
	/// </summary>
	private void OnHeartBeatMissed(Eldeto.Common.MsgItem item)
	{
		SCMDisconnectOrHeartMissed heartMissed = (SCMDisconnectOrHeartMissed)item.msg;
		if (heartMissed.IsError)
		{
			if (!m_dialogShowing)
			{
				m_dialogShowing = true;
			}
		}
	}

	/// <summary>
	/// Tells ShowPlayCard whether the local player can act. It returns true when there is nothing
	/// to beat and otherwise whether TipsLogicDDZ3P finds at least one playable set in the hand.
	/// </summary>
	private bool GetTipsCard()
	{
		if (LastPlayCard.Count == 0)
		{
			return true;
		}
		List<List<int>> tips = _script_Tips.GetCardListFromHandByList(Player1, LastPlayCard, _script_Type.IsCanPlay(LastPlayCard));
		if (tips == null)
		{
			return false;
		}
		if (tips.Count == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Raises the next suggested set from the hand, cycling back to the first after the last; each
	/// new turn resets the cycle.
	/// </summary>
	public void ClickTips()
	{
		List<List<int>> tips = _script_Tips.GetCardListFromHandByList(Player1, LastPlayCard, _script_Type.IsCanPlay(LastPlayCard));
		if (tips == null)
		{
			return;
		}
		if (tips.Count == 0)
		{
			return;
		}
		if (_Tips_Count >= tips.Count)
		{
			_Tips_Count = 0;
		}
		GetListCardStandV2(tips[_Tips_Count]);
		_Tips_Count++;
	}

	/// <summary>
	/// Updates money and score for a user. Match rooms search users directly; other rooms first
	/// check that the id is seated, then update by station.
	/// </summary>
	private void OnUpdateScoreMoney(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WP_WPServerUpdateScoreMoney update = (Eldeto.Common.WP_WPServerUpdateScoreMoney)item.msg;
		if (HallLogic.CurrentRoom.isMatchRoom)
		{
			foreach (User value in users.Values)
			{
				if (value.userId == update._userID)
				{
					value.Money = update.eMoney;
					value.Score = update.iScore;
					int matchStation = GetStationFromUserId(update._userID);
					ChangeUserGold(matchStation, update.eMoney);
					ChangeUserScore(matchStation, update.iScore);
					break;
				}
			}
			return;
		}
		bool found = false;
		foreach (KeyValuePair<int, User> user in users)
		{
			if (user.Value.userId == update._userID)
			{
				found = true;
				break;
			}
		}
		if (!found)
		{
			return;
		}
		int station = GetStationFromUserId(update._userID);
		if (station != 0)
		{
			users[station].Score = update.iScore;
			users[station].Money = update.eMoney;
			ChangeUserGold(station, update.eMoney);
			ChangeUserScore(station, update.iScore);
		}
	}

	/// <summary>
	/// Applies score tallies only; other money types are ignored.
	/// </summary>
	private void OnUpdateTally(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WPServer_Update_Tally tally = (Eldeto.Common.WPServer_Update_Tally)item.msg;
		if (tally.MoneyType != EM_MONEY_TYPE.SCORE)
		{
			return;
		}
		int station = GetStationFromUserId((uint)tally.iUserID);
		if (station != 0)
		{
			users[station].Score = (int)tally.i64ResultNum;
		}
	}

	/// <summary>
	/// Updates honour for a seated user; station 0 means the user is not seated.
	/// </summary>
	private void OnHallUpdateSpecial(Eldeto.Common.MsgItem item)
	{
		Eldeto.Common.WP_WPServer_UpdateSpecial special = (Eldeto.Common.WP_WPServer_UpdateSpecial)item.msg;
		int station = GetStationFromUserId(special.userID);
		if (station > 0 && station <= 4)
		{
			users[station].Honor = special.i64Honour;
		}
	}

	/// <summary>
	/// Score rooms always show a base of 1; elsewhere 0 leaves the current text unchanged.
	/// </summary>
	private void ChangeBaseMoney(int score = 0)
	{
		GameObject tableInfo = GameObject.Find("TableInfo");
		if (HallLogic.CurrentRoom.isScoreRoom)
		{
			tableInfo.transform.Find("BaseScore").transform.GetComponent<Text>().text = "1";
		}
		else if (score != 0)
		{
			tableInfo.transform.Find("BaseScore").transform.GetComponent<Text>().text = score.ToString();
		}
	}

	private void ChangeCallScore(int call)
	{
		GameObject tableInfo = GameObject.Find("TableInfo");
		tableInfo.transform.Find("CallScore").transform.GetComponent<Text>().text = call.ToString();
	}

	private void ChangeRateNums(int rate)
	{
		GameObject tableInfo = GameObject.Find("TableInfo");
		tableInfo.transform.Find("Double").transform.GetComponent<Text>().text = rate.ToString();
	}

	/// <summary>
	/// Every game payload is parsed with Utils.BytesToStruct, passing 4 as the third argument, and
	/// the result is logged.
	/// </summary>
	private object ConvertToStruct(byte[] data, Type msgType)
	{
		object obj = Utils.BytesToStruct(data, msgType, 4);
		DebugLog.Log("DDZ3P_RECEIVE_MSG: {0}", obj.ToString());
		return obj;
	}

	/// <summary>
	/// Publishes the instance and starts the background music before Start runs.
	/// </summary>
	private void Awake()
	{
		instance = this;
		Singleton<AudioManager>.Instance.PlayDDZ("BG_Music_DDZ4P", SoundType.BG, true);
	}

	/// <summary>
	/// Creates every collection the handlers use, gets the sibling components, starts the
	/// one-second clock coroutine, and sets up the three player nodes for the room type.
	/// StationNode is filled before the loop that reads it.
	/// </summary>
	private void Start()
	{
		Debug.Log("DDZ3P_SceneManage start");
		RenbeRio.Modules.SceneManageDDZ3P.Instance.StartGame();
		curr_table_users = new Hashtable();
		users = new Dictionary<int, User>();
		StationNode = new Dictionary<int, string>();
		BANKER_OPEN_CARDLIST = new List<int>();
		StartCoroutine(Timer());
		_lCardList = new List<GameObject>();
		_vMyPos = new Vector3(0f, 0f, 0f);
		_script_Type = GetComponent<PlayCardTypeDDZ3P>();
		_script_Button = GetComponent<TitleButtonDDZ3P>();
		_script_Tips = GetComponent<TipsLogicDDZ3P>();
		_script_panel = GetComponent<PanelControlDDZ3P>();
		_script_playImg = GetComponent<PlayerNodeShowDDZ3P>();
		_script_settle = GetComponent<SettleScriptDDZ3P>();
		messagesend = MessageSendDDZ3P.Singleton;
		Player1 = new List<int>();
		BankerCard = new List<int>();
		LastCardCount = new byte[3];
		isNeedWarning = new bool[3];
		LastPlayCard = new List<int>();
		// The station-to-node mapping decides the screen side for every station-based UI call.
		StationNode.Add(1, "Player_Down");
		StationNode.Add(2, "Player_Right");
		StationNode.Add(3, "Player_Left");
		_script_panel.IsThisDeviceIphoneX();
		if (PermanentModel.HideChat)
		{
			GameObject.Find("Title/Button_msg").SetActive(false);
		}
		if (PermanentModel.IsReviewRecordChannel || PermanentModel.IsReviewVersionChannel)
		{
			GameObject panels = GameObject.Find("UGUIPanels");
			GameObject background = panels.transform.Find("Img_bg").gameObject;
			background.transform.Find("versionText").gameObject.SetActive(value: true);
			background.transform.Find("versionText").transform.GetComponent<Text>().text = "星途三人斗地主手机游戏软件V1.0";
		}
		// Each seat starts with 17 cards and an armed warning; only the local seat in JJ rooms
		// shows the rank button, text and badge.
		for (int i = 0; i < 3; i++)
		{
			LastCardCount[i] = 17;
			isNeedWarning[i] = true;
			GameObject playerRoot = GameObject.Find("PlayerNode");
			GameObject playerNode = playerRoot.transform.Find(StationNode[i + 1]).gameObject;
			GameObject info = playerNode.transform.Find("Info").gameObject;
			GameObject imgNor = info.transform.Find("Img_nor").gameObject;
			GameObject imgJetton = info.transform.Find("Image_Jetton").gameObject;
			GameObject imgScore = info.transform.Find("Image_Score").gameObject;
			GameObject imgGold = info.transform.Find("Image_Gold").gameObject;
			GameObject imgMatch = info.transform.Find("Image_match").gameObject;
			if (i == 0 && HallLogic.CurrentRoom.isJJRoom)
			{
				info.transform.Find("Btn_ph").gameObject.SetActive(value: true);
				info.transform.Find("player_ph").gameObject.SetActive(value: true);
				info.transform.Find("Img_JingJi").gameObject.SetActive(value: true);
				Button button = info.transform.Find("Btn_ph").GetComponent<Button>();
				button.onClick.AddListener(delegate
				{
					if (Mactch_ph != null)
					{
						_script_panel.GetRankInfoPanel(Mactch_ph, 0f, 2);
					}
				});
			}
			else if (i == 0)
			{
				info.transform.Find("Btn_ph").gameObject.SetActive(value: false);
				info.transform.Find("player_ph").gameObject.SetActive(value: false);
				info.transform.Find("Img_JingJi").gameObject.SetActive(value: false);
			}
			// The first matching room type decides which currency icon each player info shows.
			if (HallLogic.CurrentRoom.isJettonRoom)
			{
				imgMatch.SetActive(value: false);
				imgJetton.SetActive(value: true);
				imgGold.SetActive(value: false);
				imgScore.SetActive(value: false);
				imgNor.SetActive(value: true);
			}
			else if (HallLogic.CurrentRoom.isMatchRoom)
			{
				imgMatch.SetActive(value: true);
				imgJetton.SetActive(value: false);
				imgGold.SetActive(value: false);
				imgScore.SetActive(value: false);
				imgNor.SetActive(value: true);
			}
			else if (HallLogic.CurrentRoom.isJJRoom)
			{
				imgMatch.SetActive(value: true);
				imgJetton.SetActive(value: false);
				imgGold.SetActive(value: false);
				imgScore.SetActive(value: false);
				imgNor.SetActive(value: true);
			}
			else if (HallLogic.CurrentRoom.isMoneyRoom || HallLogic.CurrentRoom.isGoldRoom)
			{
				imgMatch.SetActive(value: false);
				imgJetton.SetActive(value: false);
				imgGold.SetActive(value: true);
				imgScore.SetActive(value: false);
				imgNor.SetActive(value: true);
			}
			else if (HallLogic.CurrentRoom.isScoreRoom)
			{
				imgMatch.SetActive(value: false);
				imgJetton.SetActive(value: false);
				imgGold.SetActive(value: false);
				imgScore.SetActive(value: true);
				imgNor.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Calls CountTimer once per second for the life of the component.
	/// </summary>
	private IEnumerator Timer()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			CountTimer("whatever");
		}
	}

	/// <summary>
	/// Stores rank data and shows myR over totalU beside the local player when myR is present.
	/// </summary>
	public void SetMatchRankInfo(Dictionary<string, object> temp)
	{
		Mactch_ph = temp;
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[1]).gameObject;
		GameObject info = playerNode.transform.Find("Info").gameObject;
		if (Mactch_ph.TryGetValue("myR", out var myRank) && myRank != null)
		{
			Mactch_ph.TryGetValue("totalU", out var totalUsers);
			info.transform.Find("player_ph").GetComponent<Text>().text = $"{myRank.ToString()}/{totalUsers.ToString()}";
		}
	}

	/// <summary>
	/// Greys cards from index1 to index2 in either order and restores all others; it does nothing
	/// unless a press started on the hand.
	/// </summary>
	private void GetGameObjectChose(int index1, int index2)
	{
		if (Start_Index == -1)
		{
			return;
		}
		int max = ((index1 > index2) ? index1 : index2);
		int min = ((index1 < index2) ? index1 : index2);
		for (int i = 0; i < _lCardList.Count; i++)
		{
			if (i <= max && i >= min)
			{
				CardCreateNew card = _lCardList[i].transform.GetComponent<CardCreateNew>();
				card.ChangeColorGary();
			}
			else
			{
				CardCreateNew card = _lCardList[i].transform.GetComponent<CardCreateNew>();
				card.ChangeColorNormal();
			}
		}
	}

	/// <summary>
	/// Handles the Android back key and, for players, mouse and touch input on the hand: press
	/// picks one card, drag greys a range, release raises the range, right click clears.
	/// </summary>
	private void Update()
	{
		timer -= Time.deltaTime;
		if (timer <= 0f)
		{
			timer = 1f;
		}
		// Back during a running hand asks for confirmation, while watchers and idle tables leave
		// at once.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			if (_IS_WATCHER_)
			{
				SceneManageDDZ3P.Instance.ExitGameTable();
			}
			else if ((byte)_GAME_STATE_ > 0 && _GAME_STATE_ != GameStateType.GameEnd)
			{
				if (_IS_WATCHER_)
				{
					SceneManageDDZ3P.Instance.ExitGameTable();
				}
				else
				{
					CreateTipsPanel();
				}
			}
			else
			{
				SceneManageDDZ3P.Instance.ExitGameTable();
			}
		}
		if (_IS_WATCHER_)
		{
			return;
		}
		// A click first dismisses trust mode, or passes when the cannot-beat button is showing; an
		// open chat panel swallows the click.
		if (Input.GetMouseButtonDown(0))
		{
			if (_script_panel.GetTrustPanel())
			{
				MessageSendDDZ3P.Singleton.sendSetTrust(0, HallLogic.curr_station);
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
		if (_lCardList.Count <= 0)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			// Positions are made relative to screen centre and scaled from a 1366-wide layout;
			// both axes use the width ratio.
			Vector3 touch = Input.mousePosition - new Vector3(Screen.width / 2, 0f, 0f);
			float scaleX = Screen.width / 1366f;
			float scaleY = Screen.width / 1366f;
			// The hand spans (n-1) gaps plus one full card width of 166.16. With CardDis 40, scale
			// 1 and 17 cards it runs from -403.08 to 403.08.
			float width = ((Player1.Count - 1) * CardDis + 166.16f) * scaleX;
			Start_CardList = 0f - width / 2f;
			End_CardList = width / 2f;
			_script_panel._PlayPanelState = true;
			// A press inside a 206 by 92 box, scaled, centred 249.5 right of centre and 75.5 below
			// mid-height, counts as the action panel's button while that panel shows, so it does
			// not also pick a card.
			bool onActionButton = touch.x - 249.5 * scaleX < 103f * scaleX && touch.x - 249.5 * scaleX > -103f * scaleX && touch.y - Screen.height / 2 + 75.5 * scaleY < 46f * scaleY && touch.y - Screen.height / 2 + 75.5 * scaleY > -46f * scaleY && _script_panel.GetActionPanel();
			if (!onActionButton && touch.y >= 10f * scaleY && touch.y <= 10f * scaleY + 225.68 * scaleY && touch.x >= Start_CardList && touch.x <= End_CardList)
			{
				// Card under the press, 1-based: in the example above x = -383.08 gives
				// ceil(20/40) = 1, card 0; the exact left edge gives 0 and clicks nothing.
				Start_Index = (int)Math.Ceiling((double)((touch.x - Start_CardList) / (CardDis * scaleX)));
				if (Start_Index > Player1.Count)
				{
					Start_Index = Player1.Count;
				}
				if (Start_Index < 0 || Start_Index > Player1.Count)
				{
					return;
				}
				if (Start_Index - 1 >= 0 && Start_Index - 1 < _lCardList.Count)
				{
					CardControl card = _lCardList[Start_Index - 1].transform.GetComponent<CardControl>();
					card.ClickCard();
				}
			}
		}
		if (Input.GetMouseButtonDown(1))
		{
			Start_Index = -1;
			End_Index = -1;
			ResetHandCard();
			_script_Button.SetAllTitleGruy();
		}
		if (Input.GetMouseButton(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved))
		{
			Vector3 drag = Input.mousePosition - new Vector3(Screen.width / 2, 0f, 0f);
			float scaleX = Screen.width / 1366f;
			float scaleY = Screen.width / 1366f;
			// Drag bounds use half the count and the half-card 83.08; for 17 or 18 cards they
			// equal the press bounds above.
			float evenOffset = (Player1.Count % 2 == 0) ? 0.5f : 0f;
			Start_CardList = -((Player1.Count / 2 - evenOffset) * CardDis + 83.08f) * scaleX;
			End_CardList = ((Player1.Count / 2 - evenOffset) * CardDis + 83.08f) * scaleX;
			if (drag.y < 10f * scaleY || drag.y >= 10f * scaleY + 225.68 * scaleY || drag.x < Start_CardList || drag.x > End_CardList)
			{
				return;
			}
			int index = (int)Math.Ceiling((double)((drag.x - Start_CardList) / (CardDis * scaleX)));
			// Unchanged index means the same range is already greyed.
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
			GetGameObjectChose(Start_Index - 1, End_Index - 1);
		}
		// Release ends the gesture and turns the greyed range into raised cards.
		if (Input.GetMouseButtonUp(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			Start_Index = -1;
			End_Index = -1;
			X_distance = 0f;
			ClearCardFlag();
		}
	}

	/// <summary>
	/// Turns the greyed range into a selection. If the grey cards already form a recognised type
	/// they all stand. Otherwise GetBiggstList picks the best run inside them and raises one
	/// matching card per point; if none is found, all grey cards stand.
	/// </summary>
	private void ClearCardFlag()
	{
		if (_lCardList.Count > 0)
		{
			List<GameObject> selected = new List<GameObject>();
			List<int> selectedKeys = new List<int>();
			foreach (GameObject lCard in _lCardList)
			{
				CardControl control = lCard.GetComponent<CardControl>();
				CardCreateNew creator = lCard.GetComponentInParent<CardCreateNew>();
				if (creator.isGray)
				{
					creator.ChangeColorNormal();
					selected.Add(lCard);
					selectedKeys.Add(control.KeyValue);
				}
				control.IsSelected = false;
				control.ResetDir = 0;
			}
			CARDType cardType = _script_Type.IsCanPlay(selectedKeys);
			// Types whose enum value is from 3 to 15 are accepted as selected.
			if ((int)cardType >= 3 && (int)cardType <= 15)
			{
				foreach (GameObject card in selected)
				{
					CardControl control = card.GetComponent<CardControl>();
					control.ChangeStand();
				}
				return;
			}
			selectedKeys = GetBiggstList(selectedKeys);
			if (selectedKeys.Count == 0)
			{
				foreach (GameObject card in selected)
				{
					CardControl control = card.GetComponent<CardControl>();
					control.ChangeStand();
				}
				return;
			}
			foreach (int key in selectedKeys)
			{
				foreach (GameObject card in selected)
				{
					CardControl control = card.GetComponent<CardControl>();
					// Matching is by point only, and each key raises the first grey card of that
					// point not yet standing.
					if (!control.IsStand && !control.IsSelected && control.KeyValue % 100 == key % 100)
					{
						control.ChangeStand();
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Drops every raised or selected hand card back to its rest state.
	/// </summary>
	public void ResetHandCard()
	{
		if (_lCardList.Count > 0)
		{
			foreach (GameObject lCard in _lCardList)
			{
				CardControl control = lCard.GetComponent<CardControl>();
				control.ResetState();
			}
		}
	}

	/// <summary>
	/// Sends the cards only if they are a valid type that beats LastPlayCard, or any valid type
	/// when there is nothing to beat. It compares the Value the type checker holds after each
	/// IsCanPlay call.
	/// </summary>
	public bool OnCheckAvi(List<int> lis_)
	{
		PlayCardTypeDDZ3P typeChecker = GetComponent<PlayCardTypeDDZ3P>();
		CARDType cardType = typeChecker.IsCanPlay(lis_);
		int value = typeChecker.Value;
		if (cardType != CARDType.ctError)
		{
			if (LastPlayCard.Count > 0)
			{
				CARDType lastType = typeChecker.IsCanPlay(LastPlayCard);
				int lastValue = typeChecker.Value;
				// Ranks use point mod 100. Aces, twos and jokers gain 20, so a single ace (21)
				// beats a king (13), and four-card bombs gain a further 100.
				lastValue %= 100;
				value %= 100;
				if (lastValue == 1 || lastValue == 2 || lastValue >= 14)
				{
					lastValue += 20;
				}
				if (value == 1 || value == 2 || value >= 14)
				{
					value += 20;
				}
				if (lastType == CARDType.ctBomb4)
				{
					lastValue += 100;
				}
				if (cardType == CARDType.ctBomb4)
				{
					value += 100;
				}
				// Same type must rank higher; a different type passes only as a bomb or rocket.
				if (cardType == lastType && value <= lastValue)
				{
					return false;
				}
				if (lastType != cardType && cardType != CARDType.ctBomb4 && cardType != CARDType.ctBombJ)
				{
					return false;
				}
				// Straights, double straights and planes must also match the last play's card
				// count, so a six-card straight cannot answer a five-card one.
				if (lastType == CARDType.ctDoubleSerial || lastType == CARDType.ctSerial || lastType == CARDType.ctPlane || lastType == CARDType.ctPlaneOne || lastType == CARDType.ctPlaneTwo)
				{
					if (cardType == lastType && lis_.Count != LastPlayCard.Count)
					{
						return false;
					}
				}
				MessageSendDDZ3P.Singleton.SendPlayCards(lis_);
				return true;
			}
			MessageSendDDZ3P.Singleton.SendPlayCards(lis_);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Plays a straight effect and sets station 1's avatar to farmer and then banker.
	/// </summary>
	public void Ontest()
	{
		CreateCardTypeAni(CARDType.ctSerial);
		PlayerAnimotionInit(1);
		PlayerAnimotionInit(1, isBanker: true);
	}

	/// <summary>
	/// Loads a fixed 20-card hand and a fixed 10-card play to beat, shows the hand and play panel,
	/// then draws the fixed set picked by play at all three stations.
	/// </summary>
	public void OnClick(int play)
	{
		List<int> hand = new List<int>();
		hand.Add(101);
		hand.Add(105);
		hand.Add(105);
		hand.Add(105);
		hand.Add(106);
		hand.Add(106);
		hand.Add(103);
		hand.Add(211);
		hand.Add(309);
		hand.Add(203);
		hand.Add(106);
		hand.Add(307);
		hand.Add(110);
		hand.Add(407);
		hand.Add(401);
		hand.Add(101);
		hand.Add(201);
		hand.Add(301);
		hand.Add(304);
		hand.Add(515);
		Player1 = hand;
		LastPlayCard.Add(103);
		LastPlayCard.Add(103);
		LastPlayCard.Add(103);
		LastPlayCard.Add(104);
		LastPlayCard.Add(104);
		LastPlayCard.Add(104);
		LastPlayCard.Add(105);
		LastPlayCard.Add(105);
		LastPlayCard.Add(106);
		LastPlayCard.Add(106);
		CreateMySelfHandCard();
		_script_Button.SetButtonActive();
		_script_panel.ShowPlayCard(GetTipsCard());
		List<int> cardList = new List<int>();
		if (play == 1)
		{
			cardList.Add(104);
		}
		else if (play == 2)
		{
			cardList.Add(104);
			cardList.Add(104);
		}
		else if (play == 3)
		{
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(104);
		}
		else if (play == 4)
		{
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(103);
			cardList.Add(103);
		}
		else if (play == 5)
		{
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(105);
			cardList.Add(105);
			cardList.Add(105);
			cardList.Add(106);
			cardList.Add(107);
			cardList.Add(108);
			cardList.Add(108);
			cardList.Add(109);
			cardList.Add(109);
		}
		else if (play == 15)
		{
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(109);
			cardList.Add(109);
		}
		else if (play == 16)
		{
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(109);
			cardList.Add(109);
			cardList.Add(110);
			cardList.Add(110);
		}
		else if (play == 6)
		{
			cardList.Add(101);
			cardList.Add(102);
			cardList.Add(103);
			cardList.Add(104);
			cardList.Add(105);
		}
		else if (play == 7)
		{
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(102);
			cardList.Add(102);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(104);
			cardList.Add(104);
		}
		else if (play == 8)
		{
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(113);
			cardList.Add(113);
			cardList.Add(113);
		}
		else if (play == 9)
		{
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(101);
		}
		else if (play == 10)
		{
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(101);
			cardList.Add(103);
			cardList.Add(104);
		}
		else if (play == 11)
		{
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(103);
			cardList.Add(104);
			cardList.Add(104);
			cardList.Add(106);
			cardList.Add(106);
		}
		else if (play == 12)
		{
			cardList.Add(114);
			cardList.Add(114);
			cardList.Add(115);
			cardList.Add(115);
		}
		_script_Type.IsCanPlay(cardList);
		ShowPlayCard(1, cardList);
		ShowPlayCard(2, cardList);
		ShowPlayCard(3, cardList);
	}

	/// <summary>
	/// Sorts Player1 by rank and builds one card object per code at the hand centre, then
	/// HandCardAni slides them apart. Indexes continue from _lCardList.Count, so callers clear it
	/// first.
	/// </summary>
	public void CreateMySelfHandCard()
	{
		List<int> sorted = SortByKey(Player1);
		GameObject handCard = GameObject.Find("HandCard");
		Player1.Clear();
		Player1 = sorted;
		for (int i = 0; i < Player1.Count; i++)
		{
			Vector3 position = new Vector3(distance - 683f, 0f, 0.01f);
			GameObject original = Resources.Load("Prefebs/CardNewBig") as GameObject;
			GameObject card = UnityEngine.Object.Instantiate(original, position, Quaternion.identity);
			card.transform.SetParent(handCard.transform);
			card.transform.rotation = base.transform.rotation;
			card.transform.localScale = new Vector3(1f, 1f, 1f);
			card.transform.localPosition = new Vector3(0f, 0f, 0f) - _vMyPos;
			card.name = $"Card_{i}";
			CardControl control = card.GetComponent<CardControl>();
			control.KeyValue = Player1[i];
			control.Index = _lCardList.Count;
			_lCardList.Add(card);
			distance += CardDis;
			CardCreateNew creator = card.GetComponent<CardCreateNew>();
			creator.CreateCardByPoint(Player1[i]);
		}
		HandCardAni(_lCardList);
	}

	/// <summary>
	/// Draws the banker's revealed cards sorted by rank, ten per row, or hides the node when
	/// cardlist is null. Old cards are destroyed but the word child stays.
	/// </summary>
	private void OpenModePlay(List<int> cardlist)
	{
		GameObject panels = GameObject.Find("UGUIPanels");
		GameObject openPlayNode = panels.transform.Find("OpenPlayNode").gameObject;
		if (cardlist == null)
		{
			if (openPlayNode == null)
			{
				return;
			}
			openPlayNode.SetActive(value: false);
			return;
		}
		Vector3 offset = new Vector3(0f, 110f, 0f);
		for (int i = 0; i < openPlayNode.transform.childCount; i++)
		{
			if (openPlayNode.transform.GetChild(i).gameObject.name != "word")
			{
				UnityEngine.Object.Destroy(openPlayNode.transform.GetChild(i).gameObject);
			}
		}
		cardlist = SortByKey(cardlist);
		openPlayNode.SetActive(value: true);
		int center = 4;
		float half = 0.5f;
		for (int j = 0; j < cardlist.Count; j++)
		{
			GameObject original = Resources.Load("Prefebs/CardNewBig") as GameObject;
			GameObject card = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity);
			card.transform.SetParent(openPlayNode.transform);
			card.transform.localScale = new Vector3(1f, 1f, 1f);
			// x = ((j mod 10) - 4.5) * 26 and y = 132 - 58 per row, minus 110: card 0 sits at
			// (-117, 22), card 9 at (117, 22) and card 10 at (-117, -36).
			card.transform.localPosition = new Vector3(((float)(j % 10 - center) - half) * 26f, 132 - j / 10 * 58, -0.01f * (float)j) - offset;
			card.name = $"Card_{j}";
			CardCreateNew creator = card.GetComponent<CardCreateNew>();
			creator.CreateCardBankerShow(cardlist[j]);
		}
	}

	/// <summary>
	/// Redraws the card counts for stations 2 and 3.
	/// </summary>
	public void createOtherCard()
	{
		ChangePosCardSum(2, 0);
		ChangePosCardSum(3, 0);
	}

	/// <summary>
	/// Removes the low-card warning effect at stations 2 and 3 when Card_bg holds more than its
	/// count text.
	/// </summary>
	private void ClearCardWarning()
	{
		for (int i = 2; i <= 3; i++)
		{
			GameObject playerRoot = GameObject.Find("PlayerNode");
			GameObject playerNode = playerRoot.transform.Find(StationNode[i]).gameObject;
			GameObject cardBg = playerNode.transform.Find("Card_bg").gameObject;
			if (cardBg.transform.childCount < 2)
			{
				continue;
			}
			GameObject warning = cardBg.transform.Find("warning").gameObject;
			if (warning != null)
			{
				UnityEngine.Object.Destroy(warning);
			}
		}
	}

	/// <summary>
	/// Adds sums to a station's card count, negative for plays, and stores it as a byte. Station 1
	/// stops there; other stations redraw the count, with fade setting whether it shows.
	/// </summary>
	private void ChangePosCardSum(int pos, int sums, bool fade = true)
	{
		LastCardCount[pos - 1] = (byte)(LastCardCount[pos - 1] + sums);
		if (pos == 1)
		{
			return;
		}
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		GameObject cardBg = playerNode.transform.Find("Card_bg").gameObject;
		cardBg.SetActive(fade);
		GameObject lastCardSums = cardBg.transform.Find("LastCardSums").gameObject;
		Text sumText = lastCardSums.transform.GetComponent<Text>();
		lastCardSums.transform.SetAsLastSibling();
		int count = LastCardCount[pos - 1];
		sumText.text = count.ToString();
		// Falling to 3 or fewer plays the warning sound and lamp once per hand; e.g. 17 cards
		// after playing 15 leaves 2 and triggers it.
		if (count <= 3 && isNeedWarning[pos - 1])
		{
			isNeedWarning[pos - 1] = false;
			SoundPlayManageDDZ3P.PlayWarningSound();
			GameObject warning = UnityEngine.Object.Instantiate(Resources.Load("VFX/Warning/prefebs/fx_deng")) as GameObject;
			warning.transform.SetParent(cardBg.transform);
			warning.transform.localPosition = Vector3.zero;
			warning.transform.localScale = Vector3.one;
			warning.name = "warning";
		}
	}

	/// <summary>
	/// Collects raised cards from right to left and submits them through OnCheckAvi; a rejected
	/// play shows a not-found tip for 0.4 seconds.
	/// </summary>
	public void sendCard()
	{
		List<int> standCards = new List<int>();
		for (int i = _lCardList.Count - 1; i >= 0; i--)
		{
			CardControl control = _lCardList[i].transform.GetComponent<CardControl>();
			if (control.IsStand)
			{
				standCards.Add(control.KeyValue);
			}
		}
		if (!OnCheckAvi(standCards))
		{
			GameObject panels = GameObject.Find("UGUIPanels");
			GameObject ImgNode = panels.transform.Find("ActionPanel").transform.Find("Img_MsgTip/Img_MsgTip").gameObject;
			ImgNode.transform.parent.gameObject.SetActive(value: true);
			Image tipImage = ImgNode.transform.GetComponent<Image>();
			tipImage.GetComponent<Image>().raycastTarget = false;
			tipImage.GetComponent<Image>().sprite = OtherImage.Get("msg2_nofind");
			tipImage.GetComponent<Image>().SetNativeSize();
			RenbeRio.Helper.HelperTimer.Wait(0.4f, delegate
			{
				ImgNode.transform.parent.gameObject.SetActive(value: false);
			}, "null");
		}
	}

	/// <summary>
	/// Sends a pass, lowers raised cards and closes the panels; sendYaoBuQi does exactly the same.
	/// </summary>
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

	/// <summary>
	/// The bid is marked sent and the panel closed only when MessageSendDDZ3P accepts it.
	/// </summary>
	public void sendCallScore(int score)
	{
		if (messagesend.sendCall(score))
		{
			_is_Send_CALL = true;
			_script_panel.CloseAllPanel();
		}
	}

	/// <summary>
	/// Plays the double or no-double sound for the local player and closes the panel once the
	/// choice is accepted.
	/// </summary>
	public void sendAddDouble(int bdouble)
	{
		if (messagesend.sendAddScore(bdouble))
		{
			if (bdouble > 0)
			{
				SoundPlayManageDDZ3P.PlayDoubleEffect(true, GetUserSexByStation(1));
			}
			else
			{
				SoundPlayManageDDZ3P.PlayDoubleEffect(false, GetUserSexByStation(1));
			}
			_script_panel.CloseAllPanel();
		}
	}

	/// <summary>
	/// Mode 1 triples the shown multiplier at once; either accepted mode opens the post-reveal play
	/// panel and restarts the clock at 23 seconds.
	/// </summary>
	public void sendSelectMode(int mode)
	{
		if (messagesend.sendPlayMingPai((byte)mode))
		{
			if (mode == 1)
			{
				_Play_RATE *= 3;
				ChangeRateNums(_Play_RATE);
			}
			_script_panel.ShowPlayAfterMingPai();
			SetTimerCount(23);
		}
	}

	/// <summary>
	/// Removes played cards from the hand, each matching the rightmost card with that exact code or
	/// any face-down 99, so a watcher's hidden hand shrinks by count. Player1 loses the first equal
	/// value, and the rest is re-centred.
	/// </summary>
	public void DelHandCard(List<int> play)
	{
		foreach (int played in play)
		{
			for (int i = _lCardList.Count - 1; i >= 0; i--)
			{
				CardControl control = _lCardList[i].GetComponent<CardControl>();
				if (control.KeyValue == played || control.KeyValue == 99)
				{
					UnityEngine.Object.Destroy(_lCardList[i]);
					_lCardList.Remove(_lCardList[i]);
					Player1.Remove(control.KeyValue);
					break;
				}
			}
		}
		SortHandCard();
		if (!_IS_WATCHER_)
		{
			_script_Button.SetButtonActive();
		}
		else
		{
			_script_Button.SetBtnForbiten();
		}
	}

	/// <summary>
	/// Merges cards into the hand and rebuilds it sorted, placing cards at their final centred x at
	/// once, without the slide. Later cards get a smaller z so they draw on top; the added cards
	/// are then passed to GetListStandNew.
	/// </summary>
	public void AddNewCardToHand(List<int> bankerList)
	{
		foreach (int banker in bankerList)
		{
			Player1.Add(banker);
		}
		for (int i = _lCardList.Count - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(_lCardList[i]);
			_lCardList.Remove(_lCardList[i]);
		}
		_lCardList.Clear();
		List<int> sorted = SortByKey(Player1);
		GameObject handCard = GameObject.Find("HandCard");
		Player1.Clear();
		Player1 = sorted;
		int middle = Player1.Count / 2;
		float evenOffset = 0f;
		if (Player1.Count % 2 == 0)
		{
			evenOffset = 0.5f;
		}
		for (int i = 0; i < Player1.Count; i++)
		{
			Vector3 position = new Vector3(distance - 683f, 0f, 0.01f);
			GameObject original = Resources.Load("Prefebs/CardNewBig") as GameObject;
			GameObject card = UnityEngine.Object.Instantiate(original, position, Quaternion.identity);
			card.transform.SetParent(handCard.transform);
			card.transform.rotation = base.transform.rotation;
			card.transform.localScale = new Vector3(1f, 1f, 1f);
			card.transform.localPosition = new Vector3(((float)i - (float)middle + evenOffset) * CardDis, 0f, -0.01f * (float)i) - _vMyPos;
			card.name = $"Card_{i}";
			CardControl control = card.GetComponent<CardControl>();
			control.KeyValue = Player1[i];
			control.setNowPosition();
			control.Index = _lCardList.Count;
			_lCardList.Add(card);
			distance += CardDis;
			CardCreateNew creator = card.GetComponent<CardCreateNew>();
			creator.CreateCardByPoint(Player1[i]);
		}
		GetListStandNew(bankerList);
	}

	/// <summary>
	/// Re-centres the remaining hand after removals, using the same offsets as HandCardAni, and
	/// records the rest positions.
	/// </summary>
	public void SortHandCard()
	{
		if (_lCardList.Count <= 0)
		{
			return;
		}
		int middle = _lCardList.Count / 2;
		float evenOffset = 0f;
		evenOffset = ((_lCardList.Count % 2 == 0) ? 0.5f : 0f);
		CardControl middleControl = _lCardList[middle].GetComponent<CardControl>();
		_lCardList[middle].transform.localPosition = new Vector3(0f, 0f, -0.01f * (float)middleControl.Index) - _vMyPos;
		for (int i = 0; i < _lCardList.Count; i++)
		{
			CardControl control = _lCardList[i].GetComponent<CardControl>();
			_lCardList[i].transform.localPosition = new Vector3(_vMyPos.x + ((float)i - (float)middle + evenOffset) * CardDis, 0f - _vMyPos.y, _lCardList[i].transform.localPosition.z);
			control.setNowPosition();
			control.ResetState();
		}
	}

	/// <summary>
	/// Tweens each card to x = (Index - middle + half) * CardDis, with half 0.5 for even counts.
	/// For CardDis 40, 17 cards run from -320 to 320 and 18 from -340 to 340. Watchers get the
	/// buttons disabled.
	/// </summary>
	public void HandCardAni(List<GameObject> temp, bool isNeedTime = true)
	{
		if (temp.Count <= 0)
		{
			return;
		}
		int middle = temp.Count / 2;
		float x = 0.5f;
		x = ((temp.Count % 2 == 0) ? 0.5f : 0f);
		float time = 0f;
		time = ((!isNeedTime) ? 0f : AniTime);
		foreach (GameObject card in temp)
		{
			CardControl control = card.GetComponent<CardControl>();
			iTween.MoveTo(card, iTween.Hash("x", ((float)control.Index - (float)middle + x) * CardDis, "y", card.transform.localPosition.y, "z", card.transform.localPosition.z, "time", time, "islocal", true, "oncomplete", "onMoveComplete", "oncompletetarget", base.gameObject));
		}
		if (!_IS_WATCHER_)
		{
			_script_Button.SetButtonActive();
		}
		else
		{
			_script_Button.SetBtnForbiten();
		}
	}

	/// <summary>
	/// iTween calls this on this object after each card's move; it records every card's new rest
	/// position.
	/// </summary>
	private void onMoveComplete()
	{
		foreach (GameObject lCard in _lCardList)
		{
			CardControl control = lCard.GetComponent<CardControl>();
			control.setNowPosition();
		}
	}

	/// <summary>
	/// Shows a player node with a farmer or banker avatar; the banker station always gets the
	/// banker one.
	/// </summary>
	public void PlayerAnimotionInit(int pos, bool isBanker = false)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		playerNode.SetActive(value: true);
		if (pos == _DZ_STATION)
		{
			isBanker = true;
		}
		CreatePlayerAni(playerNode, isBanker);
	}

	/// <summary>
	/// Hides a station and destroys its avatar; it also clears that station's double marker with
	/// -1.
	/// </summary>
	public void RemovePlayerAtPos(int pos)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		if (playerNode == null)
		{
			return;
		}
		ChangeBangNums(pos, -1);
		playerNode.SetActive(value: false);
		for (int i = 0; i < playerNode.transform.childCount; i++)
		{
			if (playerNode.transform.GetChild(i).gameObject.name == "Actor")
			{
				UnityEngine.Object.Destroy(playerNode.transform.GetChild(i).gameObject);
			}
		}
	}

	/// <summary>
	/// Plays a one-second start effect, only in JJ and match rooms.
	/// </summary>
	private void createMatchStart()
	{
		if (!HallLogic.CurrentRoom.isJJRoom && !HallLogic.CurrentRoom.isMatchRoom)
		{
			return;
		}
		Transform parent = GameObject.Find("Panels").transform;
		GameObject original = Resources.Load("VFX/FX_gustart") as GameObject;
		GameObject effect = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity);
		effect.transform.SetParent(parent);
		effect.transform.localPosition = new Vector3(0f, 50f, 0f);
		effect.transform.localScale = Vector3.one;
		effect.name = "TypeAni";
		effect.transform.SetAsLastSibling();
		RenbeRio.Helper.HelperTimer.Wait(1f, delegate
		{
			UnityEngine.Object.Destroy(effect.gameObject);
		}, "DeleteAni");
	}

	/// <summary>
	/// Shows a 2.5-second effect for straights, double straights, planes with or without pairs,
	/// rockets and four-card bombs; other types show none.
	/// </summary>
	private void CreateCardTypeAni(CARDType cy)
	{
		string path = string.Empty;
		path = ((cy == CARDType.ctSerial) ? "VFX/shunzi/prefebs/ani_" : ((cy == CARDType.ctDoubleSerial) ? "VFX/shuangshun/prefebs/ani" : ((cy == CARDType.ctPlaneTwo || cy == CARDType.ctPlane) ? "VFX/feiji/prefebs/ani" : ((cy == CARDType.ctBombJ) ? "VFX/wangzha/prefebs/ani" : ((cy != CARDType.ctBomb4) ? string.Empty : "VFX/zhadan/prefebs/ani")))));
		if (string.IsNullOrEmpty(path))
		{
			return;
		}
		float lifeTime = 2.5f;
		Transform parent = GameObject.Find("Panels").transform;
		GameObject original = Resources.Load(path) as GameObject;
		GameObject effect = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity);
		effect.transform.SetParent(parent);
		effect.transform.localPosition = new Vector3(0f, 50f, 0f);
		effect.transform.localScale = Vector3.one;
		effect.name = "TypeAni";
		effect.transform.SetAsLastSibling();
		RenbeRio.Helper.HelperTimer.Wait(lifeTime, delegate
		{
			UnityEngine.Object.Destroy(effect.gameObject);
		}, "DeleteAni");
	}

	/// <summary>
	/// Replaces a node's avatar. A banker first shows a 0.75-second swap effect before the banker
	/// model appears. The banker is flipped on every node except Player_Right, while the farmer is
	/// flipped only there.
	/// </summary>
	private void CreatePlayerAni(GameObject node, bool IsBanker)
	{
		Transform actor = node.transform.Find("Actor");
		if ((bool)actor)
		{
			UnityEngine.Object.Destroy(actor.gameObject);
		}
		if (IsBanker)
		{
			GameObject original = Resources.Load("VFX/FX_guexchange") as GameObject;
			GameObject inst = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity);
			inst.transform.SetParent(node.transform);
			inst.transform.localPosition = Vector3.zero;
			inst.transform.localScale = Vector3.one;
			inst.name = "Actor";
			inst.transform.SetAsFirstSibling();
			RenbeRio.Helper.HelperTimer.Wait(0.75f, delegate
			{
				UnityEngine.Object.Destroy(inst);
				GameObject bankerOriginal = Resources.Load("VFX/dizhu/dizhu") as GameObject;
				GameObject banker = UnityEngine.Object.Instantiate(bankerOriginal, Vector3.zero, Quaternion.identity);
				banker.transform.SetParent(node.transform);
				banker.transform.localPosition = Vector3.zero;
				banker.transform.localScale = Vector3.one;
				banker.name = "Actor";
				banker.transform.SetAsFirstSibling();
				node.GetComponentInChildren<Animator>().Play("dizhu_daiji");
				if (node.name != "Player_Right")
				{
					banker.transform.rotation = new Quaternion(0f, 180f, 0f, 0f);
				}
			}, "null");
			return;
		}
		GameObject farmerOriginal = Resources.Load("VFX/nonmin/nongmi") as GameObject;
		GameObject farmer = UnityEngine.Object.Instantiate(farmerOriginal, Vector3.zero, Quaternion.identity);
		farmer.transform.SetParent(node.transform);
		farmer.transform.localPosition = Vector3.zero;
		farmer.transform.localScale = new Vector3(1f, 1f, 1f);
		farmer.name = "Actor";
		farmer.transform.SetAsFirstSibling();
		node.GetComponentInChildren<Animator>().Play("nongmi");
		if (node.name == "Player_Right")
		{
			farmer.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
		}
	}

	/// <summary>
	/// Plays one of three states by index, 0 to 2, from the banker or farmer list; other values are
	/// out of range.
	/// </summary>
	public void ChangePlayerAni(int pos, int actorKind, bool isBanker = false)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		string[] farmerStates = new string[3] { "nongmi", "daiji", "shengli_nongmi" };
		string[] bankerStates = new string[3] { "dizhu_daiji", "dizhu_shu", "dizhu_shengli" };
		Animator animator = playerNode.GetComponentInChildren<Animator>();
		if (isBanker)
		{
			animator.Play(bankerStates[actorKind]);
		}
		else
		{
			animator.Play(farmerStates[actorKind]);
		}
	}

	/// <summary>
	/// Empties the hand list; with ClearSelf false the card objects stay in the scene.
	/// </summary>
	public void ClearAllCardUI(bool ClearSelf = true)
	{
		if (ClearSelf)
		{
			for (int i = _lCardList.Count; i > 0; i--)
			{
				UnityEngine.Object.Destroy(_lCardList[i - 1]);
			}
		}
		_lCardList.Clear();
	}

	/// <summary>
	/// Groups cards by how often their point occurs, most first, and by rank within ties; aces,
	/// twos and jokers rank high. For example, 105,205,305,113,101 becomes 105,205,305,101,113.
	/// </summary>
	public List<int> SortByCount(List<int> temp)
	{
		_isSortByCount = true;
		Dictionary<int, int> counts = new Dictionary<int, int>();
		List<int> source = temp;
		List<int> result = new List<int>();
		foreach (int card in source)
		{
			int point = card % 100;
			if (point == 1 || point == 2 || point >= 14)
			{
				point += 100;
			}
			if (counts.ContainsKey(point))
			{
				counts[point]++;
			}
			else
			{
				counts.Add(point, 1);
			}
		}
		IOrderedEnumerable<KeyValuePair<int, int>> ordered = Enumerable.ThenByDescending(Enumerable.OrderByDescending(counts, (KeyValuePair<int, int> pair) => pair.Value), (KeyValuePair<int, int> pair) => pair.Key);
		foreach (KeyValuePair<int, int> entry in ordered)
		{
			for (int i = 0; i < source.Count; i++)
			{
				if (temp[i] % 100 == entry.Key % 100)
				{
					result.Add(temp[i]);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Sorts for display as jokers, twos, aces, then king down to 3. For example,
	/// 103,514,201,113,302 becomes 514,302,201,113,103. Only suit-5 codes exceed 420, and 99 sorts
	/// first among the rest.
	/// </summary>
	public List<int> SortByKey(List<int> temp)
	{
		_isSortByCount = false;
		IOrderedEnumerable<int> ordered = Enumerable.OrderByDescending(temp, (int i) => i % 100);
		List<int> jokers = new List<int>();
		List<int> acesAndTwos = new List<int>();
		List<int> others = new List<int>();
		List<int> result = new List<int>();
		foreach (int card in ordered)
		{
			if (card > 420)
			{
				jokers.Add(card);
			}
			else if (card % 100 == 2)
			{
				acesAndTwos.Add(card);
			}
			else if (card % 100 == 1)
			{
				acesAndTwos.Add(card);
			}
			else
			{
				others.Add(card);
			}
		}
		AddListToOtherList(result, jokers);
		AddListToOtherList(result, acesAndTwos);
		AddListToOtherList(result, others);
		jokers.Clear();
		acesAndTwos.Clear();
		others.Clear();
		return result;
	}

	/// <summary>
	/// Empties the local station's play area but keeps its clock.
	/// </summary>
	public void ClearMyPlayCard()
	{
		string name = $"CardPlay{0}";
		GameObject playNode = GameObject.Find(name);
		for (int i = 0; i < playNode.transform.childCount; i++)
		{
			if (playNode.transform.GetChild(i).gameObject.name != "Clock")
			{
				UnityEngine.Object.Destroy(playNode.transform.GetChild(i).gameObject);
			}
		}
	}

	/// <summary>
	/// Empties all three play areas and hides their clocks.
	/// </summary>
	public void ClearAllPlayCard()
	{
		for (int i = 0; i < 3; i++)
		{
			string name = $"CardPlay{i}";
			GameObject playNode = GameObject.Find(name);
			for (int j = 0; j < playNode.transform.childCount; j++)
			{
				if (playNode.transform.GetChild(j).gameObject.name != "Clock")
				{
					UnityEngine.Object.Destroy(playNode.transform.GetChild(j).gameObject);
				}
				else
				{
					playNode.transform.GetChild(j).gameObject.SetActive(value: false);
				}
			}
		}
	}

	private void ClearAvtorUI()
	{
		for (int i = 1; i < 4; i++)
		{
			ChangeBangNums(i, -1);
		}
	}

	/// <summary>
	/// Draws a played set at a station, grouped by count; an empty list leaves the area as it is.
	/// </summary>
	public void ShowPlayCard(int Pos, List<int> cardList)
	{
		if (cardList.Count <= 0)
		{
			return;
		}
		string name = $"CardPlay{Pos - 1}";
		GameObject playNode = GameObject.Find(name);
		for (int i = 0; i < playNode.transform.childCount; i++)
		{
			if (playNode.transform.GetChild(i).gameObject.name == "Card" || playNode.transform.GetChild(i).gameObject.name == "PlayAct")
			{
				UnityEngine.Object.Destroy(playNode.transform.GetChild(i).gameObject);
			}
		}
		cardList = SortByCount(cardList);
		if ((bool)playNode)
		{
			int middle = cardList.Count / 2;
			float evenOffset = 0f;
			evenOffset = ((cardList.Count % 2 != 0) ? 0f : 0.5f);
			for (int j = 0; j < cardList.Count; j++)
			{
				GameObject original = Resources.Load("Prefebs/CardNewBig") as GameObject;
				GameObject card = UnityEngine.Object.Instantiate(original, Vector3.zero, new Quaternion(0f, 0f, 0f, 0f));
				card.transform.SetParent(playNode.transform);
				card.transform.localScale = new Vector3(1f, 1f, 1f);
				card.name = "Card";
				// Station 2 aligns right, ending at x 0, and station 3 aligns left, starting at 0;
				// station 1 centres, so five cards at 28 apart span -56 to 56.
				if (Pos == 2)
				{
					card.transform.localPosition = new Vector3((float)((j - cardList.Count + 1) * 28), 0f, -0.01f * (float)j);
				}
				else if (Pos == 3)
				{
					card.transform.localPosition = new Vector3((float)j * 28f, 0f, -0.01f * (float)j);
				}
				else
				{
					card.transform.localPosition = new Vector3(((float)j - (float)middle) * 28f + evenOffset * 28f, 0f, -0.01f * (float)j);
				}
				CardCreateNew creator = card.GetComponent<CardCreateNew>();
				creator.CreateCardPlayed(cardList[j]);
				// The banker's rightmost played card gets the banker badge.
				if (Pos != _DZ_STATION || j != cardList.Count - 1)
				{
					continue;
				}
				GameObject flag = new GameObject("flag", typeof(Image));
				flag.GetComponent<Image>().raycastTarget = false;
				flag.transform.SetParent(card.transform);
				flag.transform.localPosition = new Vector3(12.5f, 42.3f, 0f);
				flag.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				flag.GetComponent<Image>().sprite = OtherImage.Get("flagBanker");
				flag.GetComponent<Image>().SetNativeSize();
			}
		}
	}

	public void AddListToOtherList(List<int> owner, List<int> son)
	{
		if (son.Count <= 0)
		{
			return;
		}
		foreach (int card in son)
		{
			owner.Add(card);
		}
	}

	/// <summary>
	/// Lowers all cards, then raises one unraised card per listed point, matching point only; this
	/// suits the point-only lists from tips and GetBiggstList.
	/// </summary>
	public void GetListCardStandV2(List<int> temp)
	{
		ResetHandCard();
		if (temp == null)
		{
			return;
		}
		foreach (int key in temp)
		{
			foreach (GameObject lCard in _lCardList)
			{
				CardControl control = lCard.GetComponent<CardControl>();
				if (control.KeyValue % 100 == key % 100 && !control.IsSelected && !control._bIsStand)
				{
					control.ChangeStand();
					break;
				}
			}
		}
	}

	/// <summary>
	/// For each code, toggles the first hand card with that exact code that is already standing.
	/// </summary>
	public void GetListStandNew(List<int> temp)
	{
		foreach (int key in temp)
		{
			foreach (GameObject lCard in _lCardList)
			{
				CardControl control = lCard.GetComponent<CardControl>();
				if (control.KeyValue == key && control._bIsStand)
				{
					control.ChangeStand();
					break;
				}
			}
		}
	}

	public void GetOneCardStand(int keyValue)
	{
		GameObject card = FindHandCard(keyValue);
		CardControl control = card.GetComponent<CardControl>();
		if (control != null)
		{
			control.ChangeStand();
		}
	}

	/// <summary>
	/// Searches from the right for an unselected card matching either the point or the full code;
	/// returns null when none is found.
	/// </summary>
	public GameObject FindHandCard(int keyValue)
	{
		GameObject result = null;
		for (int i = _lCardList.Count - 1; i >= 0; i--)
		{
			CardControl control = _lCardList[i].GetComponent<CardControl>();
			if ((control.KeyValue % 100 == keyValue || control.KeyValue == keyValue) && !control.IsSelected)
			{
				result = _lCardList[i];
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// True when the hand holds four of a kind or both jokers.
	/// </summary>
	public bool CheckHandCardBomb()
	{
		Dictionary<int, int> found = _script_Type.FindCardByCount(Player1, 4);
		if (found.Count > 0)
		{
			return true;
		}
		if (Player1.Contains(514) && Player1.Contains(515))
		{
			return true;
		}
		return false;
	}

	public bool CheckHandCardShunZi()
	{
		Dictionary<int, int> found = _script_Type.FindShunZi(Player1);
		if (found.Count > 0)
		{
			return true;
		}
		return false;
	}

	public bool CheckHandCardDoubleShunZi()
	{
		Dictionary<int, int> found = _script_Type.FindTwoShunZi(Player1);
		if (found.Count > 0)
		{
			return true;
		}
		return false;
	}

	public bool CheckHandCardPlane()
	{
		Dictionary<int, int> found = _script_Type.FindPlane(Player1);
		if (found.Count > 0)
		{
			return true;
		}
		return false;
	}

	public bool CheckHandCardThree()
	{
		Dictionary<int, int> found = _script_Type.FindCardByCount(Player1, 3);
		if (found.Count > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Cycles through three-of-a-kind groups by index modulo their count and raises that point
	/// three times.
	/// </summary>
	public void ShowHandCardThree(int index)
	{
		ResetHandCard();
		Dictionary<int, int> found = _script_Type.FindCardByCount(Player1, 3);
		List<int> keys = new List<int>();
		if (found.Count > 0)
		{
			index %= found.Count;
			foreach (KeyValuePair<int, int> entry in found)
			{
				if (entry.Value == 3)
				{
					keys.Add(entry.Key);
				}
				else
				{
					keys.Add(entry.Key);
				}
			}
			for (int i = 0; i < 3; i++)
			{
				GetOneCardStand(keys[index]);
			}
		}
	}

	/// <summary>
	/// Cycles through bombs, counting the joker pair as key 514 with 2 cards. It raises 514 and 515
	/// for the pair, or four cards of the chosen point.
	/// </summary>
	public void ShowHandCardBomb(int index)
	{
		ResetHandCard();
		Dictionary<int, int> found = _script_Type.FindCardByCount(Player1, 4);
		if (Player1.Contains(514) && Player1.Contains(515))
		{
			found.Add(514, 2);
		}
		List<int> keys = new List<int>();
		if (found.Count > 0)
		{
			index %= found.Count;
			foreach (KeyValuePair<int, int> entry in found)
			{
				if (entry.Key == 514)
				{
					keys.Add(514);
				}
				else
				{
					keys.Add(entry.Key);
				}
			}
			for (int j = 0; j < found[keys[index]]; j++)
			{
				if (keys[index] == 514)
				{
					GetOneCardStand(keys[index] + j);
				}
				else
				{
					GetOneCardStand(keys[index]);
				}
			}
		}
	}

	/// <summary>
	/// Shows the x2, x4 or x8 double marker at a station; any other value, and always the banker
	/// station, hides it.
	/// </summary>
	private void ChangeBangNums(int pos, int bDouble = 0)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		GameObject imgBang = playerNode.transform.Find("Img_Bang").gameObject;
		GameObject bang = playerNode.transform.Find("Bang").gameObject;
		Image bangImage = imgBang.GetComponent<Image>();
		if (_DZ_STATION == pos)
		{
			imgBang.SetActive(value: false);
			bang.SetActive(value: false);
			return;
		}
		imgBang.SetActive(value: true);
		bang.SetActive(value: true);
		if (bDouble == 2)
		{
			bangImage.sprite = OtherImage.Get("x2");
		}
		else if (bDouble == 4)
		{
			bangImage.sprite = OtherImage.Get("x4");
		}
		else if (bDouble == 8)
		{
			bangImage.sprite = OtherImage.Get("x8");
		}
		else
		{
			imgBang.SetActive(value: false);
			bang.SetActive(value: false);
		}
	}

	/// <summary>
	/// Trust marks are drawn only for other stations; the local trust state uses the trust panel.
	/// </summary>
	private void ChangeTrustFlag(int pos, bool btrust)
	{
		if (pos == 1)
		{
			return;
		}
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		GameObject trustImage = playerNode.transform.Find("Img_Trust").gameObject;
		trustImage.SetActive(btrust);
	}

	/// <summary>
	/// Only score rooms show score, written into the same text as gold.
	/// </summary>
	private void ChangeUserScore(int pos, long score)
	{
		if (!HallLogic.CurrentRoom.isScoreRoom)
		{
			return;
		}
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		GameObject info = playerNode.transform.Find("Info").gameObject;
		GameObject goldObject = info.transform.Find("player_gold").gameObject;
		Text goldText = goldObject.GetComponent<Text>();
		goldText.text = FormatNumsToString(score);
	}

	private void ChangeUserGold(int pos, long gold)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		GameObject info = playerNode.transform.Find("Info").gameObject;
		GameObject goldObject = info.transform.Find("player_gold").gameObject;
		Text goldText = goldObject.GetComponent<Text>();
		goldText.text = FormatNumsToString(gold);
	}

	private void ChangeUserName(int pos, string name)
	{
		GameObject playerRoot = GameObject.Find("PlayerNode");
		GameObject playerNode = playerRoot.transform.Find(StationNode[pos]).gameObject;
		GameObject nameObject = playerNode.transform.Find("Name").gameObject;
		Text nameText = nameObject.GetComponent<Text>();
		nameText.text = $"{name}";
	}

	/// <summary>
	/// Raises the chosen straight, cycling by index modulo the number found. Points count down from
	/// the key, wrapping 0 to 13, so key 1 with length 5 gives 1,13,12,11,10; a final point of 2 is
	/// left out.
	/// </summary>
	public void ShowHandCardShunZi(int index)
	{
		ResetHandCard();
		Dictionary<int, int> found = _script_Type.FindShunZi(Player1);
		List<int> keys = new List<int>();
		if (found.Count > 0)
		{
			foreach (KeyValuePair<int, int> entry in found)
			{
				keys.Add(entry.Key);
			}
			List<int> standList = new List<int>();
			int length = found[keys[index % found.Count]];
			int point = keys[index % found.Count];
			for (int i = 0; i < length; i++)
			{
				if (i != length - 1 || point != 2)
				{
					standList.Add(point);
				}
				point--;
				if (point == 0)
				{
					point = 13;
				}
			}
			GetListCardStandV2(standList);
		}
	}

	/// <summary>
	/// Same walk as ShowHandCardShunZi, with two cards per point and no exclusion of 2.
	/// </summary>
	public void ShowHandCardTowShunZi(int index)
	{
		ResetHandCard();
		Dictionary<int, int> found = _script_Type.FindTwoShunZi(Player1);
		List<int> keys = new List<int>();
		if (found.Count > 0)
		{
			foreach (KeyValuePair<int, int> entry in found)
			{
				keys.Add(entry.Key);
			}
			List<int> standList = new List<int>();
			int length = found[keys[index % found.Count]];
			int point = keys[index % found.Count];
			for (int i = 0; i < length; i++)
			{
				standList.Add(point);
				standList.Add(point);
				point--;
				if (point == 0)
				{
					point = 13;
				}
			}
			GetListCardStandV2(standList);
		}
	}

	/// <summary>
	/// Same walk as ShowHandCardShunZi, with three cards per point and no exclusion of 2.
	/// </summary>
	public void ShowHandCardPlane(int index)
	{
		ResetHandCard();
		Dictionary<int, int> found = _script_Type.FindPlane(Player1);
		List<int> keys = new List<int>();
		if (found.Count > 0)
		{
			foreach (KeyValuePair<int, int> entry in found)
			{
				keys.Add(entry.Key);
			}
			List<int> standList = new List<int>();
			int length = found[keys[index % found.Count]];
			int point = keys[index % found.Count];
			for (int i = 0; i < length; i++)
			{
				standList.Add(point);
				standList.Add(point);
				standList.Add(point);
				point--;
				if (point == 0)
				{
					point = 13;
				}
			}
			GetListCardStandV2(standList);
		}
	}

	/// <summary>
	/// Rebuilds the hand in the other sort order from the last one used, placing cards at their
	/// centred positions without the slide.
	/// </summary>
	public void SortHandCardType()
	{
		for (int i = _lCardList.Count; i > 0; i--)
		{
			UnityEngine.Object.Destroy(_lCardList[i - 1]);
		}
		_lCardList.Clear();
		List<int> sorted;
		if (_isSortByCount)
		{
			sorted = SortByKey(Player1);
		}
		else
		{
			sorted = SortByCount(Player1);
		}
		GameObject handCard = GameObject.Find("HandCard");
		Player1 = sorted;
		int middle = Player1.Count / 2;
		float evenOffset = 0f;
		if (Player1.Count % 2 == 0)
		{
			evenOffset = 0.5f;
		}
		for (int i = 0; i < Player1.Count; i++)
		{
			Vector3 position = new Vector3(distance - 683f, 0f, 0.01f);
			GameObject original = Resources.Load("Prefebs/CardNewBig") as GameObject;
			GameObject card = UnityEngine.Object.Instantiate(original, position, Quaternion.identity);
			card.transform.SetParent(handCard.transform);
			CardControl control = card.GetComponent<CardControl>();
			card.transform.rotation = base.transform.rotation;
			card.transform.localScale = new Vector3(1f, 1f, 1f);
			card.transform.localPosition = new Vector3(0f, 0f, 0f) - _vMyPos;
			card.name = $"Card_{i}";
			control.KeyValue = Player1[i];
			control.Index = _lCardList.Count;
			_lCardList.Add(card);
			distance += CardDis;
			CardCreateNew creator = card.GetComponent<CardCreateNew>();
			creator.CreateCardByPoint(Player1[i]);
		}
		foreach (GameObject lCard in _lCardList)
		{
			CardControl control = lCard.GetComponent<CardControl>();
			lCard.transform.localPosition = new Vector3(((float)control.Index - (float)middle + evenOffset) * CardDis, lCard.transform.localPosition.y, lCard.transform.localPosition.z);
		}
	}

	public void TipsForTest()
	{
	}

	/// <summary>
	/// Shows the bottom cards only when exactly three are given.
	/// </summary>
	public void ShowBankerCardList(List<int> banker)
	{
		GameObject panels = GameObject.Find("UGUIPanels");
		GameObject bankerNode = panels.transform.Find("BankerCardNode").gameObject;
		if (banker.Count != 3)
		{
			return;
		}
		bankerNode.SetActive(value: true);
		for (int i = 1; i <= banker.Count; i++)
		{
			string name = $"BankCard_{i}";
			GameObject bankCard = bankerNode.transform.Find(name).gameObject;
			CardCreateNew creator = bankCard.GetComponent<CardCreateNew>();
			creator.CreateCardPlayed(banker[i - 1]);
		}
	}

	/// <summary>
	/// Shows or hides the bottom-card area and turns all three cards face down.
	/// </summary>
	public void HideBankerCard(bool isActive = true)
	{
		GameObject panels = GameObject.Find("UGUIPanels");
		GameObject bankerNode = panels.transform.Find("BankerCardNode").gameObject;
		bankerNode.SetActive(isActive);
		for (int i = 1; i <= 3; i++)
		{
			string name = $"BankCard_{i}";
			GameObject bankCard = bankerNode.transform.Find(name).gameObject;
			CardCreateNew creator = bankCard.GetComponent<CardCreateNew>();
			creator.CreateCardPlayed(99);
		}
	}

	/// <summary>
	/// Finds the best run in a selection: triples first, then pairs, then singles. Each search
	/// needs a run of at least the distinct-point count, or at least 2, 3 or 5. The first entry
	/// found is read as top point and length and listed down with wrapping, e.g. top 4 length 2 as
	/// triples gives 4,4,4,3,3,3.
	/// </summary>
	public List<int> GetBiggstList(List<int> temp)
	{
		List<int> result = new List<int>();
		Dictionary<int, int> pointCounts = new Dictionary<int, int>();
		foreach (int card in temp)
		{
			if (pointCounts.ContainsKey(card % 100))
			{
				pointCounts[card % 100]++;
			}
			else
			{
				pointCounts.Add(card % 100, 1);
			}
		}
		Dictionary<int, int> planes = new Dictionary<int, int>();
		Dictionary<int, int> pairs = new Dictionary<int, int>();
		Dictionary<int, int> singles = new Dictionary<int, int>();
		planes = _script_Type.FindContinuity(temp, 3, (pointCounts.Count < 2) ? 2 : pointCounts.Count);
		pairs = _script_Type.FindContinuity(temp, 2, (pointCounts.Count < 3) ? 3 : pointCounts.Count);
		singles = _script_Type.FindContinuity(temp, 1, (pointCounts.Count < 5) ? 5 : pointCounts.Count);
		if (planes.Count != 0)
		{
			foreach (KeyValuePair<int, int> entry in planes)
			{
				for (int i = 0; i < entry.Value; i++)
				{
					int point = entry.Key - i;
					if (point <= 0)
					{
						point += 13;
					}
					result.Add(point);
					result.Add(point);
					result.Add(point);
				}
				break;
			}
			return result;
		}
		if (pairs.Count != 0)
		{
			foreach (KeyValuePair<int, int> entry in pairs)
			{
				for (int j = 0; j < entry.Value; j++)
				{
					int point = entry.Key - j;
					if (point <= 0)
					{
						point += 13;
					}
					result.Add(point);
					result.Add(point);
				}
				break;
			}
			return result;
		}
		if (singles.Count != 0)
		{
			foreach (KeyValuePair<int, int> entry in singles)
			{
				for (int k = 0; k < entry.Value; k++)
				{
					int point = entry.Key - k;
					if (point <= 0)
					{
						point += 13;
					}
					// A single run skips a final point of 2, as ShowHandCardShunZi does.
					if (k != entry.Value - 1 || point != 2)
					{
						result.Add(point);
					}
				}
				break;
			}
			return result;
		}
		return result;
	}

	public void CreateKickOutPanel(string msg, bool disnet)
	{
		_script_panel.CreateBeKickOutPanel(msg, disnet);
	}

	/// <summary>
	/// Sends trust on or off for the local station and records it locally.
	/// </summary>
	public void SendTrust(bool temp)
	{
		if (!temp)
		{
			MessageSendDDZ3P.Singleton.sendSetTrust(0, HallLogic.curr_station);
			m_trust_flag = false;
		}
		else
		{
			MessageSendDDZ3P.Singleton.sendSetTrust(1, HallLogic.curr_station);
			m_trust_flag = true;
		}
	}

	/// <summary>
	/// Sends the chat text, closes an open chat panel, and shows the text or emoticon above the
	/// local player.
	/// </summary>
	public void SendChatMessage(string msg)
	{
		messagesend.sendChatMsg(msg);
		GameObject panels = GameObject.Find("Panels").gameObject;
		if (panels.transform.Find("Panel_Chat") != null)
		{
			PlayControl.GetInstance()._Panels_Count = 0;
			UnityEngine.Object.Destroy(panels.transform.Find("Panel_Chat").gameObject);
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

	/// <summary>
	/// Values under 1,000,000 show in full; under 100,000,000 they are shown in ten-thousands with
	/// no decimals, e.g. 2,345,678 shows 235 and the unit; above that in hundred-millions with two
	/// decimals, e.g. 123,456,789 shows 1.23.
	/// </summary>
	public string FormatNumsToString(float score)
	{
		string text = string.Empty;
		if (score < 1E+06f)
		{
			text = $"{score}";
		}
		else if (score < 1E+08f)
		{
			text = (score / 10000f).ToString("F0");
			text += "万";
		}
		else
		{
			text = (score / 1E+08f).ToString("F2");
			text += "亿";
		}
		return text;
	}

	/// <summary>
	/// Same rules as the float overload; the long is cast to float before dividing.
	/// </summary>
	public string FormatNumsToString(long score)
	{
		string text = string.Empty;
		if (score < 1000000)
		{
			text = $"{score}";
		}
		else if (score < 100000000)
		{
			text = ((float)score / 10000f).ToString("F0");
			text += "万";
		}
		else
		{
			text = ((float)score / 1E+08f).ToString("F2");
			text += "亿";
		}
		return text;
	}

	/// <summary>
	/// Forces the game scene closed, passing whether to disconnect.
	/// </summary>
	public void ExitBackToHall(bool disconnect = true)
	{
		RenbeRio.Modules.SceneManageDDZ3P.Instance.ForceExitGameScene(disconnect);
	}

	public void ExitBackToHallNotForce()
	{
		RenbeRio.Modules.SceneManageDDZ3P.Instance.ExitGameTable();
	}

	public void CreateTipsPanel()
	{
		_script_panel.CreateExitConfirmPanel();
	}
}
