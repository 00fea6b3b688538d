/*
 * Prefab references for the VIP panel, read by JYVipView. They cover the level labels, paging
 * buttons, the reward-text and prop grids, the recharge button, the progress bar, and the
 * Left/Right title groups with their end markers.
 */
using UnityEngine;
using UnityEngine.UI;

public class JYVipRef : MonoInject
{
    public Text CurVip_txt;
    public Text NextVip_txt;

    public Button Next_page;
    public Button Pre_page;
    public ScrollRect ScrollRect;
    public Transform Grid;
    public GridLayoutGroup PropGrid;
    public Button Recharge_btn;

    public Text Cur_to_Next;
    public Image Next_vipIcon;
    public Slider Progress_bg;

    public GameObject Left;
    public GameObject Right;
    public GameObject Left_endPos;
    public GameObject Right_endPos;
    public Text Progress_txt;



}
