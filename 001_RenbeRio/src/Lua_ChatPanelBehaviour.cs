/*
 * Exposes a ChatPanelBehaviour chat panel to Lua. Lua can call its phrase, emoji and send methods,
 * plus the static GetEmojiName lookup, and reach its configuration fields. Instance wrappers read
 * the panel from slot 1 and their arguments from slot 2. Static wrappers, marked _s or working on
 * the static emojiNames and emojiTexts arrays, read from slot 1 with no self. Every wrapper pushes
 * true before any result and reports exceptions through error(l,e). reg builds the
 * "ChatPanelBehaviour" table: instance members are registered with true, static ones with false,
 * and the two content members get no setter.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_ChatPanelBehaviour : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetPhrases(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			System.String[] a1;
			// checkArray turns the Lua value in slot 2 into a string array before it is passed to
			// SetPhrases.
			checkArray(l,2,out a1);
			self.SetPhrases(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreatePhrasesAndEmojis(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			// CreatePhrasesAndEmojis, CreatePhrases and CreateEmojis take no arguments beyond
			// self, so each wrapper only validates slot 1 and forwards the call.
			self.CreatePhrasesAndEmojis();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreatePhrases(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			self.CreatePhrases();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CreateEmojis(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			self.CreateEmojis();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendChatMessage(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			System.String a1;
			// The message text comes from slot 2 and goes to SendChatMessage unchanged.
			checkType(l,2,out a1);
			self.SendChatMessage(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetEmojiName_s(IntPtr l) {
		try {
			System.String a1;
			// GetEmojiName is static, so its argument is in slot 1 rather than after a self value.
			checkType(l,1,out a1);
			var ret=ChatPanelBehaviour.GetEmojiName(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_phrases(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			pushValue(l,true);
			// phrases is pushed back as a whole array value, not one element at a time.
			pushValue(l,self.phrases);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_phrases(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			System.String[] v;
			checkArray(l,2,out v);
			self.phrases=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_sendToServer(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sendToServer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_sendToServer(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.sendToServer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_emojiNames(IntPtr l) {
		try {
			pushValue(l,true);
			// emojiNames is a static field, so this getter never calls checkSelf and works without
			// any panel instance.
			pushValue(l,ChatPanelBehaviour.emojiNames);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_emojiNames(IntPtr l) {
		try {
			System.String[] v;
			checkArray(l,2,out v);
			// This assignment replaces the shared static array, which every ChatPanelBehaviour
			// instance sees.
			ChatPanelBehaviour.emojiNames=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_emojiTexts(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ChatPanelBehaviour.emojiTexts);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_emojiTexts(IntPtr l) {
		try {
			System.String[] v;
			checkArray(l,2,out v);
			// emojiTexts is replaced as a whole array, the same way as emojiNames.
			ChatPanelBehaviour.emojiTexts=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_createWhenStart(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.createWhenStart);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_createWhenStart(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// createWhenStart is set from a Lua boolean converted by checkType.
			self.createWhenStart=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_PhraseContent(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			pushValue(l,true);
			// PhraseContent is only readable from Lua, because reg passes null in place of a
			// setter.
			pushValue(l,self.PhraseContent);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_EmojiContent(IntPtr l) {
		try {
			ChatPanelBehaviour self=(ChatPanelBehaviour)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.EmojiContent);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"ChatPanelBehaviour");
		addMember(l,SetPhrases);
		addMember(l,CreatePhrasesAndEmojis);
		addMember(l,CreatePhrases);
		addMember(l,CreateEmojis);
		addMember(l,SendChatMessage);
		addMember(l,GetEmojiName_s);
		addMember(l,"phrases",get_phrases,set_phrases,true);
		addMember(l,"sendToServer",get_sendToServer,set_sendToServer,true);
		// false registers emojiNames as a static member of the type table, matching its getter and
		// setter, which take no self.
		addMember(l,"emojiNames",get_emojiNames,set_emojiNames,false);
		addMember(l,"emojiTexts",get_emojiTexts,set_emojiTexts,false);
		addMember(l,"createWhenStart",get_createWhenStart,set_createWhenStart,true);
		// With a null setter, PhraseContent and EmojiContent have a Lua getter only.
		addMember(l,"PhraseContent",get_PhraseContent,null,true);
		addMember(l,"EmojiContent",get_EmojiContent,null,true);
		// MonoBehaviour is given as the parent type, so members inherited from it are resolved
		// through its bindings.
		createTypeMetatable(l,null, typeof(ChatPanelBehaviour),typeof(UnityEngine.MonoBehaviour));
	}
}
