/*
 * Snaps a ScrollRect or LoopScrollRect content so that the child nearest the viewport center ends
 * up centered after a drag. Init finds the viewport, content and layout groups.
 * ResetChildrenPosRecord precomputes the content x that centers each child. OnEndDrag then picks a
 * target from that list through FindClosestPos, and Update lerps the content x toward it until it
 * is within 0.01. Subclasses supply cell size, viewport size and the direction preference, and any
 * drag cancels centering.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public abstract class CenterOnChild : MonoBehaviour,
IEndDragHandler, IDragHandler
{
    /// <summary>
    /// The total passed to handlers is the count of recorded positions, not the raw child count.
    /// </summary>
    public delegate void OnCenterHandler(GameObject centerChild, int index, int total);
    public event OnCenterHandler onCenter;

    /// <summary>
    /// Used as a per-frame lerp factor times deltaTime: at 9 and 60 fps each frame covers about 15%
    /// of the remaining distance.
    /// </summary>
    public float centerSpeed = 9f;


    protected ScrollRect _scrollView;
    protected LoopScrollRect _loopScrollRect;
    protected Transform _container;
    protected RectTransform _viewRect;

    /// <summary>
    /// Content x values that center each recorded child, in order, each one step of cell size plus
    /// spacing lower than the previous.
    /// </summary>
    protected List<float> _childrenPos = new List<float>();
    protected float _targetPos;
    protected bool _centering;
    public bool Centering
    {
        get { return _centering; }
        set { _centering = value; }
    }

    protected GridLayoutGroup grid;
    protected HorizontalOrVerticalLayoutGroup layoutGroup;

    

    protected Vector2 mSwipeDeltaVect = new Vector2(0, 0);
    [HideInInspector]
    public GameObject CenterChild;
    public int CenterChildIndex;

    /// <summary>
    /// Returns the cell length along the scroll axis and outputs the gap between cells.
    /// </summary>
    protected abstract float CellSize(RectTransform item, out float space);
    protected abstract float ViewRectSize();

    /// <summary>
    /// Direction flag handed to FindClosestPos when a drag ends.
    /// </summary>
    protected abstract bool Positive();

    private bool mDragging;


    public void Init()
    {
        if (_scrollView == null)
        {
            _scrollView = GetComponent<ScrollRect>();
        }
        if (_loopScrollRect == null)
        {
            _loopScrollRect = GetComponent<LoopScrollRect>();
        }

        if (_scrollView != null)
        {
            //获取scrollView组件
            if (_scrollView.viewport != null)
            {
                _viewRect = _scrollView.viewport.GetComponent<RectTransform>();
            }
            else
            {
                _viewRect = _scrollView.GetComponent<RectTransform>();
            }
            _container = _scrollView.content;
        }
        // When both components exist, the loop scroll rect's viewport and content win because they
        // are assigned last.
        if (_loopScrollRect != null)
        {
            //获取loopScrollView组件
            if (_loopScrollRect.viewport != null)
            {
                _viewRect = _loopScrollRect.viewport.GetComponent<RectTransform>();
            }
            else
            {
                _viewRect = _loopScrollRect.GetComponent<RectTransform>();
            }
            _container = _loopScrollRect.content;
        }

        // Without content the layout groups stay null; ResetChildrenPosRecord retries Init on its
        // next call.
        if (_container == null)
        {
            return;
        }

        if (grid == null)
        {
            grid = _container.GetComponent<GridLayoutGroup>();
        }
        if (layoutGroup == null)
        {
            layoutGroup = _container.GetComponent<HorizontalOrVerticalLayoutGroup>();
        }
    }

    private void ResetChildrenPosRecord()
    {

        _childrenPos.Clear();
        if (_container == null)
        {
            Init();
        }
        if (_container == null)
        {
            return;
        }
        if (_container.transform.childCount <= 0)
        {
            return;
        }

        float space;
        // Every child is treated as having the size and spacing of the first child.
        float size = CellSize(_container.transform.GetChild(0).GetComponent<RectTransform>(), out space);

        // Example: viewport 600, cell 200, spacing 20 gives 200, then -20, then -240.
        float currPos = ViewRectSize() * 0.5f - size * 0.5f;
        _childrenPos.Add(currPos);
        // Adds one step per pass whose child i is active, so an inactive child contributes no
        // step.
        for (int i = 0; i < _container.transform.childCount - 1; i++)
        {
            if (_container.transform.childCount <= i)
            {
                break;
            }
            if (!_container.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                continue;
            }
            currPos -= size + space;
            _childrenPos.Add(currPos);
        }
    }

    public void Start()
    {
        ResetChildrenPosRecord();
    }


    private void Update()
    {
        // Centering pauses while a drag is in progress.
        if (_centering && !mDragging)
        {
            Vector3 pos = _container.localPosition;
            pos.x = Mathf.Lerp(_container.localPosition.x, _targetPos, centerSpeed * Time.deltaTime);

            _container.localPosition = pos;

            // Below this threshold centering stops, so Update stops writing the position.
            if (Mathf.Abs(_container.localPosition.x - _targetPos) < 0.01f)
            {
                _centering = false;
            }
        }
    }


    /// <summary>
    /// Only sets the target. Motion happens once _centering is true, and the flag is inverted
    /// before the search.
    /// </summary>
    public void OnEndScroll(bool positive = true)
    {
        if (_loopScrollRect != null)
        {
            Start();
        }
        _targetPos = FindClosestPos(_container.localPosition.x, !positive);

    }

    #region IEventSystemHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
        mDragging = false;
        _centering = true;
        mSwipeDeltaVect = eventData.delta;      //滑动事件


        // Loop scroll rects recycle children, so positions are rebuilt before each pick.
        if (_loopScrollRect != null)
        {
            Start();
        }
        _targetPos = FindClosestPos(_container.localPosition.x, Positive());
    }

    public void OnDrag(PointerEventData eventData)
    {
        _centering = false;
        mDragging = true;
    }

    #endregion

    //计算与当前位置的距离
    private float FindClosestPos(float currentPos, bool positive)
    {
        int closestIndex = 0;
        float targetPos = 0;

        float closestOffset = float.PositiveInfinity;
        for (int i = 0; i < _childrenPos.Count; i++)
        {
            float pos = _childrenPos[i];
            float offset = pos - currentPos;
            // Only horizontal scrolling filters by direction; vertical simply takes the nearest
            // entry.
            bool hor = _scrollView == null ? _loopScrollRect.horizontal : _scrollView.horizontal;
            if (hor)
            {
                // Positive keeps entries at or right of the current x. Example: current -100
                // against 200, -20, -240 gives offsets 300, 80, -140, so -20 is chosen.
                if (positive)
                {
                    if (offset < 0)
                    {
                        continue;
                    }
                }
                else if (offset > 0)
                {
                    // When the last entry lies to the right and nothing past index 0 has been
                    // chosen, the last entry is taken and the search stops.
                    if (closestIndex == 0 && i == _childrenPos.Count - 1)
                    {
                        closestOffset = Mathf.Abs(offset);
                        targetPos = pos;
                        closestIndex = i;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }

            float abs = Mathf.Abs(pos - currentPos);
            if (abs < closestOffset)
            {
                closestOffset = abs;
                targetPos = pos;
                closestIndex = i;
            }
        }

        // If the index has no matching child, the target is still returned, but CenterChild and
        // onCenter are left untouched.
        if (_container.childCount <= closestIndex)
        {
            return targetPos;
        }
        CenterChild = _container.GetChild(closestIndex).gameObject;
        CenterChildIndex = closestIndex;
        if (onCenter != null)
        {
            onCenter(CenterChild, CenterChildIndex, _childrenPos.Count);
        }
        return targetPos;
    }

    public int TotalItemCount
    {
        get
        {
            return _childrenPos.Count;
        }
    }

    public void ResetCenterChild(bool reCenter, bool reCalculateChildPos)
    {
        Init();
        if (reCalculateChildPos)
        {
            ResetChildrenPosRecord();
        }
        // Target 0 is the unrecorded content origin. It is animated to when reCenter is true,
        // otherwise written immediately.
        _targetPos = 0;
        if (reCenter)
        {
            _centering = true;
        }
        else
        {
            if (_container == null)
            {
                return;
            }
            Vector3 pos = _container.localPosition;
            pos.x = _targetPos;
            _container.localPosition = pos;
        }
    }

    [ContextMenu("ResetCenterChild")]
    public void ResetCenterChild()
    {
        ResetCenterChild(true, true);
    }
}
