/*
 * Holds the hall client's session state as static members: the logged-in user's bindings, online
 * and heartbeat status, the current room, table and seat, match lookup tables and room score
 * limits. Many read-only properties forward to m_selfinfo or UserDataEx, so they report whatever
 * last filled those objects. Match lookups go from a serverId to a MatchSimpleInfo through
 * Id2MatchInfoDics, then by InfoId or AwardId into MatchDesDic or MatchRoomAwardInfos, logging and
 * returning null at the first miss. SetCurrentRoom resolves a room through RoomManager and copies
 * room settings onto it, and ClearUserData resets part of the per-user state. The nested UserData
 * class decodes a rights bitmask and a user-type byte.
 */
using System.Collections;
using System.Collections.Generic;
using Guid_Hallgeneral;
using Guid_Login;
using UnityEngine;
using Eldeto.Common;
using System.Linq;

namespace Eldeto.Common
{
    public static class HallLogic
    {
        #region 需要继续的字段
        /// <summary>
        /// The setter keeps IsBoundMobile in step: any non-empty number marks the mobile as bound,
        /// and null or "" clears it. m_mobile_number is a separate field and is not touched here.
        /// </summary>
        public static string MobileNumber
        {
            get { return mMobileNumber; }
            set
            {
                mMobileNumber = value;
                IsBoundMobile = !string.IsNullOrEmpty(MobileNumber);
            }
        }
        static string mMobileNumber = "";
        public static string m_mobile_number;
        static bool mIsBoundMobile = false;
        public static bool login_with_mobile = false;
        /// <summary>
        /// Can also be set directly through the internal setter, so it can differ from MobileNumber
        /// until MobileNumber is next assigned.
        /// </summary>
        public static bool IsBoundMobile
        {
            get { return mIsBoundMobile; }
            internal set { mIsBoundMobile = value; }
        }
        public static Json_ShareInfo ShareInfo;//分享信息
        public static int HallPropertyEx_PrepareTimeOut { get; internal set; }
        public static bool HallPropertyEx_IsPopMatchMsg { get; internal set; }
        public static int HallPropertyEx_GameFee { get; internal set; }
        public static int curr_serverId;//当前房间的serverId
        internal static ushort TempEnteringRoomServerId;
        #endregion
        #region 需要修改的地方
        /// <summary>
        /// Reset to false by ClearUserData.
        /// </summary>
        public static bool IsCutUserReturn { get { return mIsCutUserReturn; } set { mIsCutUserReturn = value; } }
        static bool mIsCutUserReturn = false;
        /// <summary>
        /// 配合HeartBeatMissedReason使用。检测是否在线
        /// 注意：有一些网断开不是直接体现在连接断开上的，这个时候找心跳超时。2015年8月16日
        /// </summary>
        public static bool OnLine { get { return _OnLine; } internal set { _OnLine = value; } }
        static bool _OnLine = false;
        public static bool HasBindThird { get; internal set; }
        static EM_HeartBeatMissedReason mHeartBeatMissedReason = EM_HeartBeatMissedReason.HeartBeatNormal;
        /// <summary>
        /// Assigning has no side effect beyond storing the value, and ClearUserData leaves it
        /// unchanged.
        /// </summary>
        public static EM_HeartBeatMissedReason HeartBeatMissedReason
        {
            get { return mHeartBeatMissedReason; }
            internal set
            {
                mHeartBeatMissedReason = value;
            }
        }

