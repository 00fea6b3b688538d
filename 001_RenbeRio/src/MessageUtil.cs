/*
 * Applies server messages to the shared GamingData state and the table UI. Each public handler
 * casts the base message to its concrete type, updates seats, banker, watch mark or hands, and
 * then calls the UI helpers. HandleCommonMsg switches on the sub-id and routes room and user
 * events to the private handlers. Seats are indices 0 to 3 into GamingData.CardPlayers, cast to
 * SitDirection where needed. For a hu, HuUtil.dealWithHuMsg builds the result first; the hu
 * action, the ChaHu list, hasHu and the rebuilt hands all follow from it.
 */
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using Eldeto.Game.Utility.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using Eldeto.Common;
using UnityEngine;

public class MessageUtil
{
	public const string myDebugTag = "MessageUtil"; 
	private static Action aip;
	public static void HandleMsgMjOperFlag(MsgMjOperFlag mjOperFlagMsg)
	{
		ButtonPanelUtil.ShowPanel(mjOperFlagMsg);

		// The played card is highlighted only when it can be claimed by peng or by a direct gang.
		if(mjOperFlagMsg.IsCanPeng || mjOperFlagMsg.IsCanGangZhi)
		{
			PaiOperation.HighLight(MaJiangPai.Convert(mjOperFlagMsg.PlayedCard));
		}
	}

	public static void HandleMsgFlowerPig(MsgBase msgBase)
	{

		MsgFlowerPig msg = (MsgFlowerPig) msgBase;
		PigUtil.checkPigAni(msg.IsPig);
	}

	public static void HandleMsgUserReady(MsgBase msgBase)
	{
		MsgUserReady msg = (MsgUserReady) msgBase;
		// msg.Idx indexes the seat array directly. An empty seat is ignored.
		UserInfo user = GamingData.CardPlayers[(int)msg.Idx];
		if(user != null)
		{
			user.prepared = true;
			if(!Count.IsShow)
				PrepareUtil.showPreparedHint(user.Uid);
		}
	}

	public static void HandleMsgBanker(MsgBase msgBase)
	{
		MsgBanker msg = (MsgBanker) msgBase;
		GamingData.Banker = msg.Banker;
	}

	public static void HandleMsgGameBegin2(MsgBase msgBase)
	{
		GamingData.isShowCount = false;
		// WatchMark is stored from PlayerStatus in HandleUserComeInRoomEX. Value 2 is the same
		// value that hides chat there and keeps the local user out of a seat.
		if (GamingData.WatchMark == 2)
			GamingData.isWatcherCut = false;
		Count.HideCount(true);

		MsgGameBegin2 msg = (MsgGameBegin2) msgBase;
		GamingData.Banker = msg.Banker;
		PrepareUtil.completePrepare();
		UserHeaderUtil.SetBank(true);
		UserHeaderUtil.currentType = UserHeaderUtil.UserHeaderPositionType.gaming;
	}

	public static void HandleMsgMjDice(MsgBase msgBase)
	{
		PrepareUtil.hidePreparedHint();
		MsgMjDice msg = (MsgMjDice)msgBase;
		int[] diceRst = new int[] { msg.Dice1, msg.Dice2 };
		DiceUtil.diceAnimate(diceRst, null);
	}
	
	public static void HandleMsgChaTing(MsgBase msgBase)
	{

		MsgChaTing msg = (MsgChaTing) msgBase;
		ChaTingUtil.FileDebug("MSG=" + msg.ToString(), FileLog.FromInfo);
		CanHuCardInfo[] msgTingList = msg.TingHuCardList;
		// A null or empty list clears the stored ting list. Otherwise each entry becomes a
		// TingMaJiangPai.
		if (msgTingList == null || msgTingList.Length == 0)
		{
			ChaTingUtil.clearTingList();
		}
		else
		{
			ArrayList tingList = convertTingMaJiangPaiList(msgTingList);
			ChaTingUtil.setTingList(tingList);
		}
	}
	
