/*
 * Sends a purchase order to the native payment plugin for the current platform, and receives that
 * plugin's string callbacks on one GameObject. Buy starts a coroutine on a lazily created
 * instance. After one frame, the coroutine hands the order to HelperThirdPay on Android and on the
 * iOS enterprise channel, or to HelperMallIOS on other iOS channels. On any other platform only
 * the log line runs. The callback methods forward their string to the matching helper, and
 * BuyResult turns a result into a toast.
 */
using RenbeRio.Helper;
using System.Collections;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class ShopBuyHandle : MonoBehaviour
    {

        /// <summary>
        /// 静态单例
        /// </summary>
        private static ShopBuyHandle m_Instance;
        private static ShopBuyHandle Instance
        {
            get
            {
                // Unity's overloaded == also reports a destroyed component as null, so the getter
                // recreates the object if it was destroyed.
                if (m_Instance == null)
                {
                    //初始化一个空物体，并且赋导脚本，用于处理回调
                    m_Instance = new GameObject("ShopBuyHandle").AddComponent<ShopBuyHandle>();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// 售卖逻辑
        /// </summary>
        /// <returns></returns>
        private IEnumerator BuyCoroutine(IOrderInfo info)
        {
            // Waits one frame, so Buy returns to its caller before any native payment call is
            // made.
            yield return null;
            DebugLog.Log("ShopBuyHandle {0}", info.ToString());
            if (Application.platform == RuntimePlatform.Android)
            {
                HelperThirdPay.buy(gameObject, info);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (UtilPartUrl.Channel == EM_Channel.appstore_enterprise)
                {
                    HelperThirdPay.buy(gameObject, info);
                }
                else
                {
                    // "ThirdPayCallBack" is passed by name, so it must match the method name of
                    // ThirdPayCallBack below.
                    HelperMallIOS.buy(info, gameObject.name, "ThirdPayCallBack");
                }
            }

        }

        /// <summary>
        /// 静态充值方法
        /// </summary>
        /// <param name="info"></param>
        public static void Buy(IOrderInfo info)
        {
            Instance.StartCoroutine(Instance.BuyCoroutine(info));
        }

        private void ThirdPayCallBack(string str)
        {
            HelperThirdPay.CallBack(str);
        }

        /// <summary>
        /// IOS支付寻找的回调
        /// </summary>
        /// <param name="str"></param>
        private void IOSPayCallBack(string str)
        {
            DebugLog.Log("IOSPayCallBack = {0}", str);
            HelperMallIOS.Callback(str);
        }

        /// <summary>
        /// 充值结果回调
        /// </summary>
        /// <param name="state"></param>
        /// <param name="result"></param>
        private void BuyResult(int state, string result)
        {
            DialogMgr.HideWaiting();

            HelperTimer.Kill(mTimeOutTimerId);
            // A non-empty result message takes priority. It is shown as is and state is ignored.
            if (!string.IsNullOrEmpty(result))
            {
                ToastMgr.Show(result);
                return;
            }

            if (state == 1)
            {
                ToastMgr.Show("支付成功!");
            }
            else
            {
                ToastMgr.Show("支付失败！");
            }
        }

        uint mTimeOutTimerId = 0;
    }
}
