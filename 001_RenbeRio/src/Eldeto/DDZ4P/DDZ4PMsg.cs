/*
 * Defines the message codes and fixed-size binary packets of a four-seat card game, each packet a
 * BasePacker subclass. packMsgBody writes a class's fields one after another, and unpackMsgBody
 * reads them back in the same sequence. The two methods of a class must therefore stay in step
 * field for field, because any change in order or width shifts every later byte. Larger packets
 * nest smaller ones: Card (one byte), CCardIndex, CCardPile and ROOM_ScoreMoney are packed inline
 * through the same calls. Each _SIZE constant gives the byte length that the packet's fields add
 * up to, so it must be updated with any field change.
 */
using System;
using UnityEngine;
using RenbeRio.Modules;
using Eldeto.Common;
using Eldeto.gd;
using System.Runtime.InteropServices;

namespace Eldeto.DDZ4P
{
    public partial class DDZ4PMsgs
    {
        public const byte WGS_JY_DDZ4P_MSG = 18;

        // 叫分
        public const byte DDZ_MSG_CALL = 1;
        // 加倍
        public const byte DDZ_MSG_DOUBLE = 2;
        // 出牌
        public const byte DDZ_MSG_PLAYCARD = 3;
        // 过
        public const byte DDZ_MSG_PASS = 4;
        // 设置托管
        public const byte DDZ_MSG_SETTRUST = 5;
        // 游戏开始
        public const byte DDZ_MSG_GAMEBEGIN = 32;

        // 游戏结束
        public const byte DDZ_MSG_GAMEEND = 33;
        // 叫分完成
        public const byte DDZ_MSG_CALLEND = 35;
        // 加倍结束
        public const byte DDZ_MSG_DOUBLEEND = 36;
        // 游戏数据
        public const byte DDZ_MSG_GAMEDATA = 41;
        // 选封底模式
        public const byte DDZ_MSG_SELMODE = 46;

        public const byte DDZ_MSG_GAMEEND20 = 47;
        public const byte DDZ_MSG_CONSTBASE = 49;

        // 服务端配置信息
        public const byte DDZ_MSG_CONFIG = 251;

        /// <summary>
        /// ROOM_ScoreMoney's per-seat arrays have this same length of eight.
        /// </summary>
        public const int ROOM_MAX_USERS = 8;

        // 房间内最少的玩家数
        public const byte _CDDZ_USER_BASENUMS = 25;
        // 房间内最大的玩家数
        public const byte _CDDZ_USER_MAXNUMS = 33;
        // 8人房间
        public const byte _CDDZ_TABLENUMS = 8;
        // 4人房间
        public const int _CDDZ_MAX_USERS = 4;
        /// <summary>
        /// Minimum and maximum are both four, so a table always has exactly four seats, which
        /// matches the four-entry arrays in HandCards, CallScore, CanUseBomb and the other per-seat
        /// fields.
        /// </summary>
        public const int _CDDZ_MIN_USERS = 4;
        public DDZ4PMsgs()
        {
        }

        /// <summary> 用户叫分信息 </summary>
        public class _DDZ_Call : BasePacker
        {
            /// <summary>
            /// Four single bytes plus the four-byte state enum give 8.
            /// </summary>
            public const int _SIZE = 8;

            public byte Score;
            public byte byUser;
            public byte byDZ;
            public byte byNewCardTurn;
            public emGameStateDDZ newGameState;

            public _DDZ_Call() { }

            protected override void packMsgBody()
            {
                packField(Score);
                packField(byUser);
                packField(byDZ);
                packField(byNewCardTurn);
                packField(newGameState);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref Score);
                unpackField(ref byUser);
                unpackField(ref byDZ);
                unpackField(ref byNewCardTurn);
                unpackField(ref newGameState);
            }
        }

        // 用户加倍
        public class _DDZ_Double : BasePacker
        {
            /// <summary>
            /// Two single-byte fields, nothing else.
            /// </summary>
            public const int _SIZE = 2;

            public byte station;
            public byte bDouble;

            public _DDZ_Double() { }

