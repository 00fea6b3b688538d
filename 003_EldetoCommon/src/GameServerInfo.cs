/*
 * Holds one game server's configuration: user and room limits, fees and tax, currency names and
 * units, per-table limits in tbInfo, and extra display settings in serverInfoEx. Most methods test
 * a single bit of one of three masks: wFlagId, dwFlagIdEx or byGameFeeMethod. The constructor
 * allocates tbInfo and serverInfoEx before anything reads them. It sets defaults of no flags, a
 * money rate of 1, 8 forces, 32 watchers and equal forces per table, plus fixed Chinese names and
 * units for money and score. Internal setters let game code add the money or score bit and change
 * the portion.
 */
using UnityEngine;
namespace Eldeto.Common{
public class GameServerInfo
    {
		public int iMaxUsers;		//游戏最大人数	
		public int iMaxRooms;		//游戏最大房间
		/// <summary>
		/// Per-table limits; the constructor creates the object and fills it, so it is never null
		/// on a new instance.
		/// </summary>
		public TableInfo tbInfo;
		
		public float fTaxRate;		//服务费用百分比
		public byte byTaxMethod;	//服务费用计算公式
		public byte bHasTreasureBox;	// 能力宝箱标识
		public float fBonusRate;    //奖池抽成
		
		public int iLowLoginLimitScore;    //允许登陆的最小积分
		public int iHighLoginLimitScore;    //允许登陆的最大积分
		
		public short iRoundGameFee;      // 每局游戏费用
		public short sOnlineTimeFee;
		public int iLowRoundLimitTime;   // 低于此时间的游戏扣用户钱
		public short fGameFeePerSecond;
		public short sLowLimitOnlineTime;  //在线积时间=收费时间-它
		public byte byGameFeeMethod;     //游戏费用计算方法，是否有按局
		public byte byRuleId;            // 没用
		/// <summary>
		/// Bit mask read by the wFlagId tests below. Each test checks one bit on its own, so modes
		/// can combine; for example, 0x0003 makes both IsScoreGame and IsMoneyGame true.
		/// </summary>
		public ushort wFlagId;			//游戏类型（积分还是金币）0=积分 2=金币
		public byte byMoneyId;			//游戏对应的货币类型，客户端还得反过来转换回货币类型 0是积分，不能为0
		
		public string strMoneyName;
		public string strMoneyUnit;
		public float fMoneyRate;
		
		public string strScoreName;
		public string strScoreUnit;
		
		public ServerInfoEx serverInfoEx;
		/// <summary>
		/// Second, 32-bit feature mask, read by the methods from IsLocalGame to IsFieldGame;
		/// CanQuene also reads its 0x200000 bit.
		/// </summary>
		public uint dwFlagIdEx;        //游戏类型扩展
		public ushort wPortion;      //专属框大小，如0x0103表示，行高3，列宽1
		
		public GameServerInfo()
		{    
			// Both helper objects are created first because the next lines write into tbInfo, and
			// IsShowMatchBackGround, IsShowRankBtn and GetMinPhoneTicketTableLevel dereference
			// serverInfoEx.
			tbInfo = new TableInfo();
			serverInfoEx = new ServerInfoEx();
	        tbInfo.iMaxForce             = 8;
		    iMaxUsers = 0;		
	        iMaxRooms = 0;		
	        tbInfo.iMaxWatchers             = 32;     
	        tbInfo.iMaxUsers = 0;
	        tbInfo.iMinUsers = 0;
	        tbInfo.bForceEqu = true;
			fTaxRate = 0;		
			byTaxMethod = 0;
			bHasTreasureBox = 0;
	        fBonusRate = 0;
			
			iLowLoginLimitScore = 0;
			iHighLoginLimitScore = 0;   
			
			iRoundGameFee = 0;      
			sOnlineTimeFee = 0;
			iLowRoundLimitTime = 0;
			fGameFeePerSecond = 0;
			sLowLimitOnlineTime = 0;  
			byGameFeeMethod = 0;
	        byRuleId = 0;
			wFlagId = 0;
			byMoneyId = 0;		
			fMoneyRate = 1;		
			strMoneyName = "金币";	
			strMoneyUnit = "枚";	
			strScoreName = "积分";	
			strScoreUnit = "分";
			
			wPortion = 0x0;	
			dwFlagIdEx = 0;
		}

