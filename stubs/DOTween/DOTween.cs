// Stand-in for DOTween's DOTween class: makes tweens and sequences and keeps the playing ones,
// which DOTweenComponent moves on each frame of the engine stand-in.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public class DOTween
	{
		private static readonly List<Tween> activeTweens = new List<Tween>();
		private static DOTweenComponent component;

		private class Initialized : IDOTweenInit
		{
		}

		/// <summary>
		/// Both arguments are ignored in this stub, unlike DOTween, where they set the recycling
		/// and safe-mode defaults.
		/// </summary>
		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null)
		{
			EnsureComponent();
			return new Initialized();
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration);
		}

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			float value = startValue;
			return new TweenerCore<float, float, FloatOptions>(() => value, x =>
			{
				value = x;
				setter(x);
			}, endValue, duration);
		}

		internal static void AddActive(Tween t)
		{
			EnsureComponent();
			activeTweens.Add(t);
		}

		internal static void RemoveActive(Tween t)
		{
			activeTweens.Remove(t);
		}

		private static void EnsureComponent()
		{
			if (component == null)
			{
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				component = go.AddComponent<DOTweenComponent>();
			}
		}

		// One frame: every playing tween moves on by its clock's delta time.
		internal static void Update(float deltaTime, float unscaledDeltaTime)
		{
			foreach (Tween t in activeTweens.ToArray())
			{
				if (t.isActive && t.TargetDestroyed)
				{
					t.Kill();
				}
				if (!t.isActive)
				{
					activeTweens.Remove(t);
					continue;
				}
				t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
				if (!t.isActive)
				{
					activeTweens.Remove(t);
				}
			}
		}
	}
}
