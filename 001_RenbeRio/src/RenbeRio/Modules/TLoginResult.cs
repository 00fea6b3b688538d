/*
 * Singleton holding the outcome of a server login: the success flag, the failure text, the
 * cut-user flag and the raw reply message, all summarised by ToString.
 */
using Eldeto.Common;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class TLoginResult : TSingleton<TLoginResult>
    {
        public bool Success;
        public string FailInfo;
        public bool IsCutUserReturn;
        public WPServer_Login_Ret LoginRetMsg;

        public override string ToString()
        {
            return string.Format("{0}: [{1}],cut={2}, {3}.", base.ToString(), Success ? "V" : "X", IsCutUserReturn, Success ? string.Empty : FailInfo);
        }
    }
}
