// Stand-in for NGUI's ByteReader: reads UTF-8 text line by line, and as "key = value" pairs
// (lines starting with "//" are comments; "\n" in a value becomes a line break).
using System.Collections.Generic;
using System.Text;

public class ByteReader
{
	private byte[] mBuffer;
	private int mOffset;

	public ByteReader(byte[] bytes)
	{
		mBuffer = bytes;
		// skip a UTF-8 byte order mark
		if (mBuffer != null && mBuffer.Length > 2 && mBuffer[0] == 0xEF && mBuffer[1] == 0xBB && mBuffer[2] == 0xBF)
		{
			mOffset = 3;
		}
	}

	private bool canRead
	{
		get { return mBuffer != null && mOffset < mBuffer.Length; }
	}

	// The next line that is not empty, without its line break; null at the end.
	public string ReadLine()
	{
		while (canRead)
		{
			int start = mOffset;
			while (mOffset < mBuffer.Length && mBuffer[mOffset] != '\n' && mBuffer[mOffset] != '\r')
			{
				mOffset++;
			}
			string line = Encoding.UTF8.GetString(mBuffer, start, mOffset - start);
			while (mOffset < mBuffer.Length && (mBuffer[mOffset] == '\n' || mBuffer[mOffset] == '\r'))
			{
				mOffset++;
			}
			if (line.Trim().Length > 0)
			{
				return line;
			}
		}
		return null;
	}

	public Dictionary<string, string> ReadDictionary()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		string line;
		while ((line = ReadLine()) != null)
		{
			if (line.TrimStart().StartsWith("//"))
			{
				continue;
			}
			int eq = line.IndexOf('=');
			if (eq <= 0)
			{
				continue;
			}
			string key = line.Substring(0, eq).Trim();
			string value = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			if (key.Length > 0)
			{
				dict[key] = value;
			}
		}
		return dict;
	}
}
