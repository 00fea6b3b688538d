using System;
using UnityEngine;

namespace Lunity
{
    /// <summary>
    /// A component that runs Lua scripts in the shared Lua state.
    /// </summary>
    public class LuaBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Runs the script and hands its result to complete, when given.
        /// </summary>
        public object DoFile(string fn, Action<object> complete)
        {
            object ret = Lua.Inst.DoFile(fn);
            if (complete != null)
            {
                complete(ret);
            }
            return ret;
        }
    }
}