        /// <summary>
        /// Reads whichever SSelfInfo m_selfinfo currently points to, since that field is public and
        /// can be replaced.
        /// </summary>
        public static long SelfHonor { get { return m_selfinfo.mHonor; } }
        /// <summary>
        /// 金币积分:他是金币积分库dwGoldPoint的冗余，不保证和dwGoldPoint一样
        /// </summary>
        public static long SelfGoldPoint
        {
            get
            {
                return UserDataEx.userData.iGoldPoint;
            }
        }
        public static int SelfGoldIngots { get { return m_selfinfo.iGoldIngots; } }
        public static int SelfScore { get { return UserDataEx.CommonInfo.iScore; } }
        //上海玩法
        public static int SelfDaShiFen { get { return m_selfinfo.mDaShiFen; } }
        /// <summary>
        /// ClearUserData replaces both objects and sets XmlInfo to "", so XmlInfo is null only
        /// before the first clear.
        /// </summary>
        public static class UserDataEx
        {
            public static string XmlInfo = null;
            public static WPServer_CommonInfo_Res CommonInfo = new WPServer_CommonInfo_Res();//个人通用信息，全部信息，通通不在userData里面
            public static Plugin_UserData userData = new Plugin_UserData();//包含上传的全部个人信息
        }
        //VIP玩家
        public static bool IsVip
        {
            get
            {
                return UserDataEx.userData.IsVip;
            }
        }
        //Vip玩家等级，非Vip玩家返回0
        public static int VipId
        {
            get
            {
                if (!IsVip)
                    return 0;
                return UserDataEx.userData.iVip;
            }
        }
        public static int VipExpiredSeconds
        {
            get { return UserDataEx.userData.SecondsExpired; }
        }
        public static uint SelfExpLv { get { return m_selfinfo.dwDegreeID; } }
        public static uint SelfMinExp { get { return m_selfinfo.dwBeginExperience; } }
        public static uint SelfCurExp { get { return m_selfinfo.dwCurrExperience; } }
        public static uint SelfMaxExp { get { return m_selfinfo.dwThisExperience; } }
        public static bool IsAutoSaveBank { get { return m_selfinfo.IsAutoSaveBank != 0; } }
        public static bool IsAutoSaveWallet { get { return m_selfinfo.IsAutoSaveWallet != 0; } }
        public static bool IsNewVIP { get { return m_selfinfo.bNewVIP != 0; } }
        /// <summary>
        /// Returns true without reading any flag, unlike UserData.IsNewVIPActive, which tests a bit
        /// in dwRight.
        /// </summary>
        public static bool IsNewVIPActive { get { return true; } }
        /// <summary>
        /// Only the low 4 bits of byType count, and masked values 6 to 13 map to grades 1 to 8. For
        /// example, byType 0x29 masks to 9, giving grade 4, while masked 14 or 15 gives 0.
        /// </summary>
        public static int NewVIPGrade
        {
            get
            {
                uint usertypeMasked = m_selfinfo.byType & 0x0Fu;
                if (usertypeMasked < 6 || usertypeMasked > 13)
                    return 0;
                return (byte)(usertypeMasked - 6 + 1);
            }
        }

        /// <summary>
        /// TryGetValue leaves result null on a miss, so a missing id and an id stored with a null
        /// value both log an error and return null, and callers must check for null.
        /// </summary>
        public static Json_MatchRoomAwardInfo GetMatchRoomAwardInfo(ushort id)
        {
            Json_MatchRoomAwardInfo result;
            MatchRoomAwardInfos.TryGetValue(id, out result);
            if (result == null)
                Debugger.LogTimeErr("MatchRoomAwardInfos  doesn't contain awardId({0}).", id);
            return result;
        }

        /// <summary>
        /// Two lookups: serverId to MatchSimpleInfo, then its AwardId to the award info. A miss at
        /// either step yields null, and each miss logs its own error.
        /// </summary>
        public static Json_MatchRoomAwardInfo GetMatchRoomAwardInfoByServerId(int id)
        {
            MatchSimpleInfo infos = GetMatchSimpleInfoByServerId(id);
            if (infos == null)
                return null;
            return GetMatchRoomAwardInfo(infos.AwardId);
        }

        internal static Dictionary<ushort, Json_MatchDes> MatchDesDic = new Dictionary<ushort, Json_MatchDes>();
        internal static Dictionary<ushort, Json_MatchRoomAwardInfo> MatchRoomAwardInfos = new Dictionary<ushort, Json_MatchRoomAwardInfo>();