	public static void HandleMsgChaTingWhenPlayCard(MsgBase msgBase)
	{

		MsgChaTingWhenPlayCard msg = (MsgChaTingWhenPlayCard)msgBase;
		ChaTingUtil.FileDebug("MSG=" + msg.ToString(), FileLog.FromInfo);
		TingBaseInfo[] msgPlayCardList = msg.TingPlayCardList;
		if (msgPlayCardList == null || msgPlayCardList.Length == 0)
		{
			ChaTingUtil.clearAllTingMjPai();
		}
		else
		{
			AllTingMjPai allTingMjPai = convertAllTingMjPai(msgPlayCardList);
			ChaTingUtil.setAllTingMjPai(allTingMjPai);
		}
	}

	public static void HandleMsgUserHu(MsgBase msgBase)
	{

		MsgUserHu msg = (MsgUserHu) msgBase;
		//处理胡牌消息
		MjBaseResult[] result = msg.HuRstList;
		// The result must be built before the action, the ChaHu update and the hasHu check,
		// because all three read it.
		HuResult msgResult = HuUtil.dealWithHuMsg(result);
		ActionUtil.HuAction(msgResult);

		ChaHuUtil.addHuPai(msgResult);
		ChaHuUtil.ChaHu();

		foreach (HuResult.SubHuResult subResult in msgResult.subHuList)
		{
			// Any winning sub-result at the local seat sets hasHu. Nothing in this handler clears
			// it.
			if (subResult.OprTurn.Equals(GamingData.CurrentIdx))
				HuUtil.hasHu = true;
		}	

		//更新四家人的手牌
		MaJiangPaiDefaultComparer comparer = MaJiangPaiDefaultComparer.Instance;
		MjUICardList[] cardhands = msg.CardHand;
		// The number of hands sets the loop count, and each index must have a non-null player. The
		// drawn tile is cleared, and the hand is rebuilt from the message and sorted with the
		// default comparer.
		for (int i = 0; i < cardhands.Length; i++)
		{
			MajiangFu pai = GamingData.CardPlayers[i].pai;
			pai.mopai=null;

			List<MaJiangPai> paiList = new List<MaJiangPai>();
			for (int j = 0; j < cardhands[i].Length; j++)
			{
				paiList.Add(MaJiangPai.Convert(cardhands[i][j]));

			}
			pai.shouzhong = new MajiangShouZhong(paiList);

			pai.shouzhong.MjList.Sort(comparer);
		}

		MjPileInfoList[] cardpiles = msg.CardPiles;
		if(cardpiles != null)
		{
			for (int i = 0; i < cardpiles.Length; i++)
			{
				MajiangFu pai = GamingData.CardPlayers[i].pai;
				// The meld list is reset before the null check, so a seat with a null or empty
				// pile entry ends up with no melds.
				pai.pengGangList = new List<MajiangPengGang>();

				if (cardpiles[i] == null || cardpiles[i].Length == 0) 
					continue;

				for (int d = 0; d < cardpiles[i].Length; d++)
				{
					pai.pengGangList.Add(MajiangPengGang.Convert(cardpiles[i][d]));
				}
			}
		}

		//刷新手牌
		for (int i = 0; i < 4; i++)
		{
			MJPUIhelper.DrawUpdate((SitDirection)(byte)i);
		}
	}

	public static void HandleMsgHuCardInfo(MsgBase msgBase)
	{
		// Hu card info that arrives after the game has ended is dropped.
		if(MaJiangGameModule.Instance.GameState.Equals(MjGameStateType.GameEnd))
			return;
		MsgHuCardInfo msg = (MsgHuCardInfo)msgBase;
		MjHuBaseData[] result = msg.HuCardList;
		SitDirection idx = msg.Idx;
		if(result.Length > 0)
		{
			ChaHuUtil.addHuCard(idx, result);
			ChaHuUtil.ChaHu();
		}
		// hasHu is set for the local seat even when the hu card list is empty.
		if(idx.Equals(GamingData.CurrentIdx))
		{
			HuUtil.hasHu = true;
			ActionUtil.ShowSomebodyPai(GamingData.CurrentIdx);
		}
	}

