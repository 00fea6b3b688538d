// Stand-in for LoopScrollRect's LoopScrollPrefabSource: where the list's cells come from, the
// prefab Resources/<path><prefabName>.
using System;

namespace UnityEngine.UI
{
	[Serializable]
	public class LoopScrollPrefabSource
	{
		public string prefabName;
		public string path;

		public virtual GameObject GetObject()
		{
			GameObject prefab = Resources.Load<GameObject>(path + prefabName);
			if (prefab == null)
			{
				Debug.LogError("[LoopScrollRect] no prefab " + path + prefabName);
				return null;
			}
			return Object.Instantiate(prefab);
		}

		public virtual void ReturnObject(Transform go)
		{
			go.SetParent(null, false);
			Object.Destroy(go.gameObject);
		}
	}
}
