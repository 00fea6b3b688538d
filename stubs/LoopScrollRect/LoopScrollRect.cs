// Stand-in for LoopScrollRect: a scroll list that keeps cells only for the items in view. Cells
// come from prefabSource; each new cell gets SendMessage("ScrollCellIndex", index) and, when
// objects were given with SetObjectsToFill, SendMessage("ScrollCellContent", object). The axis
// comes from the subclass (GetSize, GetDimension, GetVector, UpdateItems, NeedUpdateItems);
// the content's layout group places the cells.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Keeps cells only for items itemTypeStart to itemTypeEnd. Each LateUpdate measures the view
	/// and content bounds in the view's space, and the subclass adds or drops whole rows at either
	/// end. Adding or dropping at the start shifts the content by the row's size, so visible cells
	/// stay in place. Unlike the library's LoopScrollRect, this stub has no inertia, elasticity,
	/// clamping to the content or scrollbars, so dragging and scrolling only move the content.
	/// </summary>
	public abstract class LoopScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
	{
		public LoopScrollPrefabSource prefabSource = new LoopScrollPrefabSource();
		public int totalCount;
		public float threshold = 100;

		[SerializeField] private RectTransform m_Content;
		[SerializeField] private RectTransform m_Viewport;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		[SerializeField] private ScrollRect.ScrollRectEvent m_OnValueChanged = new ScrollRect.ScrollRectEvent();

		protected int itemTypeStart;
		protected int itemTypeEnd;
		protected int directionSign;
		protected GridLayoutGroup m_GridLayout;

		private IList objectsToFill;
		private Action<int, int> itemRangeChanged;
		private Bounds m_ViewBounds;
		private Bounds m_ContentBounds;
		private Vector2 m_PrevPosition;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public RectTransform viewport
		{
			get { return m_Viewport; }
			set { m_Viewport = value; }
		}

		public bool horizontal
		{
			get { return m_Horizontal; }
			set { m_Horizontal = value; }
		}

		public ScrollRect.ScrollRectEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		private RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
		}

		// The layout group's spacing along the scroll axis.
		protected float contentSpacing
		{
			get
			{
				if (m_GridLayout != null)
				{
					return Mathf.Abs(GetDimension(m_GridLayout.spacing));
				}
				HorizontalOrVerticalLayoutGroup layout = m_Content != null ? m_Content.GetComponent<HorizontalOrVerticalLayoutGroup>() : null;
				return layout != null ? layout.spacing : 0f;
			}
		}

		// Cells per row of a FixedColumnCount grid, else 1.
		private int contentConstraintCount
		{
			get
			{
				if (m_GridLayout != null && m_GridLayout.constraint != GridLayoutGroup.Constraint.Flexible)
				{
					return Mathf.Max(1, m_GridLayout.constraintCount);
				}
				return 1;
			}
		}

		protected abstract float GetSize(RectTransform item);

		protected abstract float GetDimension(Vector2 vector);

		protected abstract Vector2 GetVector(float value);

		protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds, Action<RectTransform> beforeInit);

		protected abstract bool NeedUpdateItems(Bounds viewBounds, Bounds contentBounds);

		protected override void Awake()
		{
			base.Awake();
			if (m_Content != null)
			{
				m_GridLayout = m_Content.GetComponent<GridLayoutGroup>();
			}
		}

		public void SetObjectsToFill<T>(List<T> objects)
		{
			objectsToFill = objects;
			if (objects != null)
			{
				totalCount = objects.Count;
			}
		}

		public void SetItemRangeChangedCallBack(Action<int, int> callback)
		{
			itemRangeChanged = callback;
		}

		public void ClearCells()
		{
			totalCount = 0;
			itemTypeStart = 0;
			itemTypeEnd = 0;
			ReturnAllCells();
		}

		// Sends every cell its index and object again.
		public void RefreshCells()
		{
			if (m_Content == null)
			{
				return;
			}
			for (int i = 0; i < m_Content.childCount; i++)
			{
				int index = itemTypeStart + i;
				if (index < totalCount)
				{
					FillCell(m_Content.GetChild(i), index);
				}
			}
		}

		// Rebuilds the cells from item `offset` at the start of the view until the view is full.
		public void RefillCells(int offset = 0, Action<RectTransform> beforeInit = null)
		{
			if (m_Content == null)
			{
				return;
			}
			ReturnAllCells();
			itemTypeStart = Mathf.Clamp(offset - offset % contentConstraintCount, 0, Mathf.Max(0, totalCount));
			itemTypeEnd = itemTypeStart;
			Vector2 pos = m_Content.anchoredPosition;
			if (GetVector(1f).x != 0f)
			{
				pos.x = 0f;
			}
			else
			{
				pos.y = 0f;
			}
			m_Content.anchoredPosition = pos;
			float sizeToFill = Mathf.Abs(GetDimension(viewRect.rect.size));
			float sizeFilled = 0f;
			while (sizeToFill > sizeFilled)
			{
				float size = NewItemAtEnd(beforeInit);
				if (size <= 0f)
				{
					break;
				}
				sizeFilled += size;
			}
			m_PrevPosition = m_Content.anchoredPosition;
			UpdateBounds();
			RangeChanged();
		}

		// Scrolls to item `index` at the start of the view.
		public void ChangeToCell(int index, float speed)
		{
			RefillCells(index);
		}

		// Moves the content over a short time from item (the cell of item `index`, centred in the
		// view) on to the next item, the first after the last, until that one is centred, then calls
		// onComplete.
		public void CarouselSrollToCell(int index, RectTransform item, Action onComplete)
		{
			StopAllCoroutines();
			StartCoroutine(MoveOn(item, index + 1 < totalCount ? 1 : -index, onComplete));
		}

		private IEnumerator MoveOn(RectTransform item, int cells, Action onComplete)
		{
			if (item != null && m_Content != null)
			{
				Vector3[] corners = new Vector3[4];
				item.GetWorldCorners(corners);
				Vector3 itemCenter = viewRect.InverseTransformPoint((corners[0] + corners[2]) * 0.5f);
				// The cells follow one another a cell's size (with the spacing) apart, against GetVector.
				Vector2 targetCenter = (Vector2)itemCenter - GetVector(GetSize(item) * cells);
				Vector2 delta = (Vector2)viewRect.rect.center - targetCenter;
				delta = GetVector(1f).x != 0f ? new Vector2(delta.x, 0f) : new Vector2(0f, delta.y);
				Vector2 start = m_Content.anchoredPosition;
				const float duration = 0.3f;
				float elapsed = 0f;
				while (elapsed < duration)
				{
					elapsed += Time.deltaTime;
					Vector2 moved = start + delta * Mathf.Clamp01(elapsed / duration);
					m_Content.anchoredPosition = moved;
					yield return null;
					// A cell added or removed at the start shifted the content to keep the cells in place.
					start += m_Content.anchoredPosition - moved;
				}
			}
			if (onComplete != null)
			{
				onComplete();
			}
		}

		protected float NewItemAtStart(Action<RectTransform> beforeInit)
		{
			if (itemTypeStart <= 0)
			{
				return 0f;
			}
			float size = 0f;
			for (int i = 0; i < contentConstraintCount && itemTypeStart > 0; i++)
			{
				itemTypeStart--;
				RectTransform item = InstantiateCell(itemTypeStart, beforeInit);
				if (item == null)
				{
					itemTypeStart++;
					return 0f;
				}
				item.SetAsFirstSibling();
				size = Mathf.Max(GetSize(item), size);
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(m_Content);
			m_Content.anchoredPosition += GetVector(size);
			m_PrevPosition = m_Content.anchoredPosition;
			return size;
		}

		protected float DeleteItemAtStart()
		{
			if (itemTypeEnd - itemTypeStart <= contentConstraintCount || m_Content.childCount == 0)
			{
				return 0f;
			}
			float size = 0f;
			for (int i = 0; i < contentConstraintCount && m_Content.childCount > 0; i++)
			{
				RectTransform oldItem = (RectTransform)m_Content.GetChild(0);
				size = Mathf.Max(GetSize(oldItem), size);
				prefabSource.ReturnObject(oldItem);
				itemTypeStart++;
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(m_Content);
			m_Content.anchoredPosition -= GetVector(size);
			m_PrevPosition = m_Content.anchoredPosition;
			return size;
		}

		protected float NewItemAtEnd(Action<RectTransform> beforeInit)
		{
			if (itemTypeEnd >= totalCount)
			{
				return 0f;
			}
			float size = 0f;
			for (int i = 0; i < contentConstraintCount && itemTypeEnd < totalCount; i++)
			{
				RectTransform item = InstantiateCell(itemTypeEnd, beforeInit);
				if (item == null)
				{
					return 0f;
				}
				item.SetAsLastSibling();
				size = Mathf.Max(GetSize(item), size);
				itemTypeEnd++;
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(m_Content);
			return size;
		}

		protected float DeleteItemAtEnd()
		{
			if (itemTypeEnd - itemTypeStart <= contentConstraintCount || m_Content.childCount == 0)
			{
				return 0f;
			}
			float size = 0f;
			int remove = (itemTypeEnd - itemTypeStart) % contentConstraintCount;
			if (remove == 0)
			{
				remove = contentConstraintCount;
			}
			for (int i = 0; i < remove && m_Content.childCount > 0; i++)
			{
				RectTransform oldItem = (RectTransform)m_Content.GetChild(m_Content.childCount - 1);
				size = Mathf.Max(GetSize(oldItem), size);
				prefabSource.ReturnObject(oldItem);
				itemTypeEnd--;
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(m_Content);
			return size;
		}

		private RectTransform InstantiateCell(int index, Action<RectTransform> beforeInit)
		{
			GameObject go = prefabSource.GetObject();
			if (go == null)
			{
				return null;
			}
			RectTransform item = go.GetComponent<RectTransform>();
			item.SetParent(m_Content, false);
			go.SetActive(true);
			if (beforeInit != null)
			{
				beforeInit(item);
			}
			FillCell(item, index);
			return item;
		}

		private void FillCell(Transform item, int index)
		{
			item.SendMessage("ScrollCellIndex", index, SendMessageOptions.DontRequireReceiver);
			if (objectsToFill != null && index < objectsToFill.Count)
			{
				item.SendMessage("ScrollCellContent", objectsToFill[index], SendMessageOptions.DontRequireReceiver);
			}
		}

		private void ReturnAllCells()
		{
			if (m_Content == null)
			{
				return;
			}
			for (int i = m_Content.childCount - 1; i >= 0; i--)
			{
				prefabSource.ReturnObject(m_Content.GetChild(i));
			}
		}

		private void RangeChanged()
		{
			if (itemRangeChanged != null)
			{
				itemRangeChanged(itemTypeStart, itemTypeEnd);
			}
		}

		private void UpdateBounds()
		{
			Rect view = viewRect.rect;
			m_ViewBounds = new Bounds(view.center, view.size);
			if (m_Content == null)
			{
				m_ContentBounds = new Bounds();
				return;
			}
			Vector3[] corners = new Vector3[4];
			m_Content.GetWorldCorners(corners);
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			foreach (Vector3 corner in corners)
			{
				Vector3 p = viewRect.InverseTransformPoint(corner);
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
			m_ContentBounds = new Bounds(min, Vector3.zero);
			m_ContentBounds.Encapsulate(max);
		}

		protected virtual void LateUpdate()
		{
			if (m_Content == null)
			{
				return;
			}
			UpdateBounds();
			if (NeedUpdateItems(m_ViewBounds, m_ContentBounds) && UpdateItems(m_ViewBounds, m_ContentBounds, null))
			{
				UpdateBounds();
				RangeChanged();
			}
			if (m_Content.anchoredPosition != m_PrevPosition)
			{
				m_PrevPosition = m_Content.anchoredPosition;
				// This stub passes the content's anchored position, whereas the library, like
				// Unity's ScrollRect, invokes onValueChanged with the normalized position between
				// 0 and 1.
				m_OnValueChanged.Invoke(m_PrevPosition);
			}
		}

		/// <summary>
		/// Empty in this stub, whereas the library, like Unity's ScrollRect, records the pointer's
		/// and the content's start positions here and stops any inertia.
		/// </summary>
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
		}

		/// <summary>
		/// This stub adds the pointer's raw screen delta to the anchored position. The library
		/// instead converts the pointer into the view's local space and applies the elastic bounds
		/// of its movement type.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			Move(eventData.delta);
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
		}

		public virtual void OnScroll(PointerEventData data)
		{
			Move(data.scrollDelta * directionSign * -1f);
		}

		private void Move(Vector2 delta)
		{
			if (m_Content == null)
			{
				return;
			}
			if (!m_Horizontal)
			{
				delta.x = 0f;
			}
			if (!m_Vertical)
			{
				delta.y = 0f;
			}
			m_Content.anchoredPosition += delta;
		}
	}
}
