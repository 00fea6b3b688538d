/*
 * Plays a looping sprite animation on this object's Image, picking the frame from elapsed game
 * time rather than from counted updates.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;

public class FrameAnim : MonoBehaviour {
    public Sprite[] sprites; //动画切换图片
    [Range(0, 60)]
    public float speed; //每秒播放的帧数
    private Image image; //这个脚本挂载的gameObject上的sprite
    private int currentIndex = 0; //当前演示到那一帧
    void Start()
    {
        image = GetComponent<Image>();
    }

    void FixedUpdate()
    {
        
       RefreshEmojiSprite();
    }
    void RefreshEmojiSprite()
    {

        //获得这一帧应该使用第几张背景图
        int _index = (int)(Time.time * speed) % sprites.Length;
        //如果这一帧图片和上一帧不同了，换图片
        if (_index != currentIndex)
        {
            // For example, speed 10 with 4 sprites at Time.time 2.35 gives 23 % 4 = 3.
            image.sprite = sprites[_index];
            image.SetNativeSize();
            currentIndex = _index;

        }
    }
}
