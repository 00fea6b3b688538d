namespace Eldeto.Common
{
    /// <summary>
    /// One award of a match tier. aType holds a MatchAwardType value as a byte.
    /// </summary>
    public class MatchAwardUnit
    {
        public string Name;
        public int aNum;
        public byte aType;
        public ushort index;
        public ushort rankMin;
        public ushort rankMax;
    }
}
