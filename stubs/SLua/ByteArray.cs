// Stand-in for SLua's ByteArray: a byte buffer handed between C# and Lua scripts.
namespace SLua
{
	public class ByteArray
	{
		private byte[] data;

		public ByteArray(byte[] data)
		{
			this.data = data;
		}

		public byte[] GetData()
		{
			return data;
		}
	}
}
