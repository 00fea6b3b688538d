// Stand-in for NGUI's NGUITools: the helpers the project uses.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume
	{
		get { return PlayerPrefs.GetFloat("Sound", 1f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}

	// The first UI camera, then any camera, that draws the given layer.
	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		foreach (UICamera uiCam in UICamera.list)
		{
			Camera cam = uiCam.GetComponent<Camera>();
			if (cam != null && (cam.cullingMask & layerMask) != 0)
			{
				return cam;
			}
		}
		Camera main = Camera.main;
		if (main != null && (main.cullingMask & layerMask) != 0)
		{
			return main;
		}
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
		{
			if ((cam.cullingMask & layerMask) != 0)
			{
				return cam;
			}
		}
		return null;
	}

	// The colour with its alpha multiplied into red, green and blue.
	public static Color ApplyPMA(Color c)
	{
		if (c.a != 1f)
		{
			c.r *= c.a;
			c.g *= c.a;
			c.b *= c.a;
		}
		return c;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
			{
				return comp;
			}
		}
		return null;
	}

	// A box collider that covers the widget on the object.
	public static void AddWidgetCollider(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null)
		{
			box = go.AddComponent<BoxCollider>();
		}
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null)
		{
			Vector2 po = w.pivotOffset;
			box.center = new Vector3((0.5f - po.x) * w.width, (0.5f - po.y) * w.height, 0f);
			box.size = new Vector3(w.width, w.height, 0f);
		}
	}

	// Destroys the object, taking a GameObject out of its parent at once.
	public static void Destroy(Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject go = obj as GameObject;
		if (go != null)
		{
			go.transform.parent = null;
		}
		Object.Destroy(obj);
	}
}
