/*
 * Prefab references only: an image, a button and a horizontal layout group.
 */
using UnityEngine;
using UnityEngine.UI;

public class JYVipUpdateRef : MonoInject
{
    public Image Vip_img;
    public Button Use_btn;
    public HorizontalLayoutGroup Grid;
}
