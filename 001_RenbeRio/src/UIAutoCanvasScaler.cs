/*
 * Chooses a CanvasScaler setting once at start from the screen's aspect ratio, taken as the long
 * side over the short side so portrait and landscape give the same ratio. One mode blends
 * matchWidthOrHeight between two ratios. The other blends the reference resolution between two
 * resolutions. Both modes set the static ReferenceResolution.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using RenbeRio;

public class UIAutoCanvasScaler : MonoBehaviour
{
    public enum ScaleMode
    {
        AutoMatchWidthOrHeight,
        AutoReferenceResolution
    }

    /// <summary>
    /// Shared by all instances; in match mode it is set only after the one-second wait in
    /// GetResolution.
    /// </summary>
    public static Vector2 ReferenceResolution;

    public ScaleMode Mode = ScaleMode.AutoMatchWidthOrHeight;

    CanvasScaler scaler;
    RectTransform canvasRect;

    [Range(0, 2)]
    public float ratioForScalerMatch0 = 4f / 3f;

    [Range(0, 2)]
    public float ratioForScalerMatch1 = 16f / 9f;

    public Vector2 resolution0 = new Vector2(1536f, 1024f);

    public Vector2 resolution1 = new Vector2(1366f, 768f); 

    // Use this for initialization
    void Awake()
    {
        scaler = GetComponent<CanvasScaler>();
        canvasRect = GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {
        AdjustScalerMatch();
    }

    void AdjustScalerMatch()
    {
        if (scaler == null)
        {
            return;
        }
        float width = Mathf.Max(Screen.width, Screen.height);
        float height = Mathf.Min(Screen.width, Screen.height);
        float screenRatio = width / height;

        if (Mode == ScaleMode.AutoMatchWidthOrHeight)
        {
            // InverseLerp clamps to 0..1: with 4/3 and 16/9, a 1.5 screen gives 0.375, and any
            // screen wider than 16/9 gives 1, matching height fully.
            float lerp = Mathf.InverseLerp(ratioForScalerMatch0, ratioForScalerMatch1, screenRatio);

            scaler.matchWidthOrHeight = lerp;

            StartCoroutine(GetResolution());
        }
        else if(Mode == ScaleMode.AutoReferenceResolution)
        {
            float ratioA = resolution0.x / resolution0.y;
            float ratioB = resolution1.x / resolution1.y;

            float lerp = Mathf.InverseLerp(ratioA, ratioB, screenRatio);

            // With the defaults the ratios are 1.5 and about 1.78; a 1.6 screen gives lerp 0.36
            // and a reference resolution of about (1475, 932).
            Vector2 newReferenceResolution = Vector2.Lerp(resolution0, resolution1, lerp);

            scaler.referenceResolution = newReferenceResolution;

            ReferenceResolution = newReferenceResolution;
            DebugLog.LogErr("ScaleMode.AutoReferenceResolution AutoReferenceResolution  ReferenceResolution = " + canvasRect.rect.size);
        }
    }

    IEnumerator GetResolution()
    {
        // The wait lets the scaler apply the new match value before the canvas size is read.
        yield return new WaitForSeconds(1f);

        DebugLog.Log("canvasRect.rect.size = " + canvasRect.rect.size);
        ReferenceResolution = canvasRect.rect.size;
        DebugLog.Log("AutoMatchWidthOrHeight ReferenceResolution = " + ReferenceResolution);
    }
}
