/*
 * Handles touch input on the player's own hand tiles through NGUI's OnPress and OnDrag callbacks.
 * A shared static state decides whether a press raises a tile, lowers it or plays it. A press
 * records the touch point in the hand container's space and the tile under it. While dragging, the
 * tile follows the finger (in OUTCARD state, once movement is detected), or otherwise the
 * selection slides to whichever tile is under the touch. On release, a dragged tile either returns
 * the hand to rest or is played, depending on how high it was dropped, and select, unselect and
 * play are reported through the static Handle callback.
 */
using Eldeto.Game.MaJiang.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 麻将牌面操作
/// </summary>
public class MJPUIOp : MonoBehaviour
{
    /// <summary>
    /// 捕捉麻将牌事件
    /// </summary>
    public static MJPUIEventHandle Handle;

    /// <summary>
    /// 是否拖动中
    /// </summary>
    private bool mIsDragMoving = false;

    /// <summary>
    /// 当前选中的的麻将对象
    /// </summary>
    private GameObject mCurrentObj = null;

    /// <summary>
    /// Sprite of the pressed or slid-over tile; DragMoving raises its depth by 100 so it draws
    /// above its neighbours, and DragMovingEnd takes the 100 back.
    /// </summary>
    private UISprite mCurrentSprite = null;

    /// <summary>
    /// 已经选中的手牌的高度
    /// </summary>
    private Vector3 mSelectPosition = new Vector3(0, 40, 0);

    /// <summary>
    /// 按下麻将牌
    /// </summary>
    private Vector3 mPressPosition;

    /// <summary>
    /// 当前麻将牌状态=默认点击出牌
    /// </summary>
    private static MJPUIOPState mState = MJPUIOPState.OUTCARD;

    /// <summary>
    /// 承接UIbutton的事件传递
    /// </summary>
    /// <param name="isDown"></param>
    private void OnPress(bool isDown)
    {
        // A second finger on the screen stops handling, so multi-touch never presses a tile.
        if (UICamera.touchCount > 1) return;
        // INVALID blocks both press and release, so a drag in progress is not finished either.
        if (mState == MJPUIOPState.INVALID) return;

        if (isDown)
        {
            // Each press starts as a tap; the press point is kept in the hand container's local
            // space so CheckVectorIsMove can compare later touches with it.
            mIsDragMoving = false;
            mPressPosition = TouchToVector();
            // The tile object is this sprite's parent, and that parent is what gets raised, moved
            // or played.
            mCurrentObj = transform.parent.gameObject;
            mCurrentSprite = GetComponent<UISprite>();
            OnPressDown();
        }
        else
        {
            // Only a release after real drag movement does anything; a plain tap already acted on
            // press down.
            if (mIsDragMoving)
            {
                DragMovingEnd();
            }
        }
    }

    /// <summary>
    /// 承接UIbutton的事件传递
    /// </summary>
    /// <param name="delta"></param>
    private void OnDrag(Vector2 delta)
    {
        if (UICamera.activeTouches.Count > 1) return;
        // Dragging is only handled in RADIO or OUTCARD.
        if (mState != MJPUIOPState.RADIO && mState != MJPUIOPState.OUTCARD) return;

        // In OUTCARD the tile follows the finger once it has moved far enough; otherwise,
        // including in RADIO, dragging slides the selection across tiles.
        if (IsDragMoving())
        {
            DragMoving(delta);
        }
        else
        {
            DragSlide(delta);
        }
    }

