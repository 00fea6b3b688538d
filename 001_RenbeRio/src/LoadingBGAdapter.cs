/*
 * Scales this object to the screen's aspect ratio relative to a 1024x600 design, and shows the
 * logo only outside game-city channels.
 */
using UnityEngine;
using System.Collections;
using RenbeRio;
using RenbeRio.SuperGold;
using RenbeRio.UI;

internal class LoadingBGAdapter : MonoBehaviour {

	public float DesignWidth = 1024;
	public float DesignHeight = 600;

	private float scaleOffset = 0.05f;

    public GameObject LOGO;

	// Use this for initialization
	void Awake () 
	{
		StartCoroutine("Adapt");
	}

    private void Start()
    {
        if (LOGO == null)
        {
            return;
        }
        if (UtilPartUrl.IsGameCityChannel)
        {
            LOGO.SetActive(false);
        }
        else
        {
            LOGO.SetActive(true);
        }
    }

    IEnumerator Adapt()
	{
		// Waits one coroutine step, so the scaling runs after Awake rather than inside it.
		yield return new WaitForSeconds(0f);

		float screenRatio = (float)Screen.width/(float)Screen.height;
		float designRatio = DesignWidth/DesignHeight;

		// Example: 1920x1080 gives 1.778/1.707≈1.042, so scale is multiplied by 0.992; 1024x768
		// gives 0.781, so scale grows by about 1.28.
		float ratio = screenRatio / designRatio;
		if (ratio > 1)
        {
            transform.localScale *= (ratio - scaleOffset);
        }
		else
        {
            transform.localScale /= ratio;
        }
	}
}
