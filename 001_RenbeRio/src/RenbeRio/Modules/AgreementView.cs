/*
 * Shows an agreement or service page in an embedded web view. Setting ShowView opens a page: it
 * shows the waiting indicator, refits the web view area, and maps the ViewType to a UtilPartUrl
 * address. The indicator is hidden when the load callback fires while the view is showing. A
 * "close" path from the page, the close button and the escape key each close the web view. On
 * hide, the view returns to the pop view unless the type is Recharge. OnCreate must run before
 * ShowView is set, because the setter uses the children it finds.
 */
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    class AgreementView : ModuleView
    {
        public enum ViewType
        {
            /// <summary>
            /// 充值协议
            /// </summary>
            Recharge,

            /// <summary>
            /// 绑定家长协议
            /// </summary>
            Parent,

            /// <summary>
            /// 版权
            /// </summary>
            CopyRight,

            /// <summary>
            /// 客服中心
            /// </summary>
            Service,
            /// <summary>
            /// 电子对账
            /// </summary>
            ElectronicTag,
        }

        private ViewType mViewType;

        private RectTransform mCanvasRectTransform;
        private RectTransform mWebViewRectTransform;
        private Text mTitle;
        private GameObject mWaiting;

        public AgreementView(string name)
            : base(name)
        {
        }

        public ViewType ShowView
        {
            get
            {
                return mViewType;
            }
            set
            {
                UtilGameObject.SetActiveself(mWaiting,true);
                mViewType = value;
                // The web view area is refitted on each open if it has a SetFullScreen component.
                var set= mWebViewRectTransform.GetComponent<SetFullScreen>();
                if (set!=null)
                {
                    set.ReInit();
                }

                // The recharge address is also used for any value not listed below.
                string url = UtilPartUrl.RechargeAgreementUrl;
                switch (mViewType)
                {
                    case ViewType.Recharge:
                        url = UtilPartUrl.RechargeAgreementUrl;
                        break;
                    case ViewType.Parent:
                        url = UtilPartUrl.ParentAgreementUrl;
                        break;
                    case ViewType.CopyRight:
                        url = UtilPartUrl.CopyrightUrl;
                        break;
                    case ViewType.Service:
                        url = UtilPartUrl.ServiceUrl;
                        break;
                    case ViewType.ElectronicTag:
                        url = UtilPartUrl.ElectronicTagUrl;
                        break;
                    default:
                        break;
                }

                HelperWebView.Show(url, mWebViewRectTransform, 
                    (success,code,str)=>
                    {
                        // The load callback may come after the view is hidden, hence the check.
                        // The success flag isn't read, so the indicator is hidden after a failed
                        // load too.
                        if (IsShowing())
                        {
                            UtilGameObject.SetActiveself(mWaiting.gameObject, false);
                        }
                    },
                    (msg) =>
                    {
                        DebugLog.Log(msg.ToString());
                        // Only the "close" path acts; other page messages are only logged.
                        switch (msg.Path)
                        {
                            ///返回
                            case "close":
                                HelperWebView.Close();
                                Show(false);
                                break;
                            default:
                                break;
                        }
                    });
            }
        }
        public override void OnCreate()
        {
            mCanvasRectTransform = GameObject.Find("Canvas").GetComponent<RectTransform>();
            mWebViewRectTransform = FindChild<RectTransform>("WebView");
            mWaiting = FindChild("Waiting");
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
               
            }
            else
            {
                // Closing a Recharge page doesn't return to the pop view.
                if (mViewType != ViewType.Recharge)
                {
                    Singleton<UIViewManager>.Instance.ShowPop(this);
                }
            }
        }

        protected override void RegistEscapeKey()
        {
            // Escape also closes the web view, which would otherwise stay open.
            RegisterEscapeKey(true, () => 
            {
                HelperWebView.Close();
            });
        }

        public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    HelperWebView.Close();
                    Show(false);
                    break;
            }
        }

    }
}
