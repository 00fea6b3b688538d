/*
 * Sets this element's width to the canvas height times the screen's long-to-short aspect ratio,
 * clamped to ratioMin..ratioMax, once the frame has ended. It needs an object named Canvas found
 * in Awake; without one the coroutine never starts.
 */
using UnityEngine;
using System.Collections;
using RenbeRio;

public class UISizeRatioLimiter : MonoBehaviour {

    private RectTransform rectTransform;

    private GameObject canvasObject;
    private RectTransform canvasRectTransform;

    public float ratioMax = 2f;
    public float ratioMin = 1f;

    /// <summary>
    /// Used as the height when the canvas has no RectTransform.
    /// </summary>
    float canvasHeight = 768f;

	// Use this for initialization
	void Awake () {
        rectTransform = GetComponent<RectTransform>();

        canvasObject = GameObject.Find("Canvas");

        RenbeRio.DebugLog.Log("UISizeRatioLimiter Awake: canvasObject = null ? {0}", canvasObject == null);
    }

    void Start () {

        if (canvasObject)
        {
            canvasRectTransform = canvasObject.GetComponent<RectTransform>();

            StartCoroutine(AdjustSize());

            RenbeRio.DebugLog.Log("UISizeRatioLimiter Start");
        }

    }

    IEnumerator AdjustSize()
    {
        RenbeRio.DebugLog.Log("UISizeRatioLimiter AdjustSize");

        yield return new WaitForEndOfFrame();

        float deviceScreenWidth = Mathf.Max(Screen.width, Screen.height);
        float deviceScreenHeight = Mathf.Min(Screen.width, Screen.height);
        float curRatio = deviceScreenWidth / deviceScreenHeight;
        // Example: 1920x1080 gives 1.78 and stays unchanged; a 2.5 ratio is clamped to 2, so with
        // a canvas height of 768 the width becomes 1536.
        curRatio = Mathf.Clamp(curRatio, ratioMin, ratioMax);

        if (canvasRectTransform)
        {
            canvasHeight = canvasRectTransform.sizeDelta.y;
        }

        Vector2 newSize = rectTransform.sizeDelta;
        newSize.x = canvasHeight * curRatio;
        rectTransform.sizeDelta = newSize;

        DebugLog.Log("w:" + deviceScreenWidth + " h:" + deviceScreenHeight);
        Debug.Log("curRatio:" + curRatio);
        DebugLog.Log("newSize:" + newSize);
    }
}