	/// <summary>
	/// The first loop frees the seat this user held before, and any seat marked as left. A
	/// roomStation of 0 stops after that. Otherwise seat = roomStation - 1, so station 1 maps to
	/// seat 0 and station 4 to seat 3.
	/// </summary>
	private static void HandleUserComeInRoomEX(WP_WPServe_UserComeInRoomEX commonMsg)
	{
		for (int i = 0; i < 4; i++)
		{
			UserInfo user = GamingData.CardPlayers[i];

			if (user != null)
			{
				if (user.Uid == commonMsg._userID || user.leave)
				{
					GamingData.CardPlayers[i] = new UserInfo();
					GamingData.CardPlayers[i].leave = true;
					UserHeaderUtil.UserLeave(i);
				}
			}
		}

		if (commonMsg.roomStation == 0)
		{
			return;
		}

		int desk = commonMsg.roomStation - 1;

		if (commonMsg._userID == HallLogic.m_selfinfo.dwUserID)
		{
			ChangeDesk.LastRoomId = commonMsg.roomID;
			ChangeDesk.LastRoomStation = commonMsg.roomStation;
			GamingData.CurrentIdx = (SitDirection)(byte)desk;
			GamingData.WatchMark = (int)commonMsg.PlayerStatus;
			HallLogic.UserData mineSelf = new HallLogic.UserData();
			mineSelf = HallLogic.m_hallUserDataManager.GetUser(commonMsg._userID);
			if (mineSelf != null && mineSelf._userID == HallLogic.m_selfinfo.dwUserID)
			{
				// The service fee is shown only when the local user is neither playing nor
				// watching and the table setting is found.
				if (!mineSelf.IsPlaying() && !mineSelf.IsWatcher())
				{
					TableSetting Setting = HallLogic.m_tableDataManager.GetTableSetting(mineSelf.tableID);
					if (Setting != null)
					{
						PrepareUtil.ShowServiceFee( Setting.iServiceFee);
					}
				}
			}

			// In a match room, when ChangeDesk accepts the move, the table is reinitialised and
			// the seat assignment below is skipped.
			if (HallLogic.CurrentRoom.isMatchRoom && ChangeDesk.HandleMeComeInRoomEX(commonMsg))
			{
				ChangeDesk.InitAfterChangeDesk();
				return;
			}
		}
		else
		{
			UserInfo user = GamingData.CardPlayers[desk];
			// A seat already held by an active user (Uid > 0 and not marked as left) is kept, and
			// the message is ignored.
			if (user != null && user.Uid > 0 && !user.leave)
			{
				return;
			}
		}


		GameObject chat = GameObject.Find("UI Root (2D)/Camera/AnchorRight/button_chat");
		if (chat != null)
		{
			if (GamingData.WatchMark == 2 || RenbeRio.Modules.PermanentModel.HideChat)
			{
				chat.SetActive(false);
				GamingData.needShowAni = false;
			}
			else
			{
				chat.SetActive(true);
			}

		}
		UserHeaderUtil.assignUser(UserHeaderUtil.UserHeaderPositionType.prepare);
		// A watching local user fills no seat.
		if (GamingData.WatchMark == 2 && commonMsg._userID == HallLogic.m_selfinfo.dwUserID)
		{
			return;
		}

		UserInfo oneUser = new UserInfo();

		oneUser.IsTestUser = false;
		oneUser.Uid = commonMsg.userID;
		oneUser.Sex = commonMsg.bSex == 1;
		oneUser.Nickname = commonMsg.NickName;
		oneUser.Money = commonMsg.Money;
		oneUser.AvatarIndex = commonMsg.HeadIndex;
		GamingData.CardPlayers[desk] = oneUser;
		//总局数
		oneUser.winNumber = (int)commonMsg.dwWinNum;
		oneUser.totalGameNumber = (int)commonMsg.dwTotalNum;
		UserHeaderUtil.caculateWin(oneUser);
		// The run-away value is shown as a percentage string; for example, 12 becomes "12%".
		oneUser.escape = commonMsg.bRunAway + "%";
		UserHeaderUtil.comeIn(desk);
	}
	/// <summary>
	/// When the local user leaves, isWatcherCut is set and the loop stops at the user's own seat
	/// without clearing it. Another user is marked as left and unprepared. Their seat is emptied
	/// only while headers are in the prepare layout; during play the seat keeps its data.
	/// </summary>
	public static void userLeave(long userID)
	{
		if (userID == PermanentModel.SelfInfo.UserID)
		{
			GamingData.isWatcherCut = true;
		}

		for (int i = 0; i < 4; i++)
		{
			if (GamingData.CardPlayers[i] == null)
				continue;

			if (GamingData.CardPlayers[i].Uid == userID)
			{
				if (userID == PermanentModel.SelfInfo.UserID)
				{
					break;
				}
				GamingData.CardPlayers[i].leave = true;
				GamingData.CardPlayers[i].prepared = false;
				if (UserHeaderUtil.currentType == UserHeaderUtil.UserHeaderPositionType.prepare)
				{
					UserHeaderUtil.UserLeave(i);
					GamingData.CardPlayers[i] = new UserInfo();
					GamingData.CardPlayers[i].leave = true;
					GamingData.CardPlayers[i].prepared = false;
					PrepareUtil.HideOnePreparedHint(i);
				}
				break;
			}
			else if (GamingData.GetSitById((uint)userID) == GamingData._CurrentIdx && GamingData.WatchMark == 2)
			{
				XLCH_SceneManage.Instance.ExitGameTable();
			}
		}
	}

