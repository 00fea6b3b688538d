using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 手机注册第0步任务变量
    /// </summary>
    public class VarPhoneReg0
    {
    }
}
