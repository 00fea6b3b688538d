using UnityEngine;

public class ScreenAdaptUtil
{
	/// <summary>
	/// 设备物理宽度
	/// </summary>
	public static int ScreenWidth
	{
		get
		{
			// Max and min make the values the same in portrait and landscape.
			return Mathf.Max(Screen.width, Screen.height);
		}
	}
	
	/// <summary>
	/// 设备物理高度
	/// </summary>
	public static float ScreenHeight
	{
		get
		{
			return Mathf.Min(Screen.width, Screen.height);
		}
	}
	
	/// <summary>
	/// 基础宽度
	/// </summary>
	public const float BaseWidth = 1366;

	/// <summary>
	/// 基础高度
	/// </summary>
	public const float BaseHeight = 768;

	/// <summary>
	/// 适配比例
	/// </summary>
	public static float Scale
	{
		get
		{
			// Example: 1024x768 gives (768/768) * (1366/1024) ≈ 1.334, so ManualHeight ≈ 1024.5.
			// Screens wider than 16:9 give a scale below 1 and keep 768.
			return (ScreenHeight / BaseHeight) * (BaseWidth / ScreenWidth);
		}
	}

	/// <summary>
	/// 适配后的UI设计高度
	/// </summary>
	public static float ManualHeight
	{
		get
		{
			float scale = ScreenAdaptUtil.Scale;

			if (scale > 1f)
			{
				return BaseHeight * scale;
			}
			else
			{
				return BaseHeight;
			}
		}
	}
	
	/// <summary>
	/// 适配后的UI设计宽度
	/// </summary>
	public static float ManualWidth
	{
		get
		{
			// The width follows the screen's aspect ratio at the adapted height.
			return ManualHeight * ScreenWidth / ScreenHeight;
		}
	}	
}
