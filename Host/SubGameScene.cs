using Eldeto.Game.MaJiang.Base;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// What a built-in sub-game's scene holds for the code, without art: the game's scene manager
    /// (its BaseGameController), the table root whose start calls the manager's StartGame, and the
    /// objects the table looks up by name. The game is the one the hall entered last
    /// (JYHallModel.LastGamePkgName, set with the scene name LastGameScene).
    /// </summary>
    public static class SubGameScene
    {
        public static bool IsSubGameScene(string sceneName)
        {
            return !LobbyScene.IsLobbyScene(sceneName) && sceneName == JYHallModel.Singleton.LastGameScene;
        }

        public static void Build()
        {
            switch (JYHallModel.Singleton.LastGamePkgName)
            {
                case Contants.PKGNAME_XLCHMJ:
                    // The manager first: GameRootPanel.Awake starts the game through XLCH_SceneManage.Instance.
                    new GameObject("SceneManage").AddComponent<XLCH_SceneManage>();
                    GameObject camera = new GameObject("UICamera");
                    camera.AddComponent<Camera>();
                    camera.AddComponent<UICamera>();
                    new GameObject("base_score").AddComponent<UILabel>();
                    new GameObject("PanelRoot").AddComponent<GameRootPanel>();
                    break;
            }
        }

        /// <summary>
        /// The game's scene is up, its scene manager's StartGame ran and the table root has started.
        /// </summary>
        public static bool TableEntered()
        {
            if (!IsSubGameScene(SceneManager.GetActiveScene().name) || !PermanentModel.HasBeenToGame)
            {
                return false;
            }
            switch (JYHallModel.Singleton.LastGamePkgName)
            {
                case Contants.PKGNAME_XLCHMJ:
                    return XLCH_SceneManage.Instance != null && MaJiangGameModule.Instance.GameState == MjGameStateType.Inited;
            }
            return false;
        }

        public static string ManagerName()
        {
            switch (JYHallModel.Singleton.LastGamePkgName)
            {
                case Contants.PKGNAME_XLCHMJ:
                    return typeof(XLCH_SceneManage).Name;
            }
            return null;
        }
    }
}
