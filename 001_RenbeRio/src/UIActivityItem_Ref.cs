/*
 * Scroll cell that shows a local activity sprite on its Button and opens the stored ActivityInfo
 * through CommonManager.OnClickMainActivity when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;

class UIActivityItem_Ref : MonoBehaviour
{

    public int Index;

    public Button Btn;

    private ActivityInfo mInfo;

    void ScrollCellIndex(int index)
    {
        Index = index;
    }

    void ScrollCellContent(ActivityInfo info)
    {
        mInfo = info;
        // Every ".png" in the name is removed, so "banner.png" loads "banner"; Btn must be
        // assigned.
        Btn.image.sprite = Singleton<ResourceManager>.Instance.LoadSprite(info.Image.Replace(".png", string.Empty));
    }

    void Start()
    {
        Btn.onClick.AddListener(() =>
        {
            CommonManager.OnClickMainActivity(mInfo);
        });
    }
}
