using System;
namespace SLua
{
	/// <summary>
	/// The number places this binder among the other LuaBinder classes, whose lists SLua runs in
	/// order of that number.
	/// </summary>
	[LuaBinder(3)]
	public class BindCustom
	{
		/// <summary>
		/// Returns the registration routines that expose the game's tables, rooms, chat, audio,
		/// tweening and account types to Lua. Each routine takes the Lua state pointer.
		/// </summary>
		public static Action<IntPtr>[] GetBindList()
		{
			// Entries run in array order. DOTween's Tween comes before Tweener, Sequence and the
			// TweenerCore variants derived from it, so the base type's table exists before its
			// subtypes register.
			Action<IntPtr>[] list= {
				Lua_UtilPartUrl.reg,
				Lua_Lunity_GameSession.reg,
				Lua_Lunity_LuaDebug.reg,
				Lua_Lunity_MessageItem.reg,
				Lua_RenbeRio_Modules_PermanentModel.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Vector2_UnityEngine_Vector2_DG_Tweening_Plugins_Options_VectorOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Color_UnityEngine_Color_DG_Tweening_Plugins_Options_ColorOptions.reg,
				Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Quaternion_UnityEngine_Quaternion_DG_Tweening_Plugins_Options_QuaternionOptions.reg,
				Lua_Eldeto_Common_WpMsgs2.reg,
				Lua_Eldeto_Common_WpMsgs.reg,
				Lua_Eldeto_Common_WP_WPServe_UserComeInRoomEX.reg,
				Lua_Eldeto_Common_WPServer_HALL_UserChat.reg,
				Lua_Eldeto_Common_table_data.reg,
				Lua_Eldeto_Common_RandomMatchRoomInfo.reg,
				Lua_Eldeto_Common_CLuckyCoinConfig.reg,
				Lua_Eldeto_Common_MyLuckycoinData.reg,
				Lua_Eldeto_Common_PropModule.reg,
				Lua_RenbeRio_Modules_ActivityInfo.reg,
				Lua_RenbeRio_Manager_AudioManager.reg,
				Lua_Eldeto_Common_HallLogic.reg,
			};
			// A new array is built on every call, so a caller that edits it does not affect later
			// calls.
			return list;
		}
	}
}
