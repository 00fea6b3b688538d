/*
 * Decodes a response whose 1024-byte buffer holds a run of award blocks, each opening with an int
 * category that selects LoginAwardRespUnit or SpecialTimeAwardRespUnit. UpdateItemsAll gathers the
 * decoded blocks across several packets into static state in WPServer_RespLoginPriseInfoAll, keyed
 * by lAskID.
 */
using System.Collections;

namespace Eldeto.Common
{
    /// <summary>
    /// A static store shared by every instance, holding the items of one ask id at a time.
    /// </summary>
    public class WPServer_RespLoginPriseInfoAll
    {
        public static byte byState;
        public static byte bIsOrder;
        public static long lAskID;
        public static uint dwUserID;
        //消息队列中需要同个包的数据，故封装
        private static ArrayList m_items = new ArrayList();
        public static ArrayList Items { get { return m_items; } }
        internal static void AddItems(long askId, uint userId, ArrayList lst)
        {
            // A new ask id drops the items gathered so far; the same id appends, so packets of one
            // reply accumulate in arrival order, and a duplicate packet is appended again.
            if (WPServer_RespLoginPriseInfoAll.lAskID != askId)
            {
                m_items.Clear();
                lAskID = askId;
                dwUserID = userId;
            }
            m_items.AddRange(lst);
        }
    }
    public class WPServer_RespLoginPriseInfo : BasePacker
    {
        /// <summary>
        /// 1 + 1 + 8 + 4 header bytes, then the 1024-byte block buffer.
        /// </summary>
        new public const int _SIZE = 1 + 1 + 8 + 4 + 1024;

        public byte byState;
        public byte bIsOrder;
        public long lAskID;
        public uint dwUserID;

        private byte[] strBuff = new byte[1024];

        protected override void unpackMsgBody()
        {
            unpackField(ref byState);
            unpackField(ref bIsOrder);
            unpackField(ref lAskID);
            unpackField(ref dwUserID);
            unpackField(strBuff);
        }

        bool IsOrder { get { if (bIsOrder != 0) return true; else return false; } }//没实际意义
        bool IsEnd { get { return (byState & 8) != 0; } }//没实际意义 end
        bool IsBegin { get { return (byState & 2) != 0; } }//没实际意义，不能保证本包是起始包


        /// <summary>
        /// Decodes this packet's items, merges them into the shared store and returns the store's
        /// total count, not this packet's count.
        /// </summary>
        public int UpdateItemsAll()
        {
            WPServer_RespLoginPriseInfoAll.AddItems(lAskID, dwUserID, Items);
            return WPServer_RespLoginPriseInfoAll.Items.Count;
        }
        /// <summary>
        /// Rebuilt on every read, ToString included.
        /// </summary>
        public ArrayList Items
        {
            get
            {
                ArrayList arr = new ArrayList();
                int iOffset = 0;
                int size = 0;
                object itemObj = null;

                // Each pass reads the category int at iOffset, decodes the matching block and
                // advances by its SizeAll; e.g. DAILY at 0 moves to 171, then SPECIALTIME there
                // moves to 369. A category with no case returns what has been decoded so far.
                while (iOffset < strBuff.Length)
                {
                    PRISE_CATEGORY category = (PRISE_CATEGORY)Utils.GetInt(strBuff, iOffset);
                    switch (category)
                    {
                        case PRISE_CATEGORY.DAILY:
                            itemObj = Utils.BytesToStruct(strBuff, typeof(LoginAwardRespUnit), iOffset);
                            arr.Add(itemObj);
                            size = ((LoginAwardRespUnit)itemObj).SizeAll;
                            break;
                        case PRISE_CATEGORY.SPECIALTIME:
                            itemObj = Utils.BytesToStruct(strBuff, typeof(SpecialTimeAwardRespUnit), iOffset);
                            arr.Add(itemObj);
                            size = ((SpecialTimeAwardRespUnit)itemObj).SizeAll;
                            break;
                        //以下是各种礼包【按照规则往下追加即可】
                        default:
                            return arr;
                    }
                    iOffset += size;
                }
                return arr;
            }
        }
        public override string ToString()
        {
            return FmtHelper.ToString(string.Format("{0}: state={1}, isOrder={2}, askID={3}, userId={4}", base.ToString(), byState, bIsOrder, lAskID, dwUserID), Items);
        }
    }
}
