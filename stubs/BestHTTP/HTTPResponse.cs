// Stand-in for BestHTTP's HTTPResponse: status, headers and body of an answered request; with
// streaming, the body arrives as fragments taken with GetStreamedFragments.
using System;
using System.Collections.Generic;
using System.Text;

namespace BestHTTP
{
	public class HTTPResponse
	{
		private Dictionary<string, List<string>> headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		private List<byte[]> streamedFragments;
		private readonly object fragmentLock = new object();
		private string dataAsText;

		internal HTTPResponse(int statusCode, string message)
		{
			StatusCode = statusCode;
			Message = message;
		}

		public int StatusCode { get; private set; }

		public string Message { get; private set; }

		public bool IsSuccess
		{
			get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; }
		}

		public byte[] Data { get; internal set; }

		public string DataAsText
		{
			get
			{
				if (Data == null)
				{
					return string.Empty;
				}
				if (dataAsText == null)
				{
					dataAsText = Encoding.UTF8.GetString(Data, 0, Data.Length);
				}
				return dataAsText;
			}
		}

		public bool IsStreamingFinished { get; internal set; }

		internal void AddHeader(string name, string value)
		{
			List<string> values;
			if (!headers.TryGetValue(name, out values))
			{
				values = new List<string>();
				headers.Add(name, values);
			}
			values.Add(value);
		}

		internal void AddStreamedFragment(byte[] fragment)
		{
			lock (fragmentLock)
			{
				if (streamedFragments == null)
				{
					streamedFragments = new List<byte[]>();
				}
				streamedFragments.Add(fragment);
			}
		}

		// Hands over the fragments received since the last call, or null when there are none.
		public List<byte[]> GetStreamedFragments()
		{
			lock (fragmentLock)
			{
				List<byte[]> result = streamedFragments;
				streamedFragments = null;
				return result;
			}
		}

		public bool HasHeaderWithValue(string headerName, string value)
		{
			List<string> values;
			if (!headers.TryGetValue(headerName, out values))
			{
				return false;
			}
			foreach (string v in values)
			{
				foreach (string part in v.Split(','))
				{
					if (string.Equals(part.Trim(), value, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
			}
			return false;
		}

		// Parses "Content-Range: bytes first-last/length"; null when the header is missing.
		public HTTPRange GetRange()
		{
			List<string> values;
			if (!headers.TryGetValue("content-range", out values) || values.Count == 0)
			{
				return null;
			}
			string range = values[0].Trim();
			if (range.StartsWith("bytes", StringComparison.OrdinalIgnoreCase))
			{
				range = range.Substring(5).Trim();
			}
			string[] parts = range.Split('/');
			int length = -1;
			if (parts.Length > 1 && parts[1].Trim() != "*")
			{
				int.TryParse(parts[1].Trim(), out length);
			}
			string[] positions = parts[0].Split('-');
			int first, last;
			if (positions.Length == 2 && int.TryParse(positions[0].Trim(), out first) && int.TryParse(positions[1].Trim(), out last))
			{
				return new HTTPRange(first, last, length);
			}
			return new HTTPRange(length);
		}
	}
}
