using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 获取新密码任务变量
    /// </summary>
    public class VarLORSANIXGetNewPassword
    {
    }
}
