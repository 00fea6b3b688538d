// Stand-in for NGUI's EventDelegate: a callback kept in a list (UIButton.onClick,
// UIPopupList.onChange) and called when the list is executed.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	private Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public bool Execute()
	{
		if (mCallback == null)
		{
			return false;
		}
		mCallback();
		return true;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
		{
			return null;
		}
		foreach (EventDelegate d in list)
		{
			if (d.mCallback == callback)
			{
				return d;
			}
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
		{
			return;
		}
		foreach (EventDelegate d in list.ToArray())
		{
			d.Execute();
		}
	}
}
