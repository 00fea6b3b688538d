/*
 * Wraps the outcomes of fast and normal registration so they can be reported as tracking points.
 * Each struct exposes Success, the response data and a FailInfo that is empty on success. Through
 * IBuryingPointResult, each struct turns that into a result code string and a detail string. The
 * detail string reads SySocket.ConnInfo at the moment it is requested, not when the result was
 * built.
 */
using System;


namespace Eldeto.Common
{
    /// <summary>
    /// 截至2010/10/08，快速注册与普通注册，仅进行埋点测试，不执行数据统计分析
    /// </summary>
    [Serializable]
    public struct SCMFastRegResult : IBuryingPointResult
    {
        public bool Success;
        public VarFastReg ResData;
        public string FailInfo { get { return Success ? "" : ResData.FailInfo; } }

        public SCMFastRegResult(bool success, VarFastReg resData)
        {
            Success = success;
            // Stores the copy made by VarFastReg.Clone rather than the caller's resData.
            ResData = VarFastReg.Clone(resData);
        }

        #region IBuryingPointResult 成员

        public string GetBuryingPointResult()
        {
            return Success ? "0" : "-1";
        }
        public string GetBuryingPointInfo()
        {
            return Success ? "" : string.Format("{0}, connInfo={1}", FailInfo, SySocket.ConnInfo);
        }

        #endregion
    }


    /// <summary>
    /// 截至2010/10/08，快速注册与普通注册，仅进行埋点测试，不执行数据统计分析
    /// </summary>
    [Serializable]
    public struct SCMRegisterResult : IBuryingPointResult
    {
        public bool Success;
        public VarRegisterQuickly ResData;
        public string FailInfo { get { return Success ? "" : ResData.FailInfo; } }

        /// <summary>
        /// Settable only inside this assembly; a default struct has Success false and ErrorFlag at
        /// its default value.
        /// </summary>
        public EM_ERROR_FLAG ErrorFlag { get; internal set; }


        #region Override

        public override string ToString()
        {
            return string.Format("{0}: {1}, ErrorFlag={2}, {3}",
                    base.ToString(),
                    Success ? "SUCCESS" : "FAIL",
                    ErrorFlag,
                    FailInfo);
        }

        #endregion Override
        #region IBuryingPointResult 成员

        public string GetBuryingPointResult()
        {
            // On failure this reports the text Pub.GetFlagIntValue gives for ErrorFlag, whereas
            // SCMFastRegResult always reports "-1".
            return Success ? "0" : Pub.GetFlagIntValue(ErrorFlag);
        }

        public string GetBuryingPointInfo()
        {
            return Success ? "" : string.Format("failInfo={0}, connInfo={1}", FailInfo, SySocket.ConnInfo);
        }

        #endregion
    }
}