        /// <summary>        
        /// 此表建议初始化一次就行了，初始化很快就行了，
        /// 唯一变化的就是房间所属的比赛场列表，infoId和serverId的对应关系。
        /// infoId和serverId都是配置而定的，神马时候需要神马时候配。        
        /// </summary>
        internal static Dictionary<int, MatchSimpleInfo> Id2MatchInfoDics = new Dictionary<int, MatchSimpleInfo>();
        public static MatchSimpleInfo GetMatchSimpleInfoByServerId(int id)
        {
            MatchSimpleInfo result;
            Id2MatchInfoDics.TryGetValue(id, out result);
            if (result == null)
            {
                Debugger.LogTimeErr("Id2MatchInfoDics (count:{0}) doesn't contain serverId({1}).", Id2MatchInfoDics.Count, id);
                return null;
            }
            return result;
        }
        /// <summary>
        /// Resolves serverId to InfoId through Id2MatchInfoDics, then reads MatchDesDic. Either
        /// miss logs an error and returns null.
        /// </summary>
        public static Json_MatchDes GetMatchDesByServerId(int id)
        {
            MatchSimpleInfo infos = GetMatchSimpleInfoByServerId(id);
            if (infos == null)
                return null;
            Json_MatchDes result;
            MatchDesDic.TryGetValue(infos.InfoId, out result);
            if (result == null)
                Debugger.LogTimeErr("MatchDesDic doesn't contain infoId({0}).", infos.InfoId);
            return result;
        }
        /// <summary>
        /// int.MaxValue marks that no positive lower limit has been seen yet, and the getter turns
        /// it into 0. ClearUserData does not reset it, so it keeps the smallest limit across users.
        /// </summary>
        static int _MinScoreLimit = int.MaxValue;
        public static int MinScoreLimit
        {
            get
            {
                if (_MinScoreLimit != int.MaxValue)
                {
                    return _MinScoreLimit;
                }
                else
                {
                    return 0;
                }
            }
            internal set
            {
                _MinScoreLimit = value;
            }
        }
        /// <summary>
        /// curr_table and curr_chair are zero-based and are reset to 0 by ClearUserData.
        /// </summary>
        public static byte curr_table = 0;                             //指示当前桌位置(0开始)
        public static byte curr_chair = 0;                              //指示当前座位置(0开始)
        static byte _curr_station = 0;                          //游戏开始时的位置
        /// <summary>
        /// Every assignment is logged, including the reset to 0 in ClearUserData.
        /// </summary>
        public static byte curr_station
        {
            set
            {
                Debugger.Log("!!!curr_station={0}", value);
                _curr_station = value;
            }
            get { return _curr_station; }
        }
        /// <summary>
        /// The byte cast wraps, so a curr_station of 255 gives 0 here.
        /// </summary>
        public static byte curr_station_from1 { get { return (byte)(curr_station + 1); } }
        /// <summary>
        /// These one-based values are set separately from curr_table and curr_chair and are not
        /// derived from them. ClearUserData does not reset them.
        /// </summary>
        public static byte CurrTable_1 { get; internal set; }                              //指示当前桌位置(从1一开始)
        public static byte CurrChair_1 { get; internal set; }                               //指示当前座位置(从1一开始)
        public static int CurEnteringRoomGameId { get; internal set; }

        #region  包装结构，从服务器处直接获得
        //成功登录的自己（包括断线自动登录和用户名密码登录）
        public static WP_WPServe_UserComeInRoomEX MsgSelfComeInRoomEX = null;
        public static WPServer_EnterRoomResp MsgSelfEnterRoomResp = null;
        #endregion
        #region 需要修改的字段
        #region 房间信息
        static ServerRoom _CurrentRoom = null;
        /// <summary>
        /// 这是一个十分重要的字段，Entering Room之前就需要设置这个值，登录之前的Loading界面同样需要访问这个字段
        /// 该字段在ClearUserData的时候并不会清除，应该不会影响到业务逻辑，如果游戏正常退出没有污染。
        /// </summary>
        public static ServerRoom CurrentRoom { get { return _CurrentRoom; } internal set { _CurrentRoom = value; } }
        /// <summary>
        /// Returns 0 when no room is set, for example after ClearUserData.
        /// </summary>
        public static int CurrentRoomId
        {
            get
            {
                if (_CurrentRoom != null)
                    return _CurrentRoom.server_id;
                else
                    return 0;
            }
        }

