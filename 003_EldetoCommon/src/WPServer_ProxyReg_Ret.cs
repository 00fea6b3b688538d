/*
 * Hall handshake messages: a proxy registration result holding one int, a hall version check
 * request holding soft id and version, and its one-int result. The request has two ways to
 * serialize, a hand-built little-endian ToBytes and packMsgBody through Pack, both in the same
 * field order. The results decode only iRes, and Success is true only for 0.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// OK
    /// </summary>
    public class WPServer_ProxyReg_Ret : BasePacker
    {
        /// <summary>
        /// One 4-byte result code.
        /// </summary>
        public new const int _SIZE = sizeof(int);

        public enum _RES
        {
            eSuccess = 0,	//成功
            eFail = -1,		//失败
        };

        public int iRes;                        //ProxyReg结果，0 表示通过
        
        /// <summary>
        /// Codes other than 0 and -1 still cast and print as numbers.
        /// </summary>
        public _RES Result { get { return (_RES)iRes; } }

        public bool Success
        {
            get
            {
                return iRes == (int)_RES.eSuccess;
            }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}({2})", base.ToString(), iRes, Result);
        }
    }

    /// <summary>
    /// OK
    /// </summary>
    public class WPServer_CheckHallVer : BasePacker
    {
        /// <summary>
        /// Two 4-byte uints.
        /// </summary>
        public new const int _SIZE = 2*4;

        public uint dwSoftID;                   //soft id
        public uint dwHallVer;                  //hall 版本号

        public WPServer_CheckHallVer(uint dwSoftID, uint dwHallVer)
        {
            this.dwSoftID = dwSoftID;
            this.dwHallVer = dwHallVer;
        }

        public override byte[] ToBytes()
        {
            byte[] data = new byte[_SIZE];
            int index = 0;
            // The uint is cast to int with its bits unchanged; dwSoftID 1 is written as 01 00 00
            // 00.
            packInt(data, (int)dwSoftID, ref index);
            packInt(data, (int)dwHallVer, ref index);
            return data;
        }

        protected override void packMsgBody()
        {
            packField(dwSoftID);
            packField(dwHallVer);
        }

        public override string ToString()
        {
            return string.Format("{0}: softId={1}, hallVer={2}", base.ToString(), dwSoftID, dwHallVer);
        }
    }

    /// <summary>
    /// OK
    /// </summary>
    public class WPServer_CheckHallVer_Ret : BasePacker
    {
        public new const int _SIZE = sizeof(int);

        public enum _RES
        {
            eSuccess = 0,	//成功
            eFail = -1,		//客户端版本低
        };

        public int iRes;                        //CheckHallVer结果，0 表示通过

        public bool Success
        {
            get
            {
                return iRes == (int)_RES.eSuccess;
            }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
        }

        public override string ToString()
        {
            // Prints the raw code followed by v for success or x for failure.
            return string.Format("{0}: {1}({2})",
                    base.ToString(), iRes, Success ? "v" : "x");
        }
    }
}
