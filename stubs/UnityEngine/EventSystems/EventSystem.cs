// Stand-in for the Unity engine: UIBehaviour, EventSystem, raycasters and EventTrigger.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Raycasters.Contains(this))
            {
                s_Raycasters.Add(this);
            }
        }

        protected override void OnDisable()
        {
            s_Raycasters.Remove(this);
            base.OnDisable();
        }
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        private GameObject m_Selected;
        private bool m_Selecting;

        // The first enabled event system, or the one set here.
        public static EventSystem current
        {
            get { return s_Systems.Count > 0 ? s_Systems[0] : null; }
            // An event system that is not in the enabled list is ignored silently here; Unity logs
            // an error for it.
            set
            {
                if (s_Systems.Remove(value))
                {
                    s_Systems.Insert(0, value);
                }
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_Selected; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Systems.Add(this);
        }

        protected override void OnDisable()
        {
            s_Systems.Remove(this);
            base.OnDisable();
        }

        /// <summary>
        /// Unlike Unity, a nested call returns without logging an error, and the old selection gets
        /// no deselect event.
        /// </summary>
        internal void SetSelectedGameObject(GameObject selected)
        {
            if (m_Selecting || selected == m_Selected)
            {
                return;
            }
            m_Selecting = true;
            try
            {
                m_Selected = selected;
                ExecuteEvents.Execute(m_Selected, new BaseEventData(this), ExecuteEvents.selectHandler);
            }
            finally
            {
                m_Selecting = false;
            }
        }

        // Asks every active raycaster; the topmost result comes first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster raycaster in BaseRaycaster.s_Raycasters.ToArray())
            {
                if (raycaster != null && raycaster.IsActive())
                {
                    raycaster.Raycast(eventData, raycastResults);
                }
            }
            // Results are ordered only by sortingOrder, then depth, then index; Unity's comparer
            // also weighs cameras, sorting layers and distance.
            raycastResults.Sort((a, b) =>
            {
                if (a.sortingOrder != b.sortingOrder)
                {
                    return b.sortingOrder.CompareTo(a.sortingOrder);
                }
                if (a.depth != b.depth)
                {
                    return b.depth.CompareTo(a.depth);
                }
                return a.index.CompareTo(b.index);
            });
        }
    }

    // The project's listener overrides each handler; the base ones do nothing.
    public class EventTrigger : MonoBehaviour,
        IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        IDragHandler, IEndDragHandler, IUpdateSelectedHandler, ISelectHandler, ISubmitHandler, ICancelHandler
    {
        public virtual void OnPointerEnter(PointerEventData eventData)
        {
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnDrop(PointerEventData eventData)
        {
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }

        /// <summary>
        /// Unlike Unity's EventTrigger, this class does not declare IScrollHandler or
        /// IBeginDragHandler, so ExecuteEvents never calls OnScroll or OnBeginDrag on it.
        /// </summary>
        public virtual void OnScroll(PointerEventData eventData)
        {
        }

        public virtual void OnMove(AxisEventData eventData)
        {
        }

        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
        }

        public virtual void OnCancel(BaseEventData eventData)
        {
        }
    }
}
