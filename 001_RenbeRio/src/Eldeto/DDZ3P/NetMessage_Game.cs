/*
 * Defines fixed-layout messages for a three-seat card game. Each class is a BasePacker whose
 * packMsgBody and unpackMsgBody walk the fields in one shared order, and that order is the byte
 * layout on the wire. The game snapshots nest Card elements of one byte and BITCards elements of
 * fourteen bytes, and ROOM_ScoreMoney carries score and money for eight slots. Each _SIZE constant
 * equals the sum of its fields' byte widths, so adding, removing or reordering a field means
 * changing pack, unpack and _SIZE together.
 */
#pragma warning disable 0414

using Eldeto.Common;
using System;
using UnityEngine;

namespace Eldeto.DDZ3P
{
    /// <summary>
    /// Full game snapshot that lists cards one Card per byte, with per-seat arrays sized three.
    /// </summary>
    public class _DDZ3_CanWatchData : BasePacker
    {
        public byte CallEnd;
        public byte DoubleEnd;
        public byte GameEnd;
        /// <summary>
        /// The field initializers allocate arrays whose elements are null; the constructor supplies
        /// the Card objects.
        /// </summary>
        public Card[] UserCard = new Card[20];
        public byte[] UserCardNums = new byte[3];
        public byte FirstCall;
        public byte CallTurn;
        public byte Score;
        public int Double;
        public byte IsMoney;
        public int PerScore;
        public byte[] CallScore = new byte[3];
        public byte[] UserType = new byte[3];
        public byte DZ;
        public byte CardTurn;
        /// <summary>
        /// Sixty slots, three times the twenty of UserCard.
        /// </summary>
        public Card[] OldCard = new Card[60];
        public byte[] OldCardNums = new byte[3];
        public byte[] OldCardType = new byte[3];
        public Card[] OldCardKey = new Card[3];
        public int EScore;
        public Card FirstCard = new Card();
        public Card[] TableCard = new Card[3];
        public byte[] AddScore = new byte[3];
        public byte AddEnd;
        public byte IsLiangpai;
        public byte IsNewVer;
        public byte[] m_bUserTrust = new byte[3];
        public byte leftTime;

        /// <summary>
        /// Field widths add up to 133: 3 flag bytes, 20 UserCard, 3 counts, 3 bytes, 4 for Double,
        /// 1, 4 for PerScore, 3+3, 2, 60 OldCard, 3+3+3, 4 for EScore, 1 FirstCard, 3+3, 3 bytes, 3
        /// trust and 1 for leftTime.
        /// </summary>
        public const int _SIZE = 133;

        /// <summary>
        /// Replaces each card array with one of the same length and fills every slot with a new
        /// Card, so pack and unpack never meet a null element.
        /// </summary>
        public _DDZ3_CanWatchData()
        {
            UserCard = new Card[20];
            for (int i = 0; i < 20; ++i)
            {
                UserCard[i] = new Card();
            }

            OldCard = new Card[60];
            for (int i = 0; i < 60; ++i)
            {
                OldCard[i] = new Card();
            }

            OldCardKey = new Card[3];
            TableCard = new Card[3];
            for (int i = 0; i < 3; ++i)
            {
                OldCardKey[i] = new Card();
                TableCard[i] = new Card();
            }
        }

