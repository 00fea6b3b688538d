using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 修改资料任务变量
    /// </summary>
    public class VarModifyInfo
    {
    }
}
