/*
 * Keeps one GameObject, found by name or else created with a LuaActivity and a GameController, and
 * returns those components through static accessors. On Start it fills the script search paths for
 * the current game before running the game's main Lua file, because the editor file loader in Lua
 * searches this list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SLua;

namespace Lunity
{
	public class LuaActivity : LuaBehaviour
	{
		private static string gameObjectName = "Lunity.LuaActivity"; 
		private static GameObject activityGameObject;
		
		public List<string> luaScriptSearchPaths = new List<string>();
		public string gameName { get { return GameSession.Instance.gameName; } }
		public string gameLuaMain { get { return GameSession.Instance.gameLuaMain; } }
		public Dictionary<string, UnityEngine.Object> assetsDict { get { return GameSession.Instance.assetsDict; } }
		
		
		public static GameObject GetActivityGameObject()
		{
            // Unity's bool check treats a destroyed GameObject as false, so a stale cached object
            // is looked up or rebuilt.
            if (activityGameObject)
                return activityGameObject;

			activityGameObject = GameObject.Find(gameObjectName);
			if(activityGameObject == null)
			{
				activityGameObject = new GameObject(gameObjectName);
				activityGameObject.AddComponent<LuaActivity>();
				activityGameObject.AddComponent<GameController>();
			}
			return activityGameObject;
		}
		
		public static LuaActivity GetActivity()
		{
			return GetActivityGameObject().GetComponent<LuaActivity>();
		}
		public static GameController GetGameController()
		{
			return GetActivityGameObject().GetComponent<GameController>();
		}
		
		
		void Start()
		{
			InitLuaScriptSearchPath();
			RunLuaMain();
		}
		
		void InitLuaScriptSearchPath()
		{
			if(luaScriptSearchPaths == null)
				luaScriptSearchPaths = new List<string>();
		
			// The common dir goes first, and the editor loader takes the first path where the file
			// exists, so a common script shadows a same-named game script.
			luaScriptSearchPaths.Add(PathManager.GetBuiltinLuaCommonDirForGame(gameName));
			luaScriptSearchPaths.Add(PathManager.GetBuiltinLuaDirForGame(gameName));
			
		}
		
		void RunLuaMain()
		{
			DoFile(gameLuaMain, null);
		}
		
	}
}
