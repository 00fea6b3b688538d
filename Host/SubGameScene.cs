using Eldeto.Game.MaJiang.Base;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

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
                    SceneObject("SceneManage").AddComponent<XLCH_SceneManage>();
                    // NGUI's camera, the base score's label (found by name) and the table's root.
                    GameObject camera = SceneObject("UICamera");
                    camera.AddComponent<Camera>();
                    camera.AddComponent<UICamera>();
                    SceneObject("base_score");
                    SceneObject("PanelRoot").AddComponent<GameRootPanel>();
                    break;
                case Contants.PKGNAME_FOURDDZ:
                    BuildDdzTable("DDZ4P", 4, typeof(DDZ4P_SceneManage), typeof(PlayCardType), typeof(TipsLogic), typeof(TitleButton),
                        typeof(PlayerNodeShow), typeof(SettleScript), typeof(PanelControl), typeof(PlayControl));
                    break;
                case Contants.PKGNAME_THREEDDZ:
                    BuildDdzTable("DDZ3P", 3, typeof(SceneManageDDZ3P), typeof(PlayCardTypeDDZ3P), typeof(TipsLogicDDZ3P), typeof(TitleButtonDDZ3P),
                        typeof(PlayerNodeShowDDZ3P), typeof(SettleScriptDDZ3P), typeof(PanelControlDDZ3P), typeof(PlayControlDDZ3P));
                    break;
            }
        }

        // The dou-di-zhu table scene: the objects the table's scripts find by name, then the table with
        // its scripts (the scene manager first), woken together once all are on it, as a scene loads them.
        private static void BuildDdzTable(string tableName, int seats, params System.Type[] scripts)
        {
            foreach (string name in new[] { "Panels", "PlayerNode", "TableInfo", "HandCard", "ChatNode", "ServerInfo", "Title" })
            {
                SceneObject(name);
            }
            // Each clock shows its seconds in a text below it (the scripts look for it with GetComponentInChildren).
            SceneObject("UGUIPanels").transform.Find("SettlePanel/Clock").GetComponent<Text>();
            for (int i = 0; i < seats; i++)
            {
                SceneObject("CardPlay" + i).transform.Find("Clock").GetComponent<Text>();
            }
            GameObject table = SceneObject(tableName);
            table.SetActive(false);
            foreach (System.Type script in scripts)
            {
                table.AddComponent(script);
            }
            table.SetActive(true);
        }

        // A scene object without its art: the engine stand-in's placeholder, whose children and components
        // come into being as the scripts look them up.
        private static GameObject SceneObject(string name)
        {
            GameObject go = Object.Instantiate(Resources.Load<GameObject>(SceneManager.GetActiveScene().name + "/" + name));
            go.name = name;
            return go;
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
                case Contants.PKGNAME_FOURDDZ:
                    return DDZ4P_SceneManage.Instance != null && PlayControl.GetInstance() != null;
                case Contants.PKGNAME_THREEDDZ:
                    return SceneManageDDZ3P.Instance != null && PlayControlDDZ3P.GetInstance() != null && PlayControlDDZ3P.GetInstance().StationNode != null;
            }
            return false;
        }

        public static string ManagerName()
        {
            switch (JYHallModel.Singleton.LastGamePkgName)
            {
                case Contants.PKGNAME_XLCHMJ:
                    return typeof(XLCH_SceneManage).Name;
                case Contants.PKGNAME_FOURDDZ:
                    return typeof(DDZ4P_SceneManage).Name;
                case Contants.PKGNAME_THREEDDZ:
                    return typeof(SceneManageDDZ3P).Name;
            }
            return null;
        }
    }
}
