/*
 * Collects one login attempt's outcome: success, error flag and code, failure text, timeout, the
 * task's login variables, and the server's login reply and user data. The last two start as empty
 * instances. It also implements IBuryingPointResult as a result code plus detail text built from
 * these fields.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 登录任务结果，(1,2) 交给 UI
    /// </summary>
    public class SCMLoginResult : IBuryingPointResult
    {
        public bool Success;
        public EM_ERROR_FLAG ErrorFlag;
        public uint ErrorCode;
        public string FailInfo = "";
        public int Timeout;
        public VarLogin TaskVarLogin;
        public WPServer_Login_Ret LoginRet = new WPServer_Login_Ret();
        public WPServer_Login_UserData UserData = new WPServer_Login_UserData();

        public SCMLoginResult(bool success)
        {
            Success = success;
        }

        /// <summary>
        /// 服务器返回的登录失败信息
        /// </summary>
        public string ErrorInfo
        {
            // LoginRet starts non-null, so FailInfo is the answer only after LoginRet is set to
            // null.
            get { return LoginRet == null ? FailInfo : string.Format("{0}({1}), {2}", LoginRet.iRes, LoginRet.FailInfoByVal, LoginRet.FailInfo); }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, ErrorFlag={2}, ErrorCode={3}, FailInfo={4}, LoginRet={5}, UserData={6}",
                base.ToString(), Success ? "SUCCESS" : "FAIL", ErrorFlag, ErrorCode, FailInfo, LoginRet, UserData);
        }

        #region IBuryingPointResult 成员

        public string GetBuryingPointResult()
        {
            // "0" means success; otherwise the error flag's numeric value, as text.
            return Success ? "0" : Pub.GetFlagIntValue(ErrorFlag);
        }

        public string GetBuryingPointInfo()
        {
            // Success reports no detail; failure adds FailInfo and SySocket.ConnInfo.
            return Success ? "" : string.Format("failInfo={0}, connInfo={1}", FailInfo, SySocket.ConnInfo);
        }

        #endregion
    }
}
