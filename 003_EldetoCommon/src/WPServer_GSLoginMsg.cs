/*
 * Reads a login reply made of a 2-byte wSize and a fixed 1024-byte block. ChrDBOutput exposes the
 * block as text and decodes it again on every read.
 */
namespace Eldeto.Common
{
	// 包名: DS
	public class WPServer_GSLoginMsg: BasePacker
	{
		public const int _SIZE = 2 + 1024;
		public ushort wSize;			//CRC用户数据编码后的大小
        public byte[] chrDBOutput = new byte[1024];			//database out data, CRC加密，UTF-8无BOM字符串
		
		protected override void packMsgBody()
		{
			packField(wSize);
			packField(chrDBOutput);
		}
		
		protected override void unpackMsgBody()
		{
			base.unpackField(ref wSize);
			base.unpackField(chrDBOutput);
		}
		
		public string ChrDBOutput
		{
			get
			{
				return Utils.Utf8BytesToUtf8String(chrDBOutput);
			}
		}
	}
}
