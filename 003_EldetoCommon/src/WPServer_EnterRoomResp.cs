/*
 * Holds the room-entry reply: a result code with its text, then room, player, score, experience
 * and money details, 412 bytes in all. unpackMsgBody fills the fields in one fixed sequence, and
 * packMsgBody writes them in the same sequence. Success and FlagError both read iRes, and RetInfo
 * converts the 256-byte text buffer to and from a string.
 */
namespace Eldeto.Common
{
    public class WPServer_EnterRoomResp : BasePacker
    {
        /// <summary>
        /// The 256-byte _RetInfo and 49-byte strName buffers account for 305 of the 412 bytes.
        /// </summary>
        public const int _SIZE = 412;

        /// <summary>
        /// Zero means success; FlagError reads any other value as an EM_ERR_ENTER_ROOM code.
        /// </summary>
        public int iRes;
        public int BoxNumber;
        public byte Cut;
        /// <summary>
        /// The type is nested in Msg_EnterRoom_Resp, so this reply shares that enum with that
        /// class.
        /// </summary>
        public Msg_EnterRoom_Resp.EM_CUT_RETURN_TYPE CutReturnType;
        /// <summary>
        /// The RetInfo setter keeps at most 255 bytes so the last byte stays zero; a 300-byte
        /// message keeps its first 255 bytes.
        /// </summary>
        private byte[] _RetInfo = new byte[256];
        public EM_ROOM_TYPE RoomType;
        public int ServerId;
        public byte bCutReturn;
        public byte bHasBankPsw;
        public byte bMaxCut;
        public byte bMaxRunAway;
        public bool bPopMatchMsg;
        public byte bRunAway;
        public byte bSex;
        public byte bState;
        public byte bUserLogo;
        public byte bUserType;
        public byte byDegree;
        public uint dwBeginExperience;
        public uint dwRight;
        public long eBankValue;
        public int eMoney;
        public int iCharms;
        public int iLose;
        public int iMinScore;
        public int iReliveTime;
        public int iScore;
        public int iTableGameFee;
        public int iTotal;
        public int iWin;
        public byte roomID;
        public byte roomStation;
        public short sReadyTimeOut;
        /// <summary>
        /// strName is public and, unlike _RetInfo, has no string property, so readers decode its 49
        /// bytes themselves, for example with Utils.Utf8BytesToUtf8String.
        /// </summary>
        public byte[] strName = new byte[49];
        public uint userID;
        public ushort wCurrExperience;
        public ushort wDifScore;
        public ushort wSort;
        public ushort wSuitPropID;
        public ushort wThisExperience;
        public int iSvrID_InOtherGS;
        public int judgeMoney;

        /// <summary>
        /// The parameterless constructor leaves every numeric field at zero, so a fresh instance
        /// reads as Success until iRes is set.
        /// </summary>
        public WPServer_EnterRoomResp()
        {
        }

        public string RetInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_RetInfo); }
            set
            {
                System.Array.Clear(_RetInfo, 0, _RetInfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _RetInfo, data.Length < _RetInfo.Length - 1 ? data.Length : _RetInfo.Length - 1);
            }
        }

        public EM_ERR_ENTER_ROOM FlagError
        {
            // The cast does no range check: a code with no matching enum member still converts and
            // shows as its number.
            get { return (EM_ERR_ENTER_ROOM)iRes; }
        }

        public bool Success
        {
            get { return iRes == 0; }
        }

        /// <summary>
        /// Keep this sequence and the one in unpackMsgBody identical, because inserting or moving a
        /// field in only one of them would make every later field read back from a different
        /// position.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(iRes);
            packField(BoxNumber);
            packField(Cut);
            packField(CutReturnType);
            packField(_RetInfo);
            packField(RoomType);
            packField(ServerId);
            packField(bCutReturn);
            packField(bHasBankPsw);
            packField(bMaxCut);
            packField(bMaxRunAway);
            packField(bPopMatchMsg);
            packField(bRunAway);
            packField(bSex);
            packField(bState);
            packField(bUserLogo);
            packField(bUserType);
            packField(byDegree);
            packField(dwBeginExperience);
            packField(dwRight);
            packField(eBankValue);
            packField(eMoney);
            packField(iCharms);
            packField(iLose);
            packField(iMinScore);
            packField(iReliveTime);
            packField(iScore);
            packField(iTableGameFee);
            packField(iTotal);
            packField(iWin);
            packField(roomID);
            packField(roomStation);
            packField(sReadyTimeOut);
            packField(strName);
            packField(userID);
            packField(wCurrExperience);
            packField(wDifScore);
            packField(wSort);
            packField(wSuitPropID);
            packField(wThisExperience);
            packField(iSvrID_InOtherGS);
            packField(judgeMoney);
        }

        /// <summary>
        /// Fields are filled top to bottom. _RetInfo and strName are passed without ref, so their
        /// data lands in the existing arrays rather than in new ones.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(ref BoxNumber);
            unpackField(ref Cut);
            unpackField(ref CutReturnType);
            unpackField(_RetInfo);
            unpackField(ref RoomType);
            unpackField(ref ServerId);
            unpackField(ref bCutReturn);
            unpackField(ref bHasBankPsw);
            unpackField(ref bMaxCut);
            unpackField(ref bMaxRunAway);
            unpackField(ref bPopMatchMsg);
            unpackField(ref bRunAway);
            unpackField(ref bSex);
            unpackField(ref bState);
            unpackField(ref bUserLogo);
            unpackField(ref bUserType);
            unpackField(ref byDegree);
            unpackField(ref dwBeginExperience);
            unpackField(ref dwRight);
            unpackField(ref eBankValue);
            unpackField(ref eMoney);
            unpackField(ref iCharms);
            unpackField(ref iLose);
            unpackField(ref iMinScore);
            unpackField(ref iReliveTime);
            unpackField(ref iScore);
            unpackField(ref iTableGameFee);
            unpackField(ref iTotal);
            unpackField(ref iWin);
            unpackField(ref roomID);
            unpackField(ref roomStation);
            unpackField(ref sReadyTimeOut);
            unpackField(strName);
            unpackField(ref userID);
            unpackField(ref wCurrExperience);
            unpackField(ref wDifScore);
            unpackField(ref wSort);
            unpackField(ref wSuitPropID);
            unpackField(ref wThisExperience);
            unpackField(ref iSvrID_InOtherGS);
            unpackField(ref judgeMoney);
        }
    }
}
