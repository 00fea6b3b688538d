// Stand-in for the game's hall server: what the hall keeps for one account besides its purse
// (safe box, bound mobile, mail box, sign-in days, coupons, red packets, relief claims, shares).
using System;
using System.Collections.Generic;
using Eldeto.Common;

namespace GameServer
{
    public class HallUserState
    {
        /// <summary>
        /// Money held in the safe box; HallAccount.Money is the purse.
        /// </summary>
        public long Deposit;
        public string SafeboxPassword = "";
        public string Mobile = "";
        public bool AutoSaveBank;
        public bool AutoSaveWallet;
        public short Logo;
        public short LogoFrame;
        public readonly HashSet<int> OwnedFrames = new HashSet<int>();
        public readonly List<MailDataManager.MailAttachItem> Mails = new List<MailDataManager.MailAttachItem>();

        /// <summary>
        /// Days signed in the current seven-day round, and the date of the last sign-in.
        /// </summary>
        public int SignedDays;
        public DateTime LastSignDate = DateTime.MinValue;

        /// <summary>
        /// The room the account was last seated in.
        /// </summary>
        public HallRoom Room;

        /// <summary>
        /// Exchange coupons held, and what was exchanged with them.
        /// </summary>
        public int Coupons;
        public readonly List<ExchangeRecordItem> ExchangeRecords = new List<ExchangeRecordItem>();

        /// <summary>
        /// Red packets handed to the account and not opened yet.
        /// </summary>
        public readonly List<HallRedPacket> RedPackets = new List<HallRedPacket>();

        /// <summary>
        /// Relief claims made on SuccourDate.
        /// </summary>
        public int SuccourTimes;
        public DateTime SuccourDate = DateTime.MinValue;

        /// <summary>
        /// Share rules rewarded on ShareDate.
        /// </summary>
        public readonly HashSet<ushort> RewardedShares = new HashSet<ushort>();
        public DateTime ShareDate = DateTime.MinValue;

        public bool SignedToday
        {
            get { return LastSignDate.Date == DateTime.Today; }
        }
    }
}
