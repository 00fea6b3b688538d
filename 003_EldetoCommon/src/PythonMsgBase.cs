/*
 * Defines an 8-byte header of two uints, the size followed by the ID, and a message base that puts
 * that header in front of its body. Packing first writes the header with a provisional size and
 * lets the body pack after it. packEnd then rewinds to offset 0, rewrites the header with the
 * final length, and restores the offset. Unpacking reads the header first. The body readers
 * defined here then move m_offset through m_buf, taking each element count from a single byte.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
	//
	// Python消息头
	//
	public class PythonMsgHead : BasePacker
	{
		public const int _SIZE = 8;
		private const int size_offset = sizeof(uint); // MsgSize要减去Size部分
		
		public uint	msg_size;
		public uint MsgID;

		public int MsgSize
		{
			get{return (int)msg_size;}
			// Stores the value minus the four bytes of the size field itself, so a 20-byte message
			// records 16. The getter returns the stored number unchanged, so reading it back gives
			// 16.
			set{msg_size = (uint)(value - size_offset);}
		}

		#region implement

		protected override void packMsgBody()
		{
			// The field order here is the wire order, and unpackMsgBody must read the fields in
			// the same order.
			packField(msg_size);
			packField(MsgID);
		}

		protected override void unpackMsgBody()
		{
			unpackField(ref msg_size);
			unpackField(ref MsgID);
		}

		public override string ToString()
		{
			return string.Format(
				"{0}: MsgSize={1}(0x{2:X8}), MsgId=0x{3:X8}",
				base.ToString(),
				MsgSize,
				MsgSize,
				MsgID);
		}
		#endregion
	}



	//
	// [平台 <==> Python] 消息基础类型
	// (此类消息功能与ServerQueryInfo一致)
	//
	public class PythonMsgBase : MsgTemplateGame, ISelfSize, IBuryingPointResult
	{
		protected PythonMsgHead m_head = new PythonMsgHead();
		
		public PythonMsgBase()
		{
			am = new Pub.CMsgIds(18, 54, false, 0u);
		}

		#region ISelfSize implement
		/// <summary>
		/// Reports a fixed 1000 whatever the message holds; subclasses may override it.
		/// </summary>
		public virtual int GetSize()	// ISelfSize implement
		{
			return 1000;
		}
		#endregion

		#region IBuryingPointResult implement

		public virtual string GetBuryingPointResult()
		{
			return "0";
		}

		public virtual string GetBuryingPointInfo()
		{
			return "";
		}
		#endregion

		#region implement
		// 打包
		protected virtual void beforePack() {}
		protected override void packBegin()
		{
			// This runs before the header is written, so whatever a subclass sets here, such as
			// PythonMsgType, is already in m_head when it is packed.
			beforePack();

			// head
			m_offset = 0;
			// Writes the header at offset 0 so the body follows it; the size it carries is not
			// final yet.
			packField(m_head);
		}

		protected override void packEnd()
		{
			// By this point m_offset covers the header plus the body, e.g. 8 + 12 = 20.
			int len = m_offset;
			Debugger.Log(">>> len={0}, sizeof(PythonMsgHead)={1}", len, Utils.SizeOfStruct(typeof(PythonMsgHead)));
			m_head.MsgSize = len;
			m_offset = 0;
			packField(m_head);
			// Restores the end offset after the header rewrite, so the packed length still covers
			// the whole message.
			m_offset = len;
		}

		// 解包
		protected override void unpackBegin()
		{
			unpackField(ref m_head);
			Debugger.Log("xxx>>> head: {0}", m_head);
		}
		#endregion

		#region PythonMsg's packXXX routines
		
		protected void packField<T>(T[] ary, byte len=0, bool packLen=true)
		{
			base.packField<T>(ary, len, false);
		}

		protected void packField(int[] ary)
		{
			base.packField(ary);
		}

		protected void packField(uint[] ary)
		{
			base.packField(ary);
		}

		protected void packField(byte[] ary)
		{
			base.packField(ary);
		}

		protected void packField(ushort[] ary)
		{
			base.packField(ary);
		}
		#endregion

		#region PythonMsg's unpackXXX routines (for MsgBase)
		
		protected int unpackField<T>(T[] ary)
		{
			return base.unpackField<T>(ary, false);
		}

		protected void unpackField(out int[] ary)
		{
			base.unpackField(out ary);
		}

		protected void unpackField(out byte[] ary)
		{
			base.unpackField(out ary);
		}
		#endregion

		#region PythonMsg's unpackXXX (new)

		// 数组: 1维
		protected void unpackField<T>(out T[] ary)
		{
			// The count is one byte, so there are at most 255 elements. Each element advances the
			// offset by its struct size; for int with bytes [2, four, four], that is 1 + 8 bytes.
			int len = m_buf[m_offset++];
			ary = new T[len];
			for (int i = 0; i < len; ++i)
			{
				ary[i] = (T)Utils.BytesToStruct(m_buf, typeof(T), m_offset);
				m_offset += Utils.SizeOfStruct(ary[i]);
			}
		}

		protected void unpackField(out uint[] ary)
		{
			// One count byte, then each uint is read through the base single-field reader.
			int len = m_buf[m_offset++];
			ary = new uint[len];
			for (int i = 0; i < len; ++i)
			{
				unpackField(ref ary[i]);
			}
		}
		
		// 数组: 交错2维
		protected void unpackField<T>(out T[][] ary)
		{
			// Reads an outer count byte, then a count byte before each row; e.g. [2, 1, x, 3, y,
			// y, y] gives rows of length 1 and 3.
			int len_0 = m_buf[m_offset++];
			ary = new T[len_0][];
			for (int i = 0; i < len_0; ++i)
			{
				int len_1 = m_buf[m_offset++];
				ary[i] = new T[len_1];
				for (int j = 0; j < len_1; ++j)
				{
					ary[i][j] = (T)Utils.BytesToStruct(m_buf, typeof(T), m_offset);
					m_offset += Utils.SizeOfStruct(ary[i][j]);
				}
			}
		}

		// 数组: 2维
		protected void unpackField<T>(out T[,] ary, int cnt1=1)
		{
			// Only the first dimension comes from the buffer; the second is the caller's cnt1
			// (default 1), and no byte is read for it.
			int	vcnt1 = m_buf[m_offset++];
			ary = new T[vcnt1, cnt1];
			for (int i = 0; i < vcnt1; ++i)
			{
				for (int j = 0; j < cnt1; ++j)
				{
					ary[i, j] = (T)Utils.BytesToStruct(m_buf, typeof(T), m_offset);
					m_offset += Utils.SizeOfStruct(ary[i, j]);
				}
			}
		}

		protected void unpackField(out byte[,] ary, int vcnt1=0)
		{
			int vcnt0 = m_buf[m_offset++];
			// With vcnt1 = 0 the second dimension is read as a further byte; e.g. [2, 3, six
			// bytes] gives a 2×3 array. Otherwise the caller's value is used and no byte is read
			// for it.
			int cnt1 = vcnt1 == 0 ? m_buf[m_offset++] : vcnt1;
			ary = new byte[vcnt0, cnt1];
			for (int i = 0; i < vcnt0; ++i)
			{
				for (int j = 0; j < cnt1; ++j)
				{
					ary[i, j] = m_buf[m_offset++];
				}
			}
		}

		
		// 数组: 1维
		protected void unpackField(int[] ary)
		{
			base.unpackField(ary, true);
		}

		protected void unpackField(uint[] ary)
		{
			base.unpackField(ary, true);
		}

		protected void unpackField(byte[] ary)
		{
			base.unpackField(ary, true);
		}

		protected void unpackField(ushort[] ary)
		{
			base.unpackField(ary, true);
		}
		
		// 字典: byte -> byte
		protected void unpackField(out Dictionary<byte, byte> dict)
		{
			// One count byte, then key/value byte pairs. Dictionary.Add throws ArgumentException
			// if a key repeats.
			int len = m_buf[m_offset++];
			dict = new Dictionary<byte, byte>();
			byte key = 0;
			byte val = 0;
			for (int i = 0; i < len; ++i)
			{
				unpackField(ref key);
				unpackField(ref val);
				dict.Add(key, val);
			}
		}

		// 结构: string
		protected void unpackField(ref string field)
		{
			// The length prefix is one byte and counts UTF-8 bytes, not characters, so a string
			// holds at most 255 bytes.
			byte len = m_buf[m_offset++];
			field = Utils.Utf8BytesToUtf8String(m_buf, m_offset, len);
			m_offset += len;
		}

		/// <summary>
		/// 接口规范要求的字典结构是dictionary<string,string>类型
		/// </summary>
		protected void unpackField(out Dictionary<string, string> dict)
		{
			// Each key and value is a length-prefixed string read by the reader above; a repeated
			// key makes Add throw.
			int len = m_buf[m_offset++];
			dict = new Dictionary<string, string>();
			string key = "";
			string val = "";
			for (int i = 0; i < len; ++i)
			{
				unpackField(ref key);
				unpackField(ref val);
				dict.Add(key, val);
			}
		}
		#endregion
		
		#region Custom
		
		public uint PythonMsgType
		{
			// The message type is the header's MsgID; only subclasses can set it.
			get {return m_head.MsgID;}
			protected set {m_head.MsgID = value;}
		}
		#endregion
	}
}
