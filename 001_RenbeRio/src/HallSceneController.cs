/*
 * Controller for the Hall scene. On entry it clears the stored server-cut reason, makes
 * HallController listen for messages, resets the table model and starts lobby music. On start it
 * shows the hall panel and lets the pop-up queue run again. Pause events go to HallController.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio.Modules;
using UnityEngine;

public class HallSceneController : BaseSceneController
{
    public HallSceneController()
    {

    }
    public override void OnEnter()
    {
        PermanentModel.GameServerCutReason = EM_GameServerCutReason.None;
        HallController.Singleton.ListenMessage(true, true);
        TableModel.Singleton.Reset();

        //播放轻松的背景音乐
       Singleton<AudioManager>.Instance.PlayLobbyMusic();
    }

    public override void OnStart()
    {
        InitView();


    }

    private void AdaptUI()
    {
    }

    private void InitView()
    {
        Singleton<UIViewManager>.Instance.ShowUI<JYHallView>("Panel_Hall");

        //为了防止在游戏内或其他地方的关闭强制弹窗被检查，这里特殊处理
        Singleton<PopUpViewManager>.Instance.CanPop = true;
        // ShowNext runs only after CanPop has been set to true.
        Singleton<PopUpViewManager>.Instance.ShowNext();
    }


    public override void OnExit()
    {

    }

    public override void OnUpdate(float deltaTime)
    {

    }

    public override void OnDestroy()
    {
        //先移除强制弹窗队列中的（账号异地，强制退出）
        Singleton<PopUpViewManager>.Instance.Remove(EM_PopSortType.DuplicateAccount);
        Singleton<PopUpViewManager>.Instance.Remove(EM_PopSortType.BackToLockRoom);
        // The forced pop-ups are removed first, then the views, and assets are unloaded last, once
        // nothing on screen still references them.
        Singleton<UIViewManager>.Instance.DestroyAll();
        Resources.UnloadUnusedAssets();
    }

    public override void OnApplicationPause(bool pause)
    {
        HallController.Singleton.OnApplicationPause(pause);
    }
}
