/*
 * Holds the data objects of the user-info flow, each reached through TSingleton<T>.Singleton.
 * TUserInfo copies the logged-in player's fields from PermanentModel.SelfInfo whenever Load runs,
 * and getLatestData reloads and returns that shared instance. TModifyUserInfo carries the values
 * of a change request, plus a flags value saying which of nickname, account and password are being
 * changed. InitWithParams rewrites the shared instance on every call. TUserInfoRequesResult holds
 * a success flag and the failure text.
 */
using System;
namespace RenbeRio.Modules
{
    // 登陆返回，刷新界面。客户端请求在 JYHallModuleUserInfo.cs里面。
    public class TUserInfo : TSingleton<TUserInfo>
    {
        #region 读字段

        public int UserHeadIndex;
        public uint UserId;
        public string NickName;
        public long CouponNum;  //优惠券
        public long CoinNum;    // 金币数量
        public int IngotNum;    // 同Jade 元宝
        public int WinNum;
        public int LoseNum;
        public float WinRate;
        public uint ExpLv;      // 经验等级
        public uint MinExp;     // 当前经验等级的经验最小值
        public uint MaxExp;     // 当前经验等级的经验最大值
        public uint CurExp;     // 当前经验

        public bool CanModifyNickname;   // 是否可修改昵称(第一次登陆可以修改昵称)
        #endregion
        public TUserInfo() { }

        public override void Load()
        {
            UserHeadIndex = PermanentModel.SelfInfo.LogoID;
            // The head index is limited to 0–5, so a value such as 9 or -1 falls back to 0.
            if (UserHeadIndex < 0 || UserHeadIndex > 5)
            {
                UserHeadIndex = 0;
            }
            UserId = PermanentModel.SelfInfo.UserID;
            NickName = PermanentModel.SelfInfo.Nickname;
            CouponNum = PermanentModel.SelfInfo.GoldPoint;
            CoinNum = PermanentModel.SelfInfo.Money;
            IngotNum = PermanentModel.SelfInfo.GoldIngots;
            LoseNum = PermanentModel.SelfInfo.NumLose;
            WinNum = PermanentModel.SelfInfo.NumWin;
            WinRate = PermanentModel.SelfInfo.RateWin;
            ExpLv = PermanentModel.SelfInfo.ExpLv;
            MinExp = PermanentModel.SelfInfo.MinExp;
            CurExp = PermanentModel.SelfInfo.CurExp;
            MaxExp = PermanentModel.SelfInfo.MaxExp;

            // SelfInfo records whether the name was already changed, so the value is inverted:
            // true here means a change is still allowed.
            CanModifyNickname = !PermanentModel.SelfInfo.ChangedNickName;
        }

        public static TUserInfo getLatestData()
        {
            // Returns the shared instance, not a copy, so any later Load also rewrites what
            // earlier callers hold.
            TUserInfo ret = TSingleton<TUserInfo>.Singleton;
            ret.Load();
            return ret;
        }

        public override string ToString()
        {
            return string.Format("{0}:UserHeadIndex={1},UserId={2}, NickName={3}, CertificateNum={4}, CoinNum={5}, IngotNum={6}, LoseNum={7}, WinNum={8}, WinRate={9}", base.ToString(), UserHeadIndex, UserId, NickName, CouponNum, CoinNum, IngotNum, LoseNum, WinNum, WinRate);
        }
    }

    public class TModifyUserInfo : TSingleton<TModifyUserInfo>
    {

        /// <summary>
        /// Values combine with bitwise OR. For example, NickName | Password is 5.
        /// </summary>
        [Flags]
        public enum ModifyOption : uint
        {

            NickName = 1u,

            Account = 2u,

            Password = 4u,
        }

        public string newNickName;
        public string newAccount;
        public string newPassword;
        public string oldPassword;
        public ModifyOption option;

        public TModifyUserInfo() { }

        /// <summary>
        /// Writes all five values into the shared singleton and returns it. Two requests built back
        /// to back therefore share one object, and the second overwrites the first.
        /// </summary>
        public static TModifyUserInfo InitWithParams(string newNickName, string newAccount, string newPassword, string oldPassword, ModifyOption option)
        {
            TModifyUserInfo param = TSingleton<TModifyUserInfo>.Singleton;
            {
                param.newNickName = newNickName;
                param.newAccount = newAccount;
                param.newPassword = newPassword;
                param.oldPassword = oldPassword;
                param.option = option;
            }
            return param;
        }

        public override string ToString()
        {
            return string.Format("{0}: newNickName{1},newAccount{2},newPassword{3},oldPassword{4},ModifyOption{5}", base.ToString(), newNickName, newAccount, newPassword, oldPassword, option);
        }
    }

    public class TUserInfoRequesResult : TSingleton<TUserInfoRequesResult>
    {
        public TUserInfoRequesResult() { }
        public bool Success;
        public string FailInfo;

        public override string ToString()
        {
            // Shows [V] with no reason on success, or [X] followed by FailInfo on failure.
            return string.Format("{0}: [{1}] {2}.", base.ToString(), Success ? "V" : "X", Success ? string.Empty : FailInfo);
        }
    }

}
