/*
 * Loading overlay that arms a single timeout through HelperTimer when Load is called. On expiry it
 * runs the caller's callback, hides itself unless a login is in progress, and, with no callback,
 * may show a timeout toast. Closing or deactivating the view cancels the pending timer so the
 * callback never fires.
 */
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class NetLoadingView : ZalnoDex
    {
       
        public bool ShowTimeOutMsg = false;
        public NetLoadingView(string name) : base(name) { }
        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(false);
        }

        public override void OnClose()
        {
            HelperTimer.Kill(mTimtOutTimer);
        }

        public override void OnActive(bool v)
        {
            if (!v)
                HelperTimer.Kill(mTimtOutTimer);
        }

        /// <summary>
        /// Static, so every instance shares one pending timer, and a Load on any instance cancels
        /// another's countdown.
        /// </summary>
        static uint mTimtOutTimer = 0;
        public delegate void TimerHandle();// 回调如果是null 那么会有断网情况提示

        /// <summary>
        /// Calling Load again before expiry restarts the countdown, because the earlier timer is
        /// killed first.
        /// </summary>
        public void Load(float time, TimerHandle func)
        {
            HelperTimer.Kill(mTimtOutTimer);
            mTimtOutTimer = HelperTimer.Wait(time, () =>
            {
                if (func != null)
                    func();
                Hide();

                // The toast needs both a null callback and ShowTimeOutMsg set. It defaults to
                // false, so by default a timeout is silent.
                if (func == null && ShowTimeOutMsg)
                    OnTimeOut();
            });
        }
        //网络超时，暂时不好定位断网原因，暂时通过提示 ”连接超时“来判断是后台断网
        void OnTimeOut()
        {
            ToastMgr.Show(TimeOutMsg, TimeOutMsgHideTime, TimeOutMsgShowTime, TimeOutMsgFadeTime);
        }
        const string TimeOutMsg = "连接超时";
        const float TimeOutMsgHideTime = 0.2f;
        const float TimeOutMsgShowTime = 20;
        const float TimeOutMsgFadeTime = 2;
        void Hide()
        {
            HelperTimer.Kill(mTimtOutTimer);
            // While logging in, the view stays on screen even though its timer is gone.
            if (PermanentModel.IsLogining)
            {
                return;
            }
            this.Show(false);
        }
    }
}
