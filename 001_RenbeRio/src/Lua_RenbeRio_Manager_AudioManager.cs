/*
 * Lets Lua scripts drive RenbeRio.Manager.AudioManager through SLua. Each static wrapper reads its
 * arguments from the Lua stack by position, calls the matching member, and pushes any result after
 * the success flag. Instance wrappers fetch the receiver at index 1 with checkSelf, so their own
 * arguments start at index 2. The static members (GetInstance, music and SpeakVolume) read no
 * receiver. reg ties everything together by filling a type table with every wrapper and accessor
 * pair and then building the metatable, so scripts see these members only once reg has run on
 * their Lua state.
 */
#undef HOTFIX
#pragma warning disable 414
using System;
using UnityEngine;
using UnityEngine.Scripting;
using SLua;
using RenbeRio;
/// <summary>
/// Lua binding for RenbeRio.Manager.AudioManager. Every wrapper pushes true first as the success
/// flag, so each return count includes it: 1 for a void call and 2 when a value follows. Any
/// exception is turned into a Lua error by error(l,e) instead of crossing into native code.
/// </summary>
[Preserve]
public class Lua_RenbeRio_Manager_AudioManager : LuaObject {
	public Lua_RenbeRio_Manager_AudioManager() {
	}
	/// <summary>
	/// Creates a fresh AudioManager with new on every call rather than going through GetInstance,
	/// so each Lua-side construction yields its own object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager o;
			o=new RenbeRio.Manager.AudioManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PlayDDZ(IntPtr l) {
		try {
			// The cast throws InvalidCastException when index 1 holds some other object, and the
			// catch below turns that into a Lua error like any other failure.
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			RenbeRio.Manager.SoundType a2;
			// The Lua integer is cast straight to the enum, and a C# enum cast does not check that
			// the value is a defined member, so an out-of-range number such as 99 reaches PlayDDZ
			// as (SoundType)99. A non-number here is rejected by luaL_checkinteger.
			a2=(RenbeRio.Manager.SoundType)LuaDLL.luaL_checkinteger(l,3);
			System.Boolean a3;
			checkType(l,4,out a3);
			// Arguments map one to one from the Lua call: the string at index 2, the sound type at
			// 3 and the boolean at 4, in the same order as the C# parameters.
			self.PlayDDZ(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PlayXLCH(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			RenbeRio.Manager.SoundType a2;
			a2=(RenbeRio.Manager.SoundType)LuaDLL.luaL_checkinteger(l,3);
			System.Boolean a3;
			checkType(l,4,out a3);
			// Uses the same stack layout as PlayDDZ: a string at index 2, a sound type at 3 and a
			// boolean at 4.
			self.PlayXLCH(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Play(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			RenbeRio.Manager.SoundType a2;
			a2=(RenbeRio.Manager.SoundType)LuaDLL.luaL_checkinteger(l,3);
			System.String a3;
			// Play takes a second string between the sound type and the flag, so the boolean moves
			// to index 5; a caller who copies the PlayDDZ argument order will pass a boolean where
			// this string is expected.
			checkType(l,4,out a3);
			System.Boolean a4;
			checkType(l,5,out a4);
			self.Play(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StartPlayLobbyMusic(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			self.StartPlayLobbyMusic();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PauseLobbyMusic(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			// The value returned by PauseLobbyMusic is pushed after the success flag, which is why
			// this wrapper reports 2 results while the void Pause variants report 1.
			var ret=self.PauseLobbyMusic(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StopLobbyMusic(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			// StopLobbyMusic takes no arguments but returns a value, so only the receiver is read
			// and two results are reported.
			var ret=self.StopLobbyMusic();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PlayLobbyMusic(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			var ret=self.PlayLobbyMusic();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StopMusic(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			self.StopMusic();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StopAudio(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// Only one argument is read: the string at index 2 that tells StopAudio what to stop.
			self.StopAudio(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Stop(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			self.Stop();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StopNotLoop(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			self.StopNotLoop();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StopLoop(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			self.StopLoop();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Pause(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Boolean a2;
			// Pause takes the string at index 2 and the boolean at index 3; the boolean is
			// forwarded unchanged, so its meaning lives entirely in AudioManager.Pause.
			checkType(l,3,out a2);
			self.Pause(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PauseAll(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			self.PauseAll(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int GetVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			RenbeRio.Manager.SoundType a1;
			// With no earlier arguments, the sound type sits directly after the receiver at index
			// 2 and is cast without range checking, as in the play wrappers.
			a1=(RenbeRio.Manager.SoundType)LuaDLL.luaL_checkinteger(l,2);
			var ret=self.GetVolume(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int SetVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			RenbeRio.Manager.SoundType a1;
			a1=(RenbeRio.Manager.SoundType)LuaDLL.luaL_checkinteger(l,2);
			System.Single a2;
			// The Lua number is converted to System.Single, so a double value from the script
			// loses precision before it reaches SetVolume.
			checkType(l,3,out a2);
			self.SetVolume(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int AdjustMusicVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			// Takes no arguments and returns nothing; any work happens inside
			// AudioManager.AdjustMusicVolume on the receiver.
			self.AdjustMusicVolume();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int GetInstance_s(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager o;
			// No receiver is read from the stack, so scripts can call this on the type table
			// itself to obtain the object that GetInstance returns.
			o=RenbeRio.Manager.AudioManager.GetInstance();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_music(IntPtr l) {
		try {
			pushValue(l,true);
			// music is reached through the type name, so this getter ignores index 1 and works
			// without an instance.
			pushValue(l,RenbeRio.Manager.AudioManager.music);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_music(IntPtr l) {
		try {
			RenbeRio.Helper.AudioController v;
			// The generic checkType requires an AudioController at index 2; assigning it replaces
			// the single static value seen through every AudioManager, not just one instance.
			checkType<RenbeRio.Helper.AudioController>(l,2,out v);
			RenbeRio.Manager.AudioManager.music=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_IsBgMusicMute(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsBgMusicMute);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_IsBgMusicMute(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.Boolean v;
			// The new value is at index 2 because index 1 holds the instance whose IsBgMusicMute
			// is being set.
			checkType(l,2,out v);
			self.IsBgMusicMute=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_IsEffectMute(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsEffectMute);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_IsEffectMute(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// Like the background flag, the value comes from index 2 and is written to the
			// receiver fetched by checkSelf.
			self.IsEffectMute=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_BgMusicVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.BgMusicVolume);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_BgMusicVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.Single v;
			// The setter converts the Lua number to Single before assigning it, with no clamping
			// here; any range rule belongs to BgMusicVolume itself.
			checkType(l,2,out v);
			self.BgMusicVolume=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_EffectVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.EffectVolume);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_EffectVolume(IntPtr l) {
		try {
			RenbeRio.Manager.AudioManager self=(RenbeRio.Manager.AudioManager)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// Reads a Single at index 2 and assigns it to EffectVolume on the receiver, with no
			// range check in this wrapper.
			self.EffectVolume=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_SpeakVolume(IntPtr l) {
		try {
			pushValue(l,true);
			// SpeakVolume is accessed through the type name, so like music it needs no receiver
			// and is shared by all instances.
			pushValue(l,RenbeRio.Manager.AudioManager.SpeakVolume);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_SpeakVolume(IntPtr l) {
		try {
			System.Single v;
			checkType(l,2,out v);
			// Writes the static SpeakVolume; the value is read at index 2 even though no receiver
			// is checked at index 1.
			RenbeRio.Manager.AudioManager.SpeakVolume=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		// Scripts see this type under the name jm_AudioManager rather than its C# class name, so
		// Lua code must use that name.
		getTypeTable(l,"jm_AudioManager");
		addMember(l,PlayDDZ);
		addMember(l,PlayXLCH);
		addMember(l,Play);
		addMember(l,StartPlayLobbyMusic);
		addMember(l,PauseLobbyMusic);
		addMember(l,StopLobbyMusic);
		addMember(l,PlayLobbyMusic);
		addMember(l,StopMusic);
		addMember(l,StopAudio);
		addMember(l,Stop);
		addMember(l,StopNotLoop);
		addMember(l,StopLoop);
		addMember(l,Pause);
		addMember(l,PauseAll);
		addMember(l,GetVolume);
		addMember(l,SetVolume);
		addMember(l,AdjustMusicVolume);
		addMember(l,GetInstance_s);
		// The final argument is false for music and SpeakVolume, whose accessors read no receiver,
		// and true for the four properties below, whose accessors call checkSelf. A new property
		// must use the flag that matches how its accessors read the stack.
		addMember(l,"music",get_music,set_music,false);
		addMember(l,"IsBgMusicMute",get_IsBgMusicMute,set_IsBgMusicMute,true);
		addMember(l,"IsEffectMute",get_IsEffectMute,set_IsEffectMute,true);
		addMember(l,"BgMusicVolume",get_BgMusicVolume,set_BgMusicVolume,true);
		addMember(l,"EffectVolume",get_EffectVolume,set_EffectVolume,true);
		addMember(l,"SpeakVolume",get_SpeakVolume,set_SpeakVolume,false);
		// Installs constructor as the way to create objects from Lua and names
		// Singleton<AudioManager> as the parent type, linking this table to that type's binding
		// for members not listed here.
		createTypeMetatable(l,constructor, typeof(RenbeRio.Manager.AudioManager),typeof(RenbeRio.Singleton<RenbeRio.Manager.AudioManager>));
	}
}
