// Stand-in for BestHTTP's HTTPUpdateDelegator: the hidden object whose Update runs
// HTTPManager.OnUpdate each frame, so request callbacks come on the main thread.
using UnityEngine;

namespace BestHTTP
{
	public class HTTPUpdateDelegator : MonoBehaviour
	{
		private static HTTPUpdateDelegator instance;

		internal static void CheckInstance()
		{
			if (instance == null)
			{
				GameObject go = new GameObject("HTTP Update Delegator");
				Object.DontDestroyOnLoad(go);
				instance = go.AddComponent<HTTPUpdateDelegator>();
			}
		}

		private void Update()
		{
			HTTPManager.OnUpdate();
		}
	}
}
