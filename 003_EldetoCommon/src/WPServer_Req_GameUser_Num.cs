/*
 * Pairs the online-user-count request, a single 2-byte game ID, with its reply of a 4-byte iRes
 * and a 2-byte wUserNum.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 请求游戏在线总人数
    /// </summary>
    public class WPServer_Req_GameUser_Num : BasePacker
    {
        public const int _SIZE = sizeof(ushort);

        public ushort wGameID;			//游戏ID

        protected override void packMsgBody()
        {
            packField(wGameID);
        }
    }

    /// <summary>
    /// 游戏在线总人数返回
    /// </summary>
    public class WPServer_Resp_GameUser_Num : BasePacker
    {
        public const int _SIZE = sizeof(int) + sizeof(ushort);

        public enum _RES
        {
            eFail = -1,               // 失败
            eSuccess = 0,             // 成功
        }

        public int iRes;				//返回结果

        public ushort wUserNum;          //在线总人数

        protected override void unpackMsgBody()
        {
            base.unpackField(ref iRes);
            base.unpackField(ref wUserNum);
        }

        /// <summary>
        /// Only iRes 0 counts as success. wUserNum is read either way, so check this first; as a
        /// ushort, the count cannot exceed 65535.
        /// </summary>
        public bool Success
        {
            get
            {
                return iRes == (int)_RES.eSuccess;
            }
        }
    }

}
