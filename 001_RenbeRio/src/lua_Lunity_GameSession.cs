using System;
using SLua;
using Lunity;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_GameSession : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Initialize(IntPtr l) {
		try {
			// checkSelf pulls the receiver from slot 1. If that slot is not a GameSession, the
			// cast throws, and the catch below turns the exception into a Lua error instead of
			// letting it cross into native code.
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			self.Initialize();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// error(l,e) reports the exception to the Lua side, and its return value is passed
			// back as the result count.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddAsset(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			UnityEngine.Object a1;
			// The asset is read from slot 2 because slot 1 is already taken by the receiver.
			checkType(l,2,out a1);
			self.AddAsset(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearAssets(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			bool a1;
			// The boolean in slot 2 is passed unchanged to ClearAssets.
			checkType(l,2,out a1);
			self.ClearAssets(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetAsset(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// A Lua call such as session:GetAsset("name") puts the string in slot 2 and gets back
			// two values: true, then the object GetAsset returned.
			UnityEngine.Object o=self.GetAsset(a1);
			pushValue(l,true);
			pushValue(l,o);
			// The count is 2 because both the status flag and the looked-up object were pushed.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoadGame(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			string a3;
			checkType(l,4,out a3);
			Lunity.GameSession.LoadGameProgressHandler a4;
			// Slots 2 to 4 hold the three strings in order, and slot 5 must hold a Lua function.
			// checkDelegate turns that function into a LoadGameProgressHandler, so the order of
			// the Lua arguments has to match these slots exactly.
			checkDelegate<Lunity.GameSession.LoadGameProgressHandler>(l,5,out a4);
			self.LoadGame(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddUnloadGameSceneCompletion(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			self.AddUnloadGameSceneCompletion();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DestroyInstance_s(IntPtr l) {
		try {
			// This call is static, so it reads no receiver from the stack. Only the success flag
			// is pushed back.
			Lunity.GameSession.DestroyInstance();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_autoreleaseAssets(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.autoreleaseAssets);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_autoreleaseAssets(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			bool v;
			// A setter gets the receiver in slot 1 and the new value in slot 2.
			checkType(l,2,out v);
			self.autoreleaseAssets=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_gameName(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_gameSceneName(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameSceneName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_gameScene(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameScene);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_gameLuaMain(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameLuaMain);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bundleLoaded(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bundleLoaded);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_assetsDict(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.assetsDict);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_gameController(IntPtr l) {
		try {
			Lunity.GameSession self=(Lunity.GameSession)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameController);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,true);
			// Instance is read from the type itself, so no receiver is checked and any call that
			// reaches this point succeeds unless the getter throws.
			pushValue(l,Lunity.GameSession.Instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable opens the table for the type name and createTypeMetatable at the end
		// completes it, so every addMember call has to sit between those two calls.
		getTypeTable(l,"Lunity.GameSession");
		addMember(l,Initialize);
		addMember(l,AddAsset);
		addMember(l,ClearAssets);
		addMember(l,GetAsset);
		addMember(l,LoadGame);
		addMember(l,AddUnloadGameSceneCompletion);
		addMember(l,DestroyInstance_s);
		// Only autoreleaseAssets gets a setter. The other properties pass null, so from Lua they
		// can only be read.
		addMember(l,"autoreleaseAssets",get_autoreleaseAssets,set_autoreleaseAssets,true);
		addMember(l,"gameName",get_gameName,null,true);
		addMember(l,"gameSceneName",get_gameSceneName,null,true);
		addMember(l,"gameScene",get_gameScene,null,true);
		addMember(l,"gameLuaMain",get_gameLuaMain,null,true);
		addMember(l,"bundleLoaded",get_bundleLoaded,null,true);
		addMember(l,"assetsDict",get_assetsDict,null,true);
		addMember(l,"gameController",get_gameController,null,true);
		// The final flag is false only here, matching the one property that is read without a
		// receiver.
		addMember(l,"Instance",get_Instance,null,false);
		// UnityEngine.MonoBehaviour is passed as the base type when the metatable for GameSession
		// is created.
		createTypeMetatable(l,null, typeof(Lunity.GameSession),typeof(UnityEngine.MonoBehaviour));
	}
}
