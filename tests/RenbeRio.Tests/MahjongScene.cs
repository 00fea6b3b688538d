using System;
using System.IO;
using System.Reflection;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The XLCH mahjong table scene on the engine stand-in's placeholders, as the table tests share it.
    /// </summary>
    internal static class MahjongScene
    {
        /// <summary>
        /// A scene object made from the placeholder the engine stand-in gives for a missing prefab.
        /// </summary>
        public static GameObject Placeholder(string name)
        {
            GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + name, typeof(GameObject)));
            go.name = name;
            return go;
        }

        /// <summary>
        /// Puts the script on the placeholder of a prefab, as the real prefab has it, and points the
        /// Inspector fields it leaves empty at placeholder children named after the fields.
        /// </summary>
        public static void Prefab(string path, Type script)
        {
            GameObject prefab = (GameObject)Resources.Load(path, typeof(GameObject));
            Component c = prefab.GetComponent(script);
            foreach (FieldInfo f in script.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType.IsArray && typeof(Component).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    Array items = (Array)f.GetValue(c);
                    for (int i = 0; i < items.Length; i++)
                    {
                        items.SetValue(prefab.transform.Find(f.Name + i).GetComponent(f.FieldType.GetElementType()), i);
                    }
                }
                else if (f.GetValue(c) == null && f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, prefab.transform.Find(f.Name).gameObject);
                }
                else if (f.GetValue(c) == null && typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(c, prefab.transform.Find(f.Name).GetComponent(f.FieldType));
                }
            }
        }

        /// <summary>
        /// A new table scene with the objects the handlers look up: the NGUI camera, PanelRoot with
        /// the scene's button receiver, the tile panel MJPUI draws into and the tile operations;
        /// the scripts of the prefabs the table loads sit on their placeholders, and the head atlas
        /// holds its images. Effects are off, so no effect prefabs are needed.
        /// </summary>
        public static void Build()
        {
            GameConfig();
            // The table's own scene: the last test's scene objects go, the game-wide ones stay.
            SceneManager.LoadScene("MahjongTable");
            EngineLoop.Tick(0.02f);
            MJPUIhelper.Clear();
            ButtonPanelUtil.ini();
            ChaTingUtil.ini();
            GameMain.IsEffect = false;
            GameObject camera = new GameObject("UICamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            Prefab("Prefabs/Clock", typeof(Clock));
            Prefab("Prefabs/Game/Change3Cards", typeof(Change3Cards));
            Prefab("Prefabs/Game/DiceAni", typeof(DiceAnimation));
            Prefab("Prefabs/Game/Count", typeof(Count));
            Prefab("Prefabs/Game/CountOther", typeof(Count));
            Placeholder("PanelRoot").AddComponent<GameButtonMessager>();
            Placeholder("MJPUIPanel").AddComponent<MJPUIPanel>().gameObject.AddComponent<UIPanel>();
            Placeholder("PaiOperation").AddComponent<PaiOperation>();
            // The head atlas (a placeholder here) holds the eight avatars and two other images.
            RenbeRio.Modules.ImageTitle heads = ResourceManager.Instance.LoadPrefab("UserHeadAtlas", "Prefabs/Atlas/").GetComponent<RenbeRio.Modules.ImageTitle>();
            for (int i = heads.Images.Count; i < 10; i++)
            {
                Sprite head = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
                head.name = "head" + i;
                heads.Images.Add(head);
            }
            EngineLoop.Tick(0.02f);
        }

        /// <summary>
        /// The table's settings (Config/game: guide tip counts and texts) are not in the project;
        /// where none is found, the table reads an empty one from a scratch Resources folder.
        /// </summary>
        private static void GameConfig()
        {
            if (HelperConfig.Load("game") != null)
            {
                return;
            }
            string saved = EngineLoop.ResourcesPath;
            string resources = Path.Combine(Path.GetTempPath(), "MahjongTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(resources, "Config"));
            File.WriteAllText(Path.Combine(Path.Combine(resources, "Config"), "game.txt"), string.Empty);
            EngineLoop.ResourcesPath = resources;
            try
            {
                Assert.NotNull(HelperConfig.Load("game"));
            }
            finally
            {
                EngineLoop.ResourcesPath = saved;
                Directory.Delete(resources, true);
            }
        }
    }
}
