/*
 * This MonoBehaviour sits in each scene, picks a BaseSceneController by the active scene's name,
 * and relays Unity lifecycle calls to it. Awake builds and registers the controller, links it to
 * this GameObject, records a scene-enter event with the previous and current scene names, and
 * calls OnEnter. Start calls OnStart, and Update passes Time.deltaTime. OnDestroy records a
 * scene-exit event, calls the controller's OnDestroy and releases it. ApplicationPause is public
 * and relays the pause state only while a controller exists.
 */
using RenbeRio;
using RenbeRio.Manager;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;

public class JYScene : MonoBehaviour
{
    public enum EMScene
    {
        Loading = 0,
        Hall = 1,
        Room = 2,
        Game = 3,
        Table = 4,
        GameLoading = 5,
        HallVersionCheck = 6
    }

    private BaseSceneController mSceneController;
    /// <summary>
    /// SceneType is set from outside this class. Awake chooses the controller from the scene name,
    /// not from this value.
    /// </summary>
    public JYScene.EMScene SceneType;
    private bool mInit = false;

    private void Awake()
    {
        // mInit is cleared only in OnDestroy, so a repeated Awake before then keeps the existing
        // controller.
        if (mInit)
        {
            return;
        }

        //初始化场景Model
        switch (HelperScene.GetCurrentSceneName())
        {
            case "Hall":
                mSceneController = new HallSceneController();
                break;
            case "Room":
                mSceneController = new RoomSceneController();
                break;
            case "Loading":
                mSceneController = new LoadingSceneController();
                break;
            case "Table":
                mSceneController = new TableSceneController();
                break;
            case "GameLoading":
                mSceneController = new GameLoadingSceneController();
                break;
            case "HallVersionCheck":
                mSceneController = new HallVersionCheckSceneController();
                break;
        }

        mInit = true;

        // The controller is registered and linked before OnEnter, so HelperScene already knows it
        // and SceneObj and SceneMono are set while its entry code runs.
        HelperScene.RegisterSceneController(mSceneController);
        mSceneController.SceneObj = this.gameObject;
        mSceneController.SceneMono = this;

        DebugLog.Log("{0}| [[[[[[[[[[[[[[[[   OnEnter", mSceneController.GetTAG());

        string eventdata = StringUtils.Contact(HelperScene.LastSceneName, ">", HelperScene.GetCurrentSceneName());
        CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.SCENE, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.SCENE_enter,
            BuryingID.EM_ViewId.NONE, "扩展参数：上个场景-》当前场景", eventdata);

        mSceneController.OnEnter();
    }

    private void Start()
    {
        DebugLog.Log("{0}| [[[[[[[[[[[[[[[[   OnStart", mSceneController.GetTAG());
        mSceneController.OnStart();
    }

    private void Update()
    {
        if (mSceneController == null)
        {
            return;
        }
        mSceneController.OnUpdate(Time.deltaTime);
    }

    void OnDestroy()
    {
        if (mSceneController != null)
        {
            CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.SCENE, BuryingID.EM_ViewId.NONE, BuryingID.EM_EventId.SCENE_exit,
             BuryingID.EM_ViewId.NONE, "扩展参数：当前场景名", HelperScene.GetCurrentSceneName());

            mSceneController.OnDestroy();

            DebugLog.Log("{0}| ]]]]]]]]]]]]]]]]   OnDestroy", mSceneController.GetTAG());
            // Dropping the reference makes Update and ApplicationPause do nothing after
            // destruction.
            mSceneController = null;
        }

        mInit = false;

    }

    public void ApplicationPause(bool pause)
    {
        if (mSceneController != null)
        {
            DebugLog.Log("{0}|OnApplicationPause|{1}", mSceneController.GetTAG(), pause);
            mSceneController.OnApplicationPause(pause);
        }
    }
}
