/*
 * Lets dictionaries and sets key on Pub.TMsgIds by its main and sub ids alone.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 按主/子消息号比较消息号
    /// </summary>
    public class CMsgIdsComparer : IEqualityComparer<Pub.TMsgIds>
    {
        public bool Equals(Pub.TMsgIds x, Pub.TMsgIds y)
        {
            return x.idMain == y.idMain && x.idSub == y.idSub;
        }

        public int GetHashCode(Pub.TMsgIds obj)
        {
            // When both ids are within 0 to 255, each pair gets its own hash, e.g. (18,250) gives
            // 4608 + 250 = 4858.
            return (obj.idMain << 8) | obj.idSub;
        }
    }
}
