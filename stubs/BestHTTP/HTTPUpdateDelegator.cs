// Stand-in for BestHTTP's HTTPUpdateDelegator: runs HTTPManager.OnUpdate each frame so request
// callbacks come on the main thread.
namespace BestHTTP
{
	public class HTTPUpdateDelegator
	{
		internal static void CheckInstance()
		{
		}
	}
}
