/*
 * Controller for the Room scene. On entry it makes HallController listen for messages, resets the
 * table model, stops lobby music and shows the room list. Half a second after start it asks
 * PopUpTipManager to show its tip. Pause events go to HallController.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio.Modules;
using UnityEngine;

public class RoomSceneController : BaseSceneController
{
    public RoomSceneController()
    {

    }
    public override void OnEnter()
    {
        HallController.Singleton.ListenMessage(true, true);
        TableModel.Singleton.Reset();

        Singleton<AudioManager>.Instance.StopLobbyMusic();

        InitView();
    }

    public override void OnStart()
    {
        // The tip is shown through HelperTimer after a 0.5 second delay rather than directly in
        // OnStart.
        HelperTimer.Wait(0.5f, AdaptUI, "null");
    }

    private void AdaptUI()
    {
        Singleton<PopUpTipManager>.Instance.ShowTip();
    }

    private void InitView()
    {
        Singleton<UIViewManager>.Instance.ShowUI<RoomListView>("Panel_Rooms");
    }

    public override void OnExit()
    {

    }

    public override void OnUpdate(float deltaTime)
    {

    }

    public override void OnDestroy()
    {
        Singleton<UIViewManager>.Instance.DestroyAll();
        Resources.UnloadUnusedAssets();
       
     
    }

    public override void OnApplicationPause(bool pause)
    {
        HallController.Singleton.OnApplicationPause(pause);
    }
}
