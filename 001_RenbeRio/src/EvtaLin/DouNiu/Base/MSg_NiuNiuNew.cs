/*
 * Client-side messages for the QiangZhuang card-matching phase. Each class passes a fixed ID from
 * MsgIDs to MsgBase, then overrides Pack to write fields or UnPack to read them. Every PackUtility
 * call advances one shared offset, so fields are handled strictly in the order written here, and
 * that order must match the peer's byte layout exactly. Three snapshot and settlement messages
 * decode a count-prefixed run of row lists into a byte matrix six columns wide. The prop payment
 * pair stores raw ints and exposes them through enum-typed properties.
 */
using System;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using EvtaLin.DouNiu.Base;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;
using UnityEngine;
namespace EvtaLin.DouNiu.Base
{
	/// <summary>
	/// Carries one seat's hand, its card type and the seat number. UnPack reads the hand list first
	/// and then the two single bytes.
	/// </summary>
	public class Msg_QiangZhuang_MatchCard_Broadcast : MsgBase
	{
		private byte[] lstHandCards;
		public byte cardtype;
		public byte seat;

		public byte[] ListHandCards {
			get { return lstHandCards; }
			set { lstHandCards = value; }
		}

		public Msg_QiangZhuang_MatchCard_Broadcast()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_BROADCAST)
		{
		}

		/// <summary>
		/// The offset arrives by value but is handed to PackUtility by ref, so each call moves this
		/// local offset past what it read. Swapping any two lines would shift every later field
		/// onto the wrong bytes.
		/// </summary>
		public override bool UnPack(byte[] buff, int offset)
		{
			lstHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
			cardtype = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			return true;
		}

