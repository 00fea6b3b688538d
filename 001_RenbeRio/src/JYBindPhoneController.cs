/*
 * Singleton controller that passes each bind-mobile network reply on unchanged as a BIND_PHONE
 * notification, which JYBindPhoneView handles.
 */
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Modules;

public class JYBindPhoneController : ModuleController
{
    public static readonly JYBindPhoneController Singleton = new JYBindPhoneController();

    private uint mTimtOutTimer;

    private JYBindPhoneController()
    {
        AddListener<WPServer_Bind_Mobile_Resp>(NetMsgType.WPM_ID_BIND_MOBILE_RESP, OnBindPhoneResult);
    }
    private void OnBindPhoneResult(WPServer_Bind_Mobile_Resp msg)
    {
        Notify(NotifyType.BIND_PHONE, msg);
    }
}
