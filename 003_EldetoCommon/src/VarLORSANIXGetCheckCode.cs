using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 获取验证码任务变量
    /// </summary>
    public class VarLORSANIXGetCheckCode
    {
    }
}
