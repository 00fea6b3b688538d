using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress bars that ease to a new value, sizes and fonts set in one call.
/// </summary>
public static class UIExtention
{
    private static Dictionary<Object, Coroutine> mSmoothing = new Dictionary<Object, Coroutine>();

    /// <summary>
    /// Moves the slider to value by 1/smooth of the bar each frame; the text shows content.
    /// </summary>
    public static void SmoothValue(this Slider slider, float value, float smooth, Text text, string content)
    {
        if (text != null && content != null)
        {
            text.text = content;
        }
        StartSmooth(slider, slider, () => slider.value, v => slider.value = v, value, smooth, null);
    }

    /// <summary>
    /// Moves the image's fill to value by 1/smooth of the bar each frame; with showPercent the text
    /// follows it as a percentage.
    /// </summary>
    public static void SmoothValue(this Image image, float value, float smooth, Text text, bool showPercent)
    {
        StartSmooth(image, image, () => image.fillAmount, v => image.fillAmount = v, value, smooth, showPercent ? text : null);
    }

    public static void SetSizeDelta(this RectTransform rect, float width, float height)
    {
        rect.sizeDelta = new Vector2(width, height);
    }

    public static void SetFont(this Text text, string fontName)
    {
        Font font = RenbeRio.Singleton<ResourceManager>.Instance.LoadFont(fontName);
        if (font != null)
        {
            text.font = font;
        }
    }

    static void StartSmooth(MonoBehaviour owner, Object key, System.Func<float> get, System.Action<float> set, float target, float smooth, Text percentText)
    {
        Coroutine running;
        if (mSmoothing.TryGetValue(key, out running) && running != null)
        {
            owner.StopCoroutine(running);
        }
        if (!owner.enabled || !owner.gameObject.activeInHierarchy || smooth <= 0)
        {
            set(target);
            ShowPercent(percentText, target);
            mSmoothing.Remove(key);
            return;
        }
        mSmoothing[key] = owner.StartCoroutine(Smooth(key, get, set, target, 1f / smooth, percentText));
    }

    static IEnumerator Smooth(Object key, System.Func<float> get, System.Action<float> set, float target, float step, Text percentText)
    {
        while (get() != target)
        {
            float current = get();
            set(System.Math.Abs(target - current) <= step ? target : current + System.Math.Sign(target - current) * step);
            ShowPercent(percentText, get());
            yield return null;
        }
        ShowPercent(percentText, target);
        mSmoothing.Remove(key);
    }

    static void ShowPercent(Text text, float value)
    {
        if (text != null)
        {
            text.text = (int)(value * 100) + "%";
        }
    }
}
