// Stand-in for BestHTTP's HTTPRange: a response's Content-Range header ("bytes first-last/length").
namespace BestHTTP
{
	public sealed class HTTPRange
	{
		public int FirstBytePos { get; private set; }

		public int LastBytePos { get; private set; }

		// -1 when the server sent "*" for the whole length
		public int ContentLength { get; private set; }

		public bool IsValid { get; private set; }

		internal HTTPRange(int firstBytePos, int lastBytePos, int contentLength)
		{
			FirstBytePos = firstBytePos;
			LastBytePos = lastBytePos;
			ContentLength = contentLength;
			IsValid = firstBytePos <= lastBytePos && (contentLength < 0 || lastBytePos < contentLength);
		}

		internal HTTPRange(int contentLength)
		{
			ContentLength = contentLength;
			IsValid = false;
		}
	}
}
