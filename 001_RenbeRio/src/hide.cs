/*
 * Fades the sprite on gb by lowering its alpha 0.01 each frame for the first three seconds, so the
 * total fade depends on frame rate.
 */
using UnityEngine;

/// <summary>
/// 字体淡入淡出特效
/// </summary>
public class hide : MonoBehaviour
{

    public GameObject gb;
    float durationTime;
    float allTime = 3;       //动画播放3秒结束
    UISprite peng;

    void Start()
    {
        peng = gb.GetComponent<UISprite>();
    }

    void Update()
    {
        durationTime += Time.deltaTime;
        if (durationTime < allTime && peng != null)
        {
                peng.alpha -= 0.01f;
        }
    }
}
