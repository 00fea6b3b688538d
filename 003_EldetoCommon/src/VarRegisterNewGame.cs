using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 新游戏注册任务变量
    /// </summary>
    [Serializable]
    public class VarRegisterNewGame : VarRegisterQuickly
    {
    }
}
