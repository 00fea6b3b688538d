/*
 * Exposes hall, table and user state to Lua scripts through static wrappers over HallLogic's
 * current room, table data manager and user manager. It also provides UI, coroutine, raycast, web
 * view, font, sharing and audio helpers. HallLogicApi reads room flags and seat occupants, and API
 * gives Lua access to Unity and platform features. BundleLoader loads the current game's asset
 * bundle into the GameSession asset list. It runs as a coroutine on a lazily created persistent
 * object and reports progress through a callback, and the bundle stays loaded until
 * UnloadAssetBundle is called.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using RenbeRio;
using SLua;
using Eldeto.Common;
using Eldeto.Common.TF;
namespace Lunity {
	/// <summary>
	/// Static wrappers registered for Lua. The room predicates all read HallLogic.CurrentRoom, so
	/// they reflect whichever room the hall currently holds.
	/// </summary>
	[CustomLuaClass]
	public class HallLogicApi
	{
		//房间，不包含培训赛
		public static bool isMoneyRoom() {
			return HallLogic.CurrentRoom.isMoneyRoom;
		}

		//房间，不包含培训赛
		public static bool isJettonRoom() {
			return HallLogic.CurrentRoom.isJettonRoom;
		}
		
		//房间，不包含培训赛
		public static bool isGoldRoom() {
			return HallLogic.CurrentRoom.isGoldRoom;
		}
		
		//房间，不包含培训赛
		public static bool isScoreRoom() {
			return HallLogic.CurrentRoom.isScoreRoom;
		}

		//房间，正式赛和培训赛
		public static bool isMatchRoom() {
			return HallLogic.CurrentRoom.isMatchRoom;
		}

		//房间，只是正式赛
		public static bool isCommonMatchRoom() {
			return HallLogic.CurrentRoom.isCommonMatchRoom;
		}
		
		public static bool isJJRoom() {
			return HallLogic.CurrentRoom.isJJRoom;
		}

		/// <summary>
		/// Looks up the table the local player sits at; curr_table is cast to ushort to match the
		/// manager's key type.
		/// </summary>
		public static table_data GetCurrentTableData() {
            return HallLogic.m_tableDataManager.GetTableData((ushort)HallLogic.curr_table);
		}

	    /// <summary>
	    /// Reads one seat of any table by id, not only the player's own table.
	    /// </summary>
	    public static HallLogic.UserData GetTableUserData(ushort tableId, byte chairId)
	    {
            var data = HallLogic.m_tableDataManager.GetTableData(tableId);
	        var userData = data.GetGameUserData(chairId);
	        return userData;
	    } 

		public static TableSetting GetTableSetting(byte table) {
            return HallLogic.m_tableDataManager.GetTableSetting((ushort)table);
		}

		public static TableSetting[] GetRoomTable(int tableCount) {
            return HallLogic.m_tableDataManager.GetTableSettings();
		}
		
		/// <summary>
		/// Collects the occupants of seats 1 through 4 of the current table and skips empty seats,
		/// so the array holds zero to four users. A missing table logs an error and yields an empty
		/// array rather than null.
		/// </summary>
		public static HallLogic.UserData[] getTableUserData() {
			table_data tableData = GetCurrentTableData();
			List<HallLogic.UserData> userList = new List<HallLogic.UserData> ();
			if (tableData != null) {
				for (int i = 1; i <= 4; i++) {
					HallLogic.UserData user = tableData.GetGameUserData((byte)i);
					if (user != null) {
						userList.Add (user);
					}
				}
			} else {
                DebugLog.LogErr("getTableUserData| tableData is null");
			}
			return userList.ToArray();
		}

		/// <summary>
		/// Same seat scan with a seat count given by the caller: seatNumber 6 checks seats 1 to 6,
		/// and zero or a negative count returns an empty array.
		/// </summary>
		public static HallLogic.UserData[] GetTableUserDataArray (int seatNumber)
		{
			table_data tableData = GetCurrentTableData();
			List<HallLogic.UserData> userList = new List<HallLogic.UserData> ();
			if (tableData != null) {
				for (int i = 1; i <= seatNumber; i++) {
					HallLogic.UserData user = tableData.GetGameUserData((byte)i);
					if (user != null) {
						userList.Add (user);
					}
				}
			} else {
                DebugLog.LogErr("GetTableUserDataArray| tableData is null, seatNumber={0}", seatNumber);
			}
			return userList.ToArray();
		}

	    /// <summary>
	    /// Variant for any table by id, with the same empty-array result and error log when the
	    /// table is missing.
	    /// </summary>
	    public static HallLogic.UserData[] GetTableUserDataArray (ushort tableId, int seatNumber)
	    {
	        var tableData = HallLogic.m_tableDataManager.GetTableData(tableId);
	        var userList = new List<HallLogic.UserData>();
	        if (tableData != null)
	        {
	            for (var i = 1; i <= seatNumber; i++)
	            {
	                var user = tableData.GetGameUserData((byte) i);
	                if (user != null)
	                {
	                    userList.Add(user);
	                }
	            }
	        }
	        else
	        {
                DebugLog.LogErr("GetTableUserDataArray| tableData is null, tableId={0}, seatNumber={1}", tableId, seatNumber);
	        }
	        return userList.ToArray();
	    }

		/// <summary>
		/// Maps a state name from Lua to the matching UserData check; "IsDate" is answered by
		/// IsSubscriber. An unknown name, an absent user, or a user whose _userID differs from the
		/// requested id all give false.
		/// </summary>
		public static bool isMathingState(int userId, string stateNem) {
			HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser((uint)userId);
			if (user != null && user._userID == userId) {
				switch (stateNem) {
					case "IsReady":
						return user.IsReady();
					case "IsPlaying":
						return user.IsPlaying();
					case "IsCutting":
						return user.IsCutting();
					case "IsAllowWatcher":
						return user.IsAllowWatcher();
					case "IsWatcher":
						return user.IsWatcher();
					case "IsDate":
						return user.IsSubscriber();
					}
			}
			return false;
		}

		public static HallLogic.UserData GetUserData(int uid) {
            var user = HallLogic.m_hallUserDataManager.GetUser((uint)uid);
			return user;
		}

		public static TableDataManager GetTableDataManager() {
		    return HallLogic.m_tableDataManager;
		}

		public static RoomModule GetRoomMousule()
		{
			return RoomModule.Singleton;
		}
		
		public static CommModule GetCommModule()
		{
			return CommModule.Singleton;
		}

		public static bool IsNetReachable ()
		{
			return RenbeRio.Modules.GameModel.Singleton.HasNet;
		}

	    /// <summary>
	    /// The game node found alongside the room info is discarded; only the room info reaches
	    /// Lua.
	    /// </summary>
	    public static RandomMatchRoomInfo GetRMMatchRoomInfo(int serverId)
	    {
	        GameNode gameNode;
            return BaseSingleton<RoomManager>.Instance.GetRMRoomInfoByServerId(serverId, out gameNode);
	    }
	    //获取特定桌子的
        public static TableSetting GeTableSetting(int tableId)
        {
            // Resolves through GetTableSettingByLevel, so the int argument is used as a level key
            // after the ushort cast.
            return HallLogic.m_tableDataManager.GetTableSettingByLevel((ushort)tableId);
        }



    }
	
	/// <summary>
	/// Static helpers for Lua that touch Unity objects, tweens, physics, web views, fonts and
	/// platform sharing.
	/// </summary>
	[CustomLuaClass]
	public static class API {
		public enum EM_FontType {
			ZZGF,
			MINISIMPLE_LIGHT,
			MINISIMPLE_BOLD
		}
		
		private static string _GetTargetPlatform = null;
		/// <summary>
		/// Returns the cached value when one is set, otherwise the fixed string "android".
		/// </summary>
		public static string GetTargetPlatform {
			get {
				if (_GetTargetPlatform != null)
					return _GetTargetPlatform;
				string result = "android";
				return result;
			}
		}
		
		/// <summary>
		/// Destroy is deferred to the end of the frame, so childCount and the child indices stay
		/// stable while the loop runs, and every child is scheduled for removal.
		/// </summary>
		public static void ClearChildren(GameObject obj) {
			if (obj == null) return;
			
			for(int i = 0; i < obj.transform.childCount; ++i)
				GameObject.Destroy(obj.transform.GetChild(i).gameObject);
		}
		
		/// <summary>
		/// Resolves the component type from its name at runtime and adds it only if the object
		/// lacks one, returning either the existing or the new component.
		/// </summary>
		public static object AddMissComponent(GameObject obj, string classname) {
			Type cc = Type.GetType(classname);
			
			object uc = obj.GetComponent(cc);
            if (uc == null)
            {
                uc = obj.AddComponent(cc);
            }
            return uc;
		}
		
		public static void StartCoroutine(IEnumerator ie) {
			LuaActivity.GetActivity().StartCoroutine(ie);
		}
		
		/// <summary>
		/// Lets Lua wait on a Unity yield instruction such as WaitForSeconds and then run a Lua
		/// callback; the coroutine is hosted by the LuaActivity object.
		/// </summary>
		public static void RunCoroutine(YieldInstruction ins, LuaFunction func, object args) {
			StartCoroutine(doCoroutine(ins, func, args));
		}
		
		static IEnumerator doCoroutine(YieldInstruction ins, LuaFunction func, object args) {
			yield return ins;
             // A null args calls the Lua function with no arguments instead of passing nil.
             if(args != null)
                 func.call(args);
             else
                 func.call();
		}

		/// <summary>
		/// The bool result of Physics.Raycast is returned boxed as object, with the hit filled
		/// through the out parameter.
		/// </summary>
		public static object Raycast(Ray ray, out RaycastHit hit) {
			return Physics.Raycast(ray, out hit);
		}
		
		public static object Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
			return Physics.Raycast(ray, out hit, distance, layerMask);
		}

		/// <summary>
		/// Tests the current mouse position against every raycaster of the current EventSystem; any
		/// hit at all counts as being over UI.
		/// </summary>
		public static bool IsPointerOverUIObject() {
			PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
			eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			List<RaycastResult> results = new List<RaycastResult>();
			EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
			return results.Count > 0;
		}

		/// <summary>
		/// Limits the test to one canvas by using only that canvas's GraphicRaycaster at the given
		/// screen position.
		/// </summary>
		public static bool IsPointerOverUIObject(Canvas canvas, Vector2 screenPosition)
		{
			PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
			eventDataCurrentPosition.position = screenPosition;
			
			GraphicRaycaster gr = canvas.gameObject.GetComponent<GraphicRaycaster>();
			List<RaycastResult> results = new List<RaycastResult>();
			gr.Raycast(eventDataCurrentPosition, results);
			return results.Count > 0;
		}
		
		public static void UIFadeIn(GameObject obj, float duration, float delay = 0.0f, TweenCallback callback = null) {
			if (obj == null)
				return;
			
			CanvasGroup canvasGroup = obj.GetComponent<CanvasGroup>();
			if (canvasGroup == null)
				canvasGroup = obj.AddComponent<CanvasGroup>();
			
			// The object is activated before fading. A hidden object starts from alpha 0; a shown
			// one fades from its current alpha, so the fade is invisible if the alpha is already 1.
			if (!obj.activeSelf)
				canvasGroup.alpha = 0f;
			obj.SetActive(true);
			Tweener t = canvasGroup.DOFade(1f, duration).SetDelay(delay);
			t.onComplete += callback;
		}
		
		/// <summary>
		/// Fades to transparent, then on completion restores alpha to 1 and deactivates the object,
		/// so a later UIFadeIn finds it inactive and starts from 0. The caller's callback is
		/// appended after that handler, so it runs once the object is already hidden.
		/// </summary>
		public static void UIFadeOut(GameObject obj, float duration, float delay = 0.0f, TweenCallback callback = null) {
			if (obj == null)
				return;

            CanvasGroup group = obj.GetComponent<CanvasGroup>();
			if (group == null)
                group = obj.AddComponent<CanvasGroup>();
				
			Tweener t = group.DOFade(0, duration).SetDelay(delay);
			t.onComplete += () => {
                group.alpha = 1;
				obj.SetActive(false);
			};
			t.onComplete += callback;
		}
		
		public static void UIMoveEaseOut(GameObject obj, Vector2 from, Vector2 to, float duration, float delay = 0.0f, TweenCallback callback = null) {
			RectTransform rt = obj.GetComponent<RectTransform>();
			if (rt == null)
				return;
			
			// Snaps to the start position before tweening, so the move always begins at from
			// wherever the object was; OutQuad slows it as it nears to.
			rt.anchoredPosition = from;
			Tweener t = rt.DOAnchorPos(to, duration).SetEase(Ease.OutQuad).SetDelay(delay);
			t.onComplete += callback;
		}

        public static bool IsShowingWebView ()
        {
			return HelperWebView.IsShow;
        }

		public static Vector3 SwitchVector3(float x, float y, float z)
		{
			Vector3 a = new Vector3(x, y, z);
			return a;
		}

        public static float GetBgMusicVolume() {
            return RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.BgMusicVolume;
        }

        public static float GetEffectVolume() {
            return RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.EffectVolume;
        }

        public static void CloseWebView()
        {
            HelperWebView.Close();
        }

        /// <summary>
        /// A null or empty partId returns at once. Otherwise the serial is fetched asynchronously
        /// and the activity URL is built from it. Messages whose path is "close" or "jumpRoom"
        /// close the view and then invoke closeWeb if one was given.
        /// </summary>
        public static void OpenActivityWebView (string partId, Action timeOut, Action<bool, int, string> loadFinish, Action closeWeb)
        {
            if (string.IsNullOrEmpty(partId)) return;
			HelperWebSN.GetSN(sn => {
				string url = UtilPartUrl.ActivityDetailUrl(sn, partId);
				HelperWebView.Show(url, loadFinish, msg => {
					switch(msg.Path){
					case "close":
					case "jumpRoom":
						HelperWebView.Close();
						if(closeWeb!=null){
							closeWeb();
						}
						break;
					}
				});
			});
        }

		public static Font LoadFont(string fontName)
		{
			return RenbeRio.Singleton<ResourceManager>.Instance.LoadFont(fontName);
		}

		public static void SetFont(GameObject obj, string fontName)
		{
			if (obj == null) {
				string msg = string.Format("SetFont({0}) error: gameobject is null\n {1}", fontName, new System.Diagnostics.StackTrace());
				LuaDebug.LogError(msg);
				return;
			}

			// The true argument includes inactive children. Texts that already have a font are
			// left untouched, so only unassigned ones receive fontName.
			Text[] texts = obj.GetComponentsInChildren<Text>(true);
			foreach (var t in texts)
			{
                if (t.font != null)
                    continue;

				UIExtention.SetFont(t, fontName);
			}

			Text text = obj.GetComponent<Text>();
            if (text != null && text.font == null) {
                UIExtention.SetFont(text, fontName);
            }
		}

		public static void SetFont(GameObject obj, EM_FontType type)
		{
			// ZZGF is the fallback for any enum value outside the three cases.
			string fontName = "ZZGF";
			switch (type) {
				case EM_FontType.ZZGF : fontName = "ZZGF"; break;
				case EM_FontType.MINISIMPLE_LIGHT : fontName = "MiniSimpleRegularYuan"; break;
				case EM_FontType.MINISIMPLE_BOLD : fontName = "MiniSimple"; break;
			}

			SetFont(obj, fontName);
		}
		
        public static void ReturnHall()
        {
            CommonManager.EnterHallFromTable();
        }

        /// <summary>
        /// A null texture returns false without sharing. Otherwise the picture is JPG-encoded and
        /// handed to the WechatSession target, and true means only that the request was passed on.
        /// </summary>
        public static bool SharePicToFriend (Texture2D pic, string content)
        {
            if (pic == null) return false;
            RenbeRio.Modules.PlatformHandle.SharePhoto(RenbeRio.Helper.SharePlatform.WechatSession, pic.EncodeToJPG(), content);
            return true;
        }

        public static bool SharePicToTimeLine (Texture2D pic, string content)
        {
            if (pic == null) return false;
            RenbeRio.Modules.PlatformHandle.SharePhoto(RenbeRio.Helper.SharePlatform.WechatTimeline, pic.EncodeToJPG(), content);
            return true;
        }

        /// <summary>
        /// A frameId of 0 is replaced by 700 before lookup. The sprite name is the decimal id, so 0
        /// resolves to "700" in PropAtlas.
        /// </summary>
        public static Sprite GetAvatarFrame(int frameId)
        {
            if (frameId == 0)
            {
                frameId = 700;
            }
            return RenbeRio.Helper.UtilAtlas.GetSprite(frameId.ToString(), "PropAtlas", string.Empty);
        }

		public static int JudgeMoneyInGame(int minSit, int maxSit, int judgeMoney)
		{
			return CommonManager.JudgeMoneyInGame(minSit, maxSit, judgeMoney);
		}
	}
	
	// Unity Serialize Bundle
	public class BundleLoader : MonoBehaviour {
		private static BundleLoader _instance;
		private static GameObject _obj;
		/// <summary>
		/// The single bundle currently held; Unload(true) in UnloadBundle releases it together with
		/// the objects loaded from it.
		/// </summary>
		private AssetBundle bundle;
		public delegate void LoadCallback(bool done, float progress, UnityException e);
		
		/// <summary>
		/// Lazily creates the singleton on a new host object marked DontDestroyOnLoad, so the
		/// loading coroutine and the loaded bundle survive scene changes.
		/// </summary>
		public static BundleLoader GetInstance()
        {
            if (_instance == null)
            {
				_obj = new GameObject("Lunity.BundleLoader");
				GameObject.DontDestroyOnLoad(_obj);
                _instance = _obj.AddComponent<BundleLoader>();
            }
            return _instance;
		}
		
		public const string MessageUnloadBundle = "MessageUnloadBundle";

		private GameSession GS {
			get { return GameSession.Instance; }
		}
		
		public static void LoadBundle(LoadCallback cb) {
			GetInstance().LoadBundleAsync(cb);
		}
		
		// load asset bundle 
		public void LoadBundleAsync(LoadCallback cb) {
			StartCoroutine(LoadAssetsCoroutine(cb));

		}
		
		// unload asset bundle
		public static void UnloadAssetBundle() {
			// Checks the field first so that unloading never creates a loader just to find nothing
			// to release.
			if (_instance != null)
				GetInstance().UnloadBundle();
		}
		
		public void UnloadBundle() {
			if (bundle != null) {
				Debug.Log("Unload Bundle!");
				bundle.Unload(true);
				bundle = null;
			}
		}
		
		/// <summary>
		/// Progress is split evenly: reading the bundle file maps to 0–0.5 and loading its assets
		/// maps to 0.5–1. A file request at progress 0.6 reports 0.3, and an asset request at 0.4
		/// reports 0.7. The callback fires once per frame while waiting.
		/// </summary>
		private IEnumerator LoadAssetsCoroutine(LoadCallback cb)
		{
			string bundlePath = PathManager.GetAssetBundlePathForGame(GS.gameName);
			AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromFileAsync(bundlePath);
			
			while(!bundleLoadRequest.isDone) {
				cb(false, bundleLoadRequest.progress * 0.5f, null);
				yield return new WaitForEndOfFrame();
			}
			
			bundle = bundleLoadRequest.assetBundle;
			
			// A failed load reports progress 0.5 with an exception and stops, leaving the
			// session's existing assets in place.
			if (bundle == null)
			{
				cb(false, 0.5f, new UnityException("Failed to load AssetBundle!"));
				yield break;
			}
			
			AssetBundleRequest assetLoadRequest = bundle.LoadAllAssetsAsync();
			while(!assetLoadRequest.isDone) {
				cb(false, 0.5f + assetLoadRequest.progress * 0.5f, null);
				yield return new WaitForEndOfFrame();
			}
			
			// The session's asset list is cleared only after every asset has loaded, so it is
			// replaced in one step and the final callback sees the complete set.
			GS.ClearAssets();
			
			foreach(UnityEngine.Object asset in assetLoadRequest.allAssets) {
				GS.AddAsset(asset);
			}
			
			cb(true, 1f, null);
		}
	}
}
