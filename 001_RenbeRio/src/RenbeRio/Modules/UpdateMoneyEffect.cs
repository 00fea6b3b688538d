/*
 * Displays one currency amount with its icon and plays an animation when the server reports a
 * change to that currency. BaseView hooks stand in for Unity steps. OnActive(true) calls Awake to
 * register the UpdateMoney notification handler. OnShow(true) calls Start to find the Text and
 * Animator on mPrefab and write the current balance. moneyType selects which balance, icon and
 * notifications apply.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class UpdateMoneyEffect : BaseView
    {
        private Animator mAnimator;
        private Text mMoneyText;

        public Image mImage;

        /// <summary>
        /// This decides which balance SetMoney shows and which notifications UpdateMoney accepts.
        /// </summary>
        public EM_MONEY_TYPE moneyType = EM_MONEY_TYPE.GOLDMONEY;

        public UpdateMoneyEffect(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
        }

        public override void OnClose()
        {
        }

        public override void OnActive(bool v)
        {
            if (v)
                Awake();
        }

        public override void OnShow(bool v)
        {
            if (v)
                Start();
        }

        void Awake()
        {
            this.AddNotifyHandler<WPServer_Update_Tally>(NotifyType.UpdateMoney, UpdateMoney);
        }

        public void Start()
        {
            // The Text is found first, because SetMoney writes to it on the next line.
            mMoneyText = mPrefab.GetComponentInChildren<Text>();
            SetMoney();
            mAnimator = mPrefab.GetComponent<Animator>();
        }

        public void SetMoneyType(EM_MONEY_TYPE type)
        {
            moneyType = type;
            // mMoneyText is only set once Start has run. Before that, only the type is stored, and
            // Start applies it later.
            if (mMoneyText != null)
                SetMoney();
        }

        private void SetMoney()
        {
            switch (moneyType)
            {
                case EM_MONEY_TYPE.GOLDPOINT:
                    mMoneyText.text = Util.NumToString(PermanentModel.SelfInfo.GoldPoint);
                    mImage.overrideSprite = ImageAltas.GetSprite("icon_jinquan");
                    break;
                case EM_MONEY_TYPE.GOLDINGOT:
                    mMoneyText.text = Util.NumToString(PermanentModel.SelfInfo.GoldIngots);
                    mImage.overrideSprite = ImageAltas.GetSprite("icon_yuanbao");
                    break;
                // Any type other than GOLDPOINT or GOLDINGOT, GOLDMONEY included, shows the plain
                // money balance and its icon.
                default:
                    mMoneyText.text = Util.NumToString(PermanentModel.SelfInfo.Money);
                    mImage.overrideSprite = ImageAltas.GetSprite("icon_jinbi");
                    break;
            }
        }

        void UpdateMoney(WPServer_Update_Tally msg)
        {
            HelperLog.D("UpdateMoneyEffect", "当前money类型：" + moneyType + ", 要更新的类型：" + msg.MoneyType);
            // Notifications for other currency types are ignored. A match plays the animation and
            // shows the amount carried in the message, not the stored balance.
            if (msg.MoneyType == moneyType)
            {
                ShowAnim();
                mMoneyText.text = Util.NumToString(msg.i64ResultNum);
            }
        }

        void ShowAnim()
        {
            if (mAnimator != null)
            {
                HelperLog.E("UpdateMoneyEffect", "ShowAnim");
                mAnimator.SetBool("show", true);

                // The show flag is cleared after 1 second, so the next update can trigger the
                // animation again.
                HelperTimer.Wait(1, ResetAnim);
            }
        }

        void ResetAnim()
        {
            mAnimator.SetBool("show", false);
        }
    }
}
