namespace Eldeto.Common
{
    /// <summary>
    /// A match start or end time. Zero date fields mean the time repeats every day.
    /// </summary>
    public class MatchTime
    {
        public ushort year;
        public byte month;
        public byte day;
        public byte hour;
        public byte minute;
    }
}
