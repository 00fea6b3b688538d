/*
 * Holds inspector-assigned references to the table list view's widgets, including the title text,
 * looping scroll list, toggle group, grid, quick-start buttons and safe-box button. It contains no
 * logic.
 */
using UnityEngine;
using RenbeRio;
using UnityEngine.UI;
using RenbeRio.Modules;
using Eldeto.Common;

internal class UITableViewRef : MonoBehaviour
{
    public Text GameName;
    public LoopVerticalScrollRect LoopScrollRect;

    public ToggleGroup ToggleGroup;
    public GridLayoutGroup Grid;
    public GameObject BtnQuickStartGame;
    public GameObject BtnQuickStart;  //急速开始
    public GameObject BtnQuickSeat;  //立即带入
    public GameObject Main;

    public RectTransform ScrollTrans; //用于切换桌上桌子下滑动动画等。

    public Button Button_SafeBox;
}
