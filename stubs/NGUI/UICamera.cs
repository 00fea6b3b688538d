// Stand-in for NGUI's UICamera: the event camera of the UI. It keeps the touches and the mouse
// that are down (activeTouches, currentTouch) from the engine stand-in's Input each frame, and
// sends OnPress/OnClick to the object under the pointer when it is released on it.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public GameObject pressed;
	}

	public static List<UICamera> list = new List<UICamera>();
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static List<MouseOrTouch> activeTouches = new List<MouseOrTouch>();

	public bool allowMultiTouch = true;

	private static readonly Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch>();
	private static MouseOrTouch mouse;
	private Camera mCam;

	private Camera cachedCamera
	{
		get
		{
			if (mCam == null)
			{
				mCam = GetComponent<Camera>();
			}
			return mCam;
		}
	}

	public static Camera mainCamera
	{
		get
		{
			UICamera first = list.Count > 0 ? list[0] : null;
			return first != null ? first.cachedCamera : null;
		}
	}

	// Touches down, or the mouse while one of its buttons is held.
	public static int touchCount
	{
		get { return activeTouches.Count; }
	}

	protected virtual void OnEnable()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected virtual void OnDisable()
	{
		list.Remove(this);
	}

	private void Update()
	{
		if (list.Count == 0 || list[0] != this)
		{
			return;
		}
		currentCamera = cachedCamera;
		activeTouches.Clear();

		int count = allowMultiTouch ? Input.touchCount : Mathf.Min(1, Input.touchCount);
		HashSet<int> seen = new HashSet<int>();
		for (int i = 0; i < count; i++)
		{
			Touch t = Input.GetTouch(i);
			seen.Add(t.fingerId);
			MouseOrTouch mt;
			if (!touches.TryGetValue(t.fingerId, out mt))
			{
				mt = new MouseOrTouch();
				touches[t.fingerId] = mt;
			}
			mt.delta = t.position - mt.pos;
			mt.pos = t.position;
			currentTouch = mt;
			if (t.phase == TouchPhase.Began)
			{
				Press(mt);
			}
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
				Release(mt);
				touches.Remove(t.fingerId);
			}
			else
			{
				activeTouches.Add(mt);
			}
		}
		foreach (int id in new List<int>(touches.Keys))
		{
			if (!seen.Contains(id))
			{
				touches.Remove(id);
			}
		}

		if (Input.touchCount == 0)
		{
			Vector2 pos = Input.mousePosition;
			if (mouse == null)
			{
				mouse = new MouseOrTouch();
				mouse.pos = pos;
			}
			mouse.delta = pos - mouse.pos;
			mouse.pos = pos;
			currentTouch = mouse;
			// Only the left mouse button is read in this stub; NGUI's UICamera also tracks the
			// right and middle buttons.
			if (Input.GetMouseButtonDown(0))
			{
				Press(mouse);
			}
			if (Input.GetMouseButton(0))
			{
				activeTouches.Add(mouse);
			}
			if (Input.GetMouseButtonUp(0))
			{
				Release(mouse);
			}
		}
	}

	/// <summary>
	/// Only OnPress and OnClick are sent in this stub; NGUI's UICamera also sends hover, drag,
	/// select and double-click events.
	/// </summary>
	private void Press(MouseOrTouch touch)
	{
		touch.pressed = Raycast(touch.pos);
		if (touch.pressed != null)
		{
			touch.pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void Release(MouseOrTouch touch)
	{
		GameObject pressed = touch.pressed;
		touch.pressed = null;
		if (pressed == null)
		{
			return;
		}
		pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		if (Raycast(touch.pos) == pressed)
		{
			pressed.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}

	// The collider under the screen point, seen through this camera.
	private GameObject Raycast(Vector2 screenPos)
	{
		Camera cam = cachedCamera;
		if (cam == null)
		{
			return null;
		}
		RaycastHit hit;
		// The ray here may hit a collider on any layer; NGUI limits it to the layers the camera
		// draws and takes events from.
		if (Physics.Raycast(cam.ScreenPointToRay(screenPos), out hit, cam.farClipPlane - cam.nearClipPlane))
		{
			return hit.collider.gameObject;
		}
		return null;
	}
}
