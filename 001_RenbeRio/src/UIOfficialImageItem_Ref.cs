/*
 * Scroll cell whose sprite is loaded by name from its index plus one, so index 0 loads "1" and
 * index 4 loads "5".
 */
using RenbeRio;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

internal class UIOfficialImageItem_Ref : MonoBehaviour
{
    public int Index;

    public Image Sprite;

    void ScrollCellIndex(int index)
    {
        Index = index;
        Sprite.sprite = Singleton<ResourceManager>.Instance.LoadSprite((Index+1).ToString());
    }

    void ScrollCellContent(System.Object info)
    {

    }
}
