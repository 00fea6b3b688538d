using UnityEngine;

namespace Host
{
    /// <summary>
    /// What the six lobby scenes hold for the code, without art: the canvas tree the views are put in
    /// and the "Scene" object whose JYScene picks the scene's controller.
    /// </summary>
    public static class LobbyScene
    {
        public const string PanelRootPath = "Canvas/UGUIPanels/Panels";

        private static readonly string[] sNames = { "Loading", "HallVersionCheck", "Hall", "Room", "Table", "GameLoading" };

        public static bool IsLobbyScene(string sceneName)
        {
            return System.Array.IndexOf(sNames, sceneName) >= 0;
        }

        public static void Build()
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            GameObject panels = new GameObject("UGUIPanels", typeof(RectTransform));
            panels.transform.SetParent(canvas.transform, false);
            new GameObject("Panels", typeof(RectTransform)).transform.SetParent(panels.transform, false);
            GameObject background = new GameObject("BG_UI", typeof(RectTransform));
            background.transform.SetParent(panels.transform, false);
            // UIBG is internal to the game's scripts; the scene names it by its class, as Unity scenes do.
            background.AddComponent(typeof(JYScene).Assembly.GetType("UIBG", true));

            // Last, so the controller finds the canvas when JYScene wakes.
            new GameObject("Scene").AddComponent<JYScene>();
        }
    }
}
