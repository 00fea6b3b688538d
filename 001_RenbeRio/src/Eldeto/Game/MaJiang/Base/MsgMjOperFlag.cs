/*
 * Message telling a seat what it may do with a card: a flag byte of allowed actions, the card, and
 * a dictionary from action type to candidate cards. The IsCan properties test single bits of the
 * flag, and IsCanGangZhi also looks for the MJ_MAX_USER key, so both the flag and the dictionary
 * must be filled before Pack for the receiver to see them agree.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 操作标志：本家对打出的牌或摸到的牌可以做的操作。
    /// 包体：标志(1 字节)、打出的牌(1 字节，自摸时为 NULL)、候选组数(1 字节)，
    /// 每组为操作类型(MjBaseDef，1 字节)和候选牌列表（计数一字节，一张牌一字节）。
    /// 候选组的键：MJ_MAX_USER 为杠打出的牌（直杠），MJ_GRABTYPE_GANG_AN 为暗杠，MJ_GRABTYPE_GANG_MX 为补杠。
    /// </summary>
    public class MsgMjOperFlag : MsgBase
    {
        /// <summary>
        /// Bit values that combine: Gang plus Hu is 2 + 8 = 10, for which IsCanGang and IsCanHu are
        /// true and IsCanPeng is false.
        /// </summary>
        [Flags]
        public enum MJCardGrabType : byte
        {
            None = 0,
            Peng = 1,
            Gang = 2,
            Ting = 4,
            Hu = 8,
        }

        private byte m_Flag;
        private byte m_PlayedCard;
        /// <summary>
        /// Created once with a custom key comparer and exposed without a setter, so callers fill
        /// this same instance, and UnPack clears it before refilling.
        /// </summary>
        private Dictionary<MjBaseDef, MjUICardList> m_OperCards = new Dictionary<MjBaseDef, MjUICardList>(DictionaryMjBaseDefKeyComparer.Instance);

        public MsgMjOperFlag()
            : base(3211271u)
        {
        }

        public MJCardGrabType Flag
        {
            get { return (MJCardGrabType)m_Flag; }
            set { m_Flag = (byte)value; }
        }

        public bool IsCanPeng
        {
            get { return (Flag & MJCardGrabType.Peng) != MJCardGrabType.None; }
        }

        public bool IsCanGang
        {
            get { return (Flag & MJCardGrabType.Gang) != MJCardGrabType.None; }
        }

        /// <summary>
        /// 能杠打出的这张牌（直杠）
        /// </summary>
        public bool IsCanGangZhi
        {
            // True only when the gang bit is set and the dictionary holds the MJ_MAX_USER key; a
            // gang flag with only other keys gives false.
            get { return IsCanGang && m_OperCards.ContainsKey(MjBaseDef.MJ_MAX_USER); }
        }

        public bool IsCanTing
        {
            get { return (Flag & MJCardGrabType.Ting) != MJCardGrabType.None; }
        }

        public bool IsCanHu
        {
            get { return (Flag & MJCardGrabType.Hu) != MJCardGrabType.None; }
        }

        public MjUICardType PlayedCard
        {
            get { return (MjUICardType)m_PlayedCard; }
            set { m_PlayedCard = (byte)value; }
        }

        public Dictionary<MjBaseDef, MjUICardList> OperCards
        {
            get { return m_OperCards; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Flag, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_PlayedCard, buff, ref offset);
            // The group count is narrowed to one byte. Entries go out in the dictionary's own
            // order, which the reader does not depend on, since it stores each group by key.
            PackUtility.PackInto<byte>('B', (byte)m_OperCards.Count, buff, ref offset);
            foreach (KeyValuePair<MjBaseDef, MjUICardList> entry in m_OperCards)
            {
                PackUtility.PackInto<byte>('B', (byte)entry.Key, buff, ref offset);
                PackUtility.PackList<byte>('B', MjUICardList.Convert(entry.Value), buff, ref offset);
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Flag = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_PlayedCard = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            byte len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // Cleared first so a reused message does not keep groups from an earlier read; a key
            // repeated in the data keeps its last list.
            m_OperCards.Clear();
            for (byte i = 0; i < len; i++)
            {
                MjBaseDef key = (MjBaseDef)PackUtility.UnPackFrom<byte>('B', buff, ref offset);
                m_OperCards[key] = new MjUICardList(PackUtility.UnPackList<byte>('B', buff, ref offset));
            }
            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<MjBaseDef, MjUICardList> entry in m_OperCards)
            {
                // Each group is printed as key=bytes with a trailing space.
                sb.Append(entry.Key).Append('=').Append(MsgBase.ListToString<byte>(MjUICardList.Convert(entry.Value))).Append(' ');
            }
            return string.Format("[MsgMjOperFlag: MsgId={0}, Flag={1}, PlayedCard={2}, OperCards={3}]", m_MsgId, Flag, MaJiangPai.Convert(PlayedCard), sb);
        }
    }
}
