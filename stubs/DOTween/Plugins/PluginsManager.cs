// Stand-in for DOTween's plugin lookup: the plugin for each value type the project tweens.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins
{
	internal static class PluginsManager
	{
		private static readonly Dictionary<Type, object> plugins = new Dictionary<Type, object>
		{
			{ typeof(TweenPlugin<float, float, FloatOptions>), new FloatPlugin() },
			{ typeof(TweenPlugin<int, int, NoOptions>), new IntPlugin() },
			{ typeof(TweenPlugin<double, double, NoOptions>), new DoublePlugin() },
			{ typeof(TweenPlugin<Vector2, Vector2, VectorOptions>), new Vector2Plugin() },
			{ typeof(TweenPlugin<Vector3, Vector3, VectorOptions>), new Vector3Plugin() },
			{ typeof(TweenPlugin<Color, Color, ColorOptions>), new ColorPlugin() },
			{ typeof(TweenPlugin<Quaternion, Vector3, QuaternionOptions>), new QuaternionPlugin() },
		};

		internal static TweenPlugin<T1, T2, TPlugOptions> Get<T1, T2, TPlugOptions>() where TPlugOptions : struct
		{
			object plugin;
			// Value types outside this table throw here, unlike DOTween, which also has plugins
			// for types such as Vector4, Rect and string.
			if (!plugins.TryGetValue(typeof(TweenPlugin<T1, T2, TPlugOptions>), out plugin))
			{
				throw new NotSupportedException(string.Format("No tween plugin for {0}, {1}, {2}", typeof(T1).Name, typeof(T2).Name, typeof(TPlugOptions).Name));
			}
			return (TweenPlugin<T1, T2, TPlugOptions>)plugin;
		}

		private class FloatPlugin : TweenPlugin<float, float, FloatOptions>
		{
			internal override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) { return value; }
			internal override float GetChangeValue(TweenerCore<float, float, FloatOptions> t, float startValue, float endValue) { return endValue - startValue; }
			internal override float Add(float a, float b) { return a + b; }
			internal override float Evaluate(TweenerCore<float, float, FloatOptions> t, float startValue, float changeValue, float pct)
			{
				float v = startValue + changeValue * pct;
				return t.plugOptions.snapping ? (float)Math.Round(v) : v;
			}
		}

		private class IntPlugin : TweenPlugin<int, int, NoOptions>
		{
			internal override int ConvertToStartValue(TweenerCore<int, int, NoOptions> t, int value) { return value; }
			internal override int GetChangeValue(TweenerCore<int, int, NoOptions> t, int startValue, int endValue) { return endValue - startValue; }
			internal override int Add(int a, int b) { return a + b; }
			internal override int Evaluate(TweenerCore<int, int, NoOptions> t, int startValue, int changeValue, float pct)
			{
				return (int)Math.Round(startValue + changeValue * (double)pct);
			}
		}

		private class DoublePlugin : TweenPlugin<double, double, NoOptions>
		{
			internal override double ConvertToStartValue(TweenerCore<double, double, NoOptions> t, double value) { return value; }
			internal override double GetChangeValue(TweenerCore<double, double, NoOptions> t, double startValue, double endValue) { return endValue - startValue; }
			internal override double Add(double a, double b) { return a + b; }
			internal override double Evaluate(TweenerCore<double, double, NoOptions> t, double startValue, double changeValue, float pct)
			{
				return startValue + changeValue * pct;
			}
		}

		private class Vector2Plugin : TweenPlugin<Vector2, Vector2, VectorOptions>
		{
			internal override Vector2 ConvertToStartValue(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 value) { return value; }
			internal override Vector2 GetChangeValue(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 startValue, Vector2 endValue) { return endValue - startValue; }
			internal override Vector2 Add(Vector2 a, Vector2 b) { return a + b; }
			internal override Vector2 Evaluate(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 startValue, Vector2 changeValue, float pct)
			{
				Vector2 v = startValue + changeValue * pct;
				if (t.plugOptions.snapping)
				{
					v = new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y));
				}
				AxisConstraint axis = t.plugOptions.axisConstraint;
				if (axis == AxisConstraint.None)
				{
					return v;
				}
				Vector2 current = t.getter();
				if (axis == AxisConstraint.X)
				{
					current.x = v.x;
				}
				else if (axis == AxisConstraint.Y)
				{
					current.y = v.y;
				}
				return current;
			}
		}

		private class Vector3Plugin : TweenPlugin<Vector3, Vector3, VectorOptions>
		{
			internal override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) { return value; }
			internal override Vector3 GetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 startValue, Vector3 endValue) { return endValue - startValue; }
			internal override Vector3 Add(Vector3 a, Vector3 b) { return a + b; }
			internal override Vector3 Evaluate(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 startValue, Vector3 changeValue, float pct)
			{
				Vector3 v = startValue + changeValue * pct;
				if (t.plugOptions.snapping)
				{
					v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
				}
				AxisConstraint axis = t.plugOptions.axisConstraint;
				if (axis == AxisConstraint.None)
				{
					return v;
				}
				Vector3 current = t.getter();
				if (axis == AxisConstraint.X)
				{
					current.x = v.x;
				}
				else if (axis == AxisConstraint.Y)
				{
					current.y = v.y;
				}
				else if (axis == AxisConstraint.Z)
				{
					current.z = v.z;
				}
				return current;
			}
		}

		private class ColorPlugin : TweenPlugin<Color, Color, ColorOptions>
		{
			internal override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) { return value; }
			internal override Color GetChangeValue(TweenerCore<Color, Color, ColorOptions> t, Color startValue, Color endValue)
			{
				return new Color(endValue.r - startValue.r, endValue.g - startValue.g, endValue.b - startValue.b, endValue.a - startValue.a);
			}
			internal override Color Add(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
			internal override Color Evaluate(TweenerCore<Color, Color, ColorOptions> t, Color startValue, Color changeValue, float pct)
			{
				float a = startValue.a + changeValue.a * pct;
				if (t.plugOptions.alphaOnly)
				{
					Color current = t.getter();
					current.a = a;
					return current;
				}
				return new Color(startValue.r + changeValue.r * pct, startValue.g + changeValue.g * pct, startValue.b + changeValue.b * pct, a);
			}
		}

		private class QuaternionPlugin : TweenPlugin<Quaternion, Vector3, QuaternionOptions>
		{
			internal override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value) { return value.eulerAngles; }
			internal override Vector3 GetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Vector3 startValue, Vector3 endValue)
			{
				Vector3 change = endValue - startValue;
				if (t.plugOptions.rotateMode == RotateMode.Fast)
				{
					change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
				}
				return change;
			}
			internal override Vector3 Add(Vector3 a, Vector3 b) { return a + b; }
			internal override Quaternion Evaluate(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Vector3 startValue, Vector3 changeValue, float pct)
			{
				return Quaternion.Euler(startValue + changeValue * pct);
			}

			private static float Shortest(float angle)
			{
				angle %= 360f;
				if (angle > 180f)
				{
					angle -= 360f;
				}
				else if (angle < -180f)
				{
					angle += 360f;
				}
				return angle;
			}
		}
	}
}
