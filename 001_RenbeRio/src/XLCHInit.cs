/*
 * Prepares the UI when the scene starts by scaling the UI root to the screen and turning off
 * multi-touch; it also handles a delayed quit and music-volume changes.
 */
using UnityEngine;
using Eldeto.Common;
using UnityEngine.UI; 

public class XLCHInit : MonoBehaviour
{
    private AudioSource BgMusic;
    void Awake()
    {             
         

    }

    void Start()
    {
        Adaption();

        var qq = SelfUserInfo.IsQuiet;
        MultiTouch();

    }

    void MultiTouch()
    {
        UICamera.list[0].allowMultiTouch = false;
    }

    void OnSettingChange()
    {
        
        if (BgMusic != null)
            BgMusic.volume = SelfUserInfo.BgMusic;
    }

    void Adaption ()   //自适应屏幕   
    {
        // Taking the smaller side as width gives the same result in portrait and landscape.
        float width = Mathf.Min(Screen.width, Screen.height);
        float height = Mathf.Max(Screen.width, Screen.height);

        // ratio compares the screen's short/long proportion with 768/1366; a 1536x2048 screen
        // gives about 1.334, so manualHeight becomes 1024, while screens at 1366:768 or wider stay
        // at 768.
        float ratio = (width * 1366) / (768 * height);

        UIRoot.list[0].scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;

        float ManualHeight = 768;
        if (ratio > 1)
		{
			ManualHeight *= ratio;
		}
        UIRoot.list[0].manualHeight = (int) ManualHeight;
		
    }

    public bool canQuit;
    public float time;
    public float time1 = 0.8f;

     void Update()
     {
         // Once quitApp sets canQuit, the app quits after time1 seconds (0.8 by default) and the
         // timer resets.
         if (canQuit)
         {
             time += Time.deltaTime;

             if (time >= time1)
             {
                 time = 0;
                 canQuit = false;
                 Application.Quit();
             }
         }

     } 
    void quitApp()
    {
        canQuit = true;
    }

    void OnDestroy()
    {
        Resources.UnloadUnusedAssets();
    }
	
	
    
}
