/*
 * Holds shared Rijndael cipher constants: cipher mode codes, block sizes in bytes, the round
 * limit, and word counts for 256-bit sizes (256 / 32 = 8).
 */
namespace Eldeto.Common
{
    internal class CRijndaelDefine
    {
        public static int ECB = 0;
        public static int CBC = 1;
        public static int CFB = 2;
        public static int DEFAULT_BLOCK_SIZE = 16;
        public static int MAX_BLOCK_SIZE = 32;
        public static int MAX_ROUNDS = 14;
        public static int MAX_KC = (256 / 32);
        public static int MAX_BC = (256 / 32);
    }
}