        /// <summary>
        /// CurrentRoom is assigned before the null check, so a failed lookup leaves it null and
        /// drops the previously selected room. The timeout, popup flag and fee go onto the room
        /// object, not into the HallPropertyEx_* properties.
        /// </summary>
        internal static void SetCurrentRoom(int roomId, short prepareTimeOut, bool isPopMatchMsg, int gameFee, bool isMatchRoom = false)
        {
            CurrentRoom = RoomManager.Instance.GetRoomById(roomId);
            if (CurrentRoom == null)
            {
                Debugger.LogTimeErr("ROOM[{0}] NOT FOUND !!!", roomId);
                return;
            }
            CurrentRoom.PrepareTimeOut = prepareTimeOut;
            CurrentRoom.IsPopMatchMsg = isPopMatchMsg;
            CurrentRoom.GameFee = gameFee;
        }
        internal static void SetCurrentRoom(int serverId, short prepareTimeOut, bool isPopMatchMsg, int gameFee, EM_ROOM_TYPE roomType, int boxNumber)
        {
            // A serverId of 0 falls back to the id recorded in TempEnteringRoomServerId.
            if (serverId == 0)
                serverId = TempEnteringRoomServerId;
            // Only DictNormalRoom is searched. A miss sets CurrentRoom to null, clearing any
            // earlier room, and returns before any setting is copied.
            CurrentRoom = RoomManager.Instance.DictNormalRoom.ContainsKey(serverId) ? RoomManager.Instance.DictNormalRoom[serverId] : null;
            if (CurrentRoom == null)
            {
                Debugger.LogTimeErr("ROOM[{0}] NOT FOUND !!!", "null");
                return;
            }
            CurrentRoom.PrepareTimeOut = prepareTimeOut;
            CurrentRoom.IsPopMatchMsg = isPopMatchMsg;
            CurrentRoom.GameFee = gameFee;
            CurrentRoom.roomType = roomType;
            CurrentRoom.boxNumber = boxNumber;
            //比较不规范的Hack，由于老版本进入房间界面是Room->StarDetail->Table->Gameroom，
            //状态的保持	很困难，导致进入StarDetail后LastRoom_RuleID还是会被重置。	
            //这样的Hack可以保持好的状态。                
            ServerRoom.LastRoom_RuleID = CurrentRoom.nnRuleID;
            ServerRoom.LastRoom_FieldType = CurrentRoom.FieldType;
        }

        #endregion
        #endregion
        #region 桌子数据
        /// <summary>
        /// The setter replaces the list and logs it. ClearUserData calls Clear on the current list
        /// instead, so code holding a reference to it sees it empty.
        /// </summary>
        internal static ArrayList _table_users = new ArrayList();
        public static ArrayList table_users
        {
            get { return _table_users; }
            internal set
            {
                Debugger.LogTime("HallLogic.table_users_set: {0}", value);
                _table_users = value;
            }
        }
        //为了加速，将定制的房间游戏分数限制信息先下载下来，进房间游戏时从这里取
        public static ArrayList score_limit_list = new ArrayList();
        #endregion
        public static int PswChanged = 0;
        /// <summary>
        /// 清除个人用户数据
        /// </summary>
        public static void ClearUserData()
        {
            Debugger.LogTime("ClearUserData...");
            m_selfinfo.ThirdAvatarUrl = "";
            HallLogic.UserDataEx.CommonInfo = new WPServer_CommonInfo_Res();
            HallLogic.UserDataEx.userData = new Plugin_UserData();
            HallLogic.UserDataEx.XmlInfo = "";
            OnLine = false;
            PswChanged = 0;
            IsCutUserReturn = false;
            curr_table = 0;
            curr_chair = 0;
            curr_station = 0;
            _iGoldIngots = 0;
            CurrentRoom = null;
            table_users.Clear();
            score_limit_list.Clear();
            Debugger.LogTime("ClearUserData!!!");
        }

        /// <summary>
        /// Separate from m_selfinfo.iGoldIngots, which is what SelfGoldIngots reads. Only this
        /// field is reset by ClearUserData.
        /// </summary>
        public static int _iGoldIngots = 0;//银川(礼卷)

        /// <summary>
        /// Public and replaceable, and every Self* property reads through whichever instance is
        /// stored here.
        /// </summary>
        public static SSelfInfo m_selfinfo = new SSelfInfo();
        public static UserDataManager m_hallUserDataManager = new UserDataManager();
        public static TableDataManager m_tableDataManager = new TableDataManager(0);
        public static VIPLevelManager m_vipLevelManager = new VIPLevelManager();

        public static bool ChangedAccount = false;         //更改账号
        public static bool ChangedNickName = false;          //更改昵称
        public static bool ChangedPassword = false;          //更改密码
        public static bool ChangedSex = false;

        public static bool IsInGame = false;               //知否进入游戏
        public static bool IsSafeBoxPswSetted = false;
        [System.ObsoleteAttribute("以前老手游用的，已经不再维护该值")]
        public static bool IsBoundMachineNumber { get { return mIsBoundMachineNumber; } set { mIsBoundMachineNumber = value; } }
        static bool mIsBoundMachineNumber = false;//以前老手游用的，已经不再维护该值

        public static bool MachineNumberIsNewbie { get; internal set; }//新人