		/// <summary>
		/// BitConverter.ToString writes bytes as hyphen-separated hex pairs, so {1, 10} becomes
		/// "01-0A". It throws ArgumentNullException while lstHandCards is still null.
		/// </summary>
		public override string ToString()
		{
			return StringUtils.Contact(new object[]
			{
				"lstHandCards : ", BitConverter.ToString(lstHandCards),
				" cardtype : ", cardtype,
				" seat : ", seat
			});
		}
	}
	public class Msg_QiangZhuang_MatchCard_RequestHint : MsgBase
	{
		public byte seat;
		public Msg_QiangZhuang_MatchCard_RequestHint()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_REQUESTHINT)
		{
		}
		/// <summary>
		/// The offset is passed by ref, so the caller sees it advanced past the seat byte and can
		/// append more data after it.
		/// </summary>
		public override bool Pack(byte[] buff, ref int offset)
		{
			PackUtility.PackInto<byte>('B', seat, buff, ref offset);
			return true;
		}
	}

	/// <summary>
	/// Reply to the hint request: a card list, a card type and an auto-match fee, read in that
	/// order.
	/// </summary>
	public class Msg_QiangZhuang_MatchCard_Hint_Res : MsgBase
	{
		private byte[] _OXcardList;
		public byte cardtype;
		public uint autoMatchFee;

		public byte[] OXcardList
		{
			get { return _OXcardList; }
			set { _OXcardList = value; }
		}

		public Msg_QiangZhuang_MatchCard_Hint_Res()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_HINT)
		{
		}

		public override bool UnPack(byte[] buff, int offset)
		{
			OXcardList = PackUtility.UnPackList<byte>('B', buff, ref offset);
			cardtype = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			// The fee is read with 'I' into a uint, after both the list and the type byte.
			autoMatchFee = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
			return true;
		}

		public override string ToString()
		{
			return StringUtils.Contact(new object[]
			{
				"_OXcardList : ", BitConverter.ToString(_OXcardList),
				" cardtype : ", cardtype,
				" autoMatchFee : ", autoMatchFee
			});
		}
	}

	public class Msg_QiangZhuang_MatchCard_RequestExchangeCard : MsgBase
	{
		public byte index;
		public byte seat;
		public Msg_QiangZhuang_MatchCard_RequestExchangeCard()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_REQUESTEXCHANGECARD)
		{
		}

		/// <summary>
		/// Index is written before seat; the receiver must read them in the same order.
		/// </summary>
		public override bool Pack(byte[] buff, ref int offset)
		{
			PackUtility.PackInto<byte>('B', index, buff, ref offset);
			PackUtility.PackInto<byte>('B', seat, buff, ref offset);
			return true;
		}

		public override string ToString()
		{
			return StringUtils.Contact(new object[] {
				"index : ", index, " seat : ", seat});
		}
	}
	public class Msg_QiangZhuang_MatchCard_ExchangeCard_End : MsgBase
	{
		public byte newCard;
		public uint fee;
		public byte ExchangedTimes;
		public byte success;

		public Msg_QiangZhuang_MatchCard_ExchangeCard_End()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_EXCHANGECARD)
		{
		}

		/// <summary>
		/// Reads four fields in a fixed sequence: the new card, the fee, the exchange count and the
		/// success byte.
		/// </summary>
		public override bool UnPack(byte[] buff, int offset)
		{
			newCard = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			fee = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
			ExchangedTimes = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			success = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			return true;
		}

		public override string ToString()
		{
			return StringUtils.Contact(new object[]
			{
				"newCard : ", newCard,
				" fee : ", fee,
				" ExchangedTimes : ", ExchangedTimes,
				" success : ", success
			});
		}
	}
	/// <summary>
	/// Snapshot received on entering as a watcher. Its MatchOver rows are decoded the same way as
	/// in the cutter-return and settlement messages.
	/// </summary>
	public class Msg_QiangZhuang_MatchCard_WatcherComein : MsgBase
	{
		public uint BaseScore;
		public byte[] TimeOutList;
		public byte ruleID;
		public byte banker;
		public byte grab;
		public uint[] bottomList;
		public byte length;
		public byte[,] MatchOver;
		public byte leftTime;
		public byte[] CardType_Odds;

		public Msg_QiangZhuang_MatchCard_WatcherComein()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_WATCHERCOMEIN)
		{
		}

		public override bool UnPack(byte[] buff, int offset)
		{
			BaseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
			TimeOutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
			ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			bottomList = PackUtility.UnPackList<uint>('I', buff, ref offset);
			// This count sets how many row lists follow before leftTime.
			length = PackUtility.UnPackFrom<byte>('B', buff, ref offset);

			// Because length is a byte, these two branches cover every value. At zero MatchOver
			// stays null and the loop below reads nothing.
			if (length > 0) {
				MatchOver = new byte[length, 6];
			} else if (length == 0) {
				MatchOver = null;
			}

			// Each row is its own list read by UnPackList and copied into row i, and any columns
			// past that list's length stay 0. Example: length 2 with two 5-byte rows gives a 2×6
			// matrix in which [0,5] and [1,5] are 0.
			for (int i = 0; i < length; i++) {
				var arr = PackUtility.UnPackList<byte>('B', buff, ref offset);
				for (int j = 0; j < arr.Length; j++) {
					MatchOver[i, j] = arr[j];
				}
			}
			// These two fields come after the rows, so every row list must be consumed first or
			// both are read from the wrong position.
			leftTime = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			CardType_Odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
			HelperLog.E("Game", "Msg_QiangZhuang_MatchCard_WatcherComein----------UnPack finished!!!!!");
			return true;
		}
	}

	/// <summary>
	/// Starts with the same fields as the watcher snapshot, with extras inserted. ListHandCards
	/// follows ruleID, and hinted, OXcardList and Exchanged follow bottomList. Five more fields
	/// follow CardType_Odds.
	/// </summary>
	public class Msg_QiangZhuang_MatchCard_CutterReturn : MsgBase
	{
		public uint BaseScore;
		public byte[] TimeOutList;
		public byte ruleID;
		public byte[] ListHandCards;
		public byte banker;
		public byte grab;
		public uint[] bottomList;
		public byte hinted;
		public byte[] OXcardList;
		public byte Exchanged;
		public byte length;
		public byte[,] MatchOver;
		public byte leftTime;
		public byte[] CardType_Odds;
		public byte ExchangeChances;
		public byte AutoMatchChances;
		public float[] ExchangeFee;
		public float[] AutoMatchFee;
		public byte[] ExchangeCards;

		public Msg_QiangZhuang_MatchCard_CutterReturn()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_CUTTERRETURN)
		{
		}

		public override bool UnPack(byte[] buff, int offset)
		{
			BaseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
			TimeOutList = PackUtility.UnPackList<byte>('B', buff, ref offset);
			ruleID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			ListHandCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
			banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			grab = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			bottomList = PackUtility.UnPackList<uint>('I', buff, ref offset);
			hinted = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			OXcardList = PackUtility.UnPackList<byte>('B', buff, ref offset);
			Exchanged = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			length = PackUtility.UnPackFrom<byte>('B', buff, ref offset);

			// The rows are decoded exactly as in the watcher snapshot: a null matrix at zero,
			// otherwise length rows of six columns.
			if (length > 0) {
				MatchOver = new byte[length, 6];
			} else if (length == 0) {
				MatchOver = null;
			}

			for (int i = 0; i < length; i++) {
				var arr = PackUtility.UnPackList<byte>('B', buff, ref offset);
				for (int j = 0; j < arr.Length; j++) {
					MatchOver[i, j] = arr[j];
				}
			}
			leftTime = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			CardType_Odds = PackUtility.UnPackList<byte>('B', buff, ref offset);
			// This logging only reads CardType_Odds and leaves the offset untouched, so it does
			// not affect what the following lines decode.
			CommModule.LogTime("cuowu CardType_Odds length: {0}",CardType_Odds.Length);
			for (int k = 0; k < CardType_Odds.Length; k++)
			{
				CommModule.LogTime("cuowu CardType_Odds[{0}] = {1}",k, CardType_Odds[k]);
			}
			ExchangeChances = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			AutoMatchChances = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			// Both fee lists are decoded as floats with 'f', while the hint reply carries its
			// auto-match fee as a uint.
			ExchangeFee = PackUtility.UnPackList<float>('f', buff, ref offset);
			AutoMatchFee = PackUtility.UnPackList<float>('f', buff, ref offset);
			ExchangeCards = PackUtility.UnPackList<byte>('B', buff, ref offset);
			HelperLog.E("Msg","CardType_Odds.len=" + CardType_Odds.Length);
			HelperLog.E("Msg","Msg_QiangZhuang_MatchCard_CutterReturn----------UnPack finished!!!!!");
			return true;
		}
	}
	/// <summary>
	/// Settlement: seats, result rows and scores. The private fields are reached through
	/// properties.
	/// </summary>
	public class Msg_QiangZhuang_MatchCard_JieSuan : MsgBase
	{
		private byte[] seat;
		private byte length;
		private byte[,] matchover;
		private int[] scorelist;

		public byte[] Seat {
			get { return seat; }
			set { seat = value; }
		}

		public byte Length {
			get { return length; }
			set { length = value; }
		}

		public byte[,] MatchOver {
			get { return matchover; }
			set { matchover = value; }
		}

		public int[] ScoreList {
			get { return scorelist; }
			set { scorelist = value; }
		}

		public Msg_QiangZhuang_MatchCard_JieSuan()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_JIESUAN)
		{
		}

		public override bool UnPack(byte[] buff, int offset)
		{
			seat = PackUtility.UnPackList<byte>('B', buff, ref offset);
			length = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			// Length returns the same field just read, so this check matches the one in the other
			// snapshots.
			if (Length > 0) {
				matchover = new byte[length, 6];
			} else if (Length == 0) {
				matchover = null;
			}

			for (int i = 0; i < length; i++) {
				var arr = PackUtility.UnPackList<byte>('B', buff, ref offset);
				for (int j = 0; j < arr.Length; j++) {
					matchover[i, j] = arr[j];
				}
			}
			// Scores are read with 'l' into an int array, so values can be negative.
			scorelist = PackUtility.UnPackList<int>('l', buff, ref offset);
			// Indexing [0] requires at least one score. An empty list makes this line throw before
			// UnPack returns.
			HelperLog.E("Msg", scorelist[0].ToString());
			return true;
		}
	}

	// 牛牛结束 切到Room消息，用于判断是否需要直接跳到切到大厅消息
	public class Msg_QiangZhuang_CompareCards_CutterReturn : MsgBase {
		public Msg_QiangZhuang_CompareCards_CutterReturn() : base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_COMPARECARDS_CUTTERRETURN) {}

		/// <summary>
		/// Reads no bytes and returns true after logging, so the message carries meaning through
		/// its ID alone.
		/// </summary>
		public override bool UnPack(byte[] buff, int offset) {
			HelperLog.E("Msg", "Msg_QiangZhuang_CompareCards_CutterReturn_________-xxxxxxxxxxxxxxxx");
			return true;
		}
	}
	// 牛牛结束 切到Room消息，用于判断是否需要直接跳到切到大厅消息
	public class Msg_QiangZhuang_CompareCards_Watcher : MsgBase {
		public Msg_QiangZhuang_CompareCards_Watcher() : base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_COMPARECARDS_WATCHER) {}

		public override bool UnPack(byte[] buff, int offset) {
			HelperLog.E("Msg", "Msg_QiangZhuang_CompareCards_Watcher________________-xxxxxxxxxxxxxxxx");
			return true;
		}
	}

	/// <summary>
	/// Sends only the sender's seat, under the MATCHCARDS_ANIMATIONOVER ID.
	/// </summary>
	public class Msg_QiangZhuang_CompareCards_JieSuanAnimationOver : MsgBase

	{
		public byte seat;

		public Msg_QiangZhuang_CompareCards_JieSuanAnimationOver()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_ANIMATIONOVER)
		{
		}

		public override bool Pack(byte[] buff, ref int offset)
		{
			PackUtility.PackInto<byte>('B', seat, buff, ref offset);
			return true;
		}
	}
	// 牌局开始时亮牌座位号
	public class Msg_QiangZhuang_MatchCards_OpenCards : MsgBase
	{
		public byte seat;

		public Msg_QiangZhuang_MatchCards_OpenCards()
			: base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_OPENCARDS)
		{
		}

		/// <summary>
		/// The whole payload is a single seat byte.
		/// </summary>
		public override bool UnPack(byte[] buff, int offset)
		{
			seat = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
			return true;
		}
	}

	/// <summary>
	/// Prop payment request. The four ints are written in the order userId, effectId, payNum, card,
	/// and the constructor defaults the effect to EXCHANGE_ONE_CARD.
	/// </summary>
	public class Msg_QiangZhuang_PayProp : MsgBase {
		public int iUserId;
		public int iEffectId;
		public int iPayNum;
		public int iCard;

		public Msg_QiangZhuang_PayProp() : base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_PAYPROP) { }

		/// <summary>
		/// The parameters come in a different order from the wire layout: payNum and card here, but
		/// effectId is packed second. The EffectId setter stores the enum as its int value.
		/// </summary>
		public Msg_QiangZhuang_PayProp(int userId, int payNum, int card, EM_PROP_EFFECT_ID effectId = EM_PROP_EFFECT_ID.EXCHANGE_ONE_CARD) : base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_PAYPROP) {
			iUserId = userId;
			EffectId = effectId;
			iPayNum = payNum;
			iCard = card;
		}

		/// <summary>
		/// 操作类型
		/// </summary>
		public EM_PROP_EFFECT_ID EffectId {
			get { return (EM_PROP_EFFECT_ID) iEffectId; }
			set { iEffectId = (int) value; }
		}

		/// <summary>
		/// Four ints, in the order the fields are declared. Nothing is written before them.
		/// </summary>
		public override bool Pack(byte[] buff, ref int offset) {
			PackUtility.PackInto<int>('i', iUserId, buff, ref offset);
			PackUtility.PackInto<int>('i', iEffectId, buff, ref offset);
			PackUtility.PackInto<int>('i', iPayNum, buff, ref offset);
			PackUtility.PackInto<int>('i', iCard, buff, ref offset);
			return true;
		}

		/// <summary>
		/// The int and its enum name are printed side by side. An int with no enum member prints as
		/// a number for both.
		/// </summary>
		public override string ToString() {
			return string.Format("{0}: iUserId={1}, iEffectId={2}({3}), iPayNum={4}, iCard={5}",
				base.ToString(), iUserId, iEffectId, EffectId, iPayNum, iCard);
		}
	}

	public class Msg_QiangZhuang_PayProp_Result : MsgBase {
		public enum EM_RESULT
		{
			Success = 0,
			NotExist = 1,
			NotEnough = 2,
			UnknowExcept = 3,
		}

		public int iUserId;
		public int iRoomId;
		public int iRoomStation;
		public int iEffectId;
		public int iResult;
		public int iCard;

		public Msg_QiangZhuang_PayProp_Result() : base((uint)MsgIDs.MSG_NIUNIU_QIANGZHUANG_PAYPROP_RESULT) { }

		/// <summary>
		/// 消费结果
		/// </summary>
		public EM_RESULT Result {
			// A plain cast, so an undefined code such as 7 yields (EM_RESULT)7, which formats as
			// "7".
			get { return (EM_RESULT)iResult; }
		}

		public bool Success
		{
			// True only for 0. Every other code, defined or not, reads as failure.
			get { return iResult == (int) EM_RESULT.Success; }
		}

		/// <summary>
		/// 操作类型
		/// </summary>
		public EM_PROP_EFFECT_ID EffectId {
			get { return (EM_PROP_EFFECT_ID) iEffectId; }
		}

		/// <summary>
		/// Six ints read in a fixed order. iEffectId and iResult are kept raw and interpreted only
		/// through the properties above.
		/// </summary>
		public override bool UnPack(byte[] buff, int offset) {
			iUserId = PackUtility.UnPackFrom<int>('i', buff, ref offset);
			iRoomId = PackUtility.UnPackFrom<int>('i', buff, ref offset);
			iRoomStation = PackUtility.UnPackFrom<int>('i', buff, ref offset);
			iEffectId = PackUtility.UnPackFrom<int>('i', buff, ref offset);
			iResult = PackUtility.UnPackFrom<int>('i', buff, ref offset);
			iCard = PackUtility.UnPackFrom<int>('i', buff, ref offset);
			return true;
		}

		public override string ToString() {
			return string.Format("{0}: iResult={1}({2}), iUserId={3}, iRoomId={4}, iRoomStation={5}, iEffectId={6}({7}), iCard={8}",
				base.ToString(), iResult, Result, iUserId, iRoomId, iRoomStation, iEffectId, EffectId, iCard);
		}
	}

	/// <summary>
	/// ID constants that the message constructors in this file pass to MsgBase. All values listed
	/// are distinct, and several are not used by any class here.
	/// </summary>
	public class MsgIDs
	{
		public const uint MSG_NIUNIU_QIANGZHUANG_TIMEOUTLIST = 5308417u;
		public const uint MSG_NIUNIU_QIANGZHUANG_DEALCARDS = 5308418u;
		public const uint MSG_NIUNIU_QIANGZHUANG_DEALOVER = 5308419u;
		public const uint MSG_NIUNIU_QIANGZHUANG_DEALCARDS_CUTTERRETURN = 5308420u;
		public const uint MSG_NIUNIU_QIANGZHUANG_DEALCARDS_WATCHER = 5308421u;
		public const uint MSG_NIUNIU_QIANGZHUANG_GRABBANKER_BEGIN = 5308422u;
		public const uint MSG_NIUNIU_QIANGZHUANG_GRABBANKER_OVER = 5308423u;
		public const uint MSG_NIUNIU_QIANGZHUANG_GRABBANKER_RESULT = 5308424u;
		public const uint MSG_NIUNIU_QIANGZHUANG_GRABBANKER_ANIMATIONOVER = 5308425u;
		public const uint MSG_NIUNIU_QIANGZHUANG_GRABBANKER_WATCHER = 5308432u;
		public const uint MSG_NIUNIU_QIANGZHUANG_GRABBANKER_CUTTERRETURN = 5308433u;
		public const uint MSG_NIUNIU_QIANGZHUANG_BOTTOMPOUR_BOTTOMBUTTON = 5308434u;
		public const uint MSG_NIUNIU_QIANGZHUANG_BOTTOMPOUR_BOTTOM = 5308435u;
		public const uint MSG_NIUNIU_QIANGZHUANG_BOTTOMPOUR_BOTTOMBROADCAST = 5308436u;
		public const uint MSG_NIUNIU_QIANGZHUANG_BOTTOMPOUR_CUTTERRETRUN = 5308437u;
		public const uint MSG_NIUNIU_QIANGZHUANG_BOTTOMPOUR_WATCHER = 5308438u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_CARDTYPE = 5308439u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_MATCHOVER = 5308440u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_BROADCAST = 5308441u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_REQUESTHINT = 5308448u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_HINT = 5308449u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_REQUESTEXCHANGECARD = 5308450u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_EXCHANGECARD = 5308451u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_CUTTERRETURN = 5308452u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_WATCHERCOMEIN = 5308453u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_JIESUAN = 5308454u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_ANIMATIONOVER = 5308455u;
		public const uint MSG_NIUNIU_QIANGZHUANG_MATCHCARDS_OPENCARDS = 5308457u;
		public const uint MSG_NIUNIU_QIANGZHUANG_COMPARECARDS_CUTTERRETURN = 5308464u;
		public const uint MSG_NIUNIU_QIANGZHUANG_COMPARECARDS_WATCHER = 5308465u;
		public const uint MSG_NIUNIU_QIANGZHUANG_PAYPROP = 5308466u;
		public const uint MSG_NIUNIU_QIANGZHUANG_PAYPROP_RESULT = 5308467u;
	}
}
