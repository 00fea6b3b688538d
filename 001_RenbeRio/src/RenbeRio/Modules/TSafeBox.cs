/*
 * Singleton facade over safe-box state for the UI. SafeBox picks the gold or jetton box on each
 * read, from the current scene and the jetton-room flag. Deposit, MoneyOfPlayer and CanShow go
 * through that choice, so their values switch when the player is in the Table scene of a jetton
 * room. Some flags are plain auto-properties set from outside, while others proxy HallLogic or
 * PermanentModel. The key constants name the request hashtable fields built by the views.
 */
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine.SceneManagement;

namespace RenbeRio.Modules
{
    public class TSafeBox : TSingleton<TSafeBox>
    {
        /// <summary>
        /// These hashtable keys are shared with the views that build requests; the modify view uses
        /// the first two.
        /// </summary>
        public const string Key_ModifyPwd_OldPwd = "ModifyPwdOldPwd";
        public const string Key_ModifyPwd_NewPwd = "ModifyPwdNewPwd";
        public const string Key_DrawMoney_Pwd = "DrawMoneyPwd";
        public const string Key_DrawMoney_Money = "DrawMoneyMoney";

        /// <summary>
        /// Both boxes are created once and kept, and SafeBox only chooses between them.
        /// </summary>
        GoldSafeBox mGoldSafeBox = new GoldSafeBox();
        JettonSafeBox mJettonSafeBox = new JettonSafeBox();



        /// <summary>
        /// 显示安全箱图标所依赖的条件
        /// </summary>
        public bool CanShow 
        {
            get
            {
                // The icon needs a successful request and a non-negative deposit from the active
                // box. For example, a deposit of -1 hides it even after a successful request.
                return IsReqStateSuccess && SafeBox.Deposit >= 0;
            }
        }

        /// <summary>
        /// 安全箱是否成功请求过
        /// </summary>
        public bool IsReqStateSuccess 
        { 
            get; 
            set; 
        }

        public ISafeBox SafeBox
        {
            get
            {
                // Jetton is chosen only when both conditions hold; a jetton room outside the Table
                // scene still uses gold.
                if (HelperScene.GetCurrentSceneName() == "Table" && PermanentModel.IsJettonRoom)
                    return mJettonSafeBox;

                return mGoldSafeBox;
            }
        }

        public long Deposit
        {
            get
            {
                return SafeBox.Deposit;
            }
        }

        public long MoneyOfPlayer
        {
            get
            {
                return SafeBox.MoneyOfPlayer;
            }
        }

        public bool IsPwdSetted
        {
            get
            {
                // The value lives in HallLogic, so setting it here changes what every other
                // HallLogic reader sees.
                return HallLogic.IsSafeBoxPswSetted;
            }
            set
            {
                HallLogic.IsSafeBoxPswSetted = value;
            }
        }

        /// <summary>
        /// 是否正在倒计时
        /// </summary>
        public bool IsCountingDown
        {
            get;
            set;
        }

        /// <summary>
        /// 倒计时数值
        /// </summary>
        public uint CountdownNum
        {
            get;
            set;
        }

        /// <summary>
        /// 玩家是否已绑定手机
        /// </summary>
        public bool DidPlayerBindPhone
        {
            get
            {
                return PermanentModel.SelfInfo.IsBindMobile;
            }
        }

        /// <summary>
        /// 是否当前设置为自动存入
        /// </summary>
        public bool IsAutoSave
        {
            get
            {
                return HallLogic.IsAutoSaveBank;
            }
        }

        public override string ToString()
        {
            return string.Format("CanShow: {0}, IsReqStateSuccess: {1}, SafeBox: {2}, Deposit: {3}, MoneyOfPlayer: {4}, IsPwdSetted: {5}, IsCountingDown: {6}, CountdownNum: {7}, DidPlayerBindPhone: {8}, IsAutoSave: {9}", CanShow, IsReqStateSuccess, SafeBox, Deposit, MoneyOfPlayer, IsPwdSetted, IsCountingDown, CountdownNum, DidPlayerBindPhone, IsAutoSave);
        }

    }

}
