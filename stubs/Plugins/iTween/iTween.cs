// Stand-in for iTween: MoveTo adds an iTween component that moves the object (its local position
// with "islocal") to "position" or "x"/"y"/"z" over "time" seconds after "delay", easing out
// exponentially, then sends "oncomplete" (with "oncompleteparams") to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Only "position", "x", "y", "z", "time", "delay", "islocal" and the oncomplete keys shape a move
/// in this stub; iTween's "easetype", "speed", "looptype" and "path" are ignored, and a Transform
/// given as "position" fails the cast to Vector3 here, where iTween moves to that Transform's
/// position.
/// </summary>
public class iTween : MonoBehaviour
{
	private Hashtable args;
	private bool isLocal;
	private float time = 1f;
	private float delay;
	private float elapsed;
	private bool running;
	private Vector3 from;
	private Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashTable = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2)
		{
			hashTable.Add(args[i], args[i + 1]);
		}
		return hashTable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable cleaned = new Hashtable();
		foreach (DictionaryEntry e in args)
		{
			cleaned[e.Key.ToString().ToLowerInvariant()] = e.Value;
		}
		foreach (iTween running in target.GetComponents<iTween>())
		{
			running.enabled = false;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.args = cleaned;
		tween.isLocal = cleaned.Contains("islocal") && (bool)cleaned["islocal"];
		if (cleaned.Contains("time"))
		{
			tween.time = Convert.ToSingle(cleaned["time"]);
		}
		if (cleaned.Contains("delay"))
		{
			tween.delay = Convert.ToSingle(cleaned["delay"]);
		}
	}

	private void Update()
	{
		if (args == null)
		{
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (!running)
		{
			running = true;
			from = isLocal ? transform.localPosition : transform.position;
			to = args.Contains("position") ? (Vector3)args["position"] : from;
			if (args.Contains("x"))
			{
				to.x = Convert.ToSingle(args["x"]);
			}
			if (args.Contains("y"))
			{
				to.y = Convert.ToSingle(args["y"]);
			}
			if (args.Contains("z"))
			{
				to.z = Convert.ToSingle(args["z"]);
			}
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Vector3 position = t >= 1f ? to : Vector3.LerpUnclamped(from, to, EaseOutExpo(t));
		if (isLocal)
		{
			transform.localPosition = position;
		}
		else
		{
			transform.position = position;
		}
		if (t >= 1f)
		{
			Hashtable done = args;
			args = null;
			Destroy(this);
			if (done.Contains("oncomplete"))
			{
				GameObject target = done.Contains("oncompletetarget") ? (GameObject)done["oncompletetarget"] : gameObject;
				target.SendMessage((string)done["oncomplete"], done["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private static float EaseOutExpo(float t)
	{
		return 1f - Mathf.Pow(2f, -10f * t);
	}
}
