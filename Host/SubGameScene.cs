using System.Collections.Generic;
using System.Reflection;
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
                    // The base score's label (found by name) and the top bar with its leave, settings and robot buttons.
                    SceneObject("base_score");
                    SceneObject("TopBar").AddComponent<TopBar>();
                    LeaveTip();
                    ChangeDeskButton();
                    MahjongTable();
                    TableRoot();
                    break;
                case Contants.PKGNAME_FOURDDZ:
                    Ddz4PTable();
                    break;
                case Contants.PKGNAME_THREEDDZ:
                    Ddz3PTable();
                    break;
            }
        }

        /// <summary>
        /// The mahjong table's objects: NGUI's camera, the prefabs the table loads with their scripts,
        /// the tile panel MJPUI draws into, the tile operations, the settings' anchor, and PanelRoot with
        /// the receiver of the table's buttons and the tips' panel, the claims' effects and the chat bubble.
        /// PanelRoot is the scene's own object: the popups it holds are there only once put there.
        /// </summary>
        public static void MahjongTable()
        {
            GameObject camera = SceneObject("UICamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            Prefab("Prefabs/Clock", typeof(Clock));
            Prefab("Prefabs/Game/Change3Cards", typeof(Change3Cards));
            Prefab("Prefabs/Game/DiceAni", typeof(DiceAnimation));
            DiceRoll();
            Prefab("Prefabs/Game/Count", typeof(Count));
            Prefab("Prefabs/Game/CountOther", typeof(Count));
            PlayerCard();
            SceneObject("MJPUIPanel").AddComponent<MJPUIPanel>().gameObject.AddComponent<UIPanel>();
            SceneObject("PaiOperation").AddComponent<PaiOperation>();
            SceneObject("UI Root (2D)").transform.Find("Camera/AnchorCenter");
            GameObject root = new GameObject("PanelRoot");
            SceneObject("PanelTip").transform.SetParent(root.transform, false);
            root.AddComponent<GameButtonMessager>();
            ClaimEffects();
            SpeakBubbles();
        }

        // The claims' effects (peng, gang, hu, self-drawn hu) and a gang's wind (a concealed one's rain),
        // loaded by a path that names no prefab.
        private static void ClaimEffects()
        {
            foreach (string effect in new[] { "Oper/pa/fx_peng", "Oper/pa/fx_gang", "Oper/pa/fx_hu", "Oper/pa/fx_zimo", "GuaFeng/fx_xuanfen", "XiaYu/fx_xiayu" })
            {
                Resources.Load<GameObject>("Atlases/Ani/" + effect);
            }
        }

        // The dice's roll: its sprite animation plays the roll's frames (two blank ones) once, then the
        // dice show their numbers.
        private static void DiceRoll()
        {
            UISpriteAnimation roll = Resources.Load<GameObject>("Prefabs/Game/DiceAni").GetComponent<DiceAnimation>().SpriteAni;
            roll.loop = false;
            UIAtlas frames = roll.GetComponent<UISprite>().atlas;
            for (int frame = frames.spriteList.Count + 1; frame <= 2; frame++)
            {
                UISpriteData sprite = new UISpriteData();
                sprite.name = "dice_roll_" + frame;
                frames.spriteList.Add(sprite);
            }
        }

        // The chat bubble: its root's script removes it after its time; each seat's bubble, before and in
        // the game, holds its text and its background, and is hidden until a message shows it.
        private static void SpeakBubbles()
        {
            Transform speak = Resources.Load<GameObject>("Prefabs/Game/Speak").transform;
            speak.GetComponent<Speak>();
            foreach (string seat in new[] { "self", "right", "against", "left" })
            {
                foreach (string bubble in new[] { "pre_" + seat, "game_" + seat })
                {
                    speak.Find(bubble + "/text").GetComponent<UILabel>();
                    speak.Find(bubble + "/speak_bg").GetComponent<UISprite>();
                    speak.Find(bubble).gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The head prefab's picture, whose tap opens the head's card (its info panel), and the card,
        /// whose kick button asks the hall to send the player away.
        /// </summary>
        private static void PlayerCard()
        {
            UI_UserHeadRef head = Resources.Load<GameObject>("Prefabs/Game/UserHead").GetComponent<UI_UserHeadRef>();
            head.HeadImage.GetComponent<HeadClick>().Reffer = head;
            GameObject card = head.UserInfoPanel;
            UIButtonMessage kick = card.GetComponent<UI_UserInfoPanelRef>().KickOne.GetComponent<UIButtonMessage>();
            kick.target = card;
            kick.functionName = "KickOutThisPeople";
        }

        /// <summary>
        /// The mahjong table's root on PanelRoot, its tips shown in PanelTip; it starts the game.
        /// </summary>
        public static GameRootPanel TableRoot()
        {
            GameObject root = GameObject.Find("/PanelRoot");
            GameRootPanel table = root.AddComponent<GameRootPanel>();
            table.PanelTip = root.transform.Find("PanelTip");
            return table;
        }

        /// <summary>
        /// The tip the top bar's leave opens mid-round (it hides itself as it starts): NGUI buttons whose
        /// clicks call its confirm, leave-for-now and cancel.
        /// </summary>
        public static LeftTipPan LeaveTip()
        {
            LeftTipPan tip = SceneObject("LeftTipPan").AddComponent<LeftTipPan>();
            EventDelegate.Add(tip.Btn_confirm.AddComponent<UIButton>().onClick, tip.ClickConfirm);
            EventDelegate.Add(tip.Btn_left.AddComponent<UIButton>().onClick, tip.ClickLeft);
            EventDelegate.Add(tip.Btn_cancel.AddComponent<UIButton>().onClick, tip.ClickCancel);
            return tip;
        }

        /// <summary>
        /// The change-desk button: NGUI's image button on its sprite, and ChangeDesk taking its click.
        /// </summary>
        public static GameObject ChangeDeskButton()
        {
            GameObject button = SceneObject("ChangeDeskButton");
            button.AddComponent<UIImageButton>().target = button.AddComponent<UISprite>();
            button.AddComponent<ChangeDesk>();
            return button;
        }

        // A prefab's script, as the prefab holds it: its arrays of parts point at the children named
        // after the field and the index (the other parts come with the placeholder).
        private static void Prefab(string path, System.Type script)
        {
            GameObject prefab = Resources.Load<GameObject>(path);
            Component c = prefab.GetComponent(script);
            foreach (FieldInfo f in script.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType.IsArray && typeof(Component).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    System.Array items = (System.Array)f.GetValue(c);
                    for (int i = 0; i < items.Length; i++)
                    {
                        items.SetValue(prefab.transform.Find(f.Name + i).GetComponent(f.FieldType.GetElementType()), i);
                    }
                }
            }
        }

        /// <summary>
        /// The four-player dou-di-zhu table scene; returns its PlayControl.
        /// </summary>
        public static PlayControl Ddz4PTable()
        {
            GameObject table = DdzTable("DDZ4P", 4, typeof(DDZ4P_SceneManage), typeof(PlayCardType), typeof(TipsLogic), typeof(TitleButton),
                typeof(PlayerNodeShow), typeof(SettleScript), typeof(PanelControl), typeof(PlayControl));
            table.GetComponent<TitleButton>()._ListTitleButton = TitleButtons();
            PanelControl panel = table.GetComponent<PanelControl>();
            panel.root = GameObject.Find("/UGUIPanels");
            panel.root_panel = GameObject.Find("/Panels");
            table.SetActive(true);
            return table.GetComponent<PlayControl>();
        }

        /// <summary>
        /// The three-player dou-di-zhu table scene; returns its PlayControlDDZ3P.
        /// </summary>
        public static PlayControlDDZ3P Ddz3PTable()
        {
            GameObject table = DdzTable("DDZ3P", 3, typeof(SceneManageDDZ3P), typeof(PlayCardTypeDDZ3P), typeof(TipsLogicDDZ3P), typeof(TitleButtonDDZ3P),
                typeof(PlayerNodeShowDDZ3P), typeof(SettleScriptDDZ3P), typeof(PanelControlDDZ3P), typeof(PlayControlDDZ3P));
            table.GetComponent<TitleButtonDDZ3P>()._ListTitleButton = TitleButtons();
            PanelControlDDZ3P panel = table.GetComponent<PanelControlDDZ3P>();
            panel.root = GameObject.Find("/UGUIPanels");
            panel.root_panel = GameObject.Find("/Panels");
            table.SetActive(true);
            return table.GetComponent<PlayControlDDZ3P>();
        }

        // The dou-di-zhu table scene: the objects the table's scripts find by name and the art they load by
        // a path that names no prefab, then the table with its scripts (the scene manager first), left
        // inactive for its references to the scene; it wakes once all are on it, as a scene loads them.
        private static GameObject DdzTable(string tableName, int seats, params System.Type[] scripts)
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
            // The banker's and the farmers' figures, the effects, and the image a card sits in.
            Resources.Load<GameObject>("VFX/dizhu/dizhu").GetComponent<Animator>();
            Resources.Load<GameObject>("VFX/nonmin/nongmi").GetComponent<Animator>();
            Resources.Load<GameObject>("VFX/FX_guexchange");
            Resources.Load<GameObject>("VFX/FX_gustart");
            Resources.Load<GameObject>("Prefebs/CardNewBig").GetComponent<Image>();
            GameObject table = SceneObject(tableName);
            table.SetActive(false);
            foreach (System.Type script in scripts)
            {
                table.AddComponent(script);
            }
            return table;
        }

        // The title's shape tabs in their order: bomb, plane, double run, run, triple.
        private static List<Button> TitleButtons()
        {
            List<Button> buttons = new List<Button>();
            for (int i = 1; i <= 5; i++)
            {
                buttons.Add(GameObject.Find("/Title").transform.Find("Button_" + i).GetComponent<Button>());
            }
            return buttons;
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
