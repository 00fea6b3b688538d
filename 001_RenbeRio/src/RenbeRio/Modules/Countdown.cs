/*
 * Runs a once-per-second countdown, starting at TimeOut, on a Text_Countdown label found under
 * this object. Each tick reschedules itself through HelperTimer until it reaches zero. At zero the
 * end callback runs and the label is hidden.
 */
using System;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
	public class Countdown : MonoBehaviour
	{
		private uint mTimtOutTimer = 0;
		private int countdown;
		Text label;
		public int TimeOut = 120;
		//显示中的文本格式必须含一次{0}。
		public string CountdownTextFormat;

		private bool _IsCountingDown = false;

		public void BeginCountdown(System.Action begin = null,System.Action<int> process = null,System.Action end = null)
		{
			if (label == null)
			{
				label = transform.Find("Text_Countdown").gameObject.GetComponent<Text>();
			}
			// The label must be found first, because the IsCountingDown setter shows or hides the
			// label's parent.
			IsCountingDown = true;
			if (begin != null)
			{
				label.gameObject.SetActive(true);
				begin();
			}
			if (process == null)
			{
				process = Process;
			}
			ProcessCountdown(TimeOut, process, end);
		}

		private void Process(int countdown)
		{
			var text = string.Format(CountdownTextFormat, countdown);
			label.text = text;
		}

		public bool IsCountingDown
		{
			get
			{
				return _IsCountingDown;
			}
			private set
			{
				_IsCountingDown = value;
				label.transform.parent.gameObject.SetActive(value);
			}
		}

		private void ProcessCountdown(int countdown,System.Action<int> updateLabel,System.Action endCoundown)
		{
			// Killing the stored timer first means a new BeginCountdown replaces a running one
			// instead of starting a second chain.
			HelperTimer.Kill(mTimtOutTimer);
			if (!IsCountingDown)
			{
				return;
			}
			// With TimeOut 120, the label shows 120 down to 1, one value per second. The end
			// callback runs on the step that reaches 0.
			if (countdown == 0)
			{
				IsCountingDown = false;
				endCoundown?.Invoke();
				label.gameObject.SetActive(false);
			}
			else
			{
				updateLabel(countdown);
				mTimtOutTimer = HelperTimer.Wait(1F, () =>
				{
					ProcessCountdown(countdown - 1, updateLabel, endCoundown);
				});
			}
		}
	}
}