        //wFlagId
        //排队游戏位
        public bool CanQuene(){
                // True when either wFlagId bit 0x10 or dwFlagIdEx bit 0x200000 is set. IsCxdjs
                // tests that same dwFlagIdEx bit, so setting it makes both methods true.
                return 0x10 == (wFlagId & 0x10) || (0x200000 == (dwFlagIdEx & 0x200000));    //原大厅全删除保留排队场，现在因为道具机器人需要增加新排队场，不再依赖常服务配置
        }
        //金币版游戏位
        public bool IsMoneyGame(){
            // For a single bit, comparing (mask & bit) with bit gives the same answer as the != 0
            // form used by IsJJSGame.
            return 0x2 == (wFlagId & 0x2);
        }

        //比赛版游戏位
        public bool IsMatchGame(){
            // Covers two bits: 0x8000 through IsJJSGame and 0x4 directly. Every game with bit
            // 0x8000 counts as a match game, but bit 0x4 alone does not make IsJJSGame true.
            return IsJJSGame() || ((wFlagId & 0x4) != 0);
        }
        
        //简易版游戏位
        public bool IsEasyGame(){
            return 0x8 == (wFlagId & 0x8);
        }

        //积分版游戏位
        public bool IsScoreGame()
        {
            return 0x1 == (wFlagId & 0x1);
        }

        //托管旋钮游戏位
        public bool IsCutTrustGame(){
            return 0x20 == (wFlagId & 0x20);
        }
        
        //游戏解锁功能游戏位
        public bool IsUnlockGame(){
            return 0x40 == (wFlagId & 0x40);
        }

        //录像版游戏
        public bool IsVideoGame(){
            return 0x80 == (wFlagId & 0x80);
        }
        
        //写日志游戏
        public bool IsLogGame(){
            return 0x100 == (wFlagId & 0x100);
        }

        //喇叭间隔播放，去顶部广播
        public bool IsNBGame(){
            return 0x200 == (wFlagId & 0x200);
        }

        //新积分场游戏位
        public bool IsNewScoreGame(){
            return false;
        }
        //筹码场游戏位
        public bool IsJettonGame(){
            return (0x400 == (wFlagId & 0x400));
        }
        
        //隐藏姓名
        public bool IsHideNameGame(){
            return (0x1000 == (wFlagId & 0x1000));
        }

        //允许聊天版游戏
        public bool IsAllowChatGame(){
            return (0x2000 == (wFlagId & 0x2000));
        }

        //限制旁观
        public bool IsLimitWatchGame(){
            return (0x4000 == (wFlagId & 0x4000));
        }
        //比赛场游戏
        public bool IsJJSGame() {
            return ((wFlagId & 0x8000) != 0);
        }

        public bool IsLocalGame()
        {
            return (0x1 == (dwFlagIdEx & 0x1));
        }

        //显示桌号
        public bool ShowTableMobile(){
            return (0x4 == (dwFlagIdEx & 0x4));
        }
        //游客
        public bool IsVisitorGame(){
            return (0x8 == (dwFlagIdEx & 0x8));
        }

