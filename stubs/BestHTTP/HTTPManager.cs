// Stand-in for BestHTTP's HTTPManager: requests run on worker threads and their callbacks are
// queued here; OnUpdate, called every frame, runs them on the main thread as the plug-in does.
using System;
using System.Collections.Generic;

namespace BestHTTP
{
	public static class HTTPManager
	{
		private static readonly Queue<Action> pending = new Queue<Action>();

		internal static void Enqueue(Action callback)
		{
			lock (pending)
			{
				pending.Enqueue(callback);
			}
		}

		public static void OnUpdate()
		{
			while (true)
			{
				Action next;
				lock (pending)
				{
					if (pending.Count == 0)
					{
						return;
					}
					next = pending.Dequeue();
				}
				try
				{
					next();
				}
				catch (Exception e)
				{
					UnityEngine.Debug.LogException(e);
				}
			}
		}
	}
}
