/*
 * Holds shared static StrInfo and ShowDialog values; the private constructor leaves Singleton as
 * the only instance.
 */
namespace RenbeRio.Modules
{
    public class TReLoginInfo
    {
        public static string StrInfo;
        public static bool ShowDialog;
        public static readonly TReLoginInfo Singleton = new TReLoginInfo();

        private TReLoginInfo()
        {
        }
    }
}
