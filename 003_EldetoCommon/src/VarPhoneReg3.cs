using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 手机注册第3步任务变量
    /// </summary>
    public class VarPhoneReg3
    {
    }
}
