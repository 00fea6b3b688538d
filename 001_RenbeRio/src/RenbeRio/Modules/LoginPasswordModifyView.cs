/*
 * Shows the change-login-password page in an embedded web view. On activation it first gets a
 * serial from HelperWebSN, then builds the page URL from it and opens the web view inside
 * mWebViewRectTransform. The waiting indicator is hidden when the load callback arrives.
 * Deactivation closes the web view and hands this view to UIViewManager.ShowPop.
 */
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.EventSystems;
using LitJson;
using Com.Proto;
using LuaInterface;
using ProtoBuf;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class LoginPasswordModifyView : JYWebView
    {
        public LoginPasswordModifyView(string name) : base(name) { }

        public override void OnCreate()
        {
            base.OnCreate();

            mTitle.text = "修改登录密码";
        }

        protected override void RegistEscapeKey()
        {
            // Escape closes the web view.
            RegisterEscapeKey(true, HelperWebView.Close);
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    // The web view is closed before the panel hides.
                    HelperWebView.Close();
                    Show(false);
                    break;
            }
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                base.OnActive(true);

                HelperWebSN.GetSN(delegate(string sn)
                    {
                        // The serial arrives asynchronously; if the view was hidden in the
                        // meantime, no web view is opened.
                        if (!IsShowing())
                        {
                            return;
                        }
                        string url = UtilPartUrl.ModifyLoginPswUrl(sn);
                        HelperWebView.Show(url, mWebViewRectTransform, delegate(bool success, int code, string str)
                            {
                                // The load callback can arrive after the view is hidden, so
                                // mWaiting is changed only while the view is shown.
                                if (IsShowing())
                                {
                                    mWaiting.SetActiveself(false);
                                }
                            }, null, true);
                    });
            }
            else
            {
                HelperWebView.Close();
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }
    }
}
