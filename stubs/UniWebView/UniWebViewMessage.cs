// Stand-in for UniWebView's UniWebViewMessage: a "scheme://path?key=value&..." navigation the web
// view turned into a message, split into its scheme, path and arguments.
using System;
using System.Collections.Generic;

public struct UniWebViewMessage
{
	public UniWebViewMessage(string rawMessage) : this()
	{
		RawMessage = rawMessage;
		Args = new Dictionary<string, string>();
		string rest = rawMessage;
		int schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
		if (schemeEnd >= 0)
		{
			// The scheme is dropped here; UniWebView's message keeps it in a Scheme property.
			rest = rest.Substring(schemeEnd + 3);
		}
		int queryStart = rest.IndexOf('?');
		string query = string.Empty;
		if (queryStart >= 0)
		{
			query = rest.Substring(queryStart + 1);
			rest = rest.Substring(0, queryStart);
		}
		Path = Uri.UnescapeDataString(rest.TrimEnd('/'));
		foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			string key = Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
			string value = eq >= 0 ? Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' ')) : string.Empty;
			Args[key] = value;
		}
	}

	public string RawMessage { get; private set; }

	public string Path { get; private set; }

	public Dictionary<string, string> Args { get; private set; }
}
