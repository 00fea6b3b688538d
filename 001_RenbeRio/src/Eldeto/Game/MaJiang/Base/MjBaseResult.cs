/*
 * Holds one player's settlement result and converts arrays of results to and from the text layout
 * described in the summary. Dumps writes the fields in the same order Loads reads them, with enums
 * written as numbers, so the two must change together. Positions are kept: a null entry becomes an
 * empty slot, and Loads leaves that index null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一家的胡牌结算结果。
    /// 文本形式（Dumps/Loads）：各家以 ';' 分隔，空的一家为空串；一家的字段以 ',' 分隔，依次为
    /// 分数,胡牌类型,胡的牌,放炮座位(-1 为自摸),总番,输番,花猪番,查叫番,胡牌列表；
    /// 胡牌列表每项为 座位:牌:番，以 '|' 分隔。例："5,1,17,2,5,0,0,0,0:17:5"。
    /// </summary>
    public class MjBaseResult
    {
        private int m_Score;
        private HuTypes m_HuType;
        private MjUICardType m_HuCard;
        /// <summary>
        /// This starts at -1, so a new result reads as self-drawn until FangPao is set.
        /// </summary>
        private int m_FangPao = -1;
        private MjExtendDefine m_ExtendDefine = new MjExtendDefine();

        public int Score
        {
            get { return m_Score; }
            set { m_Score = value; }
        }

        public HuTypes HuType
        {
            get { return m_HuType; }
            set { m_HuType = value; }
        }

        public MjUICardType HuCard
        {
            get { return m_HuCard; }
            set { m_HuCard = value; }
        }

        /// <summary>
        /// 放炮的座位，-1 为自摸
        /// </summary>
        public int FangPao
        {
            get { return m_FangPao; }
            set { m_FangPao = value; }
        }

        public MjExtendDefine ExtendDefine
        {
            get { return m_ExtendDefine; }
            set { m_ExtendDefine = value; }
        }

        public static string Dumps(MjBaseResult[] list)
        {
            if (list == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Length; i++)
            {
                // The separator is written before the null check, so a null entry still takes a
                // slot: results a, null, b give "a;;b".
                if (i > 0)
                {
                    sb.Append(';');
                }
                MjBaseResult r = list[i];
                if (r == null)
                {
                    continue;
                }
                // A null ExtendDefine is written as zero scores and an empty hu list, so the item
                // still has nine fields.
                MjExtendDefine ext = r.m_ExtendDefine ?? new MjExtendDefine();
                sb.Append(r.m_Score).Append(',')
                  .Append((int)r.m_HuType).Append(',')
                  .Append((byte)r.m_HuCard).Append(',')
                  .Append(r.m_FangPao).Append(',')
                  .Append(ext.TotalScore).Append(',')
                  .Append(ext.LoseScore).Append(',')
                  .Append(ext.PigScore).Append(',')
                  .Append(ext.CjScore).Append(',');
                // A null or empty HuList leaves the ninth field empty, and Loads then keeps HuList
                // at its default.
                if (ext.HuList != null)
                {
                    for (int j = 0; j < ext.HuList.Length; j++)
                    {
                        if (j > 0)
                        {
                            sb.Append('|');
                        }
                        MjHuBaseData hu = ext.HuList[j];
                        // Seat and card are written as byte numbers, so seat 0, card 17 and fan 5
                        // give "0:17:5".
                        sb.Append((byte)hu.Idx).Append(':').Append((byte)hu.Card).Append(':').Append(hu.Fan);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 从 buff[offset, offset+len) 的 UTF-8 文本读出各家结果；len 为 0 时返回空数组。
        /// 格式不对时抛出 FormatException（带消息号）。
        /// </summary>
        public static MjBaseResult[] Loads(byte[] buff, int offset, int len, uint msgId)
        {
            // A len of 0 or less returns an empty array without touching buff.
            if (len <= 0)
            {
                return new MjBaseResult[0];
            }
            string text = Encoding.UTF8.GetString(buff, offset, len);
            // A string with two trailing separators, such as "x;;", splits into three items, so
            // the array has length 3 with nulls at indexes 1 and 2.
            string[] items = text.Split(';');
            MjBaseResult[] list = new MjBaseResult[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Length == 0)
                {
                    continue;
                }
                string[] f = items[i].Split(',');
                // Exactly nine fields are required; the hu list uses '|' and ':', never ',', so it
                // cannot change this count.
                if (f.Length != 9)
                {
                    throw new FormatException(string.Format("MjBaseResult of msg {0}: bad item '{1}'", msgId, items[i]));
                }
                MjBaseResult r = new MjBaseResult();
                r.m_Score = ParseInt(f[0]);
                r.m_HuType = (HuTypes)ParseInt(f[1]);
                // The cast through byte keeps only the low eight bits, so 273 would become 17.
                r.m_HuCard = (MjUICardType)(byte)ParseInt(f[2]);
                r.m_FangPao = ParseInt(f[3]);
                r.m_ExtendDefine.TotalScore = ParseInt(f[4]);
                r.m_ExtendDefine.LoseScore = ParseInt(f[5]);
                r.m_ExtendDefine.PigScore = ParseInt(f[6]);
                r.m_ExtendDefine.CjScore = ParseInt(f[7]);
                if (f[8].Length > 0)
                {
                    List<MjHuBaseData> huList = new List<MjHuBaseData>();
                    foreach (string h in f[8].Split('|'))
                    {
                        string[] p = h.Split(':');
                        if (p.Length != 3)
                        {
                            throw new FormatException(string.Format("MjBaseResult of msg {0}: bad hu '{1}'", msgId, h));
                        }
                        MjHuBaseData hu = new MjHuBaseData();
                        hu.Idx = (SitDirection)(byte)ParseInt(p[0]);
                        hu.Card = (MjUICardType)(byte)ParseInt(p[1]);
                        hu.Fan = ParseInt(p[2]);
                        huList.Add(hu);
                    }
                    r.m_ExtendDefine.HuList = huList.ToArray();
                }
                list[i] = r;
            }
            return list;
        }

        private static int ParseInt(string s)
        {
            // The invariant culture with NumberStyles.Integer accepts an optional sign and
            // surrounding white space, and any other text throws FormatException.
            return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format("[Score={0}, HuType={1}, HuCard={2}, FangPao={3}]", m_Score, m_HuType, MaJiangPai.Convert(m_HuCard), m_FangPao);
        }
    }
}
