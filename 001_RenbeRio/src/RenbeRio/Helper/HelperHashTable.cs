/*
 * Builds a Hashtable from alternating key and value arguments, so Hash("a", 1, "b", 2) maps a to 1
 * and b to 2.
 */
using System.Collections;

namespace RenbeRio.Helper
{
    public class HelperHashTable
    {
        public HelperHashTable()
        {
        }


        // packs args into a Hashtable, positional params of key,value,key,value,key,value...
        public static Hashtable Hash(params object[] args)
        {
            var hashTable = new Hashtable(args.Length / 2);
            // An odd count is logged and returns null instead of a table; a repeated or null key
            // makes Hashtable.Add throw.
            if (args.Length % 2 != 0)
            {
                DebugLog.UnityLogErr("Tween Error: Hash requires an even number of arguments!");
                return null;
            }
            for (int i = 0; i < args.Length - 1; i += 2)
                hashTable.Add(args[i], args[i + 1]);

            return hashTable;
        }

    
    }
}