        /// <summary>
        /// 分数限制
        /// 注意，返回值其实是Gui平台上录入的数值，
        /// 内部在此基础上要求分数比0大而已（==0是允许的），
        /// 所以清空分数的时候，需要减去数值而不是设置0
        /// </summary>
        /// <param name="scoreLimitList"></param>
        public static void SetScoreLimits(List<ST_GameScoreLimit> scoreLimitList)
        {
            score_limit_list.AddRange(scoreLimitList);
            foreach (ST_GameScoreLimit pStScoreLimit in score_limit_list)
            {
                RoomManager.Instance.UpdateRoomScoreLimit(pStScoreLimit.serverID, pStScoreLimit.iLowLimit, pStScoreLimit.iHighLimit);
                if (pStScoreLimit.iLowLimit > 0 && pStScoreLimit.iLowLimit < _MinScoreLimit)
                {
                    MinScoreLimit = pStScoreLimit.iLowLimit;
                }

            }
        }
        public class UserData
        {
            public uint _userID;                      //ID
            //uint: 用户权限，详细定义见下	
            //VIP权限=128  //VIP玩家	可以看到所有人IP	
            //GM权限=256     //永远可以进	可以看到所有人IP			

            public uint dwRight;
            public byte userLogo;                  //头像
            public int lTotal;               //游戏局数
            public int lWin;                 //胜利局数
            public int lLose;              //失败局数
            public byte bRunAway;           //逃跑标志
            public byte bCut;                      //是否断线
            // FirstLetter + UserType合并到该字段 - Share.h // 0:Other 1:D 2:ST 3:P 4:DB  5:Default 6:VIP1 7:VIP2 8:VIP3 9:VIP4 10:VIP5 11:VIP6 12:VIP7             
            public byte btUserType;
            public ushort wSuitPropID;          //佩戴的虚宝ID
            public int eMoney;
            public int lScores;            //用户分数	
            public ushort tableID;                   //桌子号
            public ushort chairID;                   //椅子号
            public byte bSex;                           //性别
            public ushort wSort;                        //扩展属性
            public uint dwBeginExperience;               //等级起点
            public byte byDegree;						//经验等级    
            public ushort wThisExperience;
            public ushort wCurrExperience;               //当前经验
            public int iCharms;
            public int iReliveTime;                     //无负网站，长期玩游戏信用荣誉值
            public byte bBeautifulUid;                      //是否拥有靓号标记
            public byte byReserved;
            public TByteState bState = new TByteState();                     //状态，见下面定义所示
            /// <summary>
            /// Fixed 49-byte buffer, decoded to a string by Utils.Utf8BytesToUtf8String each time
            /// Name is read.
            /// </summary>
            public byte[] strNickName = new byte[49];
            public string Name { get { return Utils.Utf8BytesToUtf8String(strNickName); } }
            public string ThirdLogoUrl { get; internal set; }
            public PropTypeId AvatarLogoId { get; internal set; }
            public bool IsWatcher() { return bState.Has((byte)EM_USER_STATE.US_LOOKON); }//观战
            public bool IsReady() { return bState.Has((byte)EM_USER_STATE.US_READY); }//准备
            public bool IsPlaying() { return bState.Has((byte)EM_USER_STATE.US_PLAY); }//正在游戏
            public bool IsCutting() { return bState.Has((byte)EM_USER_STATE.US_CUT); }//断线中
            public bool IsStopEquIP() { return bState.Has((byte)EM_USER_STATE.US_LIMIT_IP); }//禁止同IP加入游戏 bool, 
            public bool IsStopEquIP_3() { return bState.Has((byte)EM_USER_STATE.US_LIMIT_IP_3); }//禁止同流出3IP(XXX.XXX.XXX)加入游戏
            public bool IsAllowWatcher() { return bState.Has((byte)EM_USER_STATE.US_ALLOW_WATCH); }//允许观战
            public bool IsAllowInvite() { return !bState.Has((byte)EM_USER_STATE.US_Refuse_Invite); }//允许邀请

            public bool IsBeautifulUid() { return bBeautifulUid != 0; }

