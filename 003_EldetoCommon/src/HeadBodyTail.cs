/*
 * Supports list messages that arrive split over several packets: bits 2, 4 and 8 of flag mark a
 * packet as head, body or tail. CHeadBodyTail holds the flag, the item count bNum and a 1024-byte
 * raw item buffer an. For each packet, HeadBodyTail<T>.RefreshItems parses the buffer's items into
 * a static list shared by every instance of the same T. A head clears that list, and the tail
 * copies all the gathered items into its own instance list, so the packets must be refreshed in
 * arrival order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eldeto.Common
{
    /// <summary>
    /// 分包传输(头/体/尾)的消息基类
    /// </summary>
    public abstract class CHeadBodyTail : BasePacker
    {
        /// <summary>
        /// Bit 2 marks head, 4 body and 8 tail; one packet may set several.
        /// </summary>
        public byte flag;
        /// <summary>
        /// Number of items in this packet's buffer, passed to ItemsHelper as the count.
        /// </summary>
        public byte bNum;

        /// <summary>
        /// Raw item bytes of this packet, parsed with a 1024-byte limit.
        /// </summary>
        protected byte[] an = new byte[1024];

        protected CHeadBodyTail()
        {
        }

        protected bool isHead
        {
            get { return (flag & 2) != 0; }
        }

        protected bool isBody
        {
            get { return (flag & 4) != 0; }
        }

        public bool isTail
        {
            get { return (flag & 8) != 0; }
        }

        public bool IsBegin
        {
            get { return isHead; }
        }

        public bool IsMiddle
        {
            get { return isBody; }
        }

        public bool IsEnd
        {
            get { return isTail; }
        }

        public byte byState
        {
            // A constant 14, which is 2 | 4 | 8, the head, body and tail bits combined.
            get { return 14; }
        }

        public virtual void RefreshItems()
        {
        }
    }

    /// <summary>
    /// 分包传输的列表消息，尾包到达后汇总全部条目
    /// </summary>
    public abstract class HeadBodyTail<T> : CHeadBodyTail
    {
        private bool isGenerated;
        private List<T> mItems = new List<T>();
        /// <summary>
        /// Static in a generic class, so there is one accumulation list for each T, shared by all
        /// packets of that type.
        /// </summary>
        private static List<T> msItems = new List<T>();

        protected HeadBodyTail()
        {
        }

        public override void RefreshItems()
        {
            lock (this)
            {
                // Each instance parses its buffer only once, so a second call does not add the
                // same items twice.
                if (isGenerated)
                {
                    return;
                }
                if (isHead)
                {
                    // A head starts a new sequence and drops items left from the previous one.
                    msItems.Clear();
                    isGenerated = false;
                }
                msItems.AddRange(ItemsHelper.GetItemsWithCntVar<T>(bNum, an, 1024));
                if (isTail)
                {
                    // Only the tail instance gets the full list; on head and body packets mItems
                    // stays empty.
                    mItems.AddRange(msItems);
                }
                isGenerated = true;
            }
        }

        public List<T> Items
        {
            get
            {
                lock (this)
                {
                    RefreshItems();
                    return mItems != null ? mItems : msItems;
                }
            }
        }

        public override string ToString()
        {
            // Reading Items here runs RefreshItems, so logging a packet before its predecessors
            // have been refreshed changes the order of the shared list.
            return FmtHelper.ToString<T>(string.Format("{0}: flag=0x{1:X2}({2}|{3}|{4}), cnt={5}/{6}",
                                            base.ToString(), flag, isHead ? "H" : ".", isBody ? "B" : ".",
                                            isTail ? "T" : ".", bNum, Items.Count),
                                         Items, isTail);
        }
    }
}
