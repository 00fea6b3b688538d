/// <summary>
/// 场景管理器
/// </summary>
public class HelperScene
{
    /// <summary>
    /// Only LoadScenes assigns this, not LoadAsyncScene, so after an async load it still names the
    /// scene that was active before the last synchronous load.
    /// </summary>
    public static string LastSceneName{ get; private set; }
 
    /// <summary>
    /// 加载场景
    /// </summary>
    public static void LoadScenes(string sceneName)
    {
        LastSceneName = GetCurrentSceneName(); 
        // A full stack trace is logged with each load to show which caller requested it.
        RenbeRio.DebugLog.Log("LoadScenes   "+sceneName+"  "+ new System.Diagnostics.StackTrace());
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// 异步加载场景
    /// </summary>
    public static void LoadAsyncScene(string sceneName, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> onLoadFinish)
    {
        // The handler stays subscribed after this load completes, so the caller or the handler
        // itself has to remove it.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += onLoadFinish;
        RenbeRio.Singleton<TaskManager>.Instance.CreatTask(StartLoadingScene(sceneName), true, null);
    }
    private static System.Collections.IEnumerator StartLoadingScene(string sceneName)
    {
        int displayProgress = 0;
        int toProgress = 0;
        UnityEngine.AsyncOperation op = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
        // While activation is held back, Unity reports progress no higher than 0.9, which is why
        // the loop below waits for 0.9 rather than 1.
        op.allowSceneActivation = false;
        
        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);
            // displayProgress advances by one point per frame toward the real percentage, so
            // reaching 90 takes at least 90 frames even if loading is faster.
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                yield return new UnityEngine.WaitForEndOfFrame();
            }
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        // After 0.9 the counter runs on to 100, so activation happens no sooner than about 100
        // frames after the load starts.
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;
    }
    #region 场景判断

    /// <summary>
    /// 判断是否是游戏场景
    /// </summary>
    public static bool IsGameScene(string sceneName)
    {
        // Any name outside this fixed list of lobby scenes counts as a game scene, including an
        // unknown or misspelled name; a null name throws.
        return !sceneName.Equals("Hall") && !sceneName.Equals("Loading") && !sceneName.Equals("Launch") && !sceneName.Equals("Table") && !sceneName.Equals("HallVersionCheck") && !sceneName.Equals("GameLoading") && !sceneName.Equals("Room");
    }

    /// <summary>
    /// 上一个场景是否是游戏场景
    /// </summary>
    public static bool LastIsGameScene()
    {
        if (LastSceneName == null)
        {
            return false;
        }
        // Uses the same list as IsGameScene, applied to the previous scene; a null previous name
        // has already returned false above.
        return !LastSceneName.Equals("Hall") && !LastSceneName.Equals("Loading") && !LastSceneName.Equals("Launch") && !LastSceneName.Equals("Table") && !LastSceneName.Equals("HallVersionCheck") && !LastSceneName.Equals("GameLoading") && !LastSceneName.Equals("Room");
    }

    /// <summary>
    /// 当前场景是否是游戏场景
    /// </summary>
    public static bool CurrentIsGameScene()
    {
        return IsGameScene(GetCurrentSceneName());
    }

    /// <summary>
    /// 当前场景是否是牌桌场景
    /// </summary>
    public static bool CurrentIsTableScene()
    {
        return GetCurrentSceneName() == "Table";
    }

    /// <summary>
    /// 当前场景是否是房间选择场景
    /// </summary>
    public static bool CurrentIsRoomScene()
    {
        return GetCurrentSceneName() == "Room";
    }

    /// <summary>
    /// 当前场景是否是休闲场景
    /// </summary>
    public static bool CurrentIsHallScene()
    {
        return GetCurrentSceneName() == "Hall";
    }

    /// <summary>
    /// 当前场景是否是横屏适配
    /// </summary>
    public static bool CurrentIsLanscapeScreen()
    {
        return true;
    }

    /// <summary>
    /// 获取当前场景名字
    /// </summary>
    public static string GetCurrentSceneName()
    {
        return  UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }
    #endregion
    /// <summary>
    /// 场景控制
    /// </summary>
    static BaseSceneController mSceneController;
    /// <summary>
    /// 注册场景控制器
    /// </summary>
    public static void RegisterSceneController(BaseSceneController controller)
    {
        // Registering a controller of the same runtime type as the current one is ignored: the
        // existing instance stays and OnExit is not called.
        if (mSceneController != null && (mSceneController.GetType() == controller.GetType()))
        {
            return;
        }
        // The outgoing controller gets OnExit before it is replaced.
        if (mSceneController != null) { mSceneController.OnExit(); }
        mSceneController = controller;
    }
    /// <summary>
    /// 大厅
    /// </summary>
    public static HallSceneController HallSceneControl { get { return mSceneController as HallSceneController; } }
    /// <summary>
    /// 房间选择场景
    /// </summary>
    public static RoomSceneController RoomSceneControl { get { return mSceneController as RoomSceneController; } }
    /// <summary>
    /// 加载
    /// </summary>
    public static LoadingSceneController LoadingSceneControl { get { return mSceneController as LoadingSceneController; } }
    /// <summary>
    /// 牌桌
    /// </summary>
    public static TableSceneController TableSceneControl { get { return mSceneController as TableSceneController; } }
}
