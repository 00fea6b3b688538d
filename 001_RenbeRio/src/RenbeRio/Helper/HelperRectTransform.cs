/*
 * Static helpers around Unity's RectTransform and Transform APIs, plus a screen-to-UI conversion
 * chain of their own. ScreenPointToRay builds a ray, from the camera or from a fixed ray along +Z
 * when there is no camera. ScreenPointToWorldPointInRectangle hits that ray against the plane of a
 * rect, and ScreenPointToLocalPointInRectangle turns the hit into the rect's local space.
 * GetMouseAnchoredPoint, GetTouchAnchoredPoint and WorldToAnchoredPoint all feed into that chain.
 * The bounds calculation reuses one static corner buffer, and the flip methods mirror or swap
 * pivot, size, position and anchors, optionally through the whole child hierarchy.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Helper
{
    /// <summary>
    /// RectTransform的Api快捷使用方法
    /// </summary>
    public class HelperRectTransform
    {
        /// <summary>
        /// Scratch buffer reused by CalculateRelativeRectTransformBounds, so no array is allocated
        /// per RectTransform; Unity's GetWorldCorners needs exactly four slots, and every call
        /// overwrites all of them.
        /// </summary>
        private static Vector3[] s_Corners = new Vector3[4];

        #region 获取四角的位置
        /// <summary>
        /// 获取RectTransform四角的世界坐标
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="corners"></param>
        public static void GetWorldCorners(RectTransform rect, Vector3[] corners)
        {
            // Unity fills the array clockwise starting at bottom-left (bottom-left, top-left,
            // top-right, bottom-right), in world space, so corners must have four elements.
            rect.GetWorldCorners(corners);
        }

        /// <summary>
        /// 获取RectTransform与锚点无关四角的相对位置坐标，相对于父节点有效
        /// </summary>
        /// <param name="corners"></param>
        public static void GetLocalCorners(RectTransform rect, Vector3[] corners)
        {
            // The corners come from rect.rect in the rect's own local space, measured from its
            // pivot, so anchors and anchoredPosition do not change them.
            rect.GetLocalCorners(corners);
        }
        #endregion

        #region 获取财点相关
        /// <summary>
        /// 获取RectTransform的锚点坐标
        /// </summary>
        /// <returns></returns>
        public static Vector2 GetAnchoredPoint(RectTransform rect)
        {
            // anchoredPosition is the pivot's offset from the anchor reference point, so the same
            // on-screen spot gives different values under different anchors.
            return rect.anchoredPosition;
        }

        /// <summary>
        /// 获取相对父节点的相对坐标
        /// </summary>
        /// <returns></returns>
        public static Vector2 GetLocalPoint(RectTransform rect)
        {
            // localPosition is a Vector3; the implicit conversion to Vector2 drops z.
            return rect.localPosition;
        }

        /// <summary>
        /// 获取世界坐标
        /// </summary>
        /// <returns></returns>
        public static Vector2 GetWorldPoint(RectTransform rect)
        {
            // World position also loses z in the conversion to Vector2.
            return rect.position;
        }
        
        /// <summary>
        /// 获取RectTransform的宽高
        /// </summary>
        /// <returns></returns>
        public static Vector2 GetsizeDelta(RectTransform rect)
        {
            // sizeDelta is the size relative to the distance between the anchors, so it equals
            // width and height only when anchorMin equals anchorMax; stretched anchors with
            // sizeDelta (0,0) fill the parent.
            return rect.sizeDelta;
        }

        /// <summary>
        /// 获取RectTransform的参数rect
        /// </summary>
        /// <returns></returns>
        public static Rect GetLocalRect(RectTransform rect)
        {
            // rect is measured from the pivot: width 100 with pivot (0.5,0.5) gives x = -50, xMax
            // = 50.
            return rect.rect;
        }
        #endregion

        #region 屏幕坐标
        /// <summary>
        /// 将屏幕坐标转换为RectTransform的相对坐标，适用于RectTransform是pivot为Center/Middle的情况
        /// Input.mousePosition与EventData.position的返回值是一样的。
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns></returns>
        public static Vector2 GetMouseAnchoredPoint(Canvas canvas)
        {
            Vector2 result;
            // The result is local to the canvas's root RectTransform, and canvas.worldCamera is
            // passed without checking renderMode, unlike WorldToAnchoredPoint; when the ray
            // misses, the false return is ignored and result stays zero.
            ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out result);
            return result;
        }

        /// <summary>
        /// 将屏幕坐标转换为RectTransform的相对坐标，适用于局中点屏幕坐标转换
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns></returns>
        public static Vector2 GetTouchAnchoredPoint(Canvas canvas)
        {
            Vector2 result;
            // Input.GetTouch(0) needs at least one active touch (Input.touchCount > 0); with no
            // touch Unity throws instead of returning a point.
            ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.GetTouch(0).position, canvas.worldCamera, out result);
            return result;
        }
        #endregion

        #region 设置相关
        /// <summary>
        /// 设置距离父节点指定边缘的 偏移 和 大小。正前方范围为：4和5；正后方范围为：0和1
        /// 0:左边缘，1:上边缘，2:右边缘，3:下边缘，4:前边缘，5:后边缘
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="edge"></param>
        /// <param name="inset"></param>
        /// <param name="size"></param>
        public static void SetInsetAndSizeFromParentEdge(RectTransform rect, RectTransform.Edge edge, float inset, float size)
        {
            // Unity's Edge enum is Left, Right, Top, Bottom; the call moves both anchors onto that
            // parent edge, then places the rect inset units in from it with the given size along
            // that axis, e.g. Left, 10, 200 puts the left side 10 units inside the parent and
            // makes it 200 wide.
            rect.SetInsetAndSizeFromParentEdge(edge, inset, size);
        }

        /// <summary>
        /// 设置RectTransform根据锚点计算的宽高，0:宽，1:高
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="axis"></param>
        /// <param name="size"></param>
        public static void SetSizeWithCurrentAnchors(RectTransform rect, RectTransform.Axis axis, float size)
        {
            // Axis is Horizontal (0) or Vertical (1); anchors stay, and sizeDelta is adjusted so
            // rect.rect reaches size, e.g. anchors spanning a 300-wide parent with size 200 give
            // sizeDelta.x = -100.
            rect.SetSizeWithCurrentAnchors(axis, size);
        }
        #endregion

        #region 坐标系转换
        /// <summary>
        /// worldPoint世界坐标转相对于某个RectTransform的相对坐标
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="relativeRt"></param>
        /// <param name="worldPoint"></param>
        /// <returns></returns>
        public static Vector2 WorldToAnchoredPoint(Canvas canvas, RectTransform relativeRt, Vector3 worldPoint)
        {
            //屏幕坐标转为相对于某个RectTransform的相对坐标
            Vector2 result;
            // The canvas camera projects the world point to the screen. An overlay canvas uses no camera.
            Camera camera = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            // The screen point is then cast from the camera onto relativeRt's plane.
            ScreenPointToLocalPointInRectangle(relativeRt, WorldToScreenPoint(camera, worldPoint), camera, out result);
            // The value comes from InverseTransformPoint inside
            // ScreenPointToLocalPointInRectangle, so it is in relativeRt's pivot-relative local
            // space; it stays zero when the ray misses relativeRt's plane.
            return result;
        }

        /// <summary>
        /// 世界坐标转 relativeRt 的局部坐标
        /// </summary>
        /// <param name="relativeRt">相对坐标的基准RectTransform</param>
        /// <param name="worldPoint">世界坐标</param>
        /// <returns></returns>
        public static Vector3 WorldToLocalPoint(RectTransform relativeRt, Vector3 worldPoint)
        {
            // InverseTransformPoint reads the input as a world point and returns its position in
            // relativeRt's local space.
            return relativeRt.InverseTransformPoint(worldPoint);
        }

        /// <summary>
        /// 把一个世界坐标转换为relativeRt 坐标点在父级中的相对坐标（世界坐标转 localPosition）
        /// </summary>
        /// <param name="relativeRt"></param>
        /// <param name="worldPoint"></param>
        /// <returns></returns>
        public static Vector3 InverseWorldToLocalPoint(RectTransform relativeRt, Vector3 worldPoint)
        {
            // Same call as WorldToLocalPoint, so both return the point in relativeRt's own local
            // space.
            return relativeRt.InverseTransformPoint(worldPoint);
        }

        /// <summary>
        /// 把一个 relativeRt 的局部坐标转换为世界坐标
        /// </summary>
        /// <param name="relativeRt">相对坐标的基准RectTransform</param>
        /// <param name="localPoint"></param>
        /// <returns></returns>
        public static Vector3 LocalToWorldPoint(RectTransform relativeRt, Vector3 localPoint)
        {
            // TransformPoint applies position, rotation and scale.
            return relativeRt.TransformPoint(localPoint);
        }

        /// <summary>
        /// 把一个 relativeRt 相对父级的局部坐标（即 localPosition ）转换为世界坐标
        /// </summary>
        /// <param name="relativeRt"></param>
        /// <param name="localPoint"></param>
        /// <returns></returns>
        public static Vector3 InverseLocalToWorldPoint(RectTransform relativeRt, Vector3 localPoint)
        {
            // A point in the parent's space is mapped to world space; without a parent it is already world space.
            return relativeRt.parent != null ? relativeRt.parent.TransformPoint(localPoint) : localPoint;
        }

        /// <summary>
        /// 世界坐标转为屏幕坐标
        /// </summary>
        /// <param name="cam"></param>
        /// <param name="worldPoint"></param>
        /// <returns></returns>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            // Without a camera the world x,y are taken as screen pixels, which matches an overlay
            // canvas where world units equal screen pixels; z is dropped.
            if (cam == null)
                return new Vector2(worldPoint.x, worldPoint.y);
            // The projected Vector3 carries depth in z, which the return conversion to Vector2
            // discards.
            return cam.WorldToScreenPoint(worldPoint);
        }
        #endregion

        #region 计算相对 RectTransform 的包围盒
        /// <summary>
        /// 计算相对于自己的 RectTransform 包围盒的信息
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans)
        {
            // Root and child are the same transform, so the box is in trans's own space and
            // includes trans itself, since GetComponentsInChildren also returns the object's own
            // component.
            return CalculateRelativeRectTransformBounds(trans, trans);
        }

        /// <summary>
        /// 计算相对于 root 下的 RectTransform 的包围盒的信息
        /// </summary>
        /// <param name="root"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            // false excludes inactive objects; when nothing is found the result is a zero-size box
            // at the origin.
            RectTransform[] rts = child.GetComponentsInChildren<RectTransform>(false);
            if (rts.Length <= 0) return new Bounds(Vector3.zero, Vector3.zero);
            // Seeding with the extreme float values lets the first corner replace both points.
            Vector3 nearestPoint = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 farthestPoint = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            // Converting every world corner into root's space makes the box axis-aligned in root
            // space, even when children are rotated or scaled differently.
            Matrix4x4 worldToRootMatrix = root.worldToLocalMatrix;
            int length = rts.Length;
            DebugLog.UnityLog("length:{0}", length);
            for (int i = 0; i < length; ++i)
            {
                rts[i].GetWorldCorners(s_Corners);
                for (int j = 0; j < 4; ++j)
                {
                    // MultiplyPoint3x4 skips the projective divide, which is enough for a
                    // transform's affine matrix.
                    Vector3 v = worldToRootMatrix.MultiplyPoint3x4(s_Corners[j]);
                    // Component-wise min and max: corners (-50,-20,0) and (50,20,0) give nearest
                    // (-50,-20,0) and farthest (50,20,0).
                    nearestPoint = Vector3.Min(v, nearestPoint);
                    farthestPoint = Vector3.Max(v, farthestPoint);
                }
            }
            DebugLog.UnityLog("nearestPoint:{0}", nearestPoint);
            DebugLog.UnityLog("farthestPoint:{0}", farthestPoint);
            // A zero-size box at nearest, grown to include farthest, spans both; for the example
            // above this gives center (0,0,0) and size (100,40,0).
            Bounds bounds = new Bounds(nearestPoint, Vector3.zero);
            DebugLog.UnityLog("bounds1:{0}", bounds);
            bounds.Encapsulate(farthestPoint);
            DebugLog.UnityLog("bounds2:{0}", bounds);
            return bounds;
        }
        #endregion

        #region 翻转布局
        /// <summary>
        /// 翻转RectTransform的布局
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="keepPointitioning"></param>
        /// <param name="recursive"></param>
        public static void FlipLayoutAxes(RectTransform rect, bool keepPointitioning, bool recursive)
        {
            // Swaps x and y: sizeDelta (200,50) becomes (50,200) and pivot (0,0.5) becomes
            // (0.5,0); anchors and anchoredPosition are swapped only when keepPointitioning is
            // false.
            if (rect != null)
            {
                if (recursive)
                {
                    for (int i = 0; i < rect.childCount; ++i)
                    {
                        RectTransform child = rect.GetChild(i) as RectTransform;
                        if (child != null)
                        {
                            // Children are flipped before the parent and always with
                            // keepPointitioning false, so their positions and anchors swap
                            // whatever flag the caller gave.
                            FlipLayoutAxes(child, false, true);
                        }
                    }
                }
                rect.pivot = GetTransPointed(rect.pivot);
                rect.sizeDelta = GetTransPointed(rect.sizeDelta);
                if (!keepPointitioning)
                {
                    rect.anchoredPosition = GetTransPointed(rect.anchoredPosition);
                    rect.anchorMin = GetTransPointed(rect.anchorMin);
                    rect.anchorMax = GetTransPointed(rect.anchorMax);
                }
            }
        }

        /// <summary>
        /// Mirrors the rect along one axis (0 = x, 1 = y); the Vector2 indexer throws for any other
        /// value. Children are mirrored first, always including their positions.
        /// </summary>
        public static void FlipLayoutOnAxis(RectTransform rect, int axis, bool keepPointitioning, bool recursive)
        {
            if (rect != null)
            {
                if (recursive)
                {
                    for (int i = 0; i < rect.childCount; ++i)
                    {
                        RectTransform child = rect.GetChild(i) as RectTransform;
                        if (child != null)
                        {
                            FlipLayoutOnAxis(child, axis, false, true);
                        }
                    }
                }
                Vector2 pivot = rect.pivot;
                // Pivot is reflected across the middle: 0.2 becomes 0.8.
                pivot[axis] = 1 - pivot[axis];
                rect.pivot = pivot;

                if (!keepPointitioning)
                {
                    Vector2 anchoredPosition = rect.anchoredPosition;
                    // Negating the offset mirrors the rect to the other side of its mirrored
                    // anchors.
                    anchoredPosition[axis] = -anchoredPosition[axis];
                    rect.anchoredPosition = anchoredPosition;

                    Vector2 anchorMin = rect.anchorMin;
                    Vector2 anchorMax = rect.anchorMax;
                    // anchorMin is overwritten first, so its old value is kept to compute the new
                    // max; anchors (0.1, 0.3) become (0.7, 0.9), so min stays below max.
                    float oldAnchorMin = anchorMin[axis];
                    anchorMin[axis] = 1 - anchorMax[axis];
                    anchorMax[axis] = 1 - oldAnchorMin;
                    rect.anchorMin = anchorMin;
                    rect.anchorMax = anchorMax;
                }
            }
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// Swaps the components: (3,7) becomes (7,3).
        /// </summary>
        private static Vector2 GetTransPointed(Vector2 input)
        {
            return new Vector2(input.y, input.x);
        }

        public static bool RectangleContainsScreenPoint(Canvas canvas, RectTransform rect, Vector2 screenPoint)
        {
            Camera cam = null;
            // For an overlay canvas the camera is looked up as a component on the canvas object;
            // when there is none, cam stays null, which Unity treats as screen-space overlay.
            if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
            {
                cam = canvas.GetComponent<Camera>();
            }
            else
            {
                cam = canvas.worldCamera;
            }
            return RectTransformUtility.RectangleContainsScreenPoint(rect, screenPoint, cam);
        }

        /// <summary>
        /// 转换屏幕坐标点相对于 RectTransform 平面的坐标
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="screenPoint"></param>
        /// <param name="cam"></param>
        /// <param name="localPoint"></param>
        /// <returns></returns>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Assigned first so the out value is defined as zero when the method returns false.
            localPoint = Vector2.zero;
            //将屏幕坐标转换为 RectTransform 平面上的点
            Vector3 worldPoint;
            if (ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
            {
                // InverseTransformPoint gives a Vector3 in rect's pivot-relative space; the
                // assignment to Vector2 drops z.
                localPoint = rect.InverseTransformPoint(worldPoint);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 转换为世界坐标点相对于 RectTransform 平面的坐标
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="screenPoint"></param>
        /// <param name="cam"></param>
        /// <param name="worldPoint"></param>
        /// <returns></returns>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            bool result;
            // Vector2.zero converts to a zero Vector3, so a miss leaves worldPoint at the origin.
            worldPoint = Vector2.zero;
            float distance;

            Ray ray = ScreenPointToRay(cam, screenPoint);
            // The plane passes through the rect's world position (its pivot) and faces along the
            // rect's rotated back direction, so it follows a tilted rect.
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);

            // Raycast returns false when the ray is parallel to the plane or the plane lies behind
            // the ray origin.
            result = plane.Raycast(ray, out distance);

            if (result == false)
                return false;

            worldPoint = ray.GetPoint(distance);
            return true;
        }

        /// <summary>
        /// 返回一个从屏幕坐标射线（Camera.ScreenPointToRay()区别在于没有camera的时候用(x,y,100)构造了一个射线）
        /// </summary>
        /// <param name="cam"></param>
        /// <param name="screenPoint"></param>
        /// <returns></returns>
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPoint)
        {
            // With a camera the ray follows its projection, whether perspective or orthographic.
            if (cam != null)
                return cam.ScreenPointToRay(screenPoint);

            Vector3 pos = screenPoint;
            // Without a camera the ray starts 100 units in front of z = 0 and points along +Z:
            // screen point (300,200) gives origin (300,200,-100); a rect plane lying beyond that
            // origin on the -Z side is not hit.
            pos.z -= 100.0f;
            return new Ray(pos, Vector3.forward);
        }
        #endregion

        /// <summary>
        /// 拷贝RectTransform的属性
        /// </summary>
        /// <param name="fromRt">要设置的Transform</param>
        /// <param name="toRt">拷贝的的Transform</param>
        public static void CopyRectTransformFromTo(RectTransform fromRt, RectTransform toRt)
        {
            // Values flow from toRt into fromRt, as the parameter docs say; rotation is copied in
            // world space while scale is copied as localScale.
            fromRt.anchoredPosition = toRt.anchoredPosition;
            fromRt.anchorMax = toRt.anchorMax;
            fromRt.anchorMin = toRt.anchorMin;
            fromRt.pivot = toRt.pivot;
            fromRt.sizeDelta = toRt.sizeDelta;
            fromRt.rotation = toRt.rotation;
            fromRt.localScale = toRt.localScale;
        }
    }
}
