// Stand-in for DOTween's ShortcutExtensions46: uGUI tweens (RectTransform, Text, CanvasGroup).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions46
	{
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			TweenerCore<Vector2, Vector2, VectorOptions> t = new TweenerCore<Vector2, Vector2, VectorOptions>(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration);
			t.plugOptions.snapping = snapping;
			t.target = target;
			return t;
		}

		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Text target, float endValue, float duration)
		{
			Color end = target.color;
			end.a = endValue;
			TweenerCore<Color, Color, ColorOptions> t = new TweenerCore<Color, Color, ColorOptions>(() => target.color, x => target.color = x, end, duration);
			t.plugOptions.alphaOnly = true;
			t.target = target;
			return t;
		}

		public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
		{
			TweenerCore<float, float, FloatOptions> t = new TweenerCore<float, float, FloatOptions>(() => target.alpha, x => target.alpha = x, endValue, duration);
			t.target = target;
			return t;
		}
	}
}
