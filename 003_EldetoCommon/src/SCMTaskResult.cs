/*
 * Holds one task's outcome: success, task type byte, info text, an error code string and an
 * arbitrary payload. The same fields back the IBuryingPointResult methods.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 任务结果，(1,252) 交给 UI
    /// </summary>
    public class SCMTaskResult : IBuryingPointResult
    {
        public bool Success;
        public byte TaskType;
        public string Info;
        public string ErrorCode;
        public object ObjData;

        public SCMTaskResult(bool success, byte taskType, string info, string errorCode, object objData)
        {
            Success = success;
            TaskType = taskType;
            Info = info;
            ErrorCode = errorCode;
            ObjData = objData;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, type={2}, info={3}, errorCode={4}, obj={5}",
                base.ToString(), Success ? "SUCCESS" : "FAIL", TaskType, Info, ErrorCode, ObjData);
        }

        #region IBuryingPointResult 成员

        public string GetBuryingPointResult()
        {
            // Success gives "0", failure passes ErrorCode through, which may be null.
            return Success ? "0" : ErrorCode;
        }

        public string GetBuryingPointInfo()
        {
            // Info is reported only on failure; success gives an empty string.
            return Success ? "" : Info;
        }

        #endregion
    }
}
