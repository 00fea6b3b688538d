/*
 * Static uGUI helpers. They find objects by name with type prefixes (Input_, Panel_, Sprite_,
 * Button_), fetch components, log misses and instantiate panel prefabs under the Canvas.
 * GetComponent chains FindGameObject and FindComponent. Each of those logs its own miss, so a
 * failed lookup returns null and leaves an error in the log. DoWith runs a callback on a component
 * when it is present, and GetUserNickNameWithColor forwards a vip-based key to HelperConfig.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Eldeto.Common;

namespace RenbeRio.Helper
{
	/// <summary>
	/// Helper类，UI
	/// </summary>
	public class HelperUI
	{
	
        /// <summary>
        /// Tag for the messages DoWith writes through HelperLog.
        /// </summary>
        private const string TAG = "HelperUI";

		private const string INPUT = "Input_";
		private const string PANEL = "Panel_";
		private const string SPRITE = "Sprite_";
		private const string BUTTON = "Button_";

		private const string ERROR = "ERROR";

		// 显示资源库中的UIPanel
		public static GameObject ShowPrefabUI(string name, Transform parent = null)
		{
			if (parent == null)
			{
				// Throws if no object named "Canvas" exists.
				parent = GameObject.Find("Canvas").transform;
			}

			// The name is appended with no separator: "Shop" loads "Prefabs/UIPanelShop".
			UnityEngine.Object panelObj = Resources.Load("Prefabs/UIPanel" + name);
			if (panelObj == null)
			{
				DebugLog.LogErr("<Prefabs/" + name + "> can NOT found!");
				return null;
			}

			GameObject panelInstance = UnityEngine.Object.Instantiate(panelObj) as GameObject;
			if (panelInstance != null)
			{
				// Parenting keeps world position, so scale and position are reset afterwards to
				// place the panel in the parent's space.
				panelInstance.transform.parent = parent;
                panelInstance.transform.SetAsLastSibling();
				RectTransform rectT = panelInstance.transform.GetComponent<RectTransform>();
				rectT.localScale = Vector3.one;
				rectT.localPosition = Vector3.zero;
				// A zero sizeDelta makes the rect equal to its anchors' area. With stretch
				// anchors, the panel fills the parent.
				rectT.sizeDelta = Vector2.zero;
			}

			return panelInstance;
		}
		
        /// <summary>
        /// 用于在Inspector面板上显示控件的名字
        /// </summary>
        /// <param name="uiType">控件类型</param>
        /// <param name="name">控件名字</param>
        /// <returns></returns>
		public static string GetValue(string uiType, string name)
		{
		    // GetValue("Input_", "Name") gives "Input_Name".
		    return uiType + name;
		}
        
		// 找到GameObject
		public static GameObject FindeGameObject(string name)
		{
			// Unlike FindGameObject, this logs nothing on a miss and simply returns null.
			return GameObject.Find(name);
		}
		// 找到GameObject
		public static bool FindGameObject(string name, out GameObject obj)
		{
			obj = GameObject.Find(name);
			if (obj == null) 
			{
				DebugLog.LogErr("{0} canNOT be found.", name);
				return false; 
			}
			return true;
		}

        // 找到组件
        public static bool FindComponent<T>(GameObject obj, out T component)
            where T : UnityEngine.Component
		{
			// A null obj throws here rather than returning false.
			component = obj.GetComponent<T>();
			if (component == null) 
			{
				DebugLog.LogErr("{0}'s component<{1}> canNOT found.", obj, typeof(T));
				return false;
			}
			return true;
		}

        // 找到组件
        public static T GetComponent<T>(string name) 
            where T : UnityEngine.Component
        {
			GameObject obj;
			T find = default(T);
			// Short-circuits, so the component lookup runs only when the object was found. Each
			// step logs its own failure.
			if (FindGameObject(name, out obj) && FindComponent<T>(obj, out find))
			{
				return find;
			}
			return default(T);
        }

		// 找到组件
		public static bool FindComponent<T>(string name, out T component)
			where T : UnityEngine.Component
		{ 
			// Any logging has already been done inside GetComponent.
			component = GetComponent<T>(name);
			return component != null;
		}
        
		// 获得输入框值
		public static string GetInputValue(string name)
		{
			InputField temp = GetInput(name);
            // A missing field makes temp null, and this line then throws.
            return temp.text;
		}
		// 设置输入框的值
		public static void SetInputValue(string name, string value)
		{
			InputField input = GetInput(name);
			if (input == null)
			{
				DebugLog.LogErr("Not Find Input {0}", name);
				return;
			}
			// Writes the first Text found on the field or its children, in hierarchy order, and
			// also sets input.text.
			input.GetComponentInChildren<Text>().text = value;
			input.text = value;
		}
		// 获得输入框
		public static InputField GetInput(string name)
		{
            return GetComponent<InputField>(INPUT + name);
		}

        // 获得Panel
        public static GameObject GetPanel(string name)
        {
            // Panels and buttons come back as GameObjects with no error logged. Sprites go through
            // GetComponent and do log.
            return FindeGameObject(PANEL +name);
        }
		// 获得Button
		public static GameObject GetButton(string name)
		{
            return FindeGameObject(BUTTON + name);
		}
		// 获得Sprite
		public static SpriteRenderer GetSprite(string name)
		{
			return GetComponent<SpriteRenderer>(SPRITE + name);
		}

        // 处理
        public static bool DoWith<T>(GameObject gameObject, ActionWith<T> actionWith)
            where T : UnityEngine.Component
        {
            if (gameObject == null)
            {
                // Both failure paths return false without calling actionWith, so the return value
                // tells the caller whether the action ran.
                HelperLog.E(TAG, "gameObject is NULL!", null);
                return false;
            }

            T component = gameObject.GetComponent<T>();
            if (component == null) 
            { 
                HelperLog.E(TAG, String.Format("\"{0}\" NOT FOUND on [{1}]!", typeof(T), gameObject), null); 
                return false; 
            }

            actionWith(component);

            return true;
        }
		public static string GetUserNickNameWithColor(int vip, string nickName)
		{
			// The key is built from the "nickname_color_vip_" prefix and the vip level, and
			// nickName is passed along with it to HelperConfig.Get.
			string key = StringUtils.Contact("nickname_color_vip_", vip);
			return HelperConfig.Get(key, nickName);
		}
	}
}
