// Stand-in for BestHTTP's HTTPMethods: the HTTP verbs a request is sent with.
namespace BestHTTP
{
	public enum HTTPMethods : byte
	{
		Get,
		Head,
	}
}
