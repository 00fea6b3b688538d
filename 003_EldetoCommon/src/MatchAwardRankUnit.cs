using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// The awards given to the ranks rankMin to rankMax, both included.
    /// </summary>
    public class MatchAwardRankUnit
    {
        public ushort rankMin;
        public ushort rankMax;
        public List<MatchAwardUnit> Awards = new List<MatchAwardUnit>();
    }
}
