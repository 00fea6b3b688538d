/*
 * Hands out web serial numbers fetched from the server, keeping at most one spare SN and at most
 * one waiting callback in static state. The first call to NewSN installs a dispatcher handler and
 * then sends a request. GetSN uses up a stored SN straight away and asks for the next one, or
 * waits for the reply. The response handler delivers the SN to a waiting callback, and after a
 * success it asks for a fresh one.
 */
using RenbeRio;
using Eldeto.Common;

public class HelperWebSN
{
    private static bool mIsInit = false;
    private static string SN = string.Empty;
    static System.Action<string> SNCallBack = null;

    static void init()
    {
        NetMsgDispatcher.AddStaticUiMsgHandler(msg =>
        {
            if ((msg.idMain == Msg.WMain) && (msg.idSub == Msg.WP_WPServerGetWebSnResp))
            {
                WP_WPServerGetWebSnResp p = (WP_WPServerGetWebSnResp) msg.msg;
                if (p.ResType == WP_WPServerGetWebSnResp.RES_TYPE.Success)
                {
                    SN = p.WebSN;
                    if (SNCallBack != null)
                    {
                        // The SN is used up: it is cleared and a replacement is requested, so the
                        // next GetSN can usually answer at once.
                        SNCallBack(SN);
                        RemoveCallBack();
                        DelSN();
                        NewSN();
                    }
                }
                else
                {
                    // On failure the waiting callback is dropped and never called.
                    if (SNCallBack != null)
                    {
                        RemoveCallBack();
                    }
                }

                return true;
            }

            return false;
        });
    }

    public static string GetSN(System.Action<string> callBack)
    {
        if (!string.IsNullOrEmpty(SN))
        {
            callBack(SN);
            RemoveCallBack();
            DelSN();
            NewSN();
        }
        else
        {
            NewSN();
            // Only one callback is held, so a second call made before the reply arrives replaces
            // the first.
            SNCallBack = callBack;
        }

        return SN;
    }

    public static void NewSN()
    {
        // The handler is registered once, before the first request, so the reply always has a
        // listener.
        if (!mIsInit)
        {
            init();
            mIsInit = true;
        }

        WP_WPServerGetWebSnReq req = new WP_WPServerGetWebSnReq();
        CommModule.SendMsg(req);
    }

    private static void DelSN()
    {
        SN = string.Empty;
    }

    public static void RemoveCallBack()
    {
        SNCallBack = null;
    }
}