            /// <summary>
            /// Drops the ready, look-on and play state bits, moves the user to table 0 and chair 0,
            /// and clears the subscriber bit.
            /// </summary>
            private void LeftGame()
            {
                // The three flags are OR-ed as enum values and then cast to byte before
                // subtraction from the state.
                bState = bState - (byte)(EM_USER_STATE.US_READY | EM_USER_STATE.US_LOOKON | EM_USER_STATE.US_PLAY);
                tableID = 0;
                chairID = 0;
                UnSubscribe();
            }
            public bool IsGM() { return (dwRight & 0x00800000u) == 0x00800000u; }
            public bool IsGM_Hide() { return (dwRight & 0x01000000u) == 0x01000000u; }
            public bool hasCamera() { return (dwRight & 0x02000000u) == 0x02000000u; }

            /// <summary>
            /// Inverse of GetVIPGrade: grade 3 stores type 8. Grade 0 stores 5, and grades above 8
            /// store values outside 6 to 13, and both read back as 0. The byte cast wraps, so 255
            /// stores 4.
            /// </summary>
            internal void SetVIPGrade(byte byGrade)
            {
                btUserType = (byte)(byGrade + 6 - 1);
            }
            public byte GetVIPGrade()
            {
                byte usertypeMasked = btUserType;
                if (usertypeMasked < 6 || usertypeMasked > 13)
                    return 0;
                return (byte)(usertypeMasked - 6 + 1);
            }
            /// <summary>
            /// Same mapping as GetVIPGrade, except a user flagged as new VIP whose active bit is
            /// clear gets 0.
            /// </summary>
            public byte GetRightGrade()
            {
                byte usertypeMasked = btUserType;
                if (IsNewVIP() && !IsNewVIPActive())
                    return 0;
                if (usertypeMasked < 6 || usertypeMasked > 13)
                    return 0;
                return (byte)(usertypeMasked - 6 + 1);
            }
            /// <summary>
            /// For a user without the new-VIP flag, types 11 to 13 give one less than the usual
            /// grade. For example, type 12 gives 6 instead of 7, so types 10 and 11 both give 5.
            /// With the flag set and active, type 12 gives 7.
            /// </summary>
            public byte GetKickGrade()
            {
                byte usertypeMasked = btUserType;
                if (IsNewVIP() && !IsNewVIPActive())
                    return 0;
                if (usertypeMasked < 6 || usertypeMasked > 13)
                    return 0;
                if (!IsNewVIP() && usertypeMasked >= 11)
                    return (byte)(usertypeMasked - 6);
                return (byte)(usertypeMasked - 6 + 1);
            }
            public bool IsMobileUser() { return (dwRight & 0x04000000u) == 0x04000000u; }
            public bool IsVIP() { return 0x80u == (dwRight & 0x80u); }
            public bool IsTestUser() { return (dwRight & 0x00400000u) == 0x00400000u; }
            public bool IsAlwaysComeIn() { return 0x100u == (dwRight & 0x100u); }
            public bool CanPlayGame() { return 0x8u == (dwRight & 0x8u); }
            public bool CanWatchGame() { return 0x4u == (dwRight & 0x4u); }
            public bool CanChat() { return 0x2u == (dwRight & 0x2u); }
            public bool IsJudger() { return 0x08000000u == (dwRight & 0x08000000u); }
            public bool IsVisitor() { return 0x10000000u == (dwRight & 0x10000000u); }
            public bool CanKickUser() { return 0x200u == (dwRight & 0x200u); }
            public bool IsSubscriber() { return 0x20000000u == (dwRight & 0x20000000u); }
            public bool IsNewVIP() { return 0x40000000u == (dwRight & 0x40000000u); }
            public bool IsNewVIPActive() { return 0x80000000u == (dwRight & 0x80000000u); }
            public bool IsWarrantor() { return 0x1000u == (dwRight & 0x1000u); }

            /// <summary>
            /// Sets and clears bit 0x20000000, the bit IsSubscriber tests and LeftGame clears.
            /// </summary>
            public void Subscribe() { dwRight |= 0x20000000u; }
            public void UnSubscribe() { dwRight &= ~0x20000000u; }

            /// <summary>
            /// These two bits drive the early zero return in GetRightGrade and GetKickGrade:
            /// flagged but not active yields grade 0.
            /// </summary>
            public void SetNewVIP() { dwRight |= 0x40000000u; }
            public void UnSetNewVIP() { dwRight &= ~0x40000000u; }
            public void ActiveNewVIP() { dwRight |= 0x80000000u; }
            public void DeactiveNewVIP() { dwRight &= ~0x80000000u; }

            public void SetWarrantor() { dwRight |= 0x1000u; }
        }

        #endregion
    }
}
