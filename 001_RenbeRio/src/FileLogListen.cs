/*
 * CheckListen creates a "FileLogListen" object when none is recorded. That object calls FileLog's
 * WriteBuffer with an empty string when it is destroyed, and End when the application quits.
 */
using UnityEngine;

public class FileLogListen : MonoBehaviour {
    static GameObject mSelf;

    public static void CheckListen()
    {
        if (mSelf == null) {
            mSelf = new GameObject("FileLogListen",typeof(FileLogListen));
        }
    }

	void Start () {
        mSelf = gameObject;
	}

    void OnDestroy()
    {
        FileLog.FLog.WriteBuffer(string.Empty);
    }

    void OnApplicationQuit()
    {
        FileLog.FLog.End();
    }
}
