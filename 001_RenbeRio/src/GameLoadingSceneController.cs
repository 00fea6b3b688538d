/*
 * Controller for the GameLoading scene. On entry it shows the loading panel and starts a coroutine
 * that loads JYHallModel.LastGameScene asynchronously. Scene activation is held back while a
 * percentage bar climbs by one each frame. Activation is allowed only when the bar reaches 100, so
 * the bar and the switch stay in step. On destroy it drops all views, clears the resource pools
 * and unloads unused assets.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Manager;
using RenbeRio.Modules;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoadingSceneController : BaseSceneController
{
    public GameLoadingSceneController()
    {

    }
    public override void OnEnter()
    {
        //添加Loading界面
        Singleton<UIViewManager>.Instance.ShowUI<GameLoadingView>("Panel_GameLoading");
        //进行异步loading切换
        LoadAsyncScene(JYHallModel.Singleton.LastGameScene);

        Singleton<AudioManager>.Instance.StopLobbyMusic();

        //开发期间可能会停留在View LoadingScene<游戏>，这是添加修正
        Singleton<HelperClick>.Instance.NGUICanClick = true;
        // The view is fetched from UIViewManager on every access and may be absent, so the null
        // check keeps OnEnter from failing.
        if (LoadingView != null)
        {
            LoadingView.OrientationChanged();
        }
    }

    private GameLoadingView LoadingView
    {
        get
        {
            return Singleton<UIViewManager>.Instance.Get<GameLoadingView>();
        }
    }

    public override void OnStart()
    {

    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="sceneName"></param>
    private void LoadAsyncScene(string sceneName)
    {
        DebugLog.Log("{0}|LoadAsyncScene| {1}", GetTAG(), JYHallModel.Singleton.LastGameScene);
        Singleton<TaskManager>.Instance.CreatTask(StartLoadingScene(sceneName), true);
    }


    /// <summary>
    /// 开始加载场景
    /// </summary>
    private IEnumerator StartLoadingScene(string sceneName)
    {
        int original = 0;
        int target = 0;

        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName);
        // With activation disabled, Unity holds progress at 0.9 until it is allowed. Both loops
        // below rely on this to reach the fill-to-100 phase.
        op.allowSceneActivation = false;

        while (op.progress < 0.9f)
        {
            target = (int)(op.progress * 100);
            // The bar catches up one percent per frame. If progress reads 0.45, original climbs
            // from 0 to 45 over 45 frames before progress is read again.
            while (original < target)
            {
                original++;
                SetLoadingPercentage(original);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }

        //让进度走满
        target = 100;
        while (original < target)
        {
            original++;
            SetLoadingPercentage(original);
            yield return new WaitForEndOfFrame();
        }

        // Activation comes only after the bar reads 100, so the scene never switches mid-bar.
        // Starting from 0, the whole run takes at least 100 frames.
        op.allowSceneActivation = true;
    }

    private void SetLoadingPercentage(int progress)
    {
        if (LoadingView != null)
        {
            LoadingView.UpdateProgress(progress);
        }
    }

    public override void OnExit()
    {

    }

    public override void OnUpdate(float deltaTime)
    {

    }

    public override void OnDestroy()
    {
        //开发期间可能会停留在View LoadingScene<游戏>，这是添加修正
        Singleton<HelperClick>.Instance.NGUICanClick = true;
        // Views are destroyed and pools cleared before UnloadUnusedAssets, so their assets are no
        // longer referenced when unloading runs.
        Singleton<UIViewManager>.Instance.DestroyAll();
        ResourcePools.Instance.ClearPools();
        Resources.UnloadUnusedAssets();
    }

    public override void OnApplicationPause(bool pause)
    {

    }

}
