// Stand-in for UniWebView's UniWebViewLogger: the web view's log level.
using UnityEngine;

public class UniWebViewLogger
{
	public enum Level
	{
		Verbose = 0,
		Debug = 10,
		Info = 20,
		Critical = 80,
		Off = 99,
	}

	private static UniWebViewLogger instance;

	private UniWebViewLogger(Level level)
	{
		LogLevel = level;
	}

	public static UniWebViewLogger Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new UniWebViewLogger(Level.Critical);
			}
			return instance;
		}
	}

	public Level LogLevel { get; set; }

	internal void Log(Level level, string message)
	{
		if (level >= LogLevel)
		{
			if (level >= Level.Critical)
			{
				UnityEngine.Debug.LogError("<UniWebView> " + message);
			}
			else
			{
				UnityEngine.Debug.Log("<UniWebView> " + message);
			}
		}
	}
}
