/*
 * Moves its child UI items around a closed diamond path whose corners in local space are (0,0),
 * (Width,Height), (0,2*Height) and (-Width,Height); the lowest item is at the front. Drags and
 * item clicks only request a distance through AutoMove. Update then feeds that distance into Move
 * a little each frame, and Move shifts every child along the path with RightRotate or LeftRotate
 * before UpdateDepth re-sorts draw order and brightness. A positive distance carries the front
 * item right and up the right side, and a negative one carries it left. GetSelectItem returns the
 * current front item.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
namespace RenbeRio.Helper
{
    /// <summary>
    /// 滚轮效果(拖动或者点击 叶子里面查看说明)
    /// </summary>
    public class RollEffect : MonoBehaviour,IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// 比较中缓存项
        /// </summary>
        private List<RectTransform> mTransformList = new List<RectTransform>();
        /// <summary>
        /// 比较类
        /// </summary>
        private CComparer mCComparer = new CComparer();
        /// <summary>
        /// 拖动的数量
        /// </summary>
        private Vector2 mDragCount = Vector2.zero;
        /// <summary>
        /// 自动滚动缓存的距离
        /// </summary>
        private float mAutoDistance = 0;
        /// <summary>
        /// 自动滚动缓存的距离
        /// </summary>
        private float mAutoDistanceCurrent = 0;
        /// <summary>
        /// 处理器  关联对象
        /// </summary>
        public GameObject Handler;
        /// <summary>
        /// 单个项的宽度
        /// </summary>
        public float Width = 100;
        /// <summary>
        /// 单个项的高度
        /// </summary>
        public float Height = 50;
        /// <summary>
        /// 速度
        /// </summary>
        public float Speed = 1;

        private void Start()
        {
            //给子集绑定事件
            foreach (Transform item in transform)
            {
                // Each child gets a RollEffectItem wired back here for clicks and a HelperSetLight
                // for brightness; children are expected to have a RectTransform, and only those
                // present now are cached.
                item.gameObject.AddComponent<RollEffectItem>().RollController = this;
                item.gameObject.AddComponent<HelperSetLight>();
                mTransformList.Add(item.GetComponent<RectTransform>());
            }
            //更新中心项
            UpdateDepth();
        }
        private void Update()
        {
            AutoRoate();
        }
        /// <summary>
        /// 拖动中
        /// </summary>
        /// <param name="data"></param>
        public void OnDrag(PointerEventData data)
        {
            //判断第一次的拖动正负
            if (mDragCount.x == 0)
            {
                // Only the first drag event of a gesture, while mDragCount.x is still 0, requests
                // a step; a first event with delta.x of 0 leaves the count at 0, so the next event
                // can still trigger it.
                if (data.delta.x > 0)
                {
                    // A step of Width moves each item from one corner of the path to the next.
                    AutoMove(Width);
                }
                if (data.delta.x < 0)
                {
                    AutoMove(-Width);
                }
            }
            // Later deltas only accumulate, so one drag moves at most one step however long it is,
            // until OnEndDrag resets the count.
            mDragCount += data.delta;
        }
        /// <summary>
        /// 拖动结束
        /// </summary>
        /// <param name="data"></param>
        public void OnEndDrag(PointerEventData data)
        {
            mDragCount = Vector2.zero;
        }
        /// <summary>
        /// 自动滚轮
        /// </summary>
        private void AutoRoate()
        {
            //判断是否需要自动滚轮
            if (mAutoDistance != 0)
            {
                //计算一次移动的距离
                var distance = Time.deltaTime * (mAutoDistance > 0 ? Width : -Width) * 4;
                // Advances 4*Width per second toward the target; with Width 100 and a 0.1 s frame
                // that is 40 per step.
                mAutoDistanceCurrent += distance;
                //如果本次的计算已超出距离需要做纠正
                if (Mathf.Abs(mAutoDistanceCurrent) >= Mathf.Abs(mAutoDistance))
                {
                    //计算修正的距离
                    distance = mAutoDistance - (mAutoDistanceCurrent - distance);
                    //置空
                    mAutoDistance = 0;
                    // On the step that reaches the target only the remainder moves: for
                    // mAutoDistance 100 and steps of 40 the total hits 120 on the third frame, and
                    // 100 - (120 - 40) = 20 is moved.
                    mAutoDistanceCurrent = 0;
                    //移动对于距离
                    Move(distance);
                    //修正游动值
                    foreach (Transform item in transform)
                    {
                        // Rounding every child to whole units after an automatic move removes
                        // accumulated float drift, so exact y comparisons such as the one in
                        // RollEffectItem can match settled items.
                        float x = Mathf.RoundToInt(item.localPosition.x);
                        float y = Mathf.RoundToInt(item.localPosition.y);
                        item.localPosition = new Vector3(x, y, item.localPosition.z);
                    }
                }
                else
                {
                    Move(distance);
                }
            }
        }
        /// <summary>
        /// 移动滚轮
        /// </summary>
        /// <param name="distance"></param>
        public void Move(float distance)
        {
            // A zero distance returns before UpdateDepth runs.
            if (distance == 0)
                return;
            //计算方向
            distance = (float)Math.Round(distance, 2);
            // After rounding to two decimals the distance is clamped to one Width, since the
            // rotate helpers fold a point around a corner at most once per call.
            if (Mathf.Abs(distance) > Width)
            {
                distance = distance > 0 ? Width : -Width;
            }
            foreach (Transform item in transform)
            {
                // Each helper picks the edge the point is on from its x and y and moves it along
                // that edge.
                Vector3 current = distance > 0 ? RightRotate(item.localPosition, distance) : LeftRotate(item.localPosition, distance);
                item.localPosition = current;
            }
            //更新项
            UpdateDepth();
        }
        /// <summary>
        /// 设置自动移动距离
        /// </summary>
        /// <param name="distance"></param>
        public void AutoMove(float distance)
        {
            // A request made while another automatic move is running is dropped, neither queued
            // nor added.
            if (mAutoDistance != 0)
                return;

            //设置移动距离  在update检测并修改
            mAutoDistance = distance;
        }
        /// <summary>
        /// 更新层级
        /// </summary>
        private void UpdateDepth()
        {
            // CComparer sorts by y descending, so the back item gets sibling index 0 and the front
            // item, with the lowest y, is drawn last and on top.
            mTransformList.Sort(mCComparer);
            // Brightness falls linearly with height: 0.6*(1 - y/(2*Height)) + 0.4 gives 1 at the
            // front (y 0), 0.7 at the sides (y Height) and 0.4 at the back (y 2*Height).
            for (int i = 0; i < mTransformList.Count; i++)
            {
                //设置层级
                mTransformList[i].SetSiblingIndex(i);
                //设置当前高度值
                mTransformList[i].GetComponent<HelperSetLight>().Value = 0.6f * (1 - mTransformList[i].localPosition.y / (Height * 2)) + 0.4f;
            }
        }
        /// <summary>
        /// 滑动向左滚动
        /// </summary>
        /// <param name="current"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private Vector3 LeftRotate(Vector3 current, float offset)
        {
            float x = current.x;
            float y = current.y;
            // Lower-left edge, with offset negative: x moves left and up the line y =
            // -x/Width*Height, and past -Width it folds onto the upper-left edge. With Width 100
            // and Height 50, x -90 and offset -20 give -110, which folds to -90 with y 55.
            if (x <= 0 && y < Height)
            {
                x += offset;
                if (x < -Width)
                {
                    x = -Width * 2 - x;
                    return new Vector3(x, (Width + x) / Width * Height + Height, current.z);
                }
                return new Vector3(x, -x / Width * Height, current.z);
            }

            // Upper-left edge: x rises toward the top corner, and past 0 the point continues onto
            // the upper-right edge.
            if (x < 0 && y >= Height)
            {
                x -= offset;
                if (x > 0)
                {
                    return new Vector3(x, (Width - x) / Width * Height + Height, current.z);
                }
                return new Vector3(x, Height + (Width + x) / Width * Height, current.z);
            }

            // Upper-right edge: x rises toward the right corner, and past Width it folds onto the
            // lower-right edge as 2*Width - x.
            if (x >= 0 && y > Height)
            {
                x -= offset;
                if (x > Width)
                {
                    x = Width * 2 - x;
                    return new Vector3(x, x / Width * Height, current.z);
                }
                return new Vector3(x, Height * 2 - x / Width * Height, current.z);
            }

            // Lower-right edge: x falls toward the front corner, and past 0 the point continues
            // onto the lower-left edge.
            if (x > 0 && y <= Height)
            {
                x += offset;
                if (x < 0)
                {
                    return new Vector3(x, -x / Width * Height, current.z);
                }
                return new Vector3(x, x / Width * Height, current.z);
            }
            // A point on no edge, such as (0, Height) in the centre, is left where it is.
            return current;
        }

        /// <summary>
        /// 滑动想右滚动
        /// </summary>
        /// <param name="current"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private Vector3 RightRotate(Vector3 current, float offset)
        {
            float x = current.x;
            float y = current.y;
            // Lower-left edge, with offset positive: x rises toward the front corner, and past 0
            // the point continues onto the lower-right edge.
            if (x < 0 && y <= Height)
            {
                x += offset;
                if (x > 0)
                {
                    return new Vector3(x, x / Width * Height, current.z);
                }
                return new Vector3(x, -x / Width * Height, current.z);
            }

            if (x <= 0 && y > Height)
            {
                x -= offset;
                // Upper-left edge moving down: past -Width the point folds onto the lower-left
                // edge as -2*Width - x.
                if (x < -Width)
                {
                    x = -Width * 2 - x;
                    return new Vector3(x, -x / Width * Height, current.z);
                }
                return new Vector3(x, Height + (Width + x) / Width * Height, current.z);
            }

            if (x > 0 && y >= Height)
            {
                x -= offset;
                if (x < 0)
                {
                    return new Vector3(x, (Width + x) / Width * Height + Height, current.z);
                }
                return new Vector3(x, Height * 2 - x / Width * Height, current.z);
            }

            if (x >= 0 && y < Height)
            {
                x += offset;
                // Lower-right edge: past Width the point folds onto the upper-right edge. With
                // Width 100 and Height 50, x 90 plus 20 gives 110, which folds to 90 with y 55.
                if (x > Width)
                {
                    x = Width * 2 - x;
                    return new Vector3(x, (Width - x) / Width * Height + Height, current.z);
                }
                return new Vector3(x, x / Width * Height, current.z);
            }
            return current;
        }
        /// <summary>
        /// 获取当前选择的项
        /// </summary>
        /// <returns></returns>
        public Transform GetSelectItem()
        {
            // UpdateDepth keeps the lowest y last, so this is the front item; at least one child
            // must have been cached by Start.
            return mTransformList[mTransformList.Count - 1];
        }

        /// <summary>
        /// 比较高度值用于层级排序
        /// </summary>
        private class CComparer : IComparer<RectTransform>
        {
            #region IComparer<Transform> 成员

            public int Compare(RectTransform left, RectTransform right)
            {
                // Lower y sorts later, giving descending order by y.
                if (left.localPosition.y < right.localPosition.y)
                {
                    return 1;
                }
                else if (left.localPosition.y == right.localPosition.y)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            #endregion
        }
    }
}
