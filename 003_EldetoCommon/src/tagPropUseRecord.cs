/*
 * Holds one CPropUseMap value; nicks stays null until Add or Ban sets it.
 */
using System;

namespace Eldeto.Common
{
    class tagPropUseRecord
    {
        #region 成员变量
        internal int iUseNum;
        internal string nicks;
        internal Int64 tLast;
        #endregion 
        internal tagPropUseRecord()
        {
            iUseNum = 0;
            tLast = 0;
        }
    }
}
