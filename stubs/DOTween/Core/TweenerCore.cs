// Stand-in for DOTween's DG.Tweening.Core.TweenerCore: tweens a T1 value (read with getter,
// written with setter) from startValue by changeValue, worked out in T2 by the plugin for the types.
using DG.Tweening.Plugins;

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		public T2 startValue;
		public T2 endValue;
		public T2 changeValue;
		public TPlugOptions plugOptions;
		public DOGetter<T1> getter;
		public DOSetter<T1> setter;

		private TweenPlugin<T1, T2, TPlugOptions> plugin;

		internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			easeType = Ease.OutQuad;
			DOTween.AddActive(this);
		}

		private TweenPlugin<T1, T2, TPlugOptions> Plugin
		{
			get
			{
				if (plugin == null)
				{
					plugin = PluginsManager.Get<T1, T2, TPlugOptions>();
				}
				return plugin;
			}
		}

		internal override void Startup()
		{
			startValue = Plugin.ConvertToStartValue(this, getter());
			changeValue = Plugin.GetChangeValue(this, startValue, endValue);
		}

		internal override void ApplyTween(float time)
		{
			float pct = duration > 0 ? EaseManager.Evaluate(easeType, time, duration) : 1f;
			setter(Plugin.Evaluate(this, startValue, changeValue, pct));
		}

		internal override void SetFrom(bool relative)
		{
			T2 current = Plugin.ConvertToStartValue(this, getter());
			startValue = relative ? Plugin.Add(current, endValue) : endValue;
			endValue = current;
			changeValue = Plugin.GetChangeValue(this, startValue, endValue);
			startupDone = true;
			setter(Plugin.Evaluate(this, startValue, changeValue, 0f));
		}

		private void Rewind(float newDuration)
		{
			if (newDuration > 0)
			{
				duration = newDuration;
			}
			startupDone = true;
			isComplete = false;
			elapsed = 0;
			changeValue = Plugin.GetChangeValue(this, startValue, endValue);
		}

		public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
		{
			if (!startupDone)
			{
				Startup();
			}
			startValue = (T2)newStartValue;
			Rewind(newDuration);
			return this;
		}

		public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
		{
			if (!startupDone || snapStartValue)
			{
				Startup();
			}
			endValue = (T2)newEndValue;
			Rewind(newDuration);
			return this;
		}

		public override Tweener ChangeEndValue(object newEndValue, bool snapStartValue)
		{
			return ChangeEndValue(newEndValue, -1, snapStartValue);
		}

		public override Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1)
		{
			startValue = (T2)newStartValue;
			endValue = (T2)newEndValue;
			Rewind(newDuration);
			return this;
		}
	}
}