    /// <summary>
    /// 按下麻将牌事件促发
    /// </summary>
    private void OnPressDown()
    {
        // MULTI toggles just the pressed tile, leaving other raised tiles as they are.
        if (mState == MJPUIOPState.MULTI)
        {
            Select(transform.parent.gameObject);
            return;
        }

        // UNSELECT only lowers a raised tile; pressing a lowered tile does nothing.
        if (mState == MJPUIOPState.UNSELECT)
        {
            if (transform.parent.localPosition.y > 0) Select(transform.parent.gameObject);
            return;
        }

        // Pressing a raised tile plays it in OUTCARD and otherwise lowers the hand. Pressing a
        // lowered tile resets the hand first, so one tile ends raised. In OUTCARD, a first tap
        // raises a tile by 40 and a second tap on it sends OUTCARD.
        if (transform.parent.transform.localPosition.y > 0)
        {
            if (mState == MJPUIOPState.OUTCARD)
            {
                OutCard(transform.parent.gameObject);
            }
            else
            {
                UnSelect();
            }
        }
        else
        {
            UnSelect();
            Select(transform.parent.gameObject);
        }
    }

    /// <summary>
    /// 设置当前麻将类型状态
    /// </summary>
    /// <param name="state"></param>
    public static void SetState(MJPUIOPState state)
    {
        // The field is static, so one call switches the behaviour of every hand tile at once.
        mState = state;
    }

    /// <summary>
    /// 判断是不是处于移动状态
    /// </summary>
    /// <returns></returns>
    private bool IsDragMoving()
    {
        // Once movement is detected the flag stays true until the next press, so the distance test
        // is not repeated.
        if (mState != MJPUIOPState.OUTCARD) return false;
        if (mIsDragMoving) return true;
        mIsDragMoving = CheckVectorIsMove(TouchToVector());
        return mIsDragMoving;
    }

    /// <summary>
    /// 按下的屏幕实际位置转换为ngui麻将牌父级坐标空间
    /// </summary>
    /// <returns></returns>
    private Vector3 TouchToVector()
    {
        // Touch goes from screen to world through the NGUI camera, then into the own hand
        // container's local space, the same space tile localPositions use.
        var pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        return MJPUIPanel.Instance.GetSelfShouParent().InverseTransformPoint(pos);
    }

    /// <summary>
    /// 检测坐标是不是在移动
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private bool CheckVectorIsMove(Vector3 pos)
    {
        // Half of the tile's vertical scale times its parent's; a touch above this line counts as
        // lifted out of the hand.
        var height = transform.localScale.y * transform.parent.localScale.y / 2;
        // Early movement: more than 10 above the press point and more than 10 to either side of
        // the tile. With the tile at x=100 pressed at y=0, a touch at (115, 12) moves it and (105,
        // 12) does not.
        if (mCurrentObj != null && pos.y > (mPressPosition.y + 10))
        {
            if (pos.x > (mCurrentObj.transform.localPosition.x + 10) || pos.x < (mCurrentObj.transform.localPosition.x - 10))
            {
                return true;
            }
        }
        return pos.y > height;
    }

    /// <summary>
    /// 检测坐标是不是在移动后的安全空间
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private bool CheckVectorInSpace(Vector3 pos)
    {
        var height = transform.localScale.y * transform.parent.localScale.y / 2;
        // Dropping below the half-height line means back in the hand; above it, DragMovingEnd
        // plays the tile.
        return pos.y < height;
    }

    /// <summary>
    /// 滑动吃碰杠处理
    /// </summary>
    /// <param name="delta"></param>
    private void DragSlide(Vector2 delta)
    {
        // Raycast finds the tile under the finger; nothing happens if no tile is hit.
        var obj = PickTouchObj();
        if (obj == null) return;
        var gameObj = obj.transform.parent.gameObject;
        // Acts only when the finger enters a different tile, so sliding within one tile does not
        // toggle it over and over.
        if (gameObj != null && gameObj != mCurrentObj)
        {
            mCurrentObj = gameObj;
            mCurrentSprite = obj.GetComponent<UISprite>();
            // The whole hand is reset before Select, so the tile under the finger is the only one
            // left raised.
            UnSelect();
            Select(gameObj);
        }
    }

