/*
 * Routes the lobby server's decoded packets and sends the lobby's requests. HandleMessages takes
 * each packet by main and sub id and calls a handler. The handler copies the packet's fields into
 * shared state held by HallLogic, RoomManager and the table data manager. HandleMessages then
 * returns whether the game layer should also receive the packet. Entering a room runs in a fixed
 * order: EnterRoom calls SendConnetGS, which sets mReqLoginGS. OnMsgHallServerInfo21 then resets
 * the table and user data and sends SendLoginGS once, and OnMsgHallLoginRet confirms the server
 * id. Login calls cache the credentials so that SendLoginGS and ReLogin can reuse them later.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Debug = UnityEngine.Debug;
using Object = System.Object;



namespace Eldeto.Common
{
	/// <summary>
	/// Single shared lobby module: the constructor is private and the only instance is Singleton,
	/// so every handler below reads and writes one set of fields. Handlers cast the incoming object
	/// straight to the packet type expected for their id, so a packet of another type raises
	/// InvalidCastException.
	/// </summary>
	public class HallModule : BaseModule
	{
		/// <summary>
		/// Set only by SendConnetGS and cleared only by OnMsgHallServerInfo21, which sends
		/// SendLoginGS when it finds the flag set. Server info packets that arrive without a
		/// preceding connect request therefore rebuild the table data but send no game server
		/// login.
		/// </summary>
		private bool mReqLoginGS = false;

		/// <summary>
		/// Created eagerly when the type is first used, so the lobby state lives for the whole
		/// process and is shared by every caller.
		/// </summary>
		public static readonly HallModule Singleton = new HallModule();

		#region 新登陆协议相关

		/// <summary>
		/// Each login type is a distinct single bit, so several can be combined in one ushort with
		/// bitwise OR; for example LOGIN_TYPE_MOBILE | LOGIN_TYPE_MD5 gives 0x14.
		/// </summary>
		private const ushort LOGIN_TYPE_VER29 = 0x01;
		private const ushort LOGIN_TYPE_PASSPOD = 0x02;
		private const ushort LOGIN_TYPE_MOBILE = 0x04;
		private const ushort LOGIN_TYPE_ID = 0x08;
		private const ushort LOGIN_TYPE_MD5 = 0x10;
		private const ushort LOGIN_TYPE_ABNORMAL = 0x20;
		private const ushort LOGIN_TYPE_VISITOR = 0x40;
		private const ushort LOGIN_TYPE_CLIENTIP = 0x80;
		private const ushort LOGIN_TYPE_ACS_PTID = 0x100;
		private const ushort LOGIN_TYPE_ACS_USERID = 0x200;
		private const ushort LOGIN_TYPE_MB_CK_CODE = 0x400;
		/// <summary>
		/// Separate 32-bit flag set for login options, also one bit each; LOGIN_FLAG_MD5_PSW |
		/// LOGIN_FLAG_NEED_REGISTER gives 0x5.
		/// </summary>
		private const UInt32 LOGIN_FLAG_MD5_PSW = 0x1u;
		private const UInt32 LOGIN_FLAG_ACS_AUTHEN = 0x2u;
		private const UInt32 LOGIN_FLAG_NEED_REGISTER = 0x4u;

		#endregion 新登陆协议相关

		/// <summary>
		/// Cached packer singleton, used to start the heartbeat after login and to send the connect
		/// and user-type packets directly. Most other requests go through SendMsg with an extra
		/// argument of 100.
		/// </summary>
		SyComPacker packer = SyComPacker.Singleton;

		private HallModule()
		{

		}

		#region 消息处理

		/// <summary>
		/// Runs the base handling first, then dispatches on main id and sub id. The result starts
		/// as true, so any id not matched in a switch still reaches the game layer. A case that
		/// sets the result to false consumes the packet in the lobby. Cases that change nothing
		/// else merely block the packet from the game layer.
		/// </summary>
		protected override bool HandleMessages(ref Byte idMain, ref Byte idSub, ref Object obj)
		{
			// The base call comes before the dispatch, so base processing happens for every packet
			// whatever this method later returns; its own return value is ignored.
			base.HandleMessages(ref idMain, ref idSub, ref obj);
			bool b = true;//true 分发给游戏层,false 将不传播该消息

			if (idMain == ProtocalCenter.COMMUNICATION)// (2)
			{
				switch (idSub)
				{
					case ProtocalCenter.ASS_REQUSET_PROXY_RET://(2,5)
						{
							OnMsgRequestProxyRet(obj);
							break;
						}
					case ProtocalCenter.ASS_CONNECT_SERVER://(2,9)
						{
							b = false;//让子类来处理
							break;
						}
					// The lobby IP list is stored in Pub and then consumed, so the game layer
					// never sees this packet.
					case ProtocalCenter.ASS_SEND_CENTER_IPLIST://(2,11)获取大厅ip列表
						{
							OnMsgCenterIpList(obj);

							b = false;
							break;
						}
					default:
						break;
				}
			}
			else if (idMain == ProtocalCenter.MDM_GR_LOGON)//(4)
			{
				switch (idSub)
				{
					case ProtocalCenter.ASS_GR_GET_MAINSERVER://(4,2)
						{
							OnMsgMainServerRet(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_CHECK_HALL_VER://(4,4)
						{
							OnMsgCheckHallVerionRet(obj);
							
							break;
						}
					// The login reply is consumed here; OnMsgLoginRet starts the heartbeat when
					// the result code is zero.
					case ProtocalCenter.ASS_GR_LOGON://(4,6)
						{
							OnMsgLoginRet(obj);

							b = false;
							break;
						}
					case ProtocalCenter.ASS_USERDATA://(4,7)
						{
							OnMsgUserData(obj);
							
							break;
						}
					case ProtocalCenter.ASS_GR_GAMES_LIST://(4,26)
						{
							OnMsgGameList(obj);
							break;
						}
					case ProtocalCenter.ASS_SERVER_LIST://(4,33)
						{
							OnMsgServerList(obj);

							break;
						}
					case ProtocalCenter.ASS_GET_SERVER_LISTEX:	//服务器列表
						{
							OnMsgServerListEx(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_CONNECT_GS_SIMPLE_RST://(4,31)
						{
							OnMsgConnectGSSimpleRet(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_LOGON_GAMESERVER://(4,37)
						{
							OnMsgHallLoginRet(obj);

							b = false;

							break;
						}
					// This server info packet resets the tables and may send the game server
					// login, so it has to be handled here and is not forwarded.
					case ProtocalCenter.ASS_GR_GAMESER_INFO22://(4,42)
						{
							OnMsgHallServerInfo21(obj);

							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_USERDATA22://(4,40)
						{
							OnMsgHallUserData22(obj);

							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_LOCK_TABLE://(4,38)
						{
							OnMsgHallLock(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_TABLESET_LIST:	//桌子设置列表
						{
							OnMsgTableSettingList(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_TABLESET_EXLIST:	//桌子设置扩展数据列表
						{
							OnMsgTableSettingExList(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_TABLELOCK_CONFIG:	//锁桌配置
						{
							OnMsgTableLockConfig(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_NEW_LOCK_ROOM://(4,43)
						{
							OnMsgLockRoom(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_PLAYING_ROOM_LIST://(4,41)
						{
							OnMsgPlayingTableList(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_SELF22://(4,39)
						{
							OnMsgYourGameData22(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_SERVER_INFO_EX://(4,44)
						{
							OnMsgHallServerInfoEx(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_REQUEST_TYPE://(4,48)
						{
							OnMsgHallRequestType(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_HINT_MSG_EX://(4,50)
						{
							OnMsgHallHintMsgEx(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_HINT_MSG://(4,66)
						{
							OnMsgHallHintMsg(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_SERVER_CUT://(4,144)
						{
							OnMsgServerCut(obj);

							b = false;
							break;
						}
					// Sub id 113 goes to the same handler as sub id 40 in main group 3.
					case 113://(4,113)修改用户信息
						{
							OnMsgModifyInfo(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_USERLEFT://(4,55)
						{
							OnMsgUserLeft(obj);
							b = false;
							break;
						}
					// Sub id 9 is swallowed with no handling, so the game layer never receives it.
					case 9://(4,9)回复大厅消息
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_SL_LIMIT_SCORE://(4,130)分数限制列表
						{
							OnScoreLimitList(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_PROPTYEX://(4,119)其他参数
						{
							OnHallPropertyEx(obj);
							break;
						}
					case ProtocalCenter.ASS_GR_SERVER_CUT_RESP://(4,47)
						{
							OnGameServerCut(obj);
							b = false;
							break;
						}
					// Every id in this group is consumed with no lobby-side handling, so none of
					// them reach the game layer.
					case ProtocalCenter.ASS_GS_HALL_RECORDWINCOUNT://(4,11)玩家成就胜利次数
					case ProtocalCenter.ASS_RETURN_MENU://4,12
					case ProtocalCenter.ASS_GS_HALL_LABA://4,106
					case ProtocalCenter.ASS_BACK_PACK://4,107
					case ProtocalCenter.WPSERVER_RESP_PKGETLASTRESULT://(4,114)
					case ProtocalCenter.WPSERVER_RESP_PKGETLOGLIST://(4,116)
					case ProtocalCenter.WPSERVER_RESP_BJGETLASTRESULT://(4,118)
					case ProtocalCenter.ASS_HALL_EVENT_BOX_STATUS_NEW://(4,128)
					case ProtocalCenter.ASS_HALL_EVENT_BOX_RESULT_NEW:// (4,129)
					case ProtocalCenter.WPSERVER_RESP_BJGETLOGLIST://(4,132)
					case ProtocalCenter.WPSERVER_RESP_GETLISTFORBILLBOARDROOM://(4,134)
					case ProtocalCenter.WPSERVER_RESP_FORCE_ROOM://(4,140)
					case ProtocalCenter.WPSERVER_RESP_WINDFALL://(4,150)
					case ProtocalCenter.WPSERVER_RESP_EVENT_WIN_LOTTO://(4,156)
					case ProtocalCenter.WPSERVER_RESP_ACTIVE://(4,159)
					case ProtocalCenter.WPSERVER_RESP_GETACTIVESTATUS://(4,162)
					case ProtocalCenter.WPSERVER_RESP_GETACTIVEPERIODINFO://(4,164)
					case ProtocalCenter.WPSERVER_RESP_3DPACKAGE_GETREWARDORDER://(4,180)
					case ProtocalCenter.WPSERVER_RESP_3DPACKAGE_BUYTICKET://(4,181)
					case 183://(4,183)
					case ProtocalCenter.WPSERVER_RESP_3DPACKAGE_GETLASTORDER://(4,185)
					case ProtocalCenter.WPSERVER_RESP_PICTUREACTIVE_QUERY://(4,186)
					case ProtocalCenter.WPSERVER_RESP_PICTUREACTIVE_QUERYOPENINFO://(4,188)
					case ProtocalCenter.WPSERVER_RESP_PICTUREACTIVE_QUERYAWARD://(4,189)
					case ProtocalCenter.WPSERVER_RESP_PICTUREACTIVE_GETAWARD://(4,190)
					case ProtocalCenter.WPSERVER_RESP_HALL_EXTERN_ACTIVES://(4,192)
					case ProtocalCenter.WPSERVER_RESP_GETCARMOBILEAction://(4,214)
					case ProtocalCenter.WPSERVER_RESP_QUERY_LEVEL://(4,216)
					case ProtocalCenter.WPSERVER_RESP_REQUEST_LEVEL://(4,218)
					case ProtocalCenter.WPSERVER_RESP_GET_LEVEL://(4,221)
					case ProtocalCenter.WPSERVER_RESP_GET_LEVEL2://(4,223)
					case ProtocalCenter.WPSERVER_RESP_ACTIVE_QUERY_LEVEL://(4,225)
					case ProtocalCenter.WPSERVER_RESP_ACTIVE_REQUEST_LEVEL://(4,226)
					case ProtocalCenter.WPSERVER_RESP_STRING_ACTIVE_INFO://(4,229)
					case ProtocalCenter.ASS_RELOGIN_TEMP_BLACK_LIST://(4,254)
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_SET_BONUS_POOL:// (WP_GR_LOGIN=4, ASS_BONUS_POOL_SET =	122/*设置奖金池*/)
						{
							OnMsgSetBonusPool(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_UPDATE_BONUS_POOL:// (WP_GR_LOGIN=4, ASS_BONUS_POOL_UPDATE =	123/*更新奖金池*/)
						{
							OnMsgUpdateBonusPool(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_CONFIG://(4,165)幸运币配置
						{
							OnMsgLuckyCoinConfig(obj);
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_OPETIMELIST://(4,166)幸运币开放时间段
						{
							OnMsgLuckyOpentimeList(obj);
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_TABLEIDXLIST://(4,167)幸运币高概率桌位
						{
							OnMsgLuckyTableidxList(obj);
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_PRISELIST://(4,168)幸运币上榜信息
						{
							OnMsgLuckyPriseList(obj);
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_BUY://(4,171)服务器应答玩家购买幸运币
						{
							OnMsgLuckycoinBuyResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_AUTOBUY://(4,173)改变自动购买标识应答
						{
							OnMsgLuckycoinAutoBuyResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_USERSTATUS://(4,174)玩家幸运币查询应答
						{
							OnMsgLuckycoinUserStatus(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_EXCHANGEPRISE://(4,175)兑换奖品应答
						{
							OnMsgLuckycoinExchangePrise(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_RESP_ORDER://(4,170) 玩家幸运币预约成功
						{
							OnMsgLuckycoinOrderResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_CONFIG_ISOPEN://(4,176) 黄金功能开启应答
						{
							OnMsgLuckycoinIsopen(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_TABLEFACTOR://(4,215)桌子幸运币概率
						{
							OnMsgLuckyTableFactor(obj);
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_CONFIG2://(4,220)幸运币配置2
						{
							OnMsgLuckyCoinConfig2(obj);
							break;
						}
					case ProtocalCenter.ASS_DS_UPDATE_DASHIFEN://(4,253)请求发送大富翁的字段值
						{
							OnDashifenUpdate(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_RESP_GSONLINEUSERNUM://(4,142)GS在线人数
						{
							OnGsUserResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_NEW_HAND_YOU_WIN://(4,109)新手引导消息
					case ProtocalCenter.ASS_GS_HALL_ACT_MACINFO://(4,138)
					case ProtocalCenter.ASS_IJDEVENT_BOX_STATUS://(4,177)
					case ProtocalCenter.ASS_IJDEVENT_BOX_RESULT://(4,178)
					case ProtocalCenter.WPSERVER_RESP_GET_HOT_ROLL_LIST://(4,205)
					case ProtocalCenter.WPSERVER_RESP_GET_HOT_ROLL_INFO://(4,209)
					case ProtocalCenter.WPSERVER_RESP_USER_QUIT_HOT_ROLL://(4,211)
					case ProtocalCenter.WPSERVER_RESP_HOT_ROLL_MATCH_INFO://(4,213)
					case ProtocalCenter.WPSERVER_RESP_GET_HOT_ROLL_RANK://(4,219)
					case ProtocalCenter.WP_RESP_HALL_GET_PAGATOROLE_LIST://(4,235)
					case ProtocalCenter.WP_RESP_HALL_ADD_PAGATOROLE_INFO://(4,237)
					case ProtocalCenter.WP_RESP_HALL_PAGATOROLE_MATCH_INFO://(4,238)
					case ProtocalCenter.WP_RESP_GET_PAGATOROLE_RANK://(4,239)
						{
							// These ids must carry a CHeadBodyTail, because the as cast yields
							// null for other types. The packet is forwarded only when it is the
							// tail piece, and RefreshItems runs for every piece.
							CHeadBodyTail msg = obj as CHeadBodyTail;
							b = msg.isTail;
							msg.RefreshItems();
							break;
						}
					case ProtocalCenter.ASS_HALL_UPDATE_SPECIAL://(4,124)
						{
							onUpdateSpecial(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_EXTRAINFO://(4,126)
						{
							onRespExtraInfo(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_BIND_MOBILE://(4,17)绑定手机号
						{
							OnBindMobileResp(obj);
							b = false;
							break;
						}
					case 19://(4,19)绑定设备号
						{
							OnBindMacResp(obj);
							b = false;
							break;
						}
					case 21://(4,21)获取绑定设备号的验证码的响应
						{
							OnBindMacGetCodeResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_CHANG_LOGO://(4,154)更换头像
						{
							OnChangeLogoResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_VIP_LEVEL_LIST://(4,197)
						{
							OnVIPLevelList(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_COMMONINFO://(4,103)用户公共数据
						{
							OnUserCommonInfoRes(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_USER_DATA_EX://(4,152)用户扩展数据
						{
							OnUserDataExResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_GAMECUSTOMER_INFO://(4,105)
						{
							OnGameCustomerInfoRes(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_3RDPARTY_DATA_PROXY_HALL://(4,13)
						{
							On3rdPartyDataProxy(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_GET_LOGINPRISE://(4,161)上榜信息
						{
							OnLoginPriseInfo(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_HALL_QUEUE_CONFIRM://(4,227)登陆排队确认
						{
							OnHallQueneConfirm(obj);
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_REPSW://(4,111)
						{
							onPswChangeResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_FACEBOOK_ACC://FacebookAcc
						{
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_VIDEORESULT:
					case ProtocalCenter.WPSERVER_RESP_LUCKYCOIN_VIDEOLEFTCOUNT:
					case ProtocalCenter.WPSERVER_RESP_CAT_FISH_EGGNUM:
					case ProtocalCenter.WPSERVER_RESP_CAT_FISH_EGGLIST:
					case ProtocalCenter.WPSERVER_RESP_CAT_FISH_HATCH:
					case ProtocalCenter.WPSERVER_RESP_CAT_FISH_HATCH_RESULT:
						{
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_AUTO_SAVE://(4,28)刷新自动存取款状态
						{
							OnAutoSave(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_RESP_LUCKYTURNINFO:
						{
							Debugger.LogTime("Received GS_HALL_New_Match_Info_RESP success,{0}", obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_RESP_SEATINFO:
						{
							Debugger.LogTime("Received WP_MSG_ID_GS_HALL_FIND_SEAT_RESP success,{0}", obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_CREATEROOM_RESULT://(4,248)
					case ProtocalCenter.WPSERVER_RESP_LEAVEROOM_RESULT://(4,250)
						{
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_VIPMODIFY_NICKNAME://(4,252)
						{
							OnVipModifyNickNameResp(obj);
							b = false;
							break;
						}
					// JSON replies are handed to JsonMsgUnPacker to decode the concrete message.
					// Unlike most handled cases they are still forwarded, because the result is
					// set back to true.
					case 233://(4,233)
						{
							//再次通过消息字段解析出具体的消息
							JsonMsgUnPacker.Instance.OnReceiveJsonMsg((Msg_Json_GS_Resp)obj);
							b = true;
						}
						break;
					default:
						break;
				}
			}
			else if (idMain == ProtocalCenter.WP_MSG_ID_WPSERVER_NEW)//(3)
			{
				switch (idSub)
				{
					case ProtocalCenter.ASS_GR_GETCODE_REGISTER://(3,2)
					case ProtocalCenter.ASS_GR_REGISTER://(3,3)
					case ProtocalCenter.ASS_GR_GETREGCODE://(3,4)
					case ProtocalCenter.ASS_GR_GETCODE://(3,5)
					case ProtocalCenter.ASS_GR_VERIFYCODE://(3,6)
					case ProtocalCenter.ASS_GET_NOTICE://(3,29)
					case ProtocalCenter.ASS_GET_VERSION://(3,30)
					case ProtocalCenter.ASS_USERDATA_REFRESH://(3,83)
					case ProtocalCenter.ASS_GET_RESULT://(3,89)
					case ProtocalCenter.ASS_CONNECT_MSGSVR://(3,117)
					case ProtocalCenter.ASS_GS_FIND_PASSWORD://(3,120)
						{
							//在这里将message packet的内容取出并重新填充到具体的message packet
							CHeadBodyTail msg = obj as CHeadBodyTail;
							b = msg.isTail;
							msg.RefreshItems();
							break;
						}
					// Own login info is applied only when the reply's user id matches the
					// logged-in user; see OnGetLoginInfoResp.
					case ProtocalCenter.ASS_GET_LOGIN_INFO://(3,36)
						{
							OnGetLoginInfoResp(obj);
							b = false;
							break;
						}
					case 40://(3,40)修改用户信息
						{
							OnMsgModifyInfo(obj);
							b = false;
							break;
						}
					case 44://(3,44)
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_UPDATE_TALLY://(3,64)
						{
							OnUpdateTally(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_SENDPHONECODE://(3,23)
					case ProtocalCenter.ASS_GR_INQUIRYMOBLIE://(3,24)
					case ProtocalCenter.ASS_GR_BINDMOBLIE://(3,25)
					case ProtocalCenter.ASS_GR_INQUIRYBIND:// 3,27
					case ProtocalCenter.ASS_GS_HALL_QUERY_AWARD_ENABLE://(3,62)
					case ProtocalCenter.ASS_GR_PAY_CHANNEL_FOUND:
					case ProtocalCenter.ASS_GR_PAY_ORDER_RET:
					case ProtocalCenter.ASS_RELOAD_TASK:
					case ProtocalCenter.ASS_QUERY_TRANS_STATE:
					case ProtocalCenter.ASS_GET_PAY_CHANNEL:
					case ProtocalCenter.ASS_GET_PAY_TRANSLIST:
					case 77:// (3, 77)绑定设备号
					case 85:// 3, 85
					case ProtocalCenter.ASS_EVENT_WIN_LOTTO://(3,87)
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_MOBILE_REST_PSWRET://(3,81)手机找回密码
						{
							OnMobileResetPswResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_SEND_ROOM_RULE://(3,97)服务端主动请求进入玩家房间
						{
							// The enter-room reply is stored here and OnEnterRoomResp stores the
							// same object again before it applies the reply.
							HallLogic.MsgSelfEnterRoomResp = (WPServer_EnterRoomResp)obj;

							OnEnterRoomResp(obj);
							b = false;
							break;
						}

					case ProtocalCenter.WPSERVER_SEND_REQ_CHANGE_TABLE://(3,13)请求换桌消息
					case ProtocalCenter.ASS_SERVER_TASK://(3,48)
					case ProtocalCenter.ASS_GOODS://(3,51)
					case ProtocalCenter.ASS_CHARGE_RESPERIOD://(3,52)
					case ProtocalCenter.ASS_SHOW_ONLINEPAYTAB://(3,54)
					case ProtocalCenter.ASS_SERVER_MAIL_LIST://3,91 /*获取服务器邮件列表*/
					case ProtocalCenter.ASS_SET_ONLINEPAYMODE://(3,93)
					case ProtocalCenter.ASS_PAYMODE://(3,95)
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GET_SAFEBOX_MONEY://(3,15)保险箱存取款返回
						{
							OnSafeBoxMoneyResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_SYNCLOCALTIME://(3,9)服务器同步本地时间
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_EXCHANGE_MONEY_FOR_LABA://(3,113)兑换金钱与喇叭
					case ProtocalCenter.ASS_GS_HALL_BUY_LABA://(3,115)
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_UPDATE_WEALTH://(3,134)请求刷新金币
						{
							OnUpdateWealth(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GR_ASSIGN_CASH://(3,103)
						{
							OnGoldIngotsResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_CASH://(3,119)主动通知客户端金币更新
						{
							OnCashResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_MATCH_RANK://(3,123)比赛排行榜消息
						{
							b = false;
							break;
						}
					// Both values come from the same packet: whether a safe box password exists
					// and the bound mobile number. Later bind replies overwrite the number.
					case ProtocalCenter.ASS_GR_SAFEBOX_STATE://(3,11)
						{
							HallLogic.IsSafeBoxPswSetted = ((WPServer2_SafeboxState_Resp)obj).IsPswSet;
							HallLogic.MobileNumber = ((WPServer2_SafeboxState_Resp)obj).Mobile;
							b = false;
							break;
						}
					case ProtocalCenter.ASS_USER_ROOM_INFO:
						{
							OnRoomUserStatesChange(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_NEW_BIND_MOBILE:
						{
							OnNewBindMobileResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.WPSERVER_RESP_GET_USERNEWVIPINFO://更新用户新VIP信息响应
						{
							OnUpdateUserNewVIPINfoRes(obj);
							b = false;
							break;
						}
					// Same JSON unpacking as sub id 233 in group 4, and the packet is forwarded
					// afterwards as well.
					case 128://(3,128)
						{
							//再次通过消息字段解析出具体的消息
							JsonMsgUnPacker.Instance.OnReceiveJsonMsg((Msg_Json_CS_Resp)obj);
							
							b = true;
						}
						break;
					default:
						break;
				}
			}
			else if (idMain == ProtocalCenter.MDM_WR_LOGON)//(5)注册服务器
			{
				switch (idSub)
				{
					case ProtocalCenter.ASS_REGIST_USER://(5,2)注册
						{
							OnMsgRegistResult(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_FAST_REGIST_USER://(5,4)快速注册
						{
							OnMsgFastRegistResult(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GET_PHONE_CODE://(5,6)
					case ProtocalCenter.ASS_BIND_PHONE_NUM://(5,10)
					case ProtocalCenter.ASS_MODIFY_MOBILE_INFO://(5,17)
					case ProtocalCenter.ASS_UPDATE_PHONE_NUM://(5,19)
					case ProtocalCenter.ASS_SEND_REQUEST_VERCODE://(5,21)快速注册：取消验证码
						{
							b = false;
							break;
						}
					case ProtocalCenter.ASS_GET_REG_INFO://(5,39)
						{
							OnGetRegInfoResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_MOBILE_ACTIVE_REST_PSWRET://(5,41)找回密码的响应
						{
							OnMobileResetPswResp_Reg(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_ASSIGN_ACCESS://(5,45)
					case ProtocalCenter.WP_MSG_ID_IJDRES_OP_RESULT://(5,47)
						{
							b = false;
							break;
						}
					case ProtocalCenter.WP_MSG_ID_WPSERVER_AFTERREGISTER_TIP://(5,33)响应：服务器下发注册消息提示
						{
							OnRegResp(obj);
							b = false;
							break;
						}
					case ProtocalCenter.ASS_SET_PIC_VERCODE://(5,43)
						{
							b = false;
							break;
						}
					default:
						break;
				}
			}
			else if (idMain == ProtocalCenter.WP_MSG_CLASS_ID_WPSERVER_PIC_EXPLAIN)//(1)
			{
				b = false;
			}
			return b;
		}

		#region 其他协议处理

		/// <summary>
		/// Reacts only to station changes of the logged-in user. The server's station number is
		/// one-based and curr_station is zero-based, so a byRoomStation of 3 is stored as 2.
		/// </summary>
		private void OnRoomUserStatesChange(object obj)
		{
			var Resp = (WP_WPServerRoomUserStatsChanged)obj;
			if (Resp.dwUserid == HallLogic.UserDataEx.userData.dwUserId)
			{
				if (Resp.IsChangedRoomStation)
				{
					HallLogic.curr_station = (Byte)(Resp.byRoomStation - 1);
				}
			}
		}

		/// <summary>
		/// Applies a successful enter-room reply: it records the room, table, chair and station,
		/// marks the user as in game, and copies the money and statistics into m_selfinfo. A failed
		/// reply is stored in HallLogic but changes nothing else.
		/// </summary>
		private void OnEnterRoomResp(object obj)
		{
			WPServer_EnterRoomResp msg = (WPServer_EnterRoomResp)obj;

			HallLogic.MsgSelfEnterRoomResp = msg;

			if (msg.Success)
			{
				HallLogic.SetCurrentRoom(msg.ServerId, msg.sReadyTimeOut, msg.bPopMatchMsg, msg.iTableGameFee, msg.RoomType, msg.BoxNumber);
				HallLogic.CurrTable_1 = msg.roomID;
				HallLogic.CurrChair_1 = msg.roomStation;

				// Station is converted to zero-based: roomStation 4 becomes curr_station 3. The
				// check on bCutReturn below may set it again under the same rule.
				HallLogic.curr_station = (Byte)(msg.roomStation - 1);
				HallLogic.curr_serverId = msg.ServerId;
				HallLogic.IsInGame = true;

				// Table and chair are refreshed only when bCutReturn is 0. Zero room and station
				// values leave the previous curr_table and curr_station in place.
				if (msg.bCutReturn == 0)
				{
					if (msg.roomID > 0)
					{
						HallLogic.curr_table = msg.roomID;
					}
					if (msg.roomStation > 0)
					{
						HallLogic.curr_station = (Byte)(msg.roomStation - 1);
					}
					if (msg.roomID > 0)
					{
						HallLogic.curr_chair = msg.roomStation;
					}
				}

				// SetCurrentRoom above has already set CurrentRoomId, so the confirmed game server
				// id follows the room just entered.
				m_GameSvrId_OK = (UInt32)HallLogic.CurrentRoomId;

				{

					// Writes into whatever common info object OnUserCommonInfoRes last stored.
					HallLogic.UserDataEx.CommonInfo.iScore = msg.iScore;

					// eMoney and eBankValue are stored by currency. Match games go to MatchCoin
					// and GoldBankDeposit, jetton games to Jetton and JettonBankDeposit, and all
					// other games to Gold and GoldBankDeposit. The generic iMoney and iBankMoney
					// fields below are written in every case.
					if (HallLogic.m_tableDataManager.m_GameServerInfo.IsMatchGame())
					{
						HallLogic.m_selfinfo.MatchCoin = msg.eMoney;
						HallLogic.m_selfinfo.GoldBankDeposit = msg.eBankValue;
					}
					else if (HallLogic.m_tableDataManager.m_GameServerInfo.IsJettonGame())
					{
						HallLogic.m_selfinfo.Jetton = msg.eMoney;
						HallLogic.m_selfinfo.JettonBankDeposit = msg.eBankValue;
					}
					else
					{
						HallLogic.m_selfinfo.Gold = msg.eMoney;
						HallLogic.m_selfinfo.GoldBankDeposit = msg.eBankValue;
					}
					HallLogic.m_selfinfo.iScores = msg.iScore;
					HallLogic.m_selfinfo.iMoney = msg.eMoney;
					HallLogic.m_selfinfo.iBankMoney = msg.eBankValue;
					HallLogic.m_selfinfo.lTotal = (UInt32)msg.iTotal;
					HallLogic.m_selfinfo.lWin = (UInt32)msg.iWin;
					HallLogic.m_selfinfo.lLose = (UInt32)msg.iLose;
					HallLogic.m_selfinfo.bRunAway = msg.bRunAway;
					HallLogic.m_selfinfo.bCut = msg.Cut;
					HallLogic.m_selfinfo.lMinScore = (UInt32)msg.iMinScore;
					HallLogic.m_selfinfo.wDifScore = msg.wDifScore;
					HallLogic.m_selfinfo.bHasBankPsw = msg.bHasBankPsw;
					HallLogic.m_selfinfo.bMaxCut = msg.bMaxCut;
					HallLogic.m_selfinfo.bMaxRunAway = msg.bMaxRunAway;
					HallLogic.m_selfinfo.dwBeginExperience = msg.dwBeginExperience;
					HallLogic.m_selfinfo.dwDegreeID = msg.byDegree;
					HallLogic.m_selfinfo.dwThisExperience = msg.wThisExperience;
					HallLogic.m_selfinfo.dwCurrExperience = msg.wCurrExperience;
					HallLogic.m_selfinfo.iCharms = msg.iCharms;
					HallLogic.m_selfinfo.iReliveTime = msg.iReliveTime;

					//如果用户数据没有找到，则添加用户数据，此消息是在部分游戏
					//第二个客户端进入游戏时会出现。必须提前下发用户数据
					//否则客户端无法解析游戏场景消息
					if (msg.roomID == 0 && msg.roomStation == 0)
					{
						if (HallLogic.m_hallUserDataManager.GetUser(msg.userID) == null)
						{
							HallLogic.UserData user = new HallLogic.UserData();
							user._userID = msg.userID;
							user.dwRight = msg.dwRight;
							user.userLogo = msg.bUserLogo;
							user.bState = new TByteState(msg.bState);
							user.lTotal = msg.iTotal;
							user.lWin = msg.iWin;
							user.lLose = msg.iLose;
							user.bRunAway = msg.bRunAway;
							user.bCut = msg.Cut;
							user.btUserType = msg.bUserType;
							user.wSuitPropID = msg.wSuitPropID;
							user.eMoney = msg.eMoney;
							user.lScores = msg.iScore;
							user.tableID = msg.roomID;
							user.chairID = msg.roomStation;
							user.bSex = msg.bSex;
							user.wSort = msg.wSort;
							user.dwBeginExperience = msg.dwBeginExperience;
							user.byDegree = msg.byDegree;
							user.wThisExperience = msg.wThisExperience;
							user.wCurrExperience = msg.wCurrExperience;
							user.iCharms = msg.iCharms;
							user.iReliveTime = msg.iReliveTime;

							user.strNickName = msg.strName;

							HallLogic.m_hallUserDataManager.AddUser(user);
						}
					}

					// Any reconnect type other than NONE marks the user as returning after a
					// disconnect; this method never sets the flag back to false.
					if (msg.CutReturnType != Msg_EnterRoom_Resp.EM_CUT_RETURN_TYPE.NONE)
					{
						HallLogic.IsCutUserReturn = true;
					}
				}

			}
		}

		/// <summary>
		/// On success, moves the deposit amount between wallet and bank as a signed delta. Drawing
		/// 500 gives money = -500, so the bank falls by 500 and, outside a game, Gold rises by 500.
		/// Depositing 300 does the reverse.
		/// </summary>
		private void OnSafeBoxMoneyResp(object obj)
		{
			WPServer2_SafeboxMoney_Resp msg = (WPServer2_SafeboxMoney_Resp)obj;
			if (msg.Success)
			{
				// money is negative for a draw and positive for a deposit, and eBankMoney always
				// changes by it.
				HallLogic.IsSafeBoxPswSetted = true;	//存取钱时要求输入密码，说明已经设置了密码

				Int64 money = msg.SafeboxOP == EM_SAFEBOX_OP.DRAW ? -msg.iDepositNum : msg.iDepositNum;
				//金币银行余额加减money
				HallLogic.m_selfinfo.eBankMoney += money;

				// The jetton bank is used only while in a game on a jetton server; out of a game
				// the gold bank deposit always takes the change.
				Boolean isjetton = HallLogic.IsInGame && HallLogic.m_tableDataManager.m_GameServerInfo.IsJettonGame();
				if (isjetton)
				{
					HallLogic.m_selfinfo.JettonBankDeposit += money;
				}
				else
				{
					HallLogic.m_selfinfo.GoldBankDeposit += money;
				}

				// Inside a game the wallet is left alone and only the bank side moves.
				if (HallLogic.IsInGame)
				{
					//游戏中存取钱 金币余额不变
				}
				else
				{
					//金币余额加减money
					HallLogic.m_selfinfo.Gold -= money;
				}
			}
			else
			{
				//如果没有成功则要判断为什么失败
				//直接判断出该用户没有设置过密码
				HallLogic.IsSafeBoxPswSetted = msg.SafeboxOPResp != EM_SAFEBOX_MONEYOP_RESP.BANK_FAIL_FIRSTUSE_PSW_NULL;
			}
		}

		/// <summary>
		/// Applies signed deltas for the logged-in user only. An iDifMoney of -200 lowers both Gold
		/// and iMoney by 200, and Coupon changes by iDifLottery.
		/// </summary>
		private void OnUpdateWealth(object obj)
		{
			WPServer2_Update_Wealth msg = (WPServer2_Update_Wealth)obj;

			if (msg.userID == HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.m_selfinfo.Coupon += msg.iDifLottery;
				HallLogic.m_selfinfo.Gold += msg.iDifMoney;
				HallLogic.m_selfinfo.iMoney += msg.iDifMoney;
			}
		}

		/// <summary>
		/// Unlike OnUpdateWealth, this sets the absolute cash value for both Gold and iMoney.
		/// </summary>
		private void OnCashResp(object obj)
		{
			_MS_MSG_Cash_Resp msg = (_MS_MSG_Cash_Resp)obj;
			if (msg.dwUserid == HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.m_selfinfo.iMoney = msg.iCash;
				HallLogic.m_selfinfo.Gold = msg.iCash;
			}
		}

		/// <summary>
		/// Ingot count is narrowed to Int32 before it is stored, and it is applied only to the
		/// logged-in user.
		/// </summary>
		private void OnGoldIngotsResp(object obj)
		{
			_MS_MSG_GoldIngots_Resp msg  = (_MS_MSG_GoldIngots_Resp)obj;
			if (msg.dwUserid == HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.m_selfinfo.iGoldIngots = (Int32)msg.iGoldIngots;
			}
		}
		#endregion





		/// <summary>
		/// Sets the pending and confirmed game server ids together and then connects. Because it
		/// goes through SendConnetGS, the game server login follows automatically once server info
		/// arrives.
		/// </summary>
		private void onSvrReqClientLoginGS(object obj)
		{
			MatchSvr_ReqClientLogin_GS msg = (MatchSvr_ReqClientLogin_GS)obj;
			m_GameSvrId = m_GameSvrId_OK = msg.wServerid;
			SendConnetGS(msg.dwIP, msg.wPort, GameId);
		}

		#endregion 消息处理

		#region 登陆请求和返回

		//用户登陆(原来就存在的接口)
		public Boolean UserLogin(LoginInfo loginInfo)
		{
			// Only the Name and Id account types set m_username; any other type leaves the
			// previous username in place.
			switch (loginInfo.LoginAccountType)
			{
				case EM_LoginAccountType.Name:
					m_username = loginInfo.UserName;
					break;
				case EM_LoginAccountType.Id:
					m_username = loginInfo.UserId.ToString();
					break;
			}
			// The cached password is the plain text unless the caller flagged it as encrypted, in
			// which case the MD5 form is kept.
			m_password = (loginInfo.PswEncrypted == false)
				? loginInfo.Password
				: loginInfo.PasswordMd5;
			m_bindcode = loginInfo.LoginCode;
			HallLogic.login_with_mobile = loginInfo.LoginWithCodeType == EM_LoginWithCodeType.MobileCode;
			DoTaskLogin(loginInfo);
			// Returns true whatever happens; the real outcome comes from the login reply packets.
			return true;
		}

		/// <summary>
		/// 登陆方法。
		/// </summary>
		/// <param name="username">用户名</param>
		/// <param name="password">密码（32位Md5字符串）</param>
		/// <param name="bindcode">绑定码</param>
		/// <param name="pswEncrypted">是否为加密的密码（true，password为MD5加密字符串；false，password为原密码字符串）</param>
		/// <param name="clientVer"></param>
		public Boolean UserLogin(string username,
			string password,
			string bindcode = "",
			bool pswEncrypted = false,
			uint clientVer = 1603220,
			bool isMobileCodeLogin = false)
		{
			// Credentials are cached before DoTaskLogin so that ReLogin and SendLoginGS can resend
			// them later.
			m_username = username;
			m_password = password;
			m_bindcode = bindcode;
			HallLogic.login_with_mobile = isMobileCodeLogin;
			DoTaskLogin(username, password, false, bindcode, pswEncrypted, clientVer, isMobileCodeLogin);

			return true;
		}

		private void OnMsgRequestProxyRet(object obj)
		{
			WCServer_Client_Request_Proxy_Ret msg = (WCServer_Client_Request_Proxy_Ret)obj;

			// A failed proxy request is only logged and handling stops; nothing is retried here.
			if (!msg.Success)
			{
				//网络异常，请检测您的网络。
				Debugger.Log("请求代理时，网络异常!");
				return;
			}

			String localIp = Utils.IpString(msg.localIP);
		}

		private void OnMsgCenterIpList(object obj)
		{
			WCServer_CenterIPList msg = (WCServer_CenterIPList)obj;

			//保存ip列表
			TIpPort ipList = TIpPort.Create(msg.IpListString);
			Pub.SetCurrentIpPort(ipList);
		}

		//[请求获取主服务器地址]
		private bool RequestMainServer()
		{
			return true;
		}

		//[收到主服务器地址]
		private void OnMsgMainServerRet(object obj)
		{
			WPServer_ProxyReg_Ret msg = (WPServer_ProxyReg_Ret)obj;
		}
		#endregion

		#region 登陆回复以后的内容处理

		//发送大厅版本校验
		private bool SendHallVersion()
		{
			return true;
		}

		//[校验大厅版本]
		private void OnMsgCheckHallVerionRet(object obj)
		{
			WPServer_CheckHallVer_Ret msg = (WPServer_CheckHallVer_Ret)obj;

			if (msg.iRes != 0)
			{
				Debugger.Log("客户端版本校验失败!");
			}
		}

		//发送登陆
		private Boolean SendLogin()
		{
			return true;
		}

		//登陆返回
		private void OnMsgLoginRet(object obj)
		{
			WPServer_Login_Ret msg = (WPServer_Login_Ret)obj;

			// Result code 0 starts the heartbeat with the value 15000 and returns without logging;
			// any other code logs success or failure and shows FailInfo on failure.
			if (msg.iRes == 0)
			{
				packer.StartHeartBeat(15000);
				return;
			}

			Debugger.LogTime("login {0}", msg.Success ? "Success" : "Fail");
			if (!msg.Success)
			{
				Debugger.Log(msg.FailInfo);
			}
		}

		//收到用户个人数据
		private void OnMsgUserData(object obj)
		{
			WPServer_Login_UserData msg = (WPServer_Login_UserData)obj;
			Debugger.Log("userId = {0}/{1}", msg._userID, UserId);

			// The reply's server id sets both the pending and confirmed game server ids. A
			// non-zero id also restores CurrentRoom from RoomManager, which is how a user already
			// seated on a server is placed back in it.
			m_GameSvrId = m_GameSvrId_OK = msg.serverID;
			if (msg.serverID > 0)
			{
				HallLogic.CurrentRoom = BaseSingleton<RoomManager>.Instance.GetRoomById((int)msg.serverID);
			}

			HallLogic.m_selfinfo.dwUserID = msg._userID;
			HallLogic.UserDataEx.userData.dwUserId = msg._userID;
			HallLogic.m_selfinfo.dwDynamicUserID = msg.userID;
			HallLogic.m_selfinfo.byUserLogo = msg.userLogo;
			HallLogic.m_selfinfo.IsRicherUser = msg.bRichUser;
			// Copies exactly 16 bytes of the serial number into the existing array, so both arrays
			// need at least 16 elements or Array.Copy throws.
			Array.Copy(msg.bySerialNumberJY, HallLogic.m_selfinfo.bySerialNumberJY, 16);
			HallLogic.m_selfinfo.wSort = msg.wSort;
			HallLogic.m_selfinfo.byType = msg.bType;
			HallLogic.m_selfinfo.bySex = msg.bSex;
			HallLogic.m_selfinfo.Nickname = msg.NickName;
			HallLogic.m_selfinfo.dwBeginExperience = msg.dwBeginExperience;
			HallLogic.m_selfinfo.dwThisExperience = msg.dwThisExperience;
			HallLogic.m_selfinfo.dwCurrExperience = msg.dwCurrExperience;
			HallLogic.m_selfinfo.dwDegreeID = msg.dwDegreeID;
			HallLogic.m_selfinfo.IsAutoSaveBank = msg.IsAutoSaveBank;
			HallLogic.m_selfinfo.IsAutoSaveWallet = msg.IsAutoSaveWallet;
			HallLogic.m_selfinfo.bNewVIP = msg.bNewVIP;
			HallLogic.m_selfinfo.bNewVIPActive = msg.bNewVIPActive;
			HallLogic.m_selfinfo.dbNewVIPExpireTime = msg.dbNewVIPExpireTime;
			HallLogic.m_selfinfo.iNewVIPPoint = msg.iNewVIPPoint;
			HallLogic.m_selfinfo.iGoldIngots = msg.iGoldIngots;
			HallLogic.m_selfinfo.iSumDayPlayTime = msg.iSumDayPlayTime;
			HallLogic.m_selfinfo.eBankMoney = msg.eBankMoney;
			HallLogic.m_selfinfo.iMoney = msg.eMoney;
			HallLogic.m_selfinfo.GoldBankDeposit = msg.eBankMoney;
			HallLogic.m_selfinfo.Gold = msg.eMoney;
			HallLogic.m_selfinfo.IsBindMac = msg.bIsBindMac != 0;
			HallLogic.m_selfinfo.IsBindMobile = msg.bIsBindMobile != 0;
			HallLogic.m_selfinfo.IsProtectPwd = msg.bIsProtectPwd != 0;
			HallLogic.m_selfinfo.ApexEnabled = msg.bApexEnabled != 0;
			HallLogic.m_selfinfo.BeautifulUid = msg.bBeautifulUid != 0;
			HallLogic.m_selfinfo.iMsgNum = msg.iMsgNum;
			HallLogic.m_selfinfo.dwMsFlag = msg.dwFlag;
			//第三方登录类型200为微信
			HallLogic.m_selfinfo.IsBindWechat = msg.wThirdLoginType == 200;
			HallLogic.m_selfinfo.AvatarFrameId = (int)msg.dwAvatarFrameId;
			HallLogic.m_selfinfo.Coupon = (int)msg.dwCoupon;

			// MyData mirrors the main fields for the user list. Experience and degree are narrowed
			// to ushort and byte here while m_selfinfo keeps the full values.
			HallLogic.m_hallUserDataManager.MyData._userID = msg._userID;
			HallLogic.m_hallUserDataManager.MyData.userLogo = msg.userLogo;
			HallLogic.m_hallUserDataManager.MyData.wSort = msg.wSort;
			HallLogic.m_hallUserDataManager.MyData.btUserType = msg.bType;
			HallLogic.m_hallUserDataManager.MyData.bSex = msg.bSex;
			HallLogic.m_hallUserDataManager.MyData.strNickName = msg.strNickName;
			HallLogic.m_hallUserDataManager.MyData.dwBeginExperience = msg.dwBeginExperience;
			HallLogic.m_hallUserDataManager.MyData.wThisExperience = (ushort)msg.dwThisExperience;
			HallLogic.m_hallUserDataManager.MyData.wCurrExperience = (ushort)msg.dwCurrExperience;
			HallLogic.m_hallUserDataManager.MyData.byDegree = (byte)msg.dwDegreeID;

			// The VIP flag and the VIP active flag are set or cleared through MyData's own
			// methods, each on whether the byte is above zero.
			if (msg.bNewVIP > 0)
			{
				HallLogic.m_hallUserDataManager.MyData.SetNewVIP();
			}
			else
			{
				HallLogic.m_hallUserDataManager.MyData.UnSetNewVIP();
			}

			if (msg.bNewVIPActive > 0)
			{
				HallLogic.m_hallUserDataManager.MyData.ActiveNewVIP();
			}
			else
			{
				HallLogic.m_hallUserDataManager.MyData.DeactiveNewVIP();
			}

			HallLogic.m_hallUserDataManager.MyData.eMoney = msg.eMoney;

			// The heartbeat is started here too, so it runs after a user data packet even if the
			// login reply path did not start it.
			packer.StartHeartBeat(15000);
		}

		//游戏列表
		private void OnMsgGameList(object obj)
		{
			WPServer_GameListRet msg = (WPServer_GameListRet)obj;

			foreach (GameNode node in msg.Items)
			{
				SCMGameList.Singleton.AddNode(node);
			}

			Debugger.LogTime("OnMsgGameList:{0}", msg.ToString());
		}

		//服务器列表
		private void OnMsgServerList(object obj)
		{
			WPServer_ServerListRet msg = (WPServer_ServerListRet)obj;

			foreach (ServerNode node in msg.Items)
			{
				if (node.isMatchRoom)
				{
					BaseSingleton<RoomManager>.Instance.MatchServerlist.Add(new ServerRoom(node.wGameID, (int)node.wActID, node.ServerName, (int)node.wUsers, (int)node.wMaxUsers, (int)node.MoneyType, node.dwIP, node.dwPort, node.wFlagId, EM_NNRuleID.QiangZhuang, EM_FIELD_TYPE.NOVICE, false));
				}

				BaseSingleton<RoomManager>.Instance.SafeAddRoom(new ServerRoom(node.wGameID, (int)node.wActID, node.ServerName, (int)node.wUsers, (int)node.wMaxUsers, (int)node.MoneyType, node.dwIP, node.dwPort, node.wFlagId, EM_NNRuleID.QiangZhuang, EM_FIELD_TYPE.NOVICE, false));
			}
		}

		//服务器扩展列表：房间规则、场次和包厢信息
		private void OnMsgServerListEx(object obj)
		{
			Debugger.Log("server list ex----------------------------");

			WPServer_ServerListEXRet msg = (WPServer_ServerListEXRet)obj;
			List<ServerNodeEX> items = msg.Items;

			foreach (ServerNodeEX node in items)
			{
				if (!BaseSingleton<RoomManager>.Instance.DictNormalRoom.ContainsKey((int)node.wServerID))
				{
					continue;
				}

				ServerRoom room = BaseSingleton<RoomManager>.Instance.DictNormalRoom[(int)node.wServerID];
				room.FieldType = node.FieldType;
				room.nnRuleID = node.NNRuleID;
				room.FlagIDEx = node.dwUserData0;
				room.orderId = node.bBoxSn;

				// The list index comes from nnRuleId. For box rooms it drops by 10 when NNRuleID
				// is 10 or more, so a box rule of 12 is placed at AllPrivateRooms[2].
				int ruleIndex = (int)node.nnRuleId;

				if (node.IsBox)
				{
					if ((int)node.NNRuleID >= 10)
					{
						ruleIndex -= 10;
					}

					room.roomType = EM_ROOM_TYPE.BOX;
					room.boxSn = node.bBoxSn;

					// An out-of-range rule index throws inside the add; the exception is logged
					// and the loop goes on with the next node.
					try
					{
						BaseSingleton<RoomManager>.Instance.AllPrivateRooms[ruleIndex].Add(room);
					}
					catch (Exception ex)
					{
						Debugger.Log("xxx0: {0}", ex);
					}
					continue;
				}

				if (node.IsQueueRoom)
				{
					room.roomType = EM_ROOM_TYPE.Queue;
				}
				else
				{
					room.roomType = EM_ROOM_TYPE.NORMAL;
				}

				try
				{
					// Normal rooms are bucketed by rule and by one-based level, so level 1 goes to
					// slot 0; a level of 0 or an unknown rule index lands in the catch below.
					BaseSingleton<RoomManager>.Instance.AllNormalRooms[ruleIndex][node.Level - 1].Add(room);
				}
				catch (Exception ex)
				{
					Debugger.Log("xxx1: {0}", ex);
				}
			}

			BaseSingleton<RoomManager>.Instance.SortLevelSvrLst();
			BaseSingleton<RoomManager>.Instance.SortPrivateRoomLst();
		}

		//进入房间：连接指定的游戏服务器
		public bool EnterRoom(ushort serverid)
		{
			// The command manager is stopped before the lookup, so it is stopped even when the
			// server id is unknown and false is returned.
			MsgCmdManager.Singleton.Stop();

			if (BaseSingleton<RoomManager>.Instance.DictNormalRoom.ContainsKey((int)serverid))
			{
				ServerRoom room = BaseSingleton<RoomManager>.Instance.DictNormalRoom[(int)serverid];
				return SendConnetGS(room.dwIP, room.dwPort, GameId);
			}

			return false;
		}

		//请求跳转到GS服务器
		private bool SendConnetGS(uint ip, uint port, ushort gameid)
		{
			Debugger.Log("sendConnetGS(...)");
			// The flag is set before sending and stays set even if SendMsg returns false, so a
			// later server info packet would still trigger the game server login.
			mReqLoginGS = true;

			WPServer_CONNECT_GS_SIMPLE msg = new WPServer_CONNECT_GS_SIMPLE(ip, port, gameid);
			return packer.SendMsg(msg);
		}

		//跳转到GS服务器连接返回
		private void OnMsgConnectGSSimpleRet(object obj)
		{
			WPServer_CONNECT_GS_Simple_Ret msg = (WPServer_CONNECT_GS_Simple_Ret)obj;
		}

		//登陆GS服务器
		private bool SendLoginGS()
		{
			// Clears the cached table users and sends the game server login built from m_selfinfo
			// and the cached credentials. OnUserDataExResp updates the same list, so it starts
			// empty for each new server.
			HallLogic.table_users.Clear();

			WPServer_HallLogin msg = new WPServer_HallLogin();

			msg._userID = HallLogic.m_selfinfo.dwUserID;
			msg.serverID = HallLogic.m_selfinfo.dwServerID;
			msg.userID = HallLogic.m_selfinfo.dwDynamicUserID;

			msg.Name = m_username;

			//如果密码为空则用用原有密码
			if (m_password_md5 == "")
			{
				msg.Password = m_password;
			}
			else//用md5密码
			{
				msg.PasswordMd5 = m_password_md5;
			}

			msg.userLogo = HallLogic.m_selfinfo.byUserLogo;
			msg.SerialNumberJY = HallLogic.m_selfinfo.bySerialNumberJY;

			msg.byClientVer = 6;

			msg.wSort = HallLogic.m_selfinfo.wSort;
			// dwRight carries the user type byte from the login data.
			msg.dwRight = HallLogic.m_selfinfo.byType;

			return SendMsg(msg, 100);
		}

		//登陆大厅返回
		private void OnMsgHallLoginRet(object obj)
		{
			WPServer_HallLogin_Ret msg = (WPServer_HallLogin_Ret)obj;

			// The pending server id becomes confirmed only on a successful login reply; a failure
			// leaves the previous confirmed id.
			if (msg.Success)
			{
				m_GameSvrId_OK = m_GameSvrId;
			}
		}

		//桌子信息22
		private void OnMsgHallServerInfo21(object obj)
		{
			// 至此，已成功登录
			// 游戏逻辑：清空节点数据
			WPServer_Hall_ServerInfo21 msg = (WPServer_Hall_ServerInfo21)obj;

			// The managers are cleared before the new configuration is copied, so user and table
			// data from the previous server never mix with the new one.
			HallLogic.m_hallUserDataManager.Clear();
			//清空所有的桌子数据
			//由于存在换桌的机制，所以每次耳机服务器都
			//要清空桌子数据
			HallLogic.m_tableDataManager.Clear();

			//清空道具列表，将道具列表数据改放在本地
			PropModule.Singleton.Init();

			HallLogic.m_tableDataManager.m_GameServerInfo.iMaxRooms = msg.iMaxRooms;
			HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxWatchers = msg.iMaxWatchers;
			HallLogic.m_tableDataManager.m_GameServerInfo.fTaxRate = msg.fTaxRate;
			HallLogic.m_tableDataManager.m_GameServerInfo.byTaxMethod = msg.byTaxMethod;
			HallLogic.m_tableDataManager.m_GameServerInfo.bHasTreasureBox = msg.bHasTreasureBox;
			HallLogic.m_tableDataManager.m_GameServerInfo.fBonusRate = msg.fBonusRate;
			HallLogic.m_tableDataManager.m_GameServerInfo.byRuleId = msg.byRuleId;
			HallLogic.m_tableDataManager.m_GameServerInfo.wFlagId = msg.wFlagId;
			HallLogic.m_tableDataManager.m_GameServerInfo.iRoundGameFee = msg.iRoundGameFee;
			HallLogic.m_tableDataManager.m_GameServerInfo.sLowLimitOnlineTime = msg.sLowLimitOnlineTime;
			HallLogic.m_tableDataManager.m_GameServerInfo.sOnlineTimeFee = msg.sOnlineTimeFee;
			HallLogic.m_tableDataManager.m_GameServerInfo.iLowRoundLimitTime = msg.iLowRoundLimitTime;
			HallLogic.m_tableDataManager.m_GameServerInfo.fGameFeePerSecond = msg.fGameFeePerSecond;
			HallLogic.m_tableDataManager.m_GameServerInfo.byGameFeeMethod = msg.byGameFeeMethod;
			HallLogic.m_tableDataManager.m_GameServerInfo.dwFlagIdEx = msg.dwFlagIdEx;
			// Bit 0x200000 of the extended flags is mirrored into bit 0x10 of wFlagId; a wFlagId
			// of 0x01 becomes 0x11. The bit is only ever set here, never cleared.
			if ((HallLogic.m_tableDataManager.m_GameServerInfo.dwFlagIdEx & (0x200000/*用bit位标识*/)) > 0)
			{
				HallLogic.m_tableDataManager.m_GameServerInfo.wFlagId |= (0x10/*用bit位标识*/);
			}




			HallLogic.m_tableDataManager.m_GameServerInfo.strMoneyName = msg.MoneyName;
			HallLogic.m_tableDataManager.m_GameServerInfo.strMoneyUnit = msg.MoneyUnit;
			HallLogic.m_tableDataManager.m_GameServerInfo.fMoneyRate = msg.fMoneyRate;

			HallLogic.m_tableDataManager.m_GameServerInfo.SetPortion(msg.wPortion);

			// Tables are created after iMaxRooms has been copied, so the table count matches this
			// server.
			HallLogic.m_tableDataManager.InitTables(HallLogic.m_tableDataManager.m_GameServerInfo.iMaxRooms);

			// The flag is cleared before SendLoginGS is called, so a repeated server info packet
			// does not send the login twice.
			if (mReqLoginGS)
			{
				Debugger.LogTime("ReqireLoginGS --> SendLoginGS()");
				mReqLoginGS = false;
				SendLoginGS();
			}
		}

		//桌子设置信息
		private void OnMsgTableSettingList(object obj)
		{
			WPServer_Table_Setting msg = (WPServer_Table_Setting)obj;

			// The list is replaced each time. Levels are numbered from 1 by position, so the third
			// setting gets level 3, and SetAllTableLevel then applies them to the tables.
			HallLogic.m_tableDataManager.table_setting_list.Clear();

			TableSetting tmpT;
			Int16 level = 0;
			foreach (_GS_Table_Setting item in msg.Items)
			{
				level++;
				tmpT = new TableSetting();
				tmpT.sLevel = level;

				tmpT.iKickMoney = item.iKickMoney;
				tmpT.iMaxBion = item.iMaxBion;
				tmpT.iMaxSitDownMoney = item.iMaxSitDownMoney;
				tmpT.iMinSitDownMoney = item.iMinSitDownMoney;
				tmpT.iServiceFee = item.iServiceFee;
				tmpT.sTableNum = item.sTableNum;
				HallLogic.m_tableDataManager.table_setting_list.Add(tmpT);
			}

			HallLogic.m_tableDataManager.SetAllTableLevel();
		}

		//桌子扩展数据配置
		private void OnMsgTableSettingExList(object obj)
		{
			// Matches extension entries by level against the list built by OnMsgTableSettingList,
			// so that list must arrive first. Unknown levels are logged and skipped, and updated
			// settings are collected into one log entry.
			WPServer_Table_SettingEx msg = (WPServer_Table_SettingEx)obj;
			StringBuilder log = new StringBuilder();
			for (int i = 0; i < msg.Items.Count; i++)
			{
				TableSetting tableSetting = HallLogic.m_tableDataManager.GetTableSettingByLevel(msg.Items[i].byLevel);
				if (tableSetting == null)
				{
					Debugger.Log("没有找到桌子设置信息");
				}
				else
				{

					tableSetting.iRangeMoney = msg.Items[i].iRangeMoney;
					tableSetting.iBaseMoney = msg.Items[i].iBaseMoney;
					HallLogic.m_tableDataManager.UpdateTableSettingData(tableSetting);
					log.AppendLine(tableSetting.ToString());
				}
			}

			Debugger.Log(log.ToString());
		}

		//锁桌配置
		private void OnMsgTableLockConfig(object obj)
		{
			WPServer_TableLock_Config msg = (WPServer_TableLock_Config)obj;

			HallLogic.m_tableDataManager.tablelockConfig.bEnable = msg.bEnable != 0;
			HallLogic.m_tableDataManager.tablelockConfig.iMinExperiencelevel = msg.iMinExperienceLevel;
			HallLogic.m_tableDataManager.tablelockConfig.iMinlockgoldcoin = msg.iMinLockGoldCoin;
			HallLogic.m_tableDataManager.tablelockConfig.iMinlockgoldpoint = msg.iMinLockGoldPoint;
			HallLogic.m_tableDataManager.tablelockConfig.iMinlockvip = msg.byMinLockVip;
		}

		//用户数据22
		private void OnMsgHallUserData22(object obj)
		{
			// Adds only users not already known; a repeated id is skipped without updating its
			// data. Seated users are counted into their table using the server's minimum user
			// count. The logged-in user's new record replaces MyData.
			WPServer_Hall_UserData22 msg = (WPServer_Hall_UserData22)obj;

			HallLogic.UserData user;
			foreach (var item in msg.Items)
			{
				if (HallLogic.m_hallUserDataManager.GetUser(item._userID) == null)
				{
					user = new HallLogic.UserData();
					user._userID = item._userID;
					user.dwRight = item.dwRight;
					user.userLogo = item.userLogo;
					user.bState = new TByteState(item.bState);
					user.lTotal = item.lTotal;
					user.lWin = item.lWin;
					user.lLose = item.lLose;
					user.bRunAway = item.bRunAway;
					user.bCut = item.bCut;
					user.btUserType = item.btUserType;
					user.wSuitPropID = item.wSuitPropID;
					user.eMoney = item.eMoney;
					user.lScores = item.lScores;
					user.tableID = item.roomID;
					user.chairID = item.roomStation;
					user.bSex = item.bSex;
					user.wSort = item.wSort;
					user.dwBeginExperience = item.dwBeginExperience;
					user.byDegree = item.byDegree;
					user.wThisExperience = item.wThisExperience;
					user.wCurrExperience = item.wCurrExperience;
					user.iCharms = item.iCharms;
					user.iReliveTime = item.iReliveTime;
					user.bBeautifulUid = item.bBeautifulUid;
					user.byReserved = item.byReserved;

					user.strNickName = item.strName;

					HallLogic.m_hallUserDataManager.AddUser(user);

					if (user.tableID != 0)
					{
						table_data table = HallLogic.m_tableDataManager.GetTableData(user.tableID);
						if (table != null)
						{
							//重新计算桌子人数
							table.UserComeIn(user._userID, HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMinUsers);
						}


					}

					if (HallLogic.m_selfinfo.dwUserID == item._userID)
					{
                       
						HallLogic.m_hallUserDataManager.MyData = user;
                        

					}
				}
			}

			// Reads the first item directly, so the packet is expected to hold at least one user;
			// the check that follows only writes a log line.
			var firstuser = msg.Items[0];
			if (!MsgCmdManager.Singleton.isRunning && firstuser._userID == HallLogic.UserDataEx.userData.dwUserId && firstuser.roomID == 0 && firstuser.roomStation == 0)
			{
				Debugger.LogTime("<roomID==roomStation==0>");
			}
		}

		//正在游戏中的桌子列表
		private void OnMsgPlayingTableList(object obj)
		{
			WPServer_Hal_PlayingRoomList msg = (WPServer_Hal_PlayingRoomList)obj;

			// Loops by the packet's wNums count. Each known table is marked as playing, and ids
			// with no table are skipped.
			for (int i = 0; i < msg.wNums; ++i)
			{
				table_data table = HallLogic.m_tableDataManager.GetTableData(msg.room[i]);
				if (table != null)
				{
					table.GameBegin();
				}
			}
		}

		//自己的桌子状态
		private void OnMsgHallLock(object obj)
		{
		}

		//解/锁桌号
		private void OnMsgLockRoom(object obj)
		{
			WPServer_Hall_LockRoom msg = (WPServer_Hall_LockRoom)obj;

			table_data table = HallLogic.m_tableDataManager.GetTableData(msg.roomID);
			if (table != null)
			{
				table.LockRoom();
			}
		}

		//自己的信息
		private void OnMsgYourGameData22(object obj)
		{
			// Copies the server's view of the user's own scores, money and penalties into both
			// m_selfinfo and MyData so that both stores agree.
			WPServer_YourGameData22 msg = (WPServer_YourGameData22)obj;

			HallLogic.m_selfinfo.iScores = msg.lScore;
			HallLogic.m_selfinfo.iMoney = msg.eMoney;
			HallLogic.m_selfinfo.iBankMoney = msg.eBankValue;
			HallLogic.m_selfinfo.lTotal = (UInt32)msg.lTotal;
			HallLogic.m_selfinfo.lWin = (UInt32)msg.lWin;
			HallLogic.m_selfinfo.lLose = (UInt32)msg.lLose;
			HallLogic.m_selfinfo.bRunAway = msg.bRunAway;
			HallLogic.m_selfinfo.bLimitIP = msg.bLimitIP;
			HallLogic.m_selfinfo.bCut = msg.bCut;
			HallLogic.m_selfinfo.lMinScore = (UInt32)msg.lMinScore;
			HallLogic.m_selfinfo.wDifScore = msg.wDifScore;
			HallLogic.m_selfinfo.bHasBankPsw = msg.bHasBankPsw;
			HallLogic.m_selfinfo.bMaxCut = msg.bMaxCut;
			HallLogic.m_selfinfo.wMinNetSpeed = msg.wMinNetSpeed;
			HallLogic.m_selfinfo.bMaxRunAway = msg.bMaxRunAway;
			HallLogic.m_selfinfo.dwBeginExperience = msg.dwBeginExperience;
			HallLogic.m_selfinfo.dwDegreeID = msg.dwDegree;
			HallLogic.m_selfinfo.dwThisExperience = msg.wThisExperience;
			HallLogic.m_selfinfo.dwCurrExperience = msg.wCurrExperience;
			HallLogic.m_selfinfo.iCharms = msg.iCharms;
			HallLogic.m_selfinfo.iReliveTime = msg.iReliveTime;

			HallLogic.m_hallUserDataManager.MyData._userID = HallLogic.m_selfinfo.dwUserID;
			HallLogic.m_hallUserDataManager.MyData.lScores = msg.lScore;
			HallLogic.m_hallUserDataManager.MyData.eMoney = msg.eMoney;
			HallLogic.m_hallUserDataManager.MyData.dwRight = msg.dwRight;
			HallLogic.m_hallUserDataManager.MyData.lTotal = msg.lTotal;
			HallLogic.m_hallUserDataManager.MyData.lWin = msg.lWin;
			HallLogic.m_hallUserDataManager.MyData.lLose = msg.lLose;
			HallLogic.m_hallUserDataManager.MyData.bRunAway = msg.bRunAway;
			HallLogic.m_hallUserDataManager.MyData.bCut = msg.bCut;
			HallLogic.m_hallUserDataManager.MyData.iCharms = msg.iCharms;
			HallLogic.m_hallUserDataManager.MyData.iReliveTime = msg.iReliveTime;

		}

		//扩展桌子数据
		private void OnMsgHallServerInfoEx(object obj)
		{
			WPServer_Hal_ServerInfoEX msg = (WPServer_Hal_ServerInfoEX)obj;

			HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.bForceEqu = msg.bForceEqu != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxForce = msg.iMaxForce;
			HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxUsers = msg.iMaxUsers;
			// iMaxWatchers is also written by OnMsgHallServerInfo21, so the later packet decides
			// the value.
			HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxWatchers = msg.iMaxWatchers;
			HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMinUsers = msg.iMinUsers;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.byLowQueneUsersLimit = msg.byLowQueneUsersLimit;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.wDBPort = msg.wDBPort;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.strMoneyName2 = msg.MoneyName;
		}

		//返回用户类型
		private bool SendRepUserType(int iType)
		{
			WPServer_Hal_RespondType msg = new WPServer_Hal_RespondType();

			msg.iType = iType;

			return packer.SendMsg(msg);
		}

		//请求用户类型
		private void OnMsgHallRequestType(object obj)
		{
			// The server's requested type is echoed straight back through SendRepUserType.
			WPServer_Hal_RequestType msg = (WPServer_Hal_RequestType)obj;

			SendRepUserType(msg.iType);
		}

		//大厅手机提示消息扩展
		private void OnMsgHallHintMsgEx(object obj)
		{
			WP_WPServer_Hint_Msg_Ex msg = (WP_WPServer_Hint_Msg_Ex)obj;
		}

		//大厅手机提示消息
		private void OnMsgHallHintMsg(object obj)
		{
			WP_WPServer_Hint_Msg msg = (WP_WPServer_Hint_Msg)obj;
		}

		private void OnMsgServerCut(object obj)
		{
			WP_Bank_Server_Cut msg = (WP_Bank_Server_Cut)obj;
		}
		#endregion

		#region 请求注册服务器

		//发送注册请求
		public Boolean UserRegister(string loginname, string password, string nickname, byte bsex,
			string regSvr = "register.example", int regSvrPort = 5060)
		{
			// Stores the register server address and port in Pub and returns true.
			Pub.REGISTER_SERVER_IP = regSvr;
			Pub.REGISTER_SERVER_PORT = regSvrPort;

			return true;

		}

		//响应普通注册
		private void OnMsgRegistResult(object obj)
		{
		}
		//响应快速注册
		private void OnMsgFastRegistResult(object obj)
		{
		}
		#endregion

		#region 用户信息修改的请求和返回（目前nn没有用到）

		//请求修改用户信息：成功后跳出登录界面
		public bool ModifyInfo(UInt32 uid, Byte sex, String loginname, String nickname, String password, String oldpassword)
		{

			DoTaskModifyInfo(uid, sex, loginname, nickname, password, oldpassword);
			return true;
		}

		//修改用户信息请求参数的返回
		private void OnMsgModifyInfo(object obj)
		{
		}


		//修改用户信息请求参数的昵称回复
		private void OnVipModifyNickNameResp(object obj)
		{
			WPServer_VipModify_NickNameResp msg = (WPServer_VipModify_NickNameResp)obj;
			Debugger.Log("==>> VipModify info: {0}, {1}", msg.iResult, m_newNickName_Vip);
			// The pending nickname is applied only on success and only when it is not empty; a
			// failure clears it, so a later success cannot apply a stale name.
			if (msg.Success)
			{
				if (m_newNickName_Vip != "")
				{
					HallLogic.m_selfinfo.Nickname = m_newNickName_Vip;
				}
			}
			else
			{
				// 回复昵称修改失败，重置被保存的昵称
				m_newNickName_Vip = "";
			}
		}

		#endregion

		#region 其他杂项（目前nn没有用到）

		//玩家离开事件
		private void OnMsgUserLeft(object obj)
		{
			WP_WPServer_UserLeft msg = (WP_WPServer_UserLeft)obj;

			// Removes the user only when the id is known, so a departure for an unknown id is
			// ignored.
			HallLogic.UserData userdata = HallLogic.m_hallUserDataManager.GetUser(msg._userID);
			if (userdata != null)
			{
				HallLogic.m_hallUserDataManager.DelUser(msg._userID);
			}

		}

		//请求强制退出当前正在游戏的桌子
		//byRequest = 0:(默认值)请求立即退出桌子(在游戏开始后立即退出桌子(会得到扣分的处罚));
		//byRequest = 1:请求在游戏结束后退出当前游戏桌子(在游戏过程中提出请求后不要得到扣分的处罚,得到退出许可后会给定时间倒计时退出游戏桌子,在这段时间内客户端显示特殊无法操作状态)。
		public bool SendCutGameServer(Byte byRequest)
		{
			WP_WPServe_User_CutGameServer msg = new WP_WPServe_User_CutGameServer();

			msg.byRequest = byRequest;

			return SendMsg(msg, 100);

		}

		//请求锁定的钻石量
		public bool SendGetJettonMoney()
		{
			WPServer_Get_JettonMoney msg = new WPServer_Get_JettonMoney();

			msg.dwUserID = HallLogic.m_selfinfo.dwUserID;
			msg.wGameID = GameId;
			return SendMsg(msg, 100);
		}

		//分数限制列表
		private void OnScoreLimitList(object obj)
		{
			WPServer_ScoreLimit msg = (WPServer_ScoreLimit)obj;

			// The limits are stored first, and then the normal rooms are re-sorted and printed.
			HallLogic.SetScoreLimits(msg.Items);

			BaseSingleton<RoomManager>.Instance.SortDicNormalRoomAndPrint();
		}

		//大厅配置 other Params
		private void OnHallPropertyEx(object obj)
		{
			WPServer_Hall_PropertyEX msg = (WPServer_Hall_PropertyEX)obj;

			// PrepareTimeOut is stored both in HallLogic and as sReadyTimeOut in the server info,
			// and IsPopMatchMsg likewise in two places.
			HallLogic.HallPropertyEx_PrepareTimeOut = msg.PrepareTimeOut;
			HallLogic.HallPropertyEx_IsPopMatchMsg = msg.IsPopMatchMsg;
			HallLogic.HallPropertyEx_GameFee = msg.GameFee;

			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bCurrencyLimited = msg.bCurrencyLimited != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bExchangeGoldIngotsInPlaying = msg.bExchangeGoldIngotsInPlaying != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bGameMoneyLimited = msg.bGameMoneyLimited != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bGameRewardEnabled = msg.bGameRewardEnabled != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bJettonBankUpgraded = msg.bJettonBankUpgraded != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bLoadApexCount = msg.bLoadApexCount != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bPopMatchMsg = msg.IsPopMatchMsg;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bShowMatchBackGround = msg.bShowMatchBackGround != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bShowRankButton = msg.bExchangeGoldIngotsInPlaying != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.byTreeFlag = msg.byTreeFlag;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.fMatchCoinExchangeRate = msg.fMatchCoinExchangeRate;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.iLimitMobileBind = msg.iLimitMobileBind;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.iMatchCoinExchangeUnit = msg.iMatchCoinExchangeUnit;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.iMaxAllowApexCount = msg.iMaxAllowApexCount;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.iMaxDayBeanWin = msg.iMaxDayBeanWin;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.iMaxRoundLose = msg.iMaxRoundLose;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.iMinPhoneTicketTableLevel = msg.iMinPhoneTicketTableLevel;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.bBeanLimited = msg.moneyLimitConfig.bBeanLimited != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.bExchangeGoldToSilver = msg.moneyLimitConfig.bBeanLimited != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.bMoneyLimited = msg.moneyLimitConfig.bBeanLimited != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.bPropLimited = msg.moneyLimitConfig.bBeanLimited != 0;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.fGoldExchangeRate = msg.moneyLimitConfig.fGoldExchangeRate;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.iMaxDayBeanExchange = msg.moneyLimitConfig.iMaxDayBeanExchange;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.iMaxDayGold = msg.moneyLimitConfig.iMaxDayGold;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.iMaxDayPropPresent = msg.moneyLimitConfig.iMaxDayPropPresent;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.iMaxDayPropReceive = msg.moneyLimitConfig.iMaxDayPropReceive;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.moneyLimitConfig.iMaxDaySilver = msg.moneyLimitConfig.iMaxDaySilver;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.bWirelessQuickPlayFlag = msg.bWirelessQuickPlayFlag;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.sMaxDayRunawayCount = msg.sMaxDayRunawayCount;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.sMaxDayTrustCount = msg.sMaxDayTrustCount;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.sReadyTimeOut = msg.PrepareTimeOut;
			HallLogic.m_tableDataManager.m_GameServerInfo.serverInfoEx.sVer = msg.sVer;
		}

		private void OnGameServerCut(object obj)
		{
			// Clearing IsInGame changes where later safe box replies put the money: back to the
			// gold bank and the wallet.
			HallLogic.IsInGame = false;
		}

		//上榜信息
		private void OnLoginPriseInfo(object obj)
		{
			WPServer_RespLoginPriseInfo msg = (WPServer_RespLoginPriseInfo)obj;
			// UpdateItemsAll merges this piece into the shared WPServer_RespLoginPriseInfoAll
			// list, and the log shows the size of that merged list.
			msg.UpdateItemsAll();

			Debugger.Log("WPServer_RespLoginPriseInfoAll <<< {0}", WPServer_RespLoginPriseInfoAll.Items.Count);
		}

		//重新登录
		public void ReLogin(uint clientVer = 1603220)
		{
			// The heartbeat stops before logging in again. The MD5 password is used with the
			// encrypted flag when it is available, otherwise the cached plain password; bind code
			// and mobile login are always off.
			m_packer.StopHeartBeat();
			if (string.IsNullOrEmpty(m_password_md5))
			{
				DoTaskLogin(m_username, m_password, false, "", false, clientVer,false);
			}
			else
			{
				DoTaskLogin(m_username, m_password_md5, false, "", true, clientVer,false);
			}
		}

		//查询当前游戏人数
		public bool SendGetGameUserNum()
		{

			WPServer_Req_GameUser_Num msg = new WPServer_Req_GameUser_Num();


			msg.wGameID = GameId;

			return SendMsg(msg, 100);
		}

		//发送排队消息
		public bool SendHallQueneJoin(byte isQuene)
		{

			WPServer_HallQueueJoin msg = new WPServer_HallQueueJoin();

			// The reason and minimum money are always sent as 0.
			msg.bIsQuene = isQuene;
			msg.byReason = 0;
			msg.iMinMoney = 0;

			return SendMsg(msg, 100);
		}

		//请求登陆中接受排队
		public bool SendHallQueneConfirm()
		{

			WPServer_HallQueue_Confirm msg = new WPServer_HallQueue_Confirm();
			msg.bAgree = 1;

			return SendMsg(msg, 100);
		}

		//登陆排队确认
		internal void OnHallQueneConfirm(object obj)
		{

			//发送排队确认消息
			SendHallQueneConfirm();
		}

		//请求获得比赛排行榜信息
		public bool SendMacthRank(int serverid, int rankNum = 10)
		{
			// rankNum defaults to 10 entries and the game id is the module's own.
			WPServer_MatchRankReq msg = new WPServer_MatchRankReq();

			msg.iGameID = GameId;
			msg.iServerID = serverid;
			msg.rankNum = rankNum;
			msg.iReserved1 = 0;

			return SendMsg(msg, 100);
		}

		public bool SendBindInfo()
		{
			WPServer_Get_BindInfo msg = new WPServer_Get_BindInfo();
			msg.dwReserved1 = 0;
			return SendMsg(msg, 100);
		}

		//获取其他玩家视频图片信息回包
		internal void On3rdPartyDataProxy(object obj)
		{
			WPServer_3rdPartyData_Proxy msg = (WPServer_3rdPartyData_Proxy)obj;
		}
		#endregion

		#region 手机绑定相关

		private void OnBindMobileResp(object obj)
		{
			WPServer_Bind_Mobile_Resp msg = (WPServer_Bind_Mobile_Resp)obj;

			if (msg.Success)
			{
				// Acts only on successful bind or modify operations, tested as bits; other
				// operation types change nothing. After a bind it records the number and bind
				// state and asks the server to resend the user data.
				if ((msg.OperationType & (EM_BIND_TYPE.BIND | EM_BIND_TYPE.MODIFY)) != 0)
				{
					Debugger.Log("绑定手机号成功！" + msg.MobileNumber);
					Debugger.Log("msg.isbound:" + msg.Bound);
					HallLogic.MobileNumber = msg.MobileNumber;
					HallLogic.m_selfinfo.IsBindMobile = msg.Bound;
					HallLogic.UserDataEx.userData.iMobileBindState = 1;

					SendUserDataReq(UserId, 0);
				}

			}
		}

		private void OnNewBindMobileResp(object obj)
		{
			var msg = (WPServer_New_Bind_Mobile_Resp)obj;
			if (msg.Success)
			{
				// Only a successful reply sets the flag and requests fresh user data; a failure
				// changes nothing.
				HallLogic.IsBoundMobile = msg.Success;
				SendUserDataReq(UserId, 0);
			}
		}

		#endregion

		#region 新VIP会员操作
		private void OnUpdateUserNewVIPINfoRes(object obj)
		{
			Update_UserNewVIPInfo_Res msg = (Update_UserNewVIPInfo_Res)obj;


			// Each flag bit gates one field. A flag holding only UPDATE_GOLD and UPDATE_REALNAME
			// changes Gold (outside a game only) and IsNotRealName and leaves everything else.
			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_GOLDINGOTS) != 0)
			{
				HallLogic.m_selfinfo.iGoldIngots = msg.iGoldIngots;
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_NEW_VIP_LEVEL) != 0)
			{
				// A VIP level update also overwrites byType, the same byte SendLoginGS sends as
				// dwRight.
				HallLogic.m_selfinfo.byType = (byte)msg.iNewVIPLevel;
				HallLogic.m_selfinfo.iNewVIPLevel = (byte)msg.iNewVIPLevel;
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_NEW_VIP_FLAG) != 0)
			{
				HallLogic.m_selfinfo.bNewVIP = msg.bNewVIP;
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_NEW_VIP_ACTIVE_FLAG) != 0)
			{
				HallLogic.m_selfinfo.bNewVIPActive = msg.bNewVIPActive;
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_NEW_VIP_POINTS) != 0)
			{
				HallLogic.m_selfinfo.iNewVIPPoint = msg.iNewVIPPoint;
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_NEW_VIP_EXPIRE) != 0)
			{
				HallLogic.m_selfinfo.dbNewVIPExpireTime = msg.dbNewVIPExpireTime;
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_GOLD) != 0)
			{
				if (!msg.IsInGame)
				{
					HallLogic.m_selfinfo.Gold += msg.iDiffGold;
				}
			}

			if ((msg.iUpdateflag & (UInt32)Update_UserNewVIPInfo_Res.EM_Update_UserNewVIPInfo_Flag.UPDATE_REALNAME) != 0)
			{
				// A bRealName of 0 or less marks the user as not real-name verified.
				HallLogic.m_selfinfo.IsNotRealName = msg.bRealName <= 0 ? true : false;
			}
		}

		#endregion

		#region 电话卡绑定相关

		//绑定设备ID返回
		private void OnBindMacResp(object obj)
		{
			WPServer_Bind_Mac_Resp msg = (WPServer_Bind_Mac_Resp)obj;
			// For a bind operation success means bound. For an unbind, success means unbound, so
			// IsBindMac becomes false, and a failed unbind sets it to true.
			if (msg.IsBindOperation)
			{
				HallLogic.m_selfinfo.IsBindMac = msg.Success;
			}
			else
			{
				HallLogic.m_selfinfo.IsBindMac = !msg.Success;
			}
		}

		//获取绑定设备ID的验证码
		private void OnBindMacGetCodeResp(object obj)
		{
			WPServer_Bind_Mac_GetCode_Res msg = (WPServer_Bind_Mac_GetCode_Res)obj;


		}
		#endregion

		#region 流水变更
		private void OnUpdateTally(object obj)
		{
			WPServer_Update_Tally msg = (WPServer_Update_Tally)obj;

		}
		#endregion

		#region 玩家登录返回


		//登录信息
		private UInt32 OnGetLoginInfoResp(object obj, bool compareUserId = true)
		{
			WPServer_GetLoginInfo_Resp msg = (WPServer_GetLoginInfo_Resp)obj;

			// Returns the reply's user id. When compareUserId is false every field is written
			// whatever the id is, including UserDataEx's dwUserId.
			if (!compareUserId || msg.userId == HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.IsBoundMachineNumber = msg.IsBoundMachineNum;

				HallLogic.ChangedAccount = msg.ChangedAccount;
				HallLogic.ChangedNickName = msg.ChangedNickName;
				HallLogic.ChangedPassword = msg.ChangedPassword;
				HallLogic.ChangedSex = msg.ChangedSex;

				HallLogic.IsBoundMachineNumber = msg.IsBoundMachineNum;
				HallLogic.MobileNumber = msg.MobileNumber;
				HallLogic.UserDataEx.userData.dwUserId = msg.userId;
			}
			return msg.userId;
		}

		//查询绑定设备的玩家信息是否是新手
		private void OnGetRegInfoResp(object obj)
		{
			// The reply is applied without the user id check, and a returned id of 0 marks the
			// bound machine as a newbie.
			HallLogic.MachineNumberIsNewbie = OnGetLoginInfoResp(obj, false) == 0;
		}
		#endregion

		#region 手机重设密码

		private void OnMobileResetPswResp(object obj)
		{
			var bSucces = ((WPServer_Mobile_Reset_Psw_Resp)obj).Success;
			if (bSucces)
			{
				// The new MD5 password is cached, so later SendLoginGS and ReLogin calls send it
				// instead of the old password.
				m_password_md5 = ((WPServer_Mobile_Reset_Psw_Resp)obj).PswMD5;
			}
		}

		private void OnMobileResetPswResp_Reg(object obj)
		{
			// The register server's reset reply shares the same packet type and handling.
			OnMobileResetPswResp(obj);
		}

		#endregion

		#region 更换头像

		private void OnChangeLogoResp(object obj)
		{
			var msg = (WPServer_ChangeLogo_Resp)obj;

			if (msg.Success)
			{
				// A logo change updates both user stores, narrowing the logo to a byte for
				// m_selfinfo; a frame change updates only AvatarFrameId.
				switch (msg.ChangeType)
				{
					case EM_ChangeLogoType.LOGO:
						HallLogic.UserDataEx.userData.iLogo = msg.iLogo;
						HallLogic.m_selfinfo.byUserLogo = (Byte)msg.iLogo;
						break;
					case EM_ChangeLogoType.LOGO_FRAME:
						HallLogic.m_selfinfo.AvatarFrameId = msg.iLogoFrame;
						break;
				}
			}
		}

		#endregion

		#region VIP等级和升级条件列表

		//VIP等级和升级条件列表
		private void OnVIPLevelList(object obj)
		{
			WPServer_VIP_Level_List msg = (WPServer_VIP_Level_List)obj;

			// The VIP level list is replaced with the received list.
			HallLogic.m_vipLevelManager.vip_level_list.Clear();
			VIPLevelItem item_new;
			foreach (var item in msg.Items)
			{
				item_new = new VIPLevelItem();
				item_new.iVIPLevel = item.iVIPLevel;
				item_new.iNeedPoint = item.iNeedPoint;
				item_new.iNeedMoney = item.iNeedMoney;

				HallLogic.m_vipLevelManager.vip_level_list.Add(item_new);
			}
		}

		#endregion

		#region 公共玩家信息（玩家个人头像等公共的个人信息）

		//公共玩家信息（玩家个人头像等公共的个人信息）
		internal void OnUserCommonInfoRes(object obj)
		{
			WPServer_CommonInfo_Res msg = (WPServer_CommonInfo_Res)obj;
			// Stores the packet object itself as the common info; OnEnterRoomResp later writes
			// iScore into it.
			HallLogic.UserDataEx.CommonInfo = msg;
		}

		// user data 
		internal void OnUserDataExResp(object obj)
		{
			var msg = (WPServer_UserData_Resp)obj;
			// The logged-in user's data replaces the whole record; for any other id only the head
			// index and VIP flag of matching table users are updated.
			if (msg.UserData.dwUserId == UserId)
			{
				HallLogic.UserDataEx.userData = msg.UserData;
			}
			else
			{
				foreach (ST_Simple_TableUser_EX item in HallLogic.table_users)
				{
					if (item.userID == msg.UserData.dwUserId)
					{
						item.HeadIndex = msg.UserData.iLogo;
						item.IsVip = msg.UserData.IsVip;
					}
				}
			}
		}

		//VIP的更新，会话期内更新vip的有效期
		internal void OnVIPUpdate(object obj)
		{
			// Updates the VIP id and expiry during the session.
			var msg = (WPServer_UserVipUpdate)obj;
			HallLogic.UserDataEx.userData.iVip = msg.vipId;
			HallLogic.UserDataEx.userData.iVipExpired = msg.vipExpired;
		}

		//自动存取款
		internal void OnAutoSave(object obj)
		{
			var msg = (WPServer_AutoSave_Resp)obj;
			HallLogic.m_selfinfo.IsAutoSaveBank = msg.bAutoSaveBank;
			HallLogic.m_selfinfo.IsAutoSaveWallet = msg.bAutoSaveWallet;
		}

		#endregion

		#region 获得客服信息

		//客户信息
		internal void OnGameCustomerInfoRes(object obj)
		{
			WPServer_GameCustomerInfo_Resp msg = (WPServer_GameCustomerInfo_Resp)obj;
			// The piece is merged first, so the XML taken from the shared aggregate includes it.
			msg.UpdateItemsAll();
			HallLogic.UserDataEx.XmlInfo = WPServer_GameCustomerInfo_Resp_All.Xml;
		}

		#endregion

		#region 更新玩家特殊信息

		internal void onUpdateSpecial(object obj)
		{
			WP_WPServer_UpdateSpecial msg = (WP_WPServer_UpdateSpecial)obj;

			if (msg.userID == HallLogic.m_selfinfo.dwUserID)
			{
				// The 64-bit honour value is narrowed to int; onRespExtraInfo writes the same
				// field.
				HallLogic.m_selfinfo.mHonor = (int)msg.i64Honour;
			}
		}

		internal void OnDashifenUpdate(object obj)
		{
			WPServer_Dashifeng_Update msg = (WPServer_Dashifeng_Update)obj;

			if (msg.dwUserID == HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.m_selfinfo.mDaShiFen = msg.dashifeng;
			}
		}

		internal void onRespExtraInfo(object obj)
		{
			WP_WPServer_RespExtraInfo msg = (WP_WPServer_RespExtraInfo)obj;

			if (msg.userID == HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.m_selfinfo.mHonor = (int)msg.i64Honour;
			}
		}

		#endregion

		#region 修改密码状态上报返回

		internal void onPswChangeResp(object obj)
		{
			WPServer_PSWChange_Resp msg = (WPServer_PSWChange_Resp)obj;

			// The user id is widened to Int64 to compare with the reply's id.
			if (msg.iUserID == (Int64)HallLogic.m_selfinfo.dwUserID)
			{
				HallLogic.PswChanged = msg.isChanged;
			}
		}

		#endregion

		#region GS游戏人数
		internal void OnGsUserResp(object obj)
		{
			WPServer_GSUser_Resp msg = (WPServer_GSUser_Resp)obj;
			try
			{
				//将返回的服务器人数数值存储到字典中
				Dictionary<int, int> temp = new Dictionary<int, int>();
			
				foreach (var item in msg.Items)
				{
					temp.Add(item.iServerID, item.iUserNum);

				}

				//更新字典中的值（服务器人数）
				BaseSingleton<RoomManager>.Instance.UpdateUserCnt(msg.iGameID, temp);

				//更新数值到桌子人数
				for (int i = 0; i < 6; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						foreach (ServerRoom item in BaseSingleton<RoomManager>.Instance.AllNormalRooms[i][j])
						{
							if (temp.ContainsKey(item.server_id))
							{
								item.users = temp[item.server_id];
                              
							}
						}
					}
				}

				//排序房间表并创建
				BaseSingleton<RoomManager>.Instance.SortLevelSvrLst();

				//更新所有房间的人数
				for (int i = 0; i < 6; i++)
				{

					foreach (ServerRoom item in BaseSingleton<RoomManager>.Instance.AllPrivateRooms[i])
					{
						if (temp.ContainsKey(item.server_id))
						{
							item.users = temp[item.server_id];
						}
					}
				}

				foreach (var item in BaseSingleton<RoomManager>.Instance.DictNormalRoom)
				{
					if (temp.ContainsKey(item.Key))
					{
						item.Value.users = temp[item.Key];
					}
				}

				//排序所有房间表
				BaseSingleton<RoomManager>.Instance.SortPrivateRoomLst();

			}
			catch (Exception ex)
			{
				Debugger.LogTimeException("OnGsUserRespExp", ex);
			}
		}
		#endregion

		#region 注册回复消息
		private void OnRegResp(object obj)
		{
			var msg = (WRServer_Reg_Resp)obj;
			if (msg.Success)
			{
				// Only a successful registration reply updates the machine binding flag.
				HallLogic.IsBoundMachineNumber = msg.IsBoundMachineNumber;
			}
		}
		#endregion

		#region 幸运币相关消息响应
		/// <summary>
		/// Updates the lucky coin configuration and the user's own lucky coin data, skipping either
		/// one when the table manager returns null. It returns true in every case.
		/// </summary>
		private bool OnMsgLuckyCoinConfig(Object obj)
		{
			GS_LuckyCoin_Config msg = (GS_LuckyCoin_Config)obj;
			//更新服务端幸运币系统配置
			CLuckyCoinConfig p1 = HallLogic.m_tableDataManager.GetLuckycionInfo();
			if (p1 != null)
			{
				//有效性
				p1.bEnabled = (msg.bEnabled != 0);
				//是否允许免费
				p1.bCanFreeCharge = (msg.bCanFreeCharge != 0);
				//最小免费轮数
				p1.iMinRoundForFree = msg.iMinRoundForFree;
				//任务过期轮数
				p1.iTaskValidRound = msg.iTaskValidRound;
				//购买任务手续费比率
				p1.fBuyTaskFeeRate = msg.fBuyTaskFeeRate;
				//是否玩家一局游戏后直接送一个新的幸运币
				p1.bPureFreeCharge = (msg.bPureFreeCharge != 0);
				//是否强制购买
				p1.bForceBuy = (msg.bForceBuy != 0);
				p1.iMinHallBroadCastCardIndex = msg.iMinHallBroadCastCardIndex;
				//是否开启幸运币功能
				p1.bOpen = (msg.bOpen != 0);
			}

			//更新玩家幸运币数据
			MyLuckycoinData p2 = HallLogic.m_tableDataManager.GetMyLuckycoinData();
			if (p2 != null)
			{
				p2._userId = HallLogic.m_hallUserDataManager.MyData._userID;
				//幸运币是否免费
				p2.bLuckyCoinIsFree = (msg.bPureFreeCharge != 0);
			}

			return true;
		}

		//幸运币开放时间段
		private bool OnMsgLuckyOpentimeList(Object obj)
		{
			GS_LuckyCoin_TimeRange_List msg = (GS_LuckyCoin_TimeRange_List)obj;
			// Each list handler below replaces its list, calling GetLuckycionInfo each time and
			// using the result without a null check, unlike OnMsgLuckyCoinConfig.
			HallLogic.m_tableDataManager.GetLuckycionInfo().vOpenTime.Clear();
			foreach (_GS_Time_Range item in msg.Items)
			{
				HallLogic.m_tableDataManager.GetLuckycionInfo().vOpenTime.Add(item);
			}

			return true;
		}

		//幸运币高概率桌位
		private bool OnMsgLuckyTableidxList(Object obj)
		{
			GS_LuckyCoin_TableIndex_List msg = (GS_LuckyCoin_TableIndex_List)obj;
			HallLogic.m_tableDataManager.GetLuckycionInfo().vHighRankTable.Clear();
			foreach (_GS_TableIndex_Range item in msg.Items)
			{
				HallLogic.m_tableDataManager.GetLuckycionInfo().vHighRankTable.Add(item);
			}

			return true;
		}

		//幸运币奖品列表
		private bool OnMsgLuckyPriseList(Object obj)
		{
			GS_LuckyCoin_LuckyPrise_List msg = (GS_LuckyCoin_LuckyPrise_List)obj;
			HallLogic.m_tableDataManager.GetLuckycionInfo().vLuckyPrise.Clear();
			foreach (_GS_LuckyPrise_Item item in msg.Items)
			{
				HallLogic.m_tableDataManager.GetLuckycionInfo().vLuckyPrise.Add(item);
			}

			return true;
		}

		//更新桌子幸运币概率
		private bool OnMsgLuckyTableFactor(Object obj)
		{
			GS_LuckyCoin_TableFactor_List msg = (GS_LuckyCoin_TableFactor_List)obj;
			HallLogic.m_tableDataManager.GetLuckycionInfo().vTableFactor.Clear();
			foreach (_GS_TableFactor_Item item in msg.Items)
			{
				HallLogic.m_tableDataManager.GetLuckycionInfo().vTableFactor.Add(item);
			}

			return true;
		}

		//幸运币配置2
		private bool OnMsgLuckyCoinConfig2(Object obj)
		{
			GS_LuckyCoin_Config_2 msg = (GS_LuckyCoin_Config_2)obj;
			CLuckyCoinConfig p1 = HallLogic.m_tableDataManager.GetLuckycionInfo();
			if (p1 != null)
			{
				p1.bUseSvcFeeBet = (msg.bUseSvcFeeBet != 0);
				p1.fBetSvcFeeRatio = msg.fBetSvcFeeRatio;
			}

			return true;
		}

		//处理服务器应答玩家预约
		private bool OnMsgLuckycoinOrderResp(Object obj)
		{
			GS_LuckyCoin_Order_Res msg = (GS_LuckyCoin_Order_Res)obj;
			MyLuckycoinData p2 = HallLogic.m_tableDataManager.GetMyLuckycoinData();
			if (p2 != null)
			{
				p2.bOrdered = (msg.bOrdered != 0);
			}
			return true;

		}

		//处理服务器应答玩家购买幸运币
		private bool OnMsgLuckycoinBuyResp(Object obj)
		{
			GS_LuckyCoin_Buy_Resp msg = (GS_LuckyCoin_Buy_Resp)obj;
			// Only a SUCCESS result changes the user's lucky coin data; any other result code
			// leaves it unchanged.
			switch ((MSG_LUCKYCOIN_OP_Result_Flag)msg.byResult)
			{
				case MSG_LUCKYCOIN_OP_Result_Flag.SUCCESS:
					{
						MyLuckycoinData p2 = HallLogic.m_tableDataManager.GetMyLuckycoinData();
						if (p2 != null)
						{
							p2.iLuckyCoin = msg.iLuckyCoin;
							p2.iLuckyCoinBaseMoney = msg.iLuckyCoinBaseMoney;
							p2.iLuckyCoinFee = msg.iLuckyCoinFee;
							p2.sLuckyCoinValidCount = msg.sLuckyCoinValidCount;
							p2.bLuckyCoinAutoBuy = (msg.bLuckyCoinAutoBuy != 0);
						}
					}
					break;
				default:
					break;
			}

			return true;
		}

		//处理服务器应答 玩家自动购买标识 改变
		private bool OnMsgLuckycoinAutoBuyResp(Object obj)
		{
			GS_LuckyCoin_Set_AutoBuy_Resp msg = (GS_LuckyCoin_Set_AutoBuy_Resp)obj;
			MyLuckycoinData p2 = HallLogic.m_tableDataManager.GetMyLuckycoinData();
			if (p2 != null)
			{
				p2.bLuckyCoinAutoBuy = (msg.bIsAutoBuy != 0);
			}
			return true;
		}

		//处理服务器应答玩家用户状态查询
		private bool OnMsgLuckycoinUserStatus(Object obj)
		{
			GS_LuckyCoin_User_Status msg = (GS_LuckyCoin_User_Status)obj;
			MyLuckycoinData p2 = HallLogic.m_tableDataManager.GetMyLuckycoinData();
			if (p2 != null)
			{
				p2.bLuckyCoinAutoBuy = (msg.bIsAutoBuy != 0);
				p2.bOrdered = (msg.bOrdered != 0);
				p2.sNeedGameRound = msg.sNeedGameRound;
				p2.sLuckyCoinGameRound = msg.sLuckyCoinGameRound;
				// A coin counts as free only when some rounds are needed and the rounds played
				// match them: 5 needed and 5 played is free, and 0 needed is never free.
				p2.bLuckyCoinIsFree = (p2.sNeedGameRound > 0 && p2.sNeedGameRound == p2.sLuckyCoinGameRound);
				p2.sLuckyCoinValidCount = msg.sLuckyCoinValidCount;
			}

			return true;
		}

		//处理服务器应答玩家兑换奖品
		private bool OnMsgLuckycoinExchangePrise(Object obj)
		{
			GS_LuckyCoin_ExchangePrise_Res msg = (GS_LuckyCoin_ExchangePrise_Res)obj;
			// The user's own exchange updates MyLuckycoinData. For another user a separate record
			// is built from the same fields.
			if (msg.userID == HallLogic.m_hallUserDataManager.MyData._userID)
			{
				//自己的兑换信息
				MyLuckycoinData p2 = HallLogic.m_tableDataManager.GetMyLuckycoinData();
				if (p2 != null)
				{
					p2.iLuckyCoin = msg.iLuckyCoin;
					p2.iPriseIndex = msg.iPriseIndex;
					p2.iExchangedMoney = msg.iExchangedMoney;
					p2.sLuckyCoinValidCount = msg.sLuckyCoinValidCount;
					p2.bPercent = (msg.bPercent != 0);
					p2.fPriseRate = msg.fPriseRate;
				}
			}
			else
			{
				//别人的兑换信息
				MyLuckycoinData p1 = new MyLuckycoinData();
				p1._userId = msg.userID;
				p1.iLuckyCoin = msg.iLuckyCoin;
				p1.iPriseIndex = msg.iPriseIndex;
				p1.iExchangedMoney = msg.iExchangedMoney;
				p1.sLuckyCoinValidCount = msg.sLuckyCoinValidCount;
				p1.bPercent = (msg.bPercent != 0);
				p1.fPriseRate = msg.fPriseRate;
			}


			CLuckyCoinConfig p3 = HallLogic.m_tableDataManager.GetLuckycionInfo();
			// A broadcast entry is built only when the prize index reaches
			// iMinHallBroadCastCardIndex, the user is known, and the index is within vLuckyPrise;
			// with a threshold of 3 and 5 prizes, indexes 3 and 4 qualify.
			if (msg.iPriseIndex >= p3.iMinHallBroadCastCardIndex)
			{
				//中著名奖人通告显示
				HallLogic.UserData pUser = null;
				if (HallLogic.m_hallUserDataManager.IsMe(msg.userID))
				{
					pUser = HallLogic.m_hallUserDataManager.MyData;
				}
				else
				{
					pUser = HallLogic.m_hallUserDataManager.GetUser(msg.userID);
				}
				if (pUser == null) return true;

				if (msg.iPriseIndex >= p3.vLuckyPrise.Count)
				{
					return true;
				}

				_GS_LuckyPrise_Item pPrise = new _GS_LuckyPrise_Item();
				if (p3.GetLuckyPrise(msg.iPriseIndex, ref pPrise))
				{
					//更新通告
					LuckyPriseBroadcast info = new LuckyPriseBroadcast();
					info.userNick = pUser.Name;
					info.cardType = pPrise.CardTypeName;//抽牌奖显示牌型名称
					info.userGrade = pUser.GetVIPGrade();
					info.userExchangedMoney = msg.iExchangedMoney;
					info.vipActive = pUser.IsNewVIPActive();
				}
			}

			return true;
		}

		//处理服务器应答获取 幸运币开放状态
		private bool OnMsgLuckycoinIsopen(Object obj)
		{
			GS_LuckyCoin_IsOpen msg = (GS_LuckyCoin_IsOpen)obj;
			CLuckyCoinConfig p1 = HallLogic.m_tableDataManager.GetLuckycionInfo();
			p1.bOpen = (msg.bOpen != 0);

			return true;
		}


		#endregion 幸运币相关消息响应

		#region 奖金池

		private bool OnMsgSetBonusPool(Object obj)
		{
			GS_Set_Bonus_Pool msg = (GS_Set_Bonus_Pool)obj;
			CBonusPool bpool = HallLogic.m_tableDataManager.GetBonusPool();
			// When the table manager has no bonus pool the packet is ignored; otherwise all six
			// values are applied together.
			if (bpool == null) return true;

			bpool.SetBonusPool(msg.iTotalAmount, msg.dwState,
					msg.iMaxTotalAmount, msg.iBeginRollbackTotal,
					msg.iPerRollbackValue, msg.fMaxBonusRate);

			return true;
		}

		private bool OnMsgUpdateBonusPool(Object obj)
		{
			GS_Update_Bonus_Pool msg = (GS_Update_Bonus_Pool)obj;
			CBonusPool bpool = HallLogic.m_tableDataManager.GetBonusPool();
			if (bpool == null) return true;
			UInt32 userID = msg.dwUserID;
			HallLogic.UserData pUser = null;
			if (HallLogic.m_hallUserDataManager.IsMe(userID))
			{
				pUser = HallLogic.m_hallUserDataManager.MyData;
			}
			else
			{
				pUser = HallLogic.m_hallUserDataManager.GetUser(userID);
			}
			// An unknown user ends the handling before the total is set. For a known user a push
			// or pop is applied, and then the total is overwritten with the server's
			// iNowTotalAmount, even for an unrecognised op.
			if (pUser == null) return true;
			switch ((GS_Update_Bonus_Pool.OP)msg.op)
			{
				case GS_Update_Bonus_Pool.OP.ePush:
					bpool.PushBonus(pUser, msg.iBonus);
					break;
				case GS_Update_Bonus_Pool.OP.ePop:
					bpool.PopBonus(pUser, msg.iBonus);
					break;
				default:
					break;
			}
			bpool.SetTotal(msg.iNowTotalAmount);
			return true;
		}
		#endregion
	}//end class

}//end namespace
