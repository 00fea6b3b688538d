using RenbeRio;
using UnityEngine;

/// <summary>
/// Tracks the screen area and converts it into canvas units, publishing the results in static
/// fields that other UI scripts read. Start and Update fetch the area and recompute only when it
/// differs from the last one applied. The canvas-to-screen ratios are captured the first time and
/// reused for the rest of the process.
/// </summary>
public class SetCanvasBounds : MonoBehaviour
{
	public static Vector2 PanelAnchorMin      = Vector2.zero;
	public static Vector2 PanelAnchorMax      = Vector2.one;
	public static Vector2 CanvasSize = new Vector2(1366f, 750f);

	//第一次记录的x左边比值
	private static bool mFirstXRatioInited   	   = false;
	private static bool mFirstYRatioInited   	   = false;
	private static float mFirstXRatio 	   = 0.0f;
	private static float mFirstYRatio 	   = 0.0f;

	//场景画布宽 长 
	public static float AdaptedWidth = 0f;
	public static float	AdaptedHeight = 0f;

	public static float AdaptedScreenWidth = 0f;
	public static float	AdaptedScreenHeight = 0f;

	public static Rect AdaptedSafeRect = Rect.zero;

	//iphone安全区域
	public static Rect SafeRect	= Rect.zero;
	
	private float x;
	private float y;
	private float w;
	private float h;
	private float ratio;
	public RectTransform canvas;

	/// <summary>
	/// 不同屏幕分辨率及ration下可以使用该值进行适配
	/// </summary>
	public RectTransform[] NeedAdaptedPanels;

	void Start () 
	{
		// Applies the bounds at once, so scripts that start after this one see filled values.
		Update();
	}

	Rect GetSafeArea() 
	{
		x = 0;
		y = 0;
		// The area is the whole screen, with its origin at zero.
		w = Screen.width;
		h = Screen.height;

		SafeRect.x        = x;
		SafeRect.y        = y;
		SafeRect.width    = w;
		SafeRect.height   = h;

		IsNotchScreen = Mathf.Abs(x) > 0.1f;

		return SafeRect;
	}

	public static bool IsNotchScreen;
	
	/// <summary>
	/// Starts empty, so the first check against a real screen always differs and triggers an apply.
	/// </summary>
	Rect lastSafeArea = new Rect(0, 0, 0, 0);
	void ApplySafeArea(Rect area)
	{
		var anchorMin = area.position;
		var anchorMax = area.position + area.size;
	
		// Horizontal anchors become fractions of screen width, while the vertical range stays
		// full.
		anchorMin.x /= Screen.width;
		anchorMax.x /= Screen.width;
		anchorMin.y = 0f;
		anchorMax.y = 1f;

		AdaptedScreenHeight = area.size.y;
		AdaptedScreenWidth = area.size.x;
	
		PanelAnchorMin = anchorMin;
		PanelAnchorMax = anchorMax;
		
		lastSafeArea = area;

		CanvasSize = canvas.rect.size;

		// Compares long sides: a 1366 by 750 canvas on a 2732 by 1500 screen gives 0.5. The second
		// ratio does the same for the short sides.
		var longSideRatio = (CanvasSize.x < CanvasSize.y ? CanvasSize.y : CanvasSize.x) / (Screen.width < Screen.height ? Screen.height : Screen.width);
		var longSideRatio2 = (CanvasSize.x < CanvasSize.y ? CanvasSize.x : CanvasSize.y) / (Screen.width < Screen.height ? Screen.width : Screen.height);

		// Because the flags are static, later canvas or screen changes reuse these first ratios.
		if(!mFirstXRatioInited)
		{
			mFirstXRatio 	   = longSideRatio;
			mFirstXRatioInited = true;
		}
		
		if(!mFirstYRatioInited)
		{
			mFirstYRatio 	   = longSideRatio2;
			mFirstYRatioInited = true;
		}

		float height = (area.size.x < area.size.y ?  area.size.x: area.size.y);
		float width = (area.size.x < area.size.y ? area.size.y : area.size.x);

		// Continuing the example, a 2732 by 1500 area maps to an AdaptedWidth of 1366 and an
		// AdaptedHeight of 750.
		AdaptedSafeRect = new Rect(mFirstXRatio * area.x, mFirstYRatio * area.y, mFirstXRatio * area.size.x, mFirstYRatio * area.size.y);
		AdaptedHeight = mFirstYRatio * height;
		AdaptedWidth = mFirstXRatio * width;

		DebugLog.Log("area.size {0}，CanvasSize {1}，Screen.width {2}，xRatio {3}，mFirstXRatio {4}"
		,area.size, CanvasSize,  Screen.width, longSideRatio, mFirstXRatio);
	}

	// Update is called once per frame
	void Update () 
	{
		Rect safeArea = GetSafeArea();
		if (safeArea != lastSafeArea)
			ApplySafeArea(safeArea);
	}
}
