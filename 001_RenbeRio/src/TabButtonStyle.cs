/*
 * Restyles a tab button when TabControll broadcasts TabSelect by SendMessage, which reaches this
 * private method. A selected tab shows the pressed sprite as its normal one and takes the
 * btn_tab_selected label color. Other tabs get their original sprite back and btn_tab_unselected.
 */
using UnityEngine;

public class TabButtonStyle : MonoBehaviour
{
    private UIButton mButton;
    private UISprite mSprite;
    private UILabel lb;
    private string mNormalSpriteName;

    private void Awake()
    {
        mButton = GetComponent<UIButton>();
        mSprite = GetComponentInChildren<UISprite>();
        // Captured once so that deselecting can restore it.
        mNormalSpriteName = mButton.normalSprite;
        lb = mButton.GetComponentInChildren<UILabel>();
    }

    /// <summary>
    /// 标签选中状态
    /// </summary>
    private void TabSelect(bool status)
    {
        if (status)
        {
            mButton.normalSprite = mButton.pressedSprite;
            if (lb != null)
            {
                lb.color = SetColor.GetColor("btn_color/btn_tab_selected");
            }

        }
        else
        {
            mButton.normalSprite = mNormalSpriteName;
            if (lb != null)
            {
                lb.color = SetColor.GetColor("btn_color/btn_tab_unselected");
            }
        }
        mSprite.name = mButton.normalSprite;
    }
}