	/// <summary>
	/// The lookup casts _userID to int. An unknown user is ignored, and both Money and Coin take
	/// eMoney.
	/// </summary>
	private static void HandleUpdateScoreMoney(WP_WPServerUpdateScoreMoney commonMsg)
	{
		UserInfo user = getPlayerByID((int)commonMsg._userID);
		if (user == null)
		{
			return;
		}

		user.Money = commonMsg.eMoney;
		user.Coin = commonMsg.eMoney;
		UserHeaderUtil.RefreshUserMoney(user);
	}

	public static void HandleCommonMsg(MsgItem item)
	{
		switch (item.idSub)
		{
			case 94:
				HandleUserComeInRoomEX((WP_WPServe_UserComeInRoomEX)item.msg);
				break;
			case 54:
				WP_WPServer_UserLeftRoom userLeftRoom = (WP_WPServer_UserLeftRoom)item.msg;
				userLeave(userLeftRoom._userID);
				break;
			case 80:
				HandleUpdateScoreMoney((WP_WPServerUpdateScoreMoney)item.msg);
				break;
			case 64:
				// The dialog is registered to show after the scene change and the forced exit,
				// except in match rooms, where nothing happens.
				if (!HallLogic.CurrentRoom.isMatchRoom)
				{
					NextSceneActions.RegisterAction(() =>
					{
						Dialog.Show(GameMain.Get("fewmoney"), null, true);
					});
					leave(true);
				}
				break;
			case 63:
				WPServer_YouLeftRoom youLeftRoom = (WPServer_YouLeftRoom)item.msg;
				// Reason 1 and an exit already in progress both skip this. Otherwise the text
				// depends on whether the local seat was prepared, and it is captured before
				// leaving.
				if (youLeftRoom.byReason != 1 && MaJiangGameModule.Instance.IsExiting() == false)
				{
					string dialogText = string.Empty;
					if (GamingData.CardPlayers[(int)(byte)GamingData.CurrentIdx].prepared == false)
					{
						dialogText = HelperConfig.Load("game").GetString("kickout_noprepare");
					}
					else
					{
						dialogText = GameMain.Get("kickout");
					}
					NextSceneActions.RegisterAction(() =>
					{
						Dialog.Show(dialogText, null, true);
					});
					leave(true);
				}
				break;
			case 114:
				HandleServerNotifyMsg((WPServer_Message)item.msg);
				break;
			case 93:
				WP_MSG_ID_TableUser_EX tableMsg = (WP_MSG_ID_TableUser_EX)item.msg;
				// The table user list is replaced as a whole, not merged.
				HallLogic.table_users.Clear();
				HallLogic.table_users.AddRange(tableMsg.Items);
				UserHeaderUtil.InitUserByTableUserEx();
				break;
			case 152:
				WPServer_UserData_Resp userdataMsg = (WPServer_UserData_Resp)item.msg;
				AvatarUtil.SetData(userdataMsg.UserData);
				break;
			default:
			{
				if (item.msg is WPServer_Room_GameFee)
				{
					WPServer_Room_GameFee myMsg = (WPServer_Room_GameFee)item.msg;
					string message = GameMain.Get("recover_money");
					PopMessageUtil.showPopMessage(message, 1);
					
				}
			}
				
				break;
		}
	}

