using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 手机注册第2步任务变量
    /// </summary>
    public class VarPhoneReg2
    {
    }
}