            protected override void packMsgBody()
            {
                packField(station);
                packField(bDouble);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref station);
                unpackField(ref bDouble);
            }
        }

        // 用户出牌
        public class _DDZ_PlayCard : BasePacker
        {

            /// <summary>
            /// CCardPile is 104 bytes, the two turn bytes are 2 and the state enum 4. Any change to
            /// CCardPile changes this packet's length.
            /// </summary>
            public const int _SIZE = 110;

            /// <summary>
            /// Starts as an empty CCardPile rather than null.
            /// </summary>
            public CCardPile PlayedCards = new CCardPile();
            public byte byUser;
            public byte byNewCardTurn;
            /// <summary>
            /// Defaults to gsPlaying on a freshly built packet; an unpack replaces it with the
            /// received value.
            /// </summary>
            public emGameStateDDZ newGameState = emGameStateDDZ.gsPlaying;

            public _DDZ_PlayCard() { }

            protected override void packMsgBody()
            {
                packField(PlayedCards);
                packField(byUser);
                packField(byNewCardTurn);
                packField(newGameState);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref PlayedCards);
                unpackField(ref byUser);
                unpackField(ref byNewCardTurn);
                unpackField(ref newGameState);
            }

            public override string ToString()
            {
                return $"{base.ToString()}, PlayedCards: {PlayedCards}, ByUser: {byUser}, ByNewCardTurn: {byNewCardTurn}, NewGameState: {newGameState}";
            }
        }

        // 用户选择pass
        public class _DDZ_Pass : BasePacker
        {
            /// <summary>
            /// The two turn bytes plus the four-byte state enum give 6.
            /// </summary>
            public const int _SIZE = 6;

            public byte byUser;
            public byte byNewCardTurn;
            emGameStateDDZ newGameState;

            public _DDZ_Pass() { }

            protected override void packMsgBody()
            {
                packField(byUser);
                packField(byNewCardTurn);
                packField(newGameState);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref byUser);
                unpackField(ref byNewCardTurn);
                unpackField(ref newGameState);
            }
        }

        /// <summary> 游戏开始信息 </summary>
        public class _DDZ_GameBegin : BasePacker
        {
            /// <summary>
            /// 104 for BaseCards, one byte for FirstCall and one for the single-byte FirstCard give
            /// 106.
            /// </summary>
            public const int _SIZE = 106;

            public CCardPile BaseCards = new CCardPile();
            public byte FirstCall;
            public Card FirstCard = new Card();


            public _DDZ_GameBegin() { }

            protected override void packMsgBody()
            {
                packField(BaseCards);
                packField(FirstCall);
                packField(FirstCard);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref BaseCards);
                unpackField(ref FirstCall);
                unpackField(ref FirstCard);
            }
        }

        /// <summary>游戏结束消息</summary>
        public class _DDZ_GameEnd20 : BasePacker
        {
            /// <summary>
            /// Four hand piles at 104 each make 416. Adding EndReason (4), ROOM_ScoreMoney._SIZE
            /// (100) and the runaway byte (1) gives 521.
            /// </summary>
            public const int _SIZE = 521;

            /// <summary>
            /// Array creation leaves all four slots null; the constructor gives each seat its own
            /// pile.
            /// </summary>
            public CCardPile[] HandCards = new CCardPile[4];
            public EndReason m_Reason;
            public ROOM_ScoreMoney m_roomScoreMoney = new ROOM_ScoreMoney();
            public byte m_byRunAwayUser;

            public _DDZ_GameEnd20()
            {
                for (var i = 0; i < 4; i++)
                    HandCards[i] = new CCardPile();

                m_roomScoreMoney = new ROOM_ScoreMoney();
            }


            protected override void packMsgBody()
            {
                // One pile per seat, as the unpack side reads them.
                packField(HandCards, (byte)4, false);
                packField(m_Reason);
                packField(m_roomScoreMoney);
                packField(m_byRunAwayUser);
            }

            protected override void unpackMsgBody()
            {
                unpackField(HandCards);
                unpackField(ref m_Reason);
                unpackField(ref m_roomScoreMoney);
                unpackField(ref m_byRunAwayUser);
            }
        }

        // 用户选择封底模式
        public class _DDZ_SelMode : BasePacker
        {
            /// <summary>
            /// OpenCards (104), byNewCardTurn (1) and the state (4) take 109 of the 121 bytes,
            /// which leaves 12 for Mode, Value and Cp together.
            /// </summary>
            public const int _SIZE = 121;

            public MODEName Mode;
            public MODEValue Value;
            public CARDPoint Cp;
            public CCardPile OpenCards = new CCardPile();
            public byte byNewCardTurn;
            public emGameStateDDZ newGameState;

            public _DDZ_SelMode() { }

            protected override void packMsgBody()
            {
                packField(Mode);
                packField(Value);
                packField(Cp);
                packField(OpenCards);
                packField(byNewCardTurn);
                packField(newGameState);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref Mode);
                unpackField(ref Value);
                unpackField(ref Cp);
                unpackField(ref OpenCards);
                unpackField(ref byNewCardTurn);
                unpackField(ref newGameState);
            }
        }

        // 叫分结束
        public class _DDZ_CallEnd : BasePacker
        {
            /// <summary>
            /// Eight one-byte cards, four CanUseBomb bytes, one turn byte and the four-byte state
            /// give 17.
            /// </summary>
            public const int _SIZE = 17;

            public Card[] BackCard = new Card[8];
            public byte[] CanUseBomb = new byte[4];
            public byte byNewCardTurn;
            public emGameStateDDZ newGameState;

            /// <summary>
            /// new Card[8] holds only nulls, so every back card is created here before any pack or
            /// unpack.
            /// </summary>
            public _DDZ_CallEnd()
            {
                for (var i = 0; i < 8; i++)
                    BackCard[i] = new Card();
            }

            protected override void packMsgBody()
            {
                packField(BackCard, (byte)8, false);
                packField(CanUseBomb);
                packField(byNewCardTurn);
                packField(newGameState);
            }

            protected override void unpackMsgBody()
            {
                unpackField(BackCard);
                unpackField(CanUseBomb);
                unpackField(ref byNewCardTurn);
                unpackField(ref newGameState);
            }
        }

        // 加倍结束
        public class _DDZ_DoubleEnd : BasePacker
        {
            /// <summary>
            /// Four per-seat bytes plus the four-byte state give 8.
            /// </summary>
            public const int _SIZE = 8;

            public byte[] bDoule = new byte[4];
            public emGameStateDDZ newGameState = emGameStateDDZ.gsPlaying;

            public _DDZ_DoubleEnd()
            {
                bDoule = new byte[4];
            }

            protected override void packMsgBody()
            {
                packField(bDoule);
                packField(newGameState);
            }

            protected override void unpackMsgBody()
            {
                unpackField(bDoule);
                unpackField(ref newGameState);
            }
        }

        // 游戏数据
        public class _DDZ_GameData : BasePacker
        {
            /// <summary>
            /// Traced in wire order: UserCards starts at byte 12, OpenCards at 116, CallScore at
            /// 223, nBaseMoney at 229 and OldCards at 233. The 416 bytes of OldCards end at 649,
            /// and FirstCard, TableCard, both bomb arrays, Report, ReportPoint and OpenPlay bring
            /// the total to 672.
            /// </summary>
            public const int _SIZE = 672;

            // 游戏信息
            public GAMEDataType gameDataType;
            public emGameStateDDZ m_GameState;
            public byte[] TotalCardsNum = new byte[4];
            public CCardPile UserCards = new CCardPile();
            public CCardPile OpenCards = new CCardPile();
            public byte FirstCall;
            public byte Score;      // 用户已叫分
            public byte Double;     // 是否加倍
            public byte[] CallScore = new byte[4];   // 用户最后叫分
            public byte DZ;
            public byte CardTurn;
            public int nBaseMoney;
            public byte OpenPlay = 22;

            // 出过的牌
            public CCardPile[] OldCards = new CCardPile[4];

            // 玩家起牌
            public byte Report;		// 第一次出牌用户
            public Card FirstCard = new Card();
            public CARDPoint ReportPoint;

            /// <summary>
            /// Eight one-byte cards, packed as a block of 8 bytes.
            /// </summary>
            public Card[] TableCard = new Card[8];
            public byte[] CanUseBomb = new byte[4];
            public byte[] UsedBomb = new byte[4];

            /// <summary>
            /// Both arrays start with null slots, so each pile and card object is created here.
            /// </summary>
            public _DDZ_GameData()
            {
                for (var i = 0; i < 4; i++)
                    OldCards[i] = new CCardPile();

                for (var i = 0; i < 8; i++)
                    TableCard[i] = new Card();
            }

            /// <summary>
            /// The wire order here differs from the field declarations: nBaseMoney follows
            /// CardTurn, Report and ReportPoint come after UsedBomb, and OpenPlay is last. Always
            /// edit this method and unpackMsgBody together.
            /// </summary>
            protected override void packMsgBody()
            {
                packField(gameDataType);
                packField(m_GameState);
                packField(TotalCardsNum);
                packField(UserCards);

                packField(OpenCards);
                packField(FirstCall);

                packField(Score);
                packField(Double);
                packField(CallScore);
                packField(DZ);
                packField(CardTurn);
                packField(nBaseMoney);
                packField(OldCards);
                packField(FirstCard);
                packField(TableCard, 0, false);
                packField(CanUseBomb);
                packField(UsedBomb);
                packField(Report);
                packField(ReportPoint);
                packField(OpenPlay);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref gameDataType);
                unpackField(ref m_GameState);
                unpackField(TotalCardsNum);
                unpackField(ref UserCards);
                unpackField(ref OpenCards);
                unpackField(ref FirstCall);
                unpackField(ref Score);
                unpackField(ref Double);
                unpackField(CallScore);
                unpackField(ref DZ);
                unpackField(ref CardTurn);
                unpackField(ref nBaseMoney);
                unpackField(OldCards);
                unpackField(ref FirstCard);
                unpackField(TableCard);
                unpackField(CanUseBomb);
                unpackField(UsedBomb);
                unpackField(ref Report);
                unpackField(ref ReportPoint);
                unpackField(ref OpenPlay);
            }

            public override string ToString()
            {
                return $"{base.ToString()}, GameDataType: {gameDataType}, MGameState: {m_GameState}, TotalCardsNum: {TotalCardsNum}, UserCards: {UserCards}, OpenCards: {OpenCards}, FirstCall: {FirstCall}, Score: {Score}, D: {Double}, CallScore: {CallScore}, Dz: {DZ}, CardTurn: {CardTurn}, OldCards: {OldCards}, FirstCard: {FirstCard}, TableCard: {TableCard}, CanUseBomb: {CanUseBomb}, UsedBomb: {UsedBomb}, Report: {Report}, ReportPoint: {ReportPoint}, OpenPlay: {OpenPlay}";
            }
        }
        // 游戏数据
        public class _DDZ_GameData_Draleren : BasePacker
        {
            /// <summary>
            /// Also 672 bytes, because the four isDouble bytes take the place of the four-byte
            /// nBaseMoney. Since isDouble follows CallScore, DZ and CardTurn land at 231 and 232
            /// instead of 227 and 228 as in _DDZ_GameData. From OldCards at 233 onward the two
            /// layouts coincide.
            /// </summary>
            public const int _SIZE = 672;

            // 游戏信息
            public GAMEDataType gameDataType;
            public emGameStateDDZ m_GameState;
            public byte[] TotalCardsNum = new byte[4];
            public CCardPile UserCards = new CCardPile();
            public CCardPile OpenCards = new CCardPile();
            public byte FirstCall;
            public byte Score;      // 用户已叫分
            public byte Double;     // 是否加倍
            public byte[] CallScore = new byte[4];   // 用户最后叫分
            /// <summary>
            /// One byte per seat, packed directly after CallScore.
            /// </summary>
            public byte[] isDouble = new byte[4];   // 用户最后加倍
            public byte DZ;
            public byte CardTurn;
            public byte OpenPlay = 22;

            // 出过的牌
            public CCardPile[] OldCards = new CCardPile[4];

            // 玩家起牌
            public byte Report;		// 第一次出牌用户
            public Card FirstCard = new Card();
            public CARDPoint ReportPoint;

            public Card[] TableCard = new Card[8];
            public byte[] CanUseBomb = new byte[4];
            public byte[] UsedBomb = new byte[4];

            public _DDZ_GameData_Draleren()
            {
                for (var i = 0; i < 4; i++)
                    OldCards[i] = new CCardPile();

                for (var i = 0; i < 8; i++)
                    TableCard[i] = new Card();
            }

            /// <summary>
            /// Same sequence as _DDZ_GameData except that isDouble follows CallScore and nBaseMoney
            /// is absent; unpackMsgBody must mirror it.
            /// </summary>
            protected override void packMsgBody()
            {
                packField(gameDataType);
                packField(m_GameState);
                packField(TotalCardsNum);
                packField(UserCards);

                packField(OpenCards);
                packField(FirstCall);

                packField(Score);
                packField(Double);
                packField(CallScore);
                packField(isDouble);
                packField(DZ);
                packField(CardTurn);
                packField(OldCards);
                packField(FirstCard);
                packField(TableCard, 0, false);
                packField(CanUseBomb);
                packField(UsedBomb);
                packField(Report);
                packField(ReportPoint);
                packField(OpenPlay);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref gameDataType);
                unpackField(ref m_GameState);
                unpackField(TotalCardsNum);
                unpackField(ref UserCards);
                unpackField(ref OpenCards);
                unpackField(ref FirstCall);
                unpackField(ref Score);
                unpackField(ref Double);
                unpackField(CallScore);
                unpackField(isDouble);
                unpackField(ref DZ);
                unpackField(ref CardTurn);
                unpackField(OldCards);
                unpackField(ref FirstCard);
                unpackField(TableCard);
                unpackField(CanUseBomb);
                unpackField(UsedBomb);
                unpackField(ref Report);
                unpackField(ref ReportPoint);
                unpackField(ref OpenPlay);
            }
        }

        // 设置托管
        public class _DDZ_SetTrust : BasePacker
        {
            /// <summary>
            /// Two single bytes: the trust flag first, then the user.
            /// </summary>
            public const int _SIZE = 2;

            public byte m_IsTrust;
            public byte m_byUser;

            public _DDZ_SetTrust() { }

            protected override void packMsgBody()
            {
                packField(m_IsTrust);
                packField(m_byUser);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref m_IsTrust);
                unpackField(ref m_byUser);
            }
        }

        public class _DDZ_ConstBase : BasePacker
        {
            /// <summary>
            /// One four-byte int.
            /// </summary>
            public const int _SIZE = 4;
            public int nBaseScore;

            public _DDZ_ConstBase() { }

            protected override void packMsgBody()
            {
                packField(nBaseScore);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref nBaseScore);
            }
        }

        /// <summary>
        /// A card travels as a single byte: Type lives in the low four bits and Point in the high
        /// four bits of _Type_Point.
        /// </summary>
        public class Card : BasePacker
        {
            public const int _SIZE = 1;
            /// <summary>
            /// The only stored state; both properties read and write slices of this byte.
            /// </summary>
            byte _Type_Point;

            // 牌的类型
            public byte Type
            {
                // Masks the low nibble; for a stored 0x3A this returns 10.
                get { return (byte)(_Type_Point & 0x0F); }
                // Keeps the Point nibble and replaces only the low one; values above 15 lose their
                // high bits, so setting 17 stores 1.
                set { _Type_Point = (byte)((_Type_Point & 0xF0) | (value & 0x0F)); }
            }

            // 牌的值
            public byte Point
            {
                // Shifts the high nibble down; for a stored 0x3A this returns 3.
                get { return (byte)((_Type_Point >> 4) & 0x0F); }
                // Setting 5 on 0x3A keeps the low 0x0A and yields 0x5A; the shift-then-mask drops
                // bits past the nibble, so 17 stores 1.
                set { _Type_Point = (byte)((_Type_Point & 0x0F) | ((value << 4) & 0xF0)); }
            }

            public Card()
            {

            }

            /// <summary>
            /// Takes the raw combined byte, which sets Type and Point in one step.
            /// </summary>
            public Card(byte value)
            {
                _Type_Point = value;
            }

            public Card(Card other)
            {
                _Type_Point = other._Type_Point;
            }

            protected override void packMsgBody()
            {
                // Only the combined byte goes on the wire, so one Card is always exactly 1 byte.
                packField(_Type_Point);
            }
            protected override void unpackMsgBody()
            {
                unpackField(ref _Type_Point);
            }

            public override string ToString()
            {
                return $"{base.ToString()}, TypePoint: {_Type_Point}, Type: {Type}, Point: {Point}";
            }
        }

        /// <summary>
        /// This attribute affects only marshalling; the bytes this class sends come from the
        /// packField sequence below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class CCardPile : BasePacker
        {
            /// <summary>
            /// The sum comes out as follows: 60 + 15 bytes of counts, 1 pad byte, then
            /// TotalCardsNum at 76, Ct at 80, KeyIndex at 84, NodeNums at 92, 3 pad bytes, and
            /// KeyIdx2 from 96 to 104.
            /// </summary>
            public const int _SIZE = 104;
            public byte[] CardNums = new byte[60];
            public byte[] CardSums = new byte[15];
            /// <summary>
            /// The 75 bytes of the two arrays are brought to 76 here, so TotalCardsNum starts on a
            /// 4-byte offset.
            /// </summary>
            byte _res;
            public int TotalCardsNum;
            public CARDType Ct;
            public CCardIndex KeyIndex = new CCardIndex();
            public byte NodeNums;
            /// <summary>
            /// Pads from NodeNums at 92 up to 96, so KeyIdx2 starts on a 4-byte offset.
            /// </summary>
            byte[] _res2 = new byte[3];
            public CCardIndex KeyIdx2 = new CCardIndex();
            public CCardPile() { }

            protected override void packMsgBody()
            {
                packField(CardNums);
                packField(CardSums);
                packField(_res);
                packField(TotalCardsNum);
                packField(Ct);
                packField(KeyIndex);
                packField(NodeNums);
                packField(_res2);
                packField(KeyIdx2);
            }

            protected override void unpackMsgBody()
            {
                unpackField(CardNums);
                unpackField(CardSums);
                unpackField(ref _res);
                unpackField(ref TotalCardsNum);
                unpackField(ref Ct);
                unpackField(ref KeyIndex);
                unpackField(ref NodeNums);
                unpackField(_res2);
                unpackField(ref KeyIdx2);
            }

            public override string ToString()
            {
                return $"{base.ToString()}, CardNums: {CardNums}, CardSums: {CardSums}, Res: {_res}, TotalCardsNum: {TotalCardsNum}, Ct: {Ct}, KeyIndex: {KeyIndex}, NodeNums: {NodeNums}, Res2: {_res2}, KeyIdx2: {KeyIdx2}";
            }
        }

        public class CCardIndex : BasePacker
        {
            /// <summary>
            /// TypeIdx takes 4 bytes, leaving 4 for PointIdx.
            /// </summary>
            public const int _SIZE = 8;
            public CARDPoint PointIdx;
            public int TypeIdx;

            /// <summary>
            /// A new index points at cpInvalid with type 0 until an unpack fills it.
            /// </summary>
            public CCardIndex()
            {
                PointIdx = CARDPoint.cpInvalid;
                TypeIdx = 0;
            }

            protected override void packMsgBody()
            {
                packField(PointIdx);
                packField(TypeIdx);
            }

            protected override void unpackMsgBody()
            {
                unpackField(ref PointIdx);
                unpackField(ref TypeIdx);
            }

            public override string ToString()
            {
                return $"{base.ToString()}, PointIdx: {PointIdx}, TypeIdx: {TypeIdx}";
            }
        }
    }

    public class ROOM_ScoreMoney : BasePacker
    {
        /// <summary>
        /// UserNum (1), roomStations (8) and 3 pad bytes reach 12. The iScore and iMoney arrays
        /// then run to 76, zsUseProp to 84, and the four trailing ints end at 100.
        /// </summary>
        public const int _SIZE = 100;
        public byte UserNum;
        public byte[] roomStations = new byte[8];
        byte[] _res = new byte[3];   // 保留字段和原来定义的结构内字节对齐

        public int[] iScore = new int[8];
        public int[] iMoney = new int[8];
        public byte[] zsUseProp = new byte[8];
        public int iTax;
        public int iBonus;
        public int IsRecalcuted;         // 是否重新计算确保赢钱最高限制
        public int iMaxTotalMoney;


        public ROOM_ScoreMoney() { }
        /// <summary>
        /// Field order must match unpackMsgBody, including the three reserved bytes between
        /// roomStations and iScore.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(UserNum);
            packField(roomStations);
            packField(_res);   // 保留字段和原来定义的结构内字节对齐

            packField(iScore);
            packField(iMoney);
            packField(zsUseProp);
            packField(iTax);
            packField(iBonus);
            packField(IsRecalcuted);         // 是否重新计算确保赢钱最高限制
            packField(iMaxTotalMoney);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref UserNum);
            unpackField(roomStations);
            unpackField(_res);   // 保留字段和原来定义的结构内字节对齐

            unpackField(iScore);
            unpackField(iMoney);
            unpackField(zsUseProp);
            unpackField(ref iTax);
            unpackField(ref iBonus);
            unpackField(ref IsRecalcuted);         // 是否重新计算确保赢钱最高限制
            unpackField(ref iMaxTotalMoney);
        }
    }
}