	public static void HandleServerNotifyMsg(WPServer_Message msg)
	{
		// Only messages with server id 0 or the current game server's id pass. Chat areas 1 and 2
		// show a pop message, and any other area shows a dialog.
		if (msg.dwServerID != 0 && msg.dwServerID != CommModule.GameSvrId)
		{
			//不是系统消息和本服务器消息，不显示
			return;
		}
		switch (msg.byChatArea)
		{
			case 1:
				PopMessageUtil.showPopMessage(msg.TextMsg, 1);
				break;
			case 2:
				PopMessageUtil.showPopMessage(msg.TextMsg, 1);
				break;
			default:
				Dialog.ShowOnlyMessage(msg.TextMsg);
				break;
		} 
	}


	static void leave(bool isok)
	{
		if (isok)
		{
			XLCH_SceneManage.Instance.ForceExitGameScene(false);
		}
	}

	/// <summary>
	/// Linear scan of the four seats. It returns the first player whose Uid matches, or null.
	/// </summary>
	public static UserInfo getPlayerByID(int userID)
	{
		for (int i = 0; i < 4; i++)
		{
			if (GamingData.CardPlayers[i] == null)
				continue;
			if (GamingData.CardPlayers[i].Uid == userID)
			{
				return GamingData.CardPlayers[i];
			}
		}
		return null;
	}
	/// <summary>
	/// One TingMaJiangPai per entry, in the same order, holding the card, its fan and its remaining
	/// count.
	/// </summary>
	public static ArrayList convertTingMaJiangPaiList(CanHuCardInfo[] TingHuCardList)
	{
		ArrayList tingMjPaiList = new ArrayList();
		foreach (CanHuCardInfo canHuCardInfo in TingHuCardList)
		{ 
		    TingMaJiangPai tingMjPai = new TingMaJiangPai(
				MaJiangPai.Convert(canHuCardInfo.Card),
				canHuCardInfo.Fan,
				canHuCardInfo.CardNum
			);
		    tingMjPaiList.Add(tingMjPai);
		}

		return tingMjPaiList;
	}

	/// <summary>
	/// Maps each card that can be played to the list of tiles it would leave the hand waiting on.
	/// </summary>
	public static AllTingMjPai convertAllTingMjPai(TingBaseInfo[] tingPlayCardLis)
	{
		AllTingMjPai allTingMjPai = new AllTingMjPai();

		foreach (TingBaseInfo tingBaseInfo in tingPlayCardLis)
		{
			CanHuCardInfo[] canHuCardInfoList = tingBaseInfo.CanHuCardList;

			ArrayList tingMjPaiList = convertTingMaJiangPaiList(canHuCardInfoList);

			MaJiangPai playCardMj = MaJiangPai.Convert(tingBaseInfo.CanPlayCard);
		 
			allTingMjPai.add(playCardMj, tingMjPaiList);
		}

		return allTingMjPai;
	}	

}
