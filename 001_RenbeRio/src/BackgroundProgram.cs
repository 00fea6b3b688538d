/*
 * Tracks pause and resume in OnApplicationPause, so the static IsHouTaiBack returns true only
 * after a resume and false after a pause.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class BackgroundProgram : MonoBehaviour {

    static bool isHouTaiBack = false;

    void Start () {

    }

    void Update () {
        
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            isHouTaiBack = false;
        }
        else
        {
            isHouTaiBack = true;
        }
    }

    public static bool IsHouTaiBack()
    {
        return isHouTaiBack;
    }


}