        //里网摄像头
        public bool IsNetFoxGame(){
            return (0x10 == (dwFlagIdEx & 0x10));
        }
        //可拒绝邀请
        public bool IsRefuseInvite(){
            return (0x20 == (dwFlagIdEx & 0x20));
        }
        //移动版
        public bool LuaMobileGame(){
            return (0x40 == (dwFlagIdEx & 0x40));
        }
        //获取答案游戏
        public bool IsQuestionGame() {
            return (0x80 == (dwFlagIdEx & 0x80));
        }
        //黑名单过滤
        public bool KeyWordFilting() {
            return 0x100 == (dwFlagIdEx & 0x100);
        }
        //是游戏配置v2
        public bool IsGameConfig() {
            return 0x200 == (dwFlagIdEx & 0x200);
        }
        //只按照等级限制喇叭
        public bool IsLogLtSpk() {
            return 0x400 == (dwFlagIdEx & 0x400);
        }
        //房间禁言
        public bool IsForbidChat() {
            return 0x800 == (dwFlagIdEx & 0x800);
        }
        //禁止玩家旁观
        public bool IsForbidWatch() {
            return 0x1000 == (dwFlagIdEx & 0x1000);
        }
        //无线桌旁观
        public bool IsWireLessGame() {
            return 0x2000 == (dwFlagIdEx & 0x2000);
        }
        //模拟游戏
        public bool IsSimulateTax() {
            return 0x4000 == (dwFlagIdEx & 0x4000);
        }
        //不显示中奖阶段
        public bool DontShowResult() {
            return 0x8000 == (dwFlagIdEx & 0x8000);
        }
        //选桌游戏
        public bool IsTableSetGame() {
            return 0x10000 == (dwFlagIdEx & 0x10000);
        }
        //游戏准备后，是否只能等倒计时开始
        public bool IsAutoReadyByTime() {
            return 0x20000 == (dwFlagIdEx & 0x20000);
        }
        //按会话收服务费
        public bool IsBaseChargeSrvFee() {
            return 0x40000 == (dwFlagIdEx & 0x40000);
        }
        //coinet场服务费更新开关,在新服务费模式下，
        //目前coinet场默认用新模式,只在更新服务费时不收，改到结算时来收一次
        public bool IsChargeSrvFeeInUpdate() {
            return 0x80000 == (dwFlagIdEx & 0x80000);
        }
        //报名游戏
        public bool IsHallSignUpMatch() {
            return 0x100000 == (dwFlagIdEx & 0x100000);
        }
        //采箱赌金梭哈
        public bool IsCxdjs() {
            return 0x200000 == (dwFlagIdEx & 0x200000);
        }
        //不从客户端进行配置
        public bool IsSendCustomerConfig() {
            return 0x400000 == (dwFlagIdEx & 0x400000);
        }
        //赢利转服务费游戏
        public bool IsTaxToFeeGame() {
            return 0x800000 == (dwFlagIdEx & 0x800000);
        }
        //预约游戏
        public bool IsSubscribeSeatGame() {
            return 0x1000000 == (dwFlagIdEx & 0x1000000);
        }
        //iPhone Service Connected
        public bool IsPSConnected() {
            return 0x2000000 == (dwFlagIdEx & 0x2000000);
        }
        //金豆场游戏，跑冻结
        public bool IsGoldBeanGame() {
            return 0x4000000 == (dwFlagIdEx & 0x4000000);
        }
        //隐藏桌子
        public bool IsHideTableGame() {
            return 0x8000000 == (dwFlagIdEx & 0x8000000);
        }
        //ipc游戏公共配置，客户端和服务端协议不一样的ipc
        public bool IsJYIpcGame() {
            return 0x10000000 == (dwFlagIdEx & 0x10000000);
        }
        /// <summary>
        /// 实时排行不扣手续费
        /// </summary>
        /// <returns></returns>
        public bool IsRealTimeRank() {
            return 0x20000000 == (dwFlagIdEx & 0x20000000);
        }
        //隐藏房间  （任务及领奖等需要的隐藏房间通用标志）
        public bool IsHideRoomGame() {
            return 0x40000000 == (dwFlagIdEx & 0x40000000);
        }

        public bool IsFieldGame() {
            // Tests the top bit. In C# the literal 0x80000000 is a uint, so the comparison with
            // the uint mask stays unsigned.
            return 0x80000000 == (dwFlagIdEx & 0x80000000);
        }

        //游戏费用计算方法
        public bool IsPerdayGameFee(){
            // byGameFeeMethod bits are 0x4 per day, 0x2 per round, 0x1 timed and 0x8 game time.
            // The tests are independent, so a value of 0x3 reports both the timed and the
            // per-round method.
            return 0x4 == (byGameFeeMethod & 0x4);
        }
        public bool IsRoundGameFee(){
            return 0x2 == (byGameFeeMethod & 0x2);
        }
        public bool IsTimeGameFee(){
            return 0x1 == (byGameFeeMethod & 0x1);
        }
        public bool IsGameTimeGameFee(){
            return 0x8 == (byGameFeeMethod & 0x8);
        }
        
		public bool IsShowMatchBackGround()
        {
            // This method and the two after it read serverInfoEx directly. They rely on the
            // constructor's allocation and throw NullReferenceException if the public field is
            // later set to null.
            return serverInfoEx.bShowMatchBackGround;
	    }

        /// <summary>
        /// 是否显示游戏排行按钮
        /// </summary>
        /// <returns></returns>
        public bool IsShowRankBtn(){
            return serverInfoEx.bShowRankButton;
        }

        /// <summary>
        /// 获取最小手机票房间
        /// </summary>
        public int GetMinPhoneTicketTableLevel()
	    {
		    return serverInfoEx.iMinPhoneTicketTableLevel;
	    }

        //游戏内部设置金币场
        internal void SetMoneyGame()
        {
            // ORs in 0x02 without clearing 0x01. Calling both SetMoneyGame and SetScoreGame
            // therefore leaves IsMoneyGame and IsScoreGame both true.
            wFlagId |= 0x02;
        }

        //游戏内部设置积分场
        internal void SetScoreGame()
        {
            wFlagId |= 0x01;
        }
        public ushort GetPortion(){
           return wPortion;
        }
        internal void SetPortion(ushort wVal)
        {
            // wPortion is read back only through GetPortion, and the constructor starts it at 0.
            wPortion = wVal;
        }
    };
}
