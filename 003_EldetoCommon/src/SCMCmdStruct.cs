/*
 * Holds plain carriers for command failures. CmdError keeps an error code, free text and a
 * millisecond value, all filled by its constructor, and ToString puts them after the type name,
 * e.g. "Eldeto.Common.CmdError: <code>, <info>, 0" when ms is left out. AbortOperation holds no
 * data.
 */
namespace Eldeto.Common
{
    class CmdError
    {
        public const int INDEX_NONE = -1;
        public const int TYPE_NOT_FOUND = -1;
        public const int TYPE_CONN_ERR = -2;

        /// <summary>
        /// 如果index为-1
        /// 如果type为-1，类型未找到
        /// 如果type为-2，连接失败
        /// </summary>
        public string Info { get; set; }
        public int MilliSeconds { get; set; }
        public EM_CMD_ERR_CODE ErrorCode { get; set; }

        public CmdError(EM_CMD_ERR_CODE errCode, string info, int ms = 0)
        {
            ErrorCode = errCode;
            Info = info;
            MilliSeconds = ms;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}, {3}", base.ToString(), ErrorCode, Info, MilliSeconds);
        }
    }

    class AbortOperation
    {

    }
}
