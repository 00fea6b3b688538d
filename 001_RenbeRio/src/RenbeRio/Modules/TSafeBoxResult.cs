/*
 * Shared singleton holding a money operation's response code and amount.
 */
using Eldeto.Common;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class TSafeBoxResult : TSingleton<TSafeBoxResult>
    {
        public EM_SAFEBOX_MONEYOP_RESP res;
        public long deltaMoney;
    }
}
