using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using SLua;

namespace Lunity
{
	[CustomLuaClass]
	public class Lua
	{
		private static Lua _inst;
		/// <summary>
		/// First access builds the engine and hooks the script loader, so nothing should touch Inst
		/// before the app is ready to run scripts.
		/// </summary>
		public static Lua Inst { get{ if(_inst == null){ _inst = new Lua();}  return _inst;}	}
		
		/// <summary>
		/// Lua销毁.
		/// </summary>
		public static void DestoryInstance()
		{
			if(_inst != null)
			{
				RenbeRio.DebugLog.Log("LuaDestoryInstance ----001");
				// The module cache is cleared before disposing so a later Inst, rebuilt after
				// _inst is nulled, never returns objects from the old state.
				_inst.loadedPackage.Clear();
				RenbeRio.DebugLog.Log("LuaDestoryInstance ----002");
				_inst.Dispose();
				RenbeRio.DebugLog.Log("LuaDestoryInstance ----003");
				_inst = null;
			}
		}

		public bool isReady = false;
		public SLua.LuaState luaState;
		SLua.LuaSvr svr;
		
		//该集合中存的是已经加载过的lua文件.
		protected Dictionary<string, System.Object> loadedPackage;
		
		public Lua()
		{
			svr = new SLua.LuaSvr();		//初始化svr 为LuaSvr实例
			// luaState is read before init and again in the completion callback; the loader below
			// attaches to whatever it holds at that point.
			luaState = LuaSvr.mainState;
			//init( tick, complete, flag ) ,给init方法传三个参数.
			svr.init(null, () => {
				isReady = true;
				luaState = SLua.LuaSvr.mainState;
            }, LuaSvrFlag.LSF_BASIC );
			// The editor reads scripts from the search folders; builds read them from bundled
			// assets.
			if(Application.isEditor)
			{
				luaState.loaderDelegate += loadBytesFromFile;
			
			}
			else
			{
				luaState.loaderDelegate += loadBytesFromTextAsset;
			}
			loadedPackage = new Dictionary<string, System.Object>();
		}
		
		/// <summary>
		/// 获取 bytes byte[].
		/// </summary>
		/// <returns>
		/// The bytes from text asset.
		/// </returns>
		/// <param name='fn'>
		/// Fn.
		/// </param>
		/// <param name='absoluteFn'>
		/// Absolute fn.
		/// </param>
		private byte[] loadBytesFromTextAsset(string fn, ref string absoluteFn)
		{
			// Only the last path segment is looked up, so "ui/main" and "battle/main" both resolve
			// to the asset "main".
			string[] strs = fn.Split('/');
			if(strs.Length > 1) 
				fn = strs[strs.Length - 1];
		
			UnityEngine.Object asset = GameSession.Instance.GetAsset(fn);
			if(asset != null && asset is TextAsset)
			{
				return ((TextAsset)asset).bytes;
			}

			return null;
		}
		
		private byte[] loadBytesFromFile(string fn, ref string absoluteFn)
		{
			string gn = GameSession.Instance.gameName;

			string text = string.Empty;
			bool searchSucc = false;
			// The first folder holding the file wins, so folder order matters. Paths are joined
			// directly: "Lua/" + "main" gives "Lua/main.txt", so each folder needs a trailing
			// separator.
			foreach(string path in LuaActivity.GetActivity().luaScriptSearchPaths)
			{
				text = path + fn + ".txt";
				if(File.Exists(text))
				{
					searchSucc = true;
					break;
				}
			}

			if (!searchSucc) 
			{
				return null;
			}
			
			// absoluteFn is set only when a file was found.
			absoluteFn = text;
			FileStream file = File.OpenRead(text);
			long size = file.Length;
			byte[] bytes = new byte[size];
			file.Read(bytes, 0, bytes.Length);
			file.Close();
			return bytes;
		}

		/// <summary>
		/// 销毁
		/// </summary>
		public void Dispose()
		{
			LuaState.main.Dispose();
        }

		
		/// <summary>
		/// Require the specified fn by cover up.
		/// </summary>
		/// <param name='fn'>
		/// Fn.
		/// </param>
		public static object Require(string fn)
		{
			// Null results are not cached, so a script that returns nothing runs again on every
			// Require.
			if(Inst.loadedPackage.ContainsKey(fn)) 
				return Inst.loadedPackage[fn];
			object ret = Inst.DoFile(fn);
			if(ret != null) 
				Inst.loadedPackage.Add(fn, ret);
			return ret;
		}
		
		/// <summary>
		/// Dos the file.
		/// </summary>
		/// <returns>
		/// The file.
		/// </returns>
		/// <param name='fn'>
		/// Fn.
		/// </param>
		public object DoFile(string fn)
		{
			return luaState.doFile(fn);
		}
		
		/// <summary>
		/// Gets the <see cref="Lunity.Lua"/> with the specified path.
		/// </summary>
		/// <param name='path'>
		/// Path.
		/// </param>
		public object this[string path]
		{
		    get
		    {
		        return luaState[path];
		    }
		    set
		    {
		        luaState[path] = value;
		    }
		}
		
		/// <summary>
		/// 使用luaState中的getFunction方法获取指定的方法并返回.
		/// </summary>
		/// <returns>
		/// The function.
		/// </returns>
		/// <param name='fn'>
		/// Fn.
		/// </param>
		public LuaFunction GetFunction(string fn)
		{
			return luaState.getFunction(fn);
		}
	}
}
