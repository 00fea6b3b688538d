/*
 * Static helpers that treat an int as a set of bit flags and update it in place through ref
 * parameters.
 */
namespace RenbeRio.Helper
{
    /// <summary>
    /// 位掩码扩展类
    /// </summary>
    public static class HelperFlag
    {

        public static int BIT_MASK(int shift)
        {
            // C# masks an int shift count to its low five bits, so a shift of 32 gives 1 again.
            return (1 << shift);
        }

        public static void flag_add(ref int flag,int mask)
        {
            flag = flag | mask;
        }

        public static void flag_remove(ref int flag,int mask)
        {
            flag = flag & ~mask;
        }

        public static bool flag_contain(int flag,int mask)
        {
            // Any shared bit gives true, so a mask of several bits does not need all of them set:
            // flag 0b0100 with mask 0b0110 is true.
            return (flag & mask) != 0;
        }
    
        public static void flag_reset(ref int flag, int mask)
        {
            flag=mask;
        }

        public static void flag_reset(ref int flag)
        {
            flag = 0;
        }

    }
}
