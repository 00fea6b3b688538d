/*
 * Defines the fixed-layout message bodies of the three-player game and the byte ids that label
 * them. Each class extends BasePacker and names its fields in packMsgBody and unpackMsgBody in the
 * same order, and that order is the byte layout. Changing the order in only one of the two methods
 * would misread every later field. Most _SIZE values equal the sum of their field widths, counting
 * one byte per byte or Card, four per int and fourteen per BITCards; _DDZ3_PlayCard, for example,
 * is 14 + 1 = 15. DDZ3PMsgs holds the main id and the sub-ids.
 */
using System;
using Eldeto.Common;

namespace Eldeto.DDZ3P
{
    /// <summary>
    /// Three one-byte fields give _SIZE 0x3; unpack reads Score, CallUser and CallTurn in the order
    /// pack writes them.
    /// </summary>
    public class _DDZ3_Call : BasePacker
    {
        public const int _SIZE = 0x3;
        public byte Score;
        public byte CallUser;
        public byte CallTurn;
        protected override void packMsgBody()
        {
            this.packField(this.Score);
            this.packField(this.CallUser);
            this.packField(this.CallTurn);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.Score);
            this.unpackField(ref this.CallUser);
            this.unpackField(ref this.CallTurn);
        }
    }

    /// <summary>
    /// A single byte carrying Score, hence _SIZE 0x1.
    /// </summary>
    public class _DDZ3_Send_Call : BasePacker
    {
        public const int _SIZE = 0x1;
        public byte Score;
        protected override void packMsgBody()
        {
            this.packField(this.Score);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.Score);
        }
    }

    /// <summary>
    /// Byte for byte the same layout as _DDZ3_Send_Call, so nothing in the body tells the two
    /// apart.
    /// </summary>
    public class _DDZ3_Send_ADD : BasePacker
    {
        public const int _SIZE = 0x1;
        public byte Score;
        protected override void packMsgBody()
        {
            this.packField(this.Score);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.Score);
        }
    }

    /// <summary>
    /// One byte, liangpai.
    /// </summary>
    public class _DDZ3_Send_LiangPai : BasePacker
    {
        public const int _SIZE = 0x1;
        public byte liangpai;
        protected override void packMsgBody()
        {
            this.packField(this.liangpai);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.liangpai);
        }
    }

    /// <summary>
    /// One byte, station.
    /// </summary>
    public class _DDZ3_Send_Trust : BasePacker
    {
        public const int _SIZE = 0x1;
        public byte station;
        protected override void packMsgBody()
        {
            this.packField(this.station);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.station);
        }
    }

    /// <summary>
    /// Number is an int (4 bytes) followed by two one-byte flags, giving _SIZE 0x6.
    /// </summary>
    public class _DDZ3_Prints_  : BasePacker
    {
        public const int _SIZE = 0x6;
        public int Number;
        public byte IsMoney;
        public byte IsNewVer;

        protected override void packMsgBody()
        {
            base.packField(this.Number);
            base.packField(this.IsMoney);
            base.packField(this.IsNewVer);
        }
        protected override void unpackMsgBody()
        {
            base.unpackField(ref this.Number);
            base.unpackField(ref this.IsMoney);
            base.unpackField(ref this.IsNewVer);
        }

        public override string ToString()
        {
            // Appends all three fields to the base class's text.
            return string.Format("{0}, Number: {1}, IsMoney: {2}, IsNewVer: {3}", base.ToString(), Number, IsMoney, IsNewVer);
        }
    }

    /// <summary>
    /// station then isTrust, one byte each, for 0x2.
    /// </summary>
    public class _DDZ3_Trust : BasePacker
    {
        public const int _SIZE = 0x2;
        public byte station;
        public byte isTrust;
        protected override void packMsgBody()
        {
            this.packField(this.station);
            this.packField(this.isTrust);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.station);
            this.unpackField(ref this.isTrust);
        }
    }

    /// <summary>
    /// Same one-byte body as _DDZ3_Send_LiangPai.
    /// </summary>
    public class _DDZ3_LiangPai : BasePacker
    {
        public const int _SIZE = 0x1;
        public byte liangpai;
        protected override void packMsgBody()
        {
            this.packField(this.liangpai);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.liangpai);
        }
    }

    /// <summary>
    /// No fields, so the body is empty and _SIZE is 0; both methods write and read nothing.
    /// </summary>
    public class _DDZ3_Send_Pass : BasePacker
    {
        public const int _SIZE = 0;
        protected override void packMsgBody()
        {
        }
        protected override void unpackMsgBody()
        {
        }
    }

    /// <summary>
    /// Always packs all 20 Card slots, whatever PlayCardNums holds, and then the count: 20 + 1 = 21
    /// bytes.
    /// </summary>
    public class _DDZ3_Send_PlayCard : BasePacker
    {
        public const int _SIZE = 21;
        public byte PlayCardNums;
        public Card[] PlayCard = new Card[20];
        /// <summary>
        /// Fills every slot, so no element is null when the array is packed.
        /// </summary>
        public _DDZ3_Send_PlayCard()
        {
            for (int i = 0; i < 20; i++)
            {
                this.PlayCard[i] = new Card();
            }
        }
        protected override void packMsgBody()
        {
            this.packField<Card>(this.PlayCard, 20, false);
            this.packField(this.PlayCardNums);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<Card[]>(ref this.PlayCard);
            this.unpackField(ref this.PlayCardNums);
        }
    }

    /// <summary>
    /// BITCards (14 bytes under the _SIZE sums) followed by one count byte makes 15.
    /// </summary>
    public class _DDZ3_PlayCard : BasePacker
    {
        public const int _SIZE = 15;
        public byte PlayCardNums;
        public BITCards PlayCard = new BITCards();
        protected override void packMsgBody()
        {
            this.packField(this.PlayCard);
            this.packField(this.PlayCardNums);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<BITCards>(ref this.PlayCard);
            this.unpackField(ref this.PlayCardNums);
        }
    }

    /// <summary>
    /// Wire order is UserCard, FirstCall, FirstCard, EScore, which differs from the declaration
    /// order: 14 + 1 + 1 + 4 = 20.
    /// </summary>
    public class _DDZ3_GameBegin : BasePacker
    {
        public const int _SIZE = 20;
        public byte FirstCall;
        public int EScore;
        public BITCards UserCard = new BITCards();
        public Card FirstCard = new Card();
        protected override void packMsgBody()
        {
            this.packField(this.UserCard);
            this.packField(this.FirstCall);
            this.packField(this.FirstCard);
            this.packField(this.EScore);
        }
        /// <summary>
        /// Reads fields back in exactly the pack order above, not in declaration order.
        /// </summary>
        protected override void unpackMsgBody()        {
            this.unpackField<BITCards>(ref this.UserCard);
            this.unpackField(ref this.FirstCall);
            this.unpackField<Card>(ref this.FirstCard);
            this.unpackField(ref this.EScore);
        }

        public override string ToString()
        {
            return string.Format("{0}, UserCard: {1}, FirstCall: {2}, FirstCard: {3}, EScore: {4}", base.ToString(), UserCard, FirstCall, FirstCard, EScore);
        }
    }

    /// <summary>
    /// Three ints, 3 × 4 = 12 bytes.
    /// </summary>
    public class _DDZ3_GameEnd : BasePacker
    {
        public const int _SIZE = 12;
        public int[] Score = new int[3];
        protected override void packMsgBody()
        {
            this.packField<int>(this.Score, 0, false);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(this.Score);
        }
    }

    /// <summary>
    /// The array lengths fix the body layout: 60 cards (three hands of 20), then three counts,
    /// three scores, Double, six DoubleRecord entries and the room scores.
    /// </summary>
    public class _DDZ3_GameEnd20 : BasePacker
    {
        public const int _SIZE = 203;
        public Card[] UserCard;
        public byte[] UserCardNums;
        public int[] Score;
        public int Double;
        public int[] DoubleRecord;
        public ROOM_ScoreMoney sRoomScores = new ROOM_ScoreMoney();
        /// <summary>
        /// Cards, counts, scores, Double and DoubleRecord add up to 60 + 3 + 12 + 4 + 24 = 103
        /// bytes, leaving 100 of _SIZE 203 for sRoomScores.
        /// </summary>
        public _DDZ3_GameEnd20()
        {
            this.UserCard = new Card[60];
            for (int i = 0; i < 60; i++)
            {
                this.UserCard[i] = new Card();
            }
            this.UserCardNums = new byte[3];
            this.Score = new int[3];
            this.DoubleRecord = new int[6];
        }
        protected override void packMsgBody()
        {
            this.packField<Card>(this.UserCard, 0, false);
            this.packField<byte>(this.UserCardNums, 0, false);
            this.packField<int>(this.Score, 0, false);
            this.packField(this.Double);
            this.packField<int>(this.DoubleRecord, 0, false);
            this.packField(this.sRoomScores);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<Card>(this.UserCard);
            this.unpackField(this.UserCardNums);
            this.unpackField(this.Score);
            this.unpackField(ref this.Double);
            this.unpackField(this.DoubleRecord);
            this.unpackField<ROOM_ScoreMoney>(ref this.sRoomScores);
        }

        public override string ToString()
        {
            return string.Format("{0}, UserCard: {1}, UserCardNums: {2}, Score: {3}, D: {4}, DoubleRecord: {5}, SRoomScores: {6}", base.ToString(), UserCard, UserCardNums, Score, Double, DoubleRecord, sRoomScores);
        }
    }

    /// <summary>
    /// One byte for user, then three ints: 1 + 12 = 13.
    /// </summary>
    public class _DDZ3_UserRunAway : BasePacker
    {
        public const int _SIZE = 13;
        public byte user;
        public int[] score = new int[3];
        protected override void packMsgBody()
        {
            this.packField(this.user);
            this.packField<int>(this.score, 0, false);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.user);
            this.unpackField(this.score);
        }
    }
    /// <summary>
    /// Same three-byte layout and field order as _DDZ3_Call.
    /// </summary>
    public class _DDZ3_UserCall : BasePacker
    {
        public const int _SIZE = 0x3;
        public byte Score;
        public byte CallUser;
        public byte CallTurn;
        protected override void packMsgBody()
        {
            this.packField(this.Score);
            this.packField(this.CallUser);
            this.packField(this.CallTurn);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.Score);
            this.unpackField(ref this.CallUser);
            this.unpackField(ref this.CallTurn);
        }
    }

    /// <summary>
    /// A hand as a Card array: 20 one-byte slots plus the int CardNum, 20 + 4 = 24.
    /// </summary>
    public class _DDZ3_UserCard_PC : BasePacker
    {
        public const int _SIZE = 24;
        public int CardNum;
        public Card[] UserCard = new Card[20];
        /// <summary>
        /// Every slot gets a Card before pack or unpack runs.
        /// </summary>
        public _DDZ3_UserCard_PC()
        {
            for (int i = 0; i < 20; i++)
            {
                this.UserCard[i] = new Card();
            }
        }

        protected override void packMsgBody()
        {
            this.packField((object)this.UserCard);
            this.packField(this.CardNum);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<Card>(this.UserCard);
            this.unpackField(ref this.CardNum);
        }
    }

    /// <summary>
    /// The same hand in BITCards form, followed by CardNum: 14 + 4 = 18.
    /// </summary>
    public class _DDZ3_UserCard : BasePacker
    {
        public const int _SIZE = 18;
        public int CardNum;
        public BITCards UserCard = new BITCards();
        protected override void packMsgBody()
        {
            this.packField(this.UserCard);
            this.packField(this.CardNum);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<BITCards>(ref this.UserCard);
            this.unpackField(ref this.CardNum);
        }
    }
    /// <summary>
    /// Three BackCard entries followed by Dz, Score and CallUser: 3 + 3 = 6 bytes.
    /// </summary>
    public class _DDZ3_CallEnd : BasePacker
    {
        public const int _SIZE = 0x6;
        public Card[] BackCard;
        public byte Dz;
        public byte Score;
        public byte CallUser;
        /// <summary>
        /// Fills all three BackCard slots before any pack or unpack.
        /// </summary>
        public _DDZ3_CallEnd()
        {
            this.BackCard = new Card[3];
            for (int i = 0; i < 3; i++)
            {
                this.BackCard[i] = new Card();
            }
        }
        protected override void packMsgBody()
        {
            this.packField<Card>(this.BackCard, 0, false);
            this.packField(this.Dz);
            this.packField(this.Score);
            this.packField(this.CallUser);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<Card>(this.BackCard);
            this.unpackField(ref this.Dz);
            this.unpackField(ref this.Score);
            this.unpackField(ref this.CallUser);
        }
    }
    /// <summary>
    /// One byte, dubScore.
    /// </summary>
    public class _DDZ3_UserAdd : BasePacker
    {
        public const int _SIZE = 0x1;
        public byte dubScore;
        protected override void packMsgBody()
        {
            this.packField(this.dubScore);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.dubScore);
        }
    }

    /// <summary>
    /// Three dubScore bytes packed as a block, 0x3 in total.
    /// </summary>
    public class _DDZ3_AddEnd : BasePacker
    {
        public const int _SIZE = 0x3;
        public byte[] dubScore = new byte[3];
        protected override void packMsgBody()
        {
            this.packField<byte>(this.dubScore, 0, false);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(this.dubScore);
        }
    }
    /// <summary>
    /// BITCards, then PlayCardNums, user, next and bFinish: 14 + 4 = 18.
    /// </summary>
    public class _DDZ3_UserPlayCard : BasePacker
    {
        public const int _SIZE = 18;
        public byte PlayCardNums;
        public byte user;
        public byte next;
        public byte bFinish;

        public BITCards PlayCard = new BITCards();
        protected override void packMsgBody()
        {
            this.packField(this.PlayCard);
            this.packField(this.PlayCardNums);
            this.packField(this.user);
            this.packField(this.next);
            this.packField(this.bFinish);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<BITCards>(ref this.PlayCard);
            this.unpackField(ref this.PlayCardNums);
            this.unpackField(ref this.user);
            this.unpackField(ref this.next);
            this.unpackField(ref this.bFinish);
        }

        public override string ToString()
        {
            return string.Format("{0}, PlayCard: {1}, PlayCardNums: {2}, User: {3}, Next: {4}, BFinish: {5}", base.ToString(), PlayCard, PlayCardNums, user, next, bFinish);
        }
    }
    /// <summary>
    /// The Card-array form of _DDZ3_UserPlayCard: 20 Card slots plus the same four bytes, 24 in
    /// total.
    /// </summary>
    public class _DDZ3_UserPCPlayCard : BasePacker
    {
        public const int _SIZE = 24;
        public byte PlayCardNums;
        public byte user;
        public byte next;
        public byte bFinish;
        public Card[] PlayCard = new Card[20];
        /// <summary>
        /// Fills all 20 slots, so packing never meets a null element.
        /// </summary>
        public _DDZ3_UserPCPlayCard()
        {
            for (int i = 0; i < 20; i++)
            {
                this.PlayCard[i] = new Card();
            }
        }
        protected override void packMsgBody()
        {
            this.packField<Card>(this.PlayCard, 20, false);
            this.packField(this.PlayCardNums);
            this.packField(this.user);
            this.packField(this.next);
            this.packField(this.bFinish);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField<Card>(this.PlayCard);
            this.unpackField(ref this.PlayCardNums);
            this.unpackField(ref this.user);
            this.unpackField(ref this.next);
            this.unpackField(ref this.bFinish);
        }

        public override string ToString()
        {
            return string.Format("{0}, PlayCard: {1}, PlayCardNums: {2}, User: {3}, Next: {4}, BFinish: {5}", base.ToString(), PlayCard, PlayCardNums, user, next, bFinish);
        }
    }
    /// <summary>
    /// user then next, one byte each.
    /// </summary>
    public class _DDZ3_Pass : BasePacker
    {
        public const int _SIZE = 0x2;
        public byte user;
        public byte next;
        protected override void packMsgBody()
        {
            this.packField(this.user);
            this.packField(this.next);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.user);
            this.unpackField(ref this.next);
        }
    }
    /// <summary>
    /// Byte constants only: ids with SEND in their name run from 1 to 7, and the others start at
    /// 32.
    /// </summary>
    public class DDZ3PMsgs
    {
        public const byte _DDZ3_MAIN_ID = 18;
        public const byte DDZ3_SEND_MSG_CALL = 1;
        public const byte DDZ3_SEND_MSG_PLAYCARD = 3;
        public const byte DDZ3_SEND_MSG_PASS = 4;
        public const byte DDZ3_SEND_MSG_ADDSCORE = 5;
        public const byte DDZ3_SEND_MSG_LIANGPAI = 6;
        public const byte DDZ3_SEND_MSG_TRUST = 7;
        public const byte DDZ3_MSG_GAMEBEGIN = 32;
        public const byte DDZ3_MSG_GAMEEND = 33;
        public const byte DDZ3_MSG_USERCALL = 34;
        public const byte DDZ3_MSG_CALLEND = 35;
        public const byte DDZ3_MSG_USERPLAYCARD = 37;
        public const byte DDZ3_MSG_USERPASS = 38;
        public const byte DDZ3_MSG_PLAYCARDTIMEOUT = 39;
        public const byte DDZ3_MSG_CLICKBTNTIMEOUT = 40;
        public const byte DDZ3_MSG_CUTUSERCOMEIN = 41;
        /// <summary>
        /// 0x2A is 42, between CUTUSERCOMEIN (41) and CANWATCHDATA (43).
        /// </summary>
        public const byte DDZ3_MSG_USERRUNAWAY = 0x2A;
        public const byte DDZ3_MSG_CANWATCHDATA = 43;
        public const byte DDZ3_MSG_CANTWATCHDATA = 44;
        public const byte DDZ3_MSG_ADDTIMEOUT = 46;
        public const byte DDZ3_MSG_USERCARD = 47;
        public const byte DDZ3_MSG_PRINTINF_S = 48;
        public const byte DDZ3_MOBILE_MSG_PLAYCARD = 49;
        /// <summary>
        /// The two ids ending in 20 sit apart from the rest at 79 and 80.
        /// </summary>
        public const byte DDZ3_MSG_GAMEEND20 = 79;
        public const byte DDZ3_MSG_USERRUNAWAY20 = 80;
    }
}
