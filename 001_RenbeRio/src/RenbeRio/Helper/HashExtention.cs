using System.Collections;

namespace RenbeRio.Helper
{
    public static class HashExtention
    {
        /// <summary>
        /// A table from key, value pairs given one after another: Hash("a", 1, "b", 2).
        /// </summary>
        public static Hashtable Hash(params object[] args)
        {
            Hashtable hashtable = new Hashtable(args.Length / 2);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                hashtable[args[i]] = args[i + 1];
            }
            return hashtable;
        }
    }
}
