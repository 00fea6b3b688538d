using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 第三方登录任务变量
    /// </summary>
    public class VarLogin_3rdParty : VarLogin
    {
    }
}
