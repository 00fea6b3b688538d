/*
 * Sizes an NGUI background to the screen and publishes the screen's bottom-edge position for other
 * code. Start first builds an "AnchorBottom" object under the UI camera with a UIAnchor set to the
 * bottom side. It then picks a path by object name: "gameing_bg" resizes a UITexture, and any
 * other name resizes a UISprite to cover the screen. Update later copies the anchor's local
 * position into the static bottomAchor, which all instances share.
 */
using UnityEngine;

public class BGAdaption : MonoBehaviour
{
   
    public static Vector3 bottomAchor = Vector3.zero;

    float time = 0.0f;
    GameObject anchorBottom;

    void Start()
    {
        CreateBottomAnchor();

        if (this.gameObject.name.Equals("gameing_bg"))
        {
            GameBG();
        }
        else 
        {
            CommonBG();
        }

    }

    void GameBG()
    {
        float manualHeight = ScreenAdaptUtil.ManualHeight;
        UITexture bg = this.GetComponent<UITexture>();
        // Height is fixed at ManualHeight and width follows the screen aspect, e.g. ManualHeight
        // 768 on a 1920x1080 screen gives 1365x768.
        bg.width = (int)(manualHeight / ScreenAdaptUtil.ScreenHeight * ScreenAdaptUtil.ScreenWidth);
        bg.height = (int)manualHeight;
    }

    void CommonBG()
    {
        UISprite bg_sprite = this.transform.GetComponent<UISprite>();

        float sprite_height = bg_sprite.height;
        float sprite_width = bg_sprite.width;

        float screenHeight = ScreenAdaptUtil.ScreenHeight;
        float screenWidth = ScreenAdaptUtil.ScreenWidth;

        if (screenHeight < 768)
        {
            screenWidth = 768 / screenHeight * screenWidth;
            screenHeight = 768;
        }
        if (screenWidth < 1366)
        {
            screenHeight = 1366 / screenWidth * screenHeight;
            screenWidth = 1366;
        }
        float fitSpriteHeightWithFrame = screenWidth / sprite_width * sprite_height;
        float fitSpriteWidthWithFrame = screenHeight / sprite_height * sprite_width;



        float defOrigin = 768f;
        // newScale * screenHeight always equals defOrigin, so results come out in units where the
        // height is 768 on screens at least as wide as 1366:768, and the width is 1366 on narrower
        // ones. Example: a 2048x1536 screen with a 1366x768 sprite gives defScale ≈ 1.334 and
        // newScale ≈ 0.667; fitSpriteWidthWithFrame 2732 ≥ 2048, so the dimensions become
        // 1822x1024.
        float defScale = screenHeight / screenWidth / (768f / 1366f);
        if (defScale > 1) {
            defOrigin = defOrigin * defScale;
        }
        float newScale = defOrigin / screenHeight;

        // Picks the fit that covers the screen: match the height if the sprite is then at least as
        // wide as the screen, otherwise match the width and let the height overflow.
        if (fitSpriteWidthWithFrame >= screenWidth)
        {
            bg_sprite.SetDimensions((int)(fitSpriteWidthWithFrame * newScale), (int)(screenHeight * newScale));
        }
        else
        {
            bg_sprite.SetDimensions((int)(screenWidth * newScale), (int)(fitSpriteHeightWithFrame * newScale));
        }
    }

    void Update()
    {
        time += Time.deltaTime;
        // Runs each frame once at least 0.1 s of frame time has built up, and keeps copying until
        // a position with nonzero y is stored.
        if (time >= 0.1f && bottomAchor.y == 0)
        {
            bottomAchor = anchorBottom.transform.localPosition;
        }
    }

    // 生成Anchor
    void CreateBottomAnchor()
    {
        anchorBottom = new GameObject();
        anchorBottom.name = "AnchorBottom";
        anchorBottom.transform.parent = UICamera.mainCamera.transform;
        anchorBottom.transform.localScale = new Vector3(1f, 1f, 1f);
        anchorBottom.transform.localPosition = new Vector3(0, 0, 0);
        UIAnchor anchor = anchorBottom.AddComponent<UIAnchor>();
        anchor.uiCamera = UICamera.mainCamera;
        anchor.side = UIAnchor.Side.Bottom;
    }
}
