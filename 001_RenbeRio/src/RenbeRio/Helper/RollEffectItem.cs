/*
 * Handles a click on one item of a RollEffect. If the controller has a Handler and this item is
 * already at the front, it sends OnRollItemSelect with this GameObject, and no receiver is
 * required. Otherwise it asks the controller to AutoMove by a distance chosen from where the item
 * sits on the path. Without a Handler, a click on the front item falls through to AutoMove(0),
 * which changes nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
namespace RenbeRio.Helper
{
    /// <summary>
    /// 滚轮中的单项 点击后滚动到选中位置
    /// </summary>
    public class RollEffectItem : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 滚动控制器
        /// </summary>
        public RollEffect RollController;

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerClick(PointerEventData eventData)
        {
            //支持自动向选中移动
            if (RollController.Handler != null)
            {
                // An exact y comparison; it matches settled items because RollEffect rounds
                // positions after each automatic move. RollController must be set, which
                // RollEffect.Start does.
                if (RollController.GetSelectItem().localPosition.y == transform.localPosition.y)
                {
                    //触发OnRollItemSelect事件 参数是选中的对象
                    RollController.Handler.SendMessage("OnRollItemSelect", this.gameObject, SendMessageOptions.DontRequireReceiver);
                    return;
                }
            }
            //判断坐标 量少那个 x 可以防止出现在绕圈的情况
            if (this.transform.localPosition.x < 0)
            {
                if (transform.localPosition.y < RollController.Height + RollController.Height / 2)
                {
                    // Left-side items below 1.5*Height move by -x, a positive distance; with Width
                    // 100 and Height 50 the left corner (-100, 50) moves +100 to the front.
                    RollController.AutoMove(-transform.localPosition.x);
                    return;
                }
            }
            if (this.transform.localPosition.x < 0)
            {
                if (transform.localPosition.y > RollController.Height)
                {
                    RollController.AutoMove(-RollController.Width * 2 - transform.localPosition.x);
                    return;
                }
            }
            if (this.transform.localPosition.x >= 0)
            {
                if (transform.localPosition.y > RollController.Height)
                {
                    // Right-side items above Height move by x - 2*Width, a negative distance; the
                    // top corner (0, 100) moves -200 down the right side to the front.
                    RollController.AutoMove(transform.localPosition.x - RollController.Width * 2);
                    return;
                }
            }
            if (this.transform.localPosition.x >= 0)
            {
                if (transform.localPosition.y <= RollController.Height)
                {
                    // Right-side items at or below Height move by -x; the right corner (100, 50)
                    // moves -100 to the front.
                    RollController.AutoMove(-transform.localPosition.x);
                    return;
                }
            }
        }
    }
}