    /// <summary>
    /// 处理麻将牌移动的方法
    /// </summary>
    private void DragMoving(Vector2 delta)
    {
        if (mCurrentObj == null) return;
        // The depth check keeps each drag frame from adding another 100.
        if (mCurrentSprite.depth < 100) mCurrentSprite.depth += 100;
        // The tile is placed 30 left of and 40 above the finger, with z -4 bringing it forward.
        mCurrentObj.transform.localPosition = TouchToVector() + new Vector3(-30, 40, -4);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On Android and iOS the tile is lifted a further 30.
            mCurrentObj.transform.localPosition = mCurrentObj.transform.localPosition + new Vector3(0, 30, 0);
        }
    }

    /// <summary>
    /// 处理麻将牌移动完成后的处理
    /// </summary>
    private void DragMovingEnd()
    {
        // Decided by the release point, not by where the tile sits.
        if (CheckVectorInSpace(TouchToVector()))
        {
            // Undoes the depth bump only if it was applied.
            if (mCurrentSprite != null && mCurrentSprite.depth > 100) mCurrentSprite.depth -= 100;
            UnSelect();
        }
        else
        {
            // Highlights are cleared before the play event; the dragged tile is not moved back
            // here.
            Focus(null);
            OutCard(mCurrentObj);
        }
    }

    /// <summary>
    /// 通过触控的屏幕捕捉出麻将牌
    /// </summary>
    /// <returns></returns>
    private GameObject PickTouchObj()
    {
        Camera cam = UICamera.currentCamera;
        // Falls back to the main camera when NGUI has no current camera.
        if (cam == null) cam = Camera.main;
        Ray ray = cam.ScreenPointToRay(UICamera.currentTouch.pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            // Only a collider named MJ counts as a tile; any other hit returns null.
            if (hit.collider.name.Equals("MJ"))
            {
                return hit.collider.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 聚焦符合对应麻将的牌面
    /// </summary>
    /// <param name="mj"></param>
    public static int Focus(MaJiangPai mj)
    {
        // DA and MO tiles are skipped. A null mj clears every cover2 highlight and returns 0;
        // otherwise cover2 shows only on tiles whose type and value both match, and the count of
        // these is returned.
        int count = 0;
        List<MJPUIInfo> list = MJPUI.Instance.Data.GetAll();
        foreach (MJPUIInfo info in list)
        {
            if (info.obj == null || info.type == MJPUIType.DA || info.type == MJPUIType.MO) continue;
            if (mj == null)
            {
                // Each tile object needs a cover2 child, or Find returns null and this throws.
                info.obj.transform.Find("cover2").gameObject.SetActive(false);
                info.isFocus = false;
                continue;
            }

            if ((mj.MjType == info.value.MjType && mj.MjValue == info.value.MjValue))
            {
                info.obj.transform.Find("cover2").gameObject.SetActive(true);
                info.isFocus = true;
                count += 1;
            }
            else
            {
                info.obj.transform.Find("cover2").gameObject.SetActive(false);
                info.isFocus = false;
            }
        }
        return count;
    }

    /// <summary>
    /// 选中或反选当前手牌
    /// </summary>
    /// <param name="obj"></param>
    private void Select(GameObject obj)
    {
        // Toggle by height: a raised tile drops by mSelectPosition (40) and highlights clear; a
        // lowered one rises by 40 and matching tiles are highlighted.
        if (obj.transform.localPosition.y > 0)
        {
            // The event carries the same tile that the raise or lower is applied to.
            SendEvent(MJPUIEvent.EVENT.UNSELECT, obj);
            obj.transform.localPosition -= mSelectPosition;
            Focus(null);
        }
        else
        {
            SendEvent(MJPUIEvent.EVENT.SELECT, obj);
            obj.transform.localPosition += mSelectPosition;
            Focus(GetMjByObj(obj));
        }
    }

    /// <summary>
    /// 回复手牌位置
    /// </summary>
    public static void UnSelect()
    {
        // Sent without a tile, so the event's value and obj stay unset.
        SendEvent(MJPUIEvent.EVENT.UNSELECT);
        Focus(null);
        var site = MJPUI.TurnSite(Orientation.Self);
        List<MJPUIInfo> list1 = MJPUI.Instance.Data.Get(site, MJPUIType.SHOU);
        List<MJPUIInfo> list2 = MJPUI.Instance.Data.Get(site, MJPUIType.MO);
        foreach (MJPUIInfo info in list1)
        {
            // Tiles snap back to their stored positions, undoing any raise or drag.
            if (info.obj != null) info.obj.transform.localPosition = info.postion;
        }
        // Only the first drawn tile is restored.
        if (list2.Count > 0 && list2[0].obj != null) list2[0].obj.transform.localPosition = list2[0].postion;
    }

    /// <summary>
    /// 通过实例转换为麻将牌内容
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private static MaJiangPai GetMjByObj(GameObject obj)
    {
        // A tile's identity comes from the sprite name of its MJ child.
        var name = obj.transform.Find("MJ").GetComponent<UISprite>().spriteName;
        return MaJiangPai.getMJByName(name);
    }

    /// <summary>
    /// 发送出牌事件
    /// </summary>
    /// <param name="obj"></param>
    private void OutCard(GameObject obj)
    {
        // With no tile, no event is sent.
        if (obj == null) return;
        SendEvent(MJPUIEvent.EVENT.OUTCARD, obj);
    }

    /// <summary>
    /// 更新手牌置灰显示
    /// </summary>
    /// <param name="list"></param>
    /// <param name="IsNotGray"></param>
    public static void Gray(List<MaJiangPai> list, bool IsNotGray)
    {
        var sss = "IsNotGray=" + IsNotGray;
        var site = MJPUI.TurnSite(Orientation.Self);
        // A null list becomes one null entry that matches no tile, so with IsNotGray false nothing
        // grays and with IsNotGray true everything grays.
        if (list == null)
        {
            list = new List<MaJiangPai>();
            list.Add(null);
        }
        sss += ",NEED GRAY LIST=[";
        foreach (MaJiangPai lv in list) {
            sss = sss + lv + "、";
        }
        sss += "] ";
        List<MJPUIInfo> array = new List<MJPUIInfo>();
        array.AddRange(MJPUI.Instance.Data.Get(site, MJPUIType.SHOU));
        array.AddRange(MJPUI.Instance.Data.Get(site, MJPUIType.MO));
        foreach (MJPUIInfo info2 in array)
        {
            if (info2.obj == null)
            {
                continue;
            }
            bool flag = false;
            foreach (MaJiangPai pai in list)
            {
                // flag marks a hand tile whose type and value appear in the list.
                if ((pai != null) && ((pai.MjType == info2.value.MjType) && (pai.MjValue == info2.value.MjValue)))
                {
                    flag = true;
                }
            }
            // IsNotGray inverts the list: with list [5] and IsNotGray true, tile 5 stays normal
            // and every other hand tile grays.
            if (IsNotGray)
            {
                flag = !flag;
            }
            // The cover1 overlay is aligned to the MJ sprite and drawn one depth above it.
            UISprite component = info2.obj.transform.Find("cover1").GetComponent<UISprite>();
            UISprite sprite2 = info2.obj.transform.Find("MJ").GetComponent<UISprite>();
            component.transform.localPosition = sprite2.transform.localPosition;
            component.depth = sprite2.depth + 1;
            component.gameObject.SetActive(flag);
            if (flag)
            {
                // A grayed tile drops back to its stored position, so it cannot stay raised.
                info2.obj.transform.localPosition = info2.postion;
            }
            object obj2 = sss;
            sss = string.Concat(new object[] { obj2, info2.value, "=", flag, "、" });
        }
    }

    /// <summary>
    /// 发送事件数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="obj"></param>
    private static void SendEvent(MJPUIEvent.EVENT type, GameObject obj = null)
    {
        // Events go out only when a handler is set, and each carries the current mode.
        if (Handle != null)
        {
            var value = new MJPUIEvent();
            value.type = type;
            value.state = mState;
            // Tile value and object are filled only when a tile is given.
            if (obj != null)
            {
                value.value = GetMjByObj(obj);
                value.obj = obj;
            }
            Handle.Invoke(value);
        }
    }
}
