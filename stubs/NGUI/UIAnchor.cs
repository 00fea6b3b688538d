// Stand-in for NGUI's UIAnchor: keeps its object at a side of the UI camera's view.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Camera uiCamera;
	public Side side = Side.Center;

	private void Update()
	{
		Camera cam = uiCamera;
		// In this stub a null uiCamera leaves the object where it is; NGUI's UIAnchor instead
		// looks up a camera that draws the object's layer.
		if (cam == null)
		{
			return;
		}
		Rect r = cam.pixelRect;
		float x = r.x + r.width * 0.5f;
		float y = r.y + r.height * 0.5f;
		if (side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft)
		{
			x = r.xMin;
		}
		else if (side == Side.BottomRight || side == Side.Right || side == Side.TopRight)
		{
			x = r.xMax;
		}
		if (side == Side.TopLeft || side == Side.Top || side == Side.TopRight)
		{
			y = r.yMax;
		}
		else if (side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight)
		{
			y = r.yMin;
		}
		Vector3 world = cam.ScreenToWorldPoint(new Vector3(x, y, 0f));
		world.z = transform.position.z;
		transform.position = world;
	}
}
