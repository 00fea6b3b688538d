using Eldeto.Common;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One frame in the avatar frame grid: the frame sprite, the selection mark and the New badge.
/// </summary>
public class JYAvatarFrameItem : MonoBehaviour
{
    public Image Frame;
    public GameObject Select;
    public GameObject Avatar_New;
    public Button Btn;

    public AvatarFrameDataManager.AvatarFrameItem data;

    public void SetInfo(AvatarFrameDataManager.AvatarFrameItem item, int index)
    {
        data = item;
        // Ids 0 and 700 are both the default frame, drawn with sprite "700".
        string path = (item.Id == 0 || item.Id == 700) ? "700" : item.Id.ToString();
        Frame.SetSpriteName(path, "PropAtlas");
        // An owned frame that was never used shows the New badge.
        Avatar_New.SetActive(item.isOwn == 1 && !CommonManager.IsUsed(item));
    }

    public void SetSelect(bool isSelect)
    {
        Select.SetActive(isSelect);
    }
}
