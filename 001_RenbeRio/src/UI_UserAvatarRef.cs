/*
 * Avatar choice cell holding the avatar image, its selection highlight and its id. SetAvatar swaps
 * the sprite and Select toggles the highlight.
 */
using DG.Tweening;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// 用户logo
/// </summary>
internal class UI_UserAvatarRef: MonoBehaviour
{
    public Image Avatar;
    public GameObject BGSelect;
    public int AvatarId;
    public void SetAvatar(Sprite sprite)
    {
        Avatar.sprite = sprite;
    }

    public void Select(bool select)
    {
        UtilGameObject.SetActiveself(BGSelect, select);
    }
}