        /// <summary>
        /// Writes fields in exactly the order unpackMsgBody reads them; a mismatch shifts every
        /// later field on the receiving side.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(CallEnd);
            packField(DoubleEnd);
            packField(GameEnd);
            // Card arrays and byte arrays are written here with an explicit element count matching
            // their allocated length.
            packField(UserCard, 20, false);
            packField(UserCardNums, 3, false);
            packField(FirstCall);
            packField(CallTurn);
            packField(Score);
            packField(Double);
            packField(IsMoney);
            packField(PerScore);
            packField(CallScore, 3, false);
            packField(UserType, 3, false);
            packField(DZ);
            packField(CardTurn);
            packField(OldCard, 60, false);
            packField(OldCardNums, 3, false);
            packField(OldCardType, 3, false);
            packField(OldCardKey, 3, false);
            packField(EScore);
            packField((object)FirstCard);
            packField(TableCard, 3, false);
            packField(AddScore, 3, false);
            packField(AddEnd);
            packField(IsLiangpai);
            packField(IsNewVer);
            packField(m_bUserTrust, 3, false);
            packField(leftTime);
        }
        /// <summary>
        /// Reads back in the same order as packMsgBody.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref CallEnd);
            unpackField(ref DoubleEnd);
            unpackField(ref GameEnd);
            // Arrays are passed without ref, so unpackField cannot replace the array itself; the
            // length set in the constructor is the one read into.
            unpackField(UserCard);
            unpackField(UserCardNums);
            unpackField(ref FirstCall);
            unpackField(ref CallTurn);
            unpackField(ref Score);
            unpackField(ref Double);
            unpackField(ref IsMoney);
            unpackField(ref PerScore);
            unpackField(CallScore);
            unpackField(UserType);
            unpackField(ref DZ);
            unpackField(ref CardTurn);
            unpackField(OldCard);
            unpackField(OldCardNums);
            unpackField(OldCardType);
            unpackField(OldCardKey);
            unpackField(ref EScore);
            // Single values and objects go by ref so the call can assign the field.
            unpackField(ref FirstCard);
            unpackField(TableCard);
            unpackField(AddScore);
            unpackField(ref AddEnd);
            unpackField(ref IsLiangpai);
            unpackField(ref IsNewVer);
            unpackField(m_bUserTrust);
            unpackField(ref leftTime);
        }
    }

    /// <summary>
    /// Same snapshot as _DDZ3_CanWatchData, but hands are held as BITCards blocks instead of Card
    /// arrays, and it has no leftTime.
    /// </summary>
    public class _DDZ3_CutUserComeIn : BasePacker
    {
        public byte CallEnd;
        public byte DoubleEnd;
        public byte GameEnd;
        /// <summary>
        /// One 14-byte block takes the place of the 20-card UserCard array.
        /// </summary>
        public BITCards UserCard = new BITCards();
        public byte[] UserCardNums = new byte[3];
        public byte FirstCall;
        public byte CallTurn;
        public byte Score;
        public int Double;
        public byte IsMoney;
        public int PerScore;
        public byte[] CallScore = new byte[3];
        public byte[] UserType = new byte[3];
        public byte DZ;
        public byte CardTurn;
        /// <summary>
        /// One BITCards block for each of the three seats, 42 bytes in all.
        /// </summary>
        public BITCards[] OldCard = new BITCards[3];
        public byte[] OldCardNums = new byte[3];
        public byte[] OldCardType = new byte[3];
        public Card[] OldCardKey = new Card[3];
        public int EScore;
        public Card FirstCard = new Card();
        public Card[] TableCard = new Card[3];
        public byte[] AddScore = new byte[3];
        public byte AddEnd;
        public byte IsLiangpai;
        public byte IsNewVer;
        public byte[] m_bUserTrust = new byte[3];

        /// <summary>
        /// 108 bytes: the 133-byte layout minus 20 Card bytes and leftTime, plus 14 for UserCard
        /// and 42 for the three OldCard blocks, less the 60 Card bytes they replace.
        /// </summary>
        public const int _SIZE = 108;

        /// <summary>
        /// Array initializers leave elements null, so each of the three slots in OldCard,
        /// OldCardKey and TableCard gets its object here.
        /// </summary>
        public _DDZ3_CutUserComeIn()
        {
            for (int i = 0; i < 3; ++i)
            {
                OldCard[i] = new BITCards();
                OldCardKey[i] = new Card();
                TableCard[i] = new Card();
            }
        }

        protected override void packMsgBody()
        {
            packField(CallEnd);
            packField(DoubleEnd);
            packField(GameEnd);
            packField((object)UserCard);
            packField(UserCardNums);
            packField(FirstCall);
            packField(CallTurn);
            packField(Score);
            packField(Double);
            packField(IsMoney);
            packField(PerScore);
            packField(CallScore);
            packField(UserType);
            packField(DZ);
            packField(CardTurn);
            packField(OldCard);
            packField(OldCardNums);
            packField(OldCardType);
            packField(OldCardKey);
            packField(EScore);
            packField((object)FirstCard);
            packField(TableCard);
            packField(AddScore);
            packField(AddEnd);
            packField(IsLiangpai);
            packField(IsNewVer);
            packField(m_bUserTrust);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref CallEnd);
            unpackField(ref DoubleEnd);
            unpackField(ref GameEnd);
            unpackField(ref UserCard);
            unpackField(UserCardNums);
            unpackField(ref FirstCall);
            unpackField(ref CallTurn);
            unpackField(ref Score);
            unpackField(ref Double);
            unpackField(ref IsMoney);
            unpackField(ref PerScore);
            unpackField(CallScore);
            unpackField(UserType);
            unpackField(ref DZ);
            unpackField(ref CardTurn);
            unpackField(OldCard);
            unpackField(OldCardNums);
            unpackField(OldCardType);
            unpackField(OldCardKey);
            unpackField(ref EScore);
            unpackField(ref FirstCard);
            unpackField(TableCard);
            unpackField(AddScore);
            unpackField(ref AddEnd);
            unpackField(ref IsLiangpai);
            unpackField(ref IsNewVer);
            unpackField(m_bUserTrust);
        }
    }

    /// <summary>
    /// Snapshot without any seat's UserCard, without trust flags and without leftTime; only the
    /// unpack side is overridden, so instances are filled from received data.
    /// </summary>
    public class _DDZ_MobileCantWatchData : BasePacker
    {
        public byte CallEnd;
        public byte DoubleEnd;
        public byte GameEnd;
        public byte[] UserCardNums = new byte[3];
        public byte FirstCall;
        public byte CallTurn;
        public byte Score;
        public int Double;
        public byte IsMoney;
        public int PerScore;

        public byte[] CallScore = new byte[3];
        public byte[] UserType = new byte[3];

        public byte DZ;
        public byte CardTurn;
        public Card[] OldCard = new Card[60];
        public byte[] OldCardNums = new byte[3];
        public byte[] OldCardType = new byte[3];
        public Card[] OldCardKey = new Card[3];
        public int EScore;

        public Card FirstCard = new Card();
        public Card[] TableCard = new Card[3];
        public byte[] AddScore = new byte[3];
        public byte AddEnd;
        public byte IsLiangpai;
        public byte IsNewVer;

        /// <summary>
        /// 133 minus 20 UserCard bytes, 3 trust bytes and 1 leftTime byte gives 109.
        /// </summary>
        public const int _SIZE = 109;

        public _DDZ_MobileCantWatchData()
        {
            for (int i = 0; i < 60; ++i)
            {
                OldCard[i] = new Card();
            }

            for (int i = 0; i < 3; ++i)
            {
                OldCardKey[i] = new Card();
                TableCard[i] = new Card();
            }
        }

        /// <summary>
        /// Same order as the matching fields of _DDZ3_CanWatchData, with UserCard skipped after the
        /// three flag bytes.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref CallEnd);
            unpackField(ref DoubleEnd);
            unpackField(ref GameEnd);
            unpackField(UserCardNums);
            unpackField(ref FirstCall);
            unpackField(ref CallTurn);
            unpackField(ref Score);
            unpackField(ref Double);
            unpackField(ref IsMoney);
            unpackField(ref PerScore);
            unpackField(CallScore);
            unpackField(UserType);
            unpackField(ref DZ);
            unpackField(ref CardTurn);
            unpackField(OldCard);
            unpackField(OldCardNums);
            unpackField(OldCardType);
            unpackField(OldCardKey);
            unpackField(ref EScore);
            unpackField(ref FirstCard);
            unpackField(TableCard);
            unpackField(AddScore);
            unpackField(ref AddEnd);
            unpackField(ref IsLiangpai);
            unpackField(ref IsNewVer);
        }
    }

    // ------------------- [STRUCT] -------------------------

    public class Card : BasePacker
    {
        /// <summary>
        /// One byte holding two 4-bit values: Type in the low nibble and Point in the high nibble.
        /// </summary>
        private byte _Type_Point;
        
        public const int _SIZE = 1;

        public Card()
        {

        }
        /// <summary>
        /// Takes the packed byte as is; 0x35 gives Type 5 and Point 3.
        /// </summary>
        public Card(byte value)
        {
            _Type_Point = value;
        }
        /// <summary>
        /// Copies the packed byte; a null argument throws NullReferenceException.
        /// </summary>
        public Card(Card other)
        {
            _Type_Point = other._Type_Point;
        }

        protected override void packMsgBody()
        {
            packField(_Type_Point);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref _Type_Point);
        }
        
        /// <summary>
        /// Setting Type keeps the Point nibble and drops bits above the low four, so setting 0x17
        /// stores 7.
        /// </summary>
        public byte Type
        {
            get { return (byte)(_Type_Point & 0x0F); }
            set { _Type_Point = (byte)((_Type_Point & 0xF0) | (value & 0x0F)); }
        }
        public byte Point
        {
            get { return (byte)((_Type_Point >> 4) & 0x0F); }
            // The value is shifted up four bits and masked, so only its low nibble survives:
            // setting 0x12 stores Point 2.
            set { _Type_Point = (byte)((_Type_Point & 0x0F) | ((value << 4) & 0xF0)); }
        }
        /// <summary>
        /// Shows the raw byte followed by the decoded Type and Point.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Card({0}:{1}, {2}", _Type_Point, Type, Point);
        }
    }
    /// <summary>
    /// Fourteen bytes of card data as three 32-bit words and one 16-bit word, packed in that order.
    /// </summary>
    public class BITCards : BasePacker
    {
        public int dwCards0;
        public int dwCards1;
        public int dwCards2;
        public UInt16 wCards3;
        /// <summary>
        /// 3 × 4 bytes + 2 bytes = 14.
        /// </summary>
        public const int _SIZE = 14;

        public BITCards() { }

        protected override void packMsgBody()
        {
            packField(dwCards0);
            packField(dwCards1);
            packField(dwCards2);
            packField(wCards3);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref dwCards0);
            unpackField(ref dwCards1);
            unpackField(ref dwCards2);
            unpackField(ref wCards3);
        }

        /// <summary>
        /// Prints the four bytes of a word in hex, high byte first: 0x12345678 prints "12, 34, 56,
        /// 78". Each byte is masked with 0xFF, so negative words still print two digits per byte.
        /// </summary>
        private string getACardInfo(int value)
        {
            return string.Format("{0:X2}, {1:X2}, {2:X2}, {3:X2}", ((value >> 24) & 0xFF), ((value >> 16) & 0xFF), ((value>>8) & 0xFF), ((value >> 0) & 0xFF));
        }
        /// <summary>
        /// wCards3 is widened to int, so its first two printed bytes are always 00.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}, {3}, {4}",
                base.ToString(),
                getACardInfo(dwCards0),
                getACardInfo(dwCards1),
                getACardInfo(dwCards2),
                getACardInfo(wCards3)
            );
        }
    }

    // ------------------- [PARAMETER] --------------------
    public class ROOM_ScoreMoney : BasePacker
    {
        /// <summary>
        /// Slot-indexed arrays below all have eight entries.
        /// </summary>
        public byte UserNum;
        public byte[] roomStations = new byte[8];
        /// <summary>
        /// Three private bytes written and read between roomStations and iScore; they bring the
        /// offset to 12 so the int arrays start on a 4-byte boundary.
        /// </summary>
        byte[] _res = new byte[3];
        public int[] iScore = new int[8];
        public int[] iMoney = new int[8];
        public byte[] zsUseProp = new byte[8];
        public int iTax;
        public int iBonus;
        public int IsRecalcuted;
        public int iMaxTotalMoney;

        /// <summary>
        /// 1 + 8 + 3 padding + 32 iScore + 32 iMoney + 8 zsUseProp + 4 × 4 for the trailing ints =
        /// 100.
        /// </summary>
        public const int _SIZE = 100;

        /// <summary>
        /// The padding field _res must stay in place in both pack and unpack, or every int after it
        /// is read four-byte-misaligned and wrong.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(UserNum);
            packField(roomStations);
            packField(_res);
            packField(iScore);
            packField(iMoney);
            packField(zsUseProp);
            packField(iTax);
            packField(iBonus);
            packField(IsRecalcuted);
            packField(iMaxTotalMoney);
        }
        protected override void unpackMsgBody()
        {
            unpackField(ref UserNum);
            unpackField(roomStations);
            unpackField(_res);
            unpackField(iScore);
            unpackField(iMoney);
            unpackField(zsUseProp);
            unpackField(ref iTax);
            unpackField(ref iBonus);
            unpackField(ref IsRecalcuted);
            unpackField(ref iMaxTotalMoney);
        }

    }
}
