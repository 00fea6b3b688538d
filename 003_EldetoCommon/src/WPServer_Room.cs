/*
 * Declares hall and room messages: the client sends a ready toggle and chat, and reads ready,
 * game-begin, game-end and chat notices. Each class moves its fields through packField or
 * unpackField in the listed order, and _SIZE gives the body length those calls cover.
 */
using System;
using Eldeto.Common;

namespace Eldeto.Common
{
	public class WPServer_Room_IamReady : BasePacker
	{
		public 	const int		_SIZE = 1;
		public byte byRequest;	// 1 开始准备， 0 取消准备

		protected override void packMsgBody()
		{
			packField(byRequest);
		}
	}
	//////////////////////////////////////////////////////////////////////////
	public class WPServer_HALL_UserReady : BasePacker
	{
		public 	const int		_SIZE = 5;
		public 	uint			userID;
		public	uint			_userID {get {return userID;}}

		protected override void unpackMsgBody()
		{
			unpackField(ref userID);
		}

		public override string ToString()
		{
			return string.Format("{0}: userID{1}", base.ToString(), userID);
		}
	}

	//////////////////////////////////////////////////////////////////////////
	public class WPServer_HALL_GameBegin : BasePacker
	{
		public 	const int		_SIZE= 1;
		public 	byte		roomID;

		protected override void unpackMsgBody()
		{
			unpackField(ref roomID);
		}
	}

	public class WPServer_HALL_GameEnd : BasePacker
	{
		public 	const int		_SIZE	= 1;
		public 	byte			roomID;

		protected override void unpackMsgBody()
		{
			unpackField(ref roomID);
		}
	}

	//////////////////////////////////////////////////////////////////////////
	public class WPServer_HALL_UserChat : BasePacker
	{
		/// <summary>
		/// 263 = 4-byte sender id + 3 colour bytes + 256 text bytes.
		/// </summary>
		public 	const int		_SIZE	= 263;

		public	uint			_srcUser;
		
		public	byte				r;
		public	byte				g;
		public	byte				b;
		public	string				ChatString	
		{
			get { return Utils.Utf8BytesToUtf8String(strData); }
			// Only the encoded bytes are written from index 0; bytes past them keep their earlier
			// contents, which are still zero when the constructor sets the text on a new buffer.
			set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strData, 0); }
		}

		public	byte[]				strData		= new byte[256];

		public WPServer_HALL_UserChat(uint uid, string chatString, byte r = 0, byte g = 0, byte b = 0)
		{
			_srcUser = uid;
			this.r = r;
			this.g = g;
			this.b = b;
			ChatString = chatString;
		}

		public WPServer_HALL_UserChat()
		{
		}

		protected override void unpackMsgBody()
		{
			unpackField(ref _srcUser);
			unpackField(ref r);
			unpackField(ref g);
			unpackField(ref b);
			// The text buffer is read last, so this order must mirror packMsgBody.
			unpackField(strData);
		}

		protected override void packMsgBody()
		{
			packField(_srcUser);
			packField(r);
			packField(g);
			packField(b);
			packField(strData);
		}
		
		public override string ToString()
		{
			return string.Format("{0}: uid={1}, rgb=[{2},{3},{4}], info=\"{5}\"", base.ToString(),
				_srcUser, r, g, b, ChatString);
		}
	}
	
	//////////////////////////////////////
	//私聊
	public class WP_MSG_ID_Private_Chat : BasePacker
	{
		public	uint						dwSrcUser;
		public	uint						dwDestUser;	
		
		public	byte						r;
		public	byte						g;
		public	byte						b;
		/// <summary>
		/// The text is stored as GBK bytes, unlike the UTF-8 group chat above; the getter converts
		/// it back to a string.
		/// </summary>
		public string ChatString
		{
			get { return Utils.GBKBytesToUtf8String(strData); }
			set { Utils.Utf8StringToGBKBytes(value, 0).
				CopyTo(strData, 0); }
		}

		/// <summary>
		/// Declares the buffer to marshal as an inline 256-byte array.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=256)]
		public	byte[]						strData;				// 装数据的结构体
	}
}
