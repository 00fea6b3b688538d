using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 机器码注册任务变量
    /// </summary>
    [Serializable]
    public class VarRegisterWithMachineNumber : VarRegisterQuickly
    {
    }
}
