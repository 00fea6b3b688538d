// Stand-in for the Unity engine: UnityEngine.EventSystems event data, handler interfaces and ExecuteEvents.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public enum MoveDirection
    {
        Left = 0,
        Up = 1,
        Right = 2,
        Down = 3,
        None = 4
    }

    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual bool used
        {
            get { return m_Used; }
        }

        public virtual void Reset()
        {
            m_Used = false;
        }

        public virtual void Use()
        {
            m_Used = true;
        }
    }

    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public BaseInputModule currentInputModule
        {
            get { return m_EventSystem == null ? null : m_EventSystem.currentInputModule; }
        }

        public GameObject selectedObject
        {
            get { return m_EventSystem == null ? null : m_EventSystem.currentSelectedGameObject; }
            set
            {
                if (m_EventSystem != null)
                {
                    m_EventSystem.SetSelectedGameObject(value, this);
                }
            }
        }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
            moveVector = Vector2.zero;
            moveDir = MoveDirection.None;
        }

        public Vector2 moveVector { get; set; }

        public MoveDirection moveDir { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public enum FramePressState
        {
            Pressed = 0,
            Released = 1,
            PressedAndReleased = 2,
            NotChanged = 3
        }

        private GameObject m_PointerPress;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            position = Vector2.zero;
            delta = Vector2.zero;
            pressPosition = Vector2.zero;
            clickTime = 0f;
            clickCount = 0;
            scrollDelta = Vector2.zero;
            useDragThreshold = true;
            dragging = false;
            button = InputButton.Left;
            hovered = new List<GameObject>();
        }

        public GameObject pointerEnter { get; set; }

        public GameObject lastPress { get; private set; }

        public GameObject rawPointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public RaycastResult pointerCurrentRaycast { get; set; }

        public RaycastResult pointerPressRaycast { get; set; }

        public List<GameObject> hovered;

        public bool eligibleForClick { get; set; }

        public int pointerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }

        public float clickTime { get; set; }

        public int clickCount { get; set; }

        public Vector2 scrollDelta { get; set; }

        public bool useDragThreshold { get; set; }

        public bool dragging { get; set; }

        public InputButton button { get; set; }

        public GameObject pointerPress
        {
            get { return m_PointerPress; }
            set
            {
                if (m_PointerPress == value)
                {
                    return;
                }
                lastPress = m_PointerPress;
                m_PointerPress = value;
            }
        }

        public Camera enterEventCamera
        {
            get { return pointerCurrentRaycast.module == null ? null : pointerCurrentRaycast.module.eventCamera; }
        }

        public Camera pressEventCamera
        {
            get { return pointerPressRaycast.module == null ? null : pointerPressRaycast.module.eventCamera; }
        }

        public bool IsPointerMoving()
        {
            return delta.sqrMagnitude > 0f;
        }

        public bool IsScrolling()
        {
            return scrollDelta.sqrMagnitude > 0f;
        }

        public override string ToString()
        {
            return "<b>Position</b>: " + position + "\n<b>delta</b>: " + delta + "\n<b>pointerPress</b>: " + pointerPress;
        }
    }

    public struct RaycastResult
    {
        private GameObject m_GameObject;

        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector3 worldNormal;
        public Vector2 screenPosition;

        public GameObject gameObject
        {
            get { return m_GameObject; }
            set { m_GameObject = value; }
        }

        public bool isValid
        {
            get { return module != null && m_GameObject != null; }
        }

        public void Clear()
        {
            m_GameObject = null;
            module = null;
            distance = 0f;
            index = 0f;
            depth = 0;
            sortingLayer = 0;
            sortingOrder = 0;
            worldNormal = Vector3.up;
            worldPosition = Vector3.zero;
            screenPosition = Vector2.zero;
        }

        public override string ToString()
        {
            return m_GameObject == null ? string.Empty : "Name: " + m_GameObject;
        }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IInitializePotentialDragHandler : IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IScrollHandler : IEventSystemHandler
    {
        void OnScroll(PointerEventData eventData);
    }

    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public interface IMoveHandler : IEventSystemHandler
    {
        void OnMove(AxisEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }

    public interface ICancelHandler : IEventSystemHandler
    {
        void OnCancel(BaseEventData eventData);
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T result = data as T;
            if (result == null)
            {
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
            }
            return result;
        }

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler
        {
            get { return (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IPointerExitHandler> pointerExitHandler
        {
            get { return (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IPointerDownHandler> pointerDownHandler
        {
            get { return (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IPointerUpHandler> pointerUpHandler
        {
            get { return (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler
        {
            get { return (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag
        {
            get { return (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IBeginDragHandler> beginDragHandler
        {
            get { return (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IDragHandler> dragHandler
        {
            get { return (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IEndDragHandler> endDragHandler
        {
            get { return (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IDropHandler> dropHandler
        {
            get { return (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IScrollHandler> scrollHandler
        {
            get { return (h, d) => h.OnScroll(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IUpdateSelectedHandler> updateSelectedHandler
        {
            get { return (h, d) => h.OnUpdateSelected(d); }
        }

        public static EventFunction<ISelectHandler> selectHandler
        {
            get { return (h, d) => h.OnSelect(d); }
        }

        public static EventFunction<IDeselectHandler> deselectHandler
        {
            get { return (h, d) => h.OnDeselect(d); }
        }

        public static EventFunction<IMoveHandler> moveHandler
        {
            get { return (h, d) => h.OnMove(ValidateEventData<AxisEventData>(d)); }
        }

        public static EventFunction<ISubmitHandler> submitHandler
        {
            get { return (h, d) => h.OnSubmit(d); }
        }

        public static EventFunction<ICancelHandler> cancelHandler
        {
            get { return (h, d) => h.OnCancel(d); }
        }

        private static void GetEventList<T>(GameObject go, List<IEventSystemHandler> results) where T : IEventSystemHandler
        {
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                if (!(c is T))
                {
                    continue;
                }
                Behaviour b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled)
                {
                    continue;
                }
                results.Add((IEventSystemHandler)c);
            }
        }

        // Calls the functor on every active, enabled component of target that handles T; true when one did.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<IEventSystemHandler> handlers = new List<IEventSystemHandler>();
            GetEventList<T>(target, handlers);
            foreach (IEventSystemHandler handler in handlers)
            {
                try
                {
                    functor((T)handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            List<IEventSystemHandler> handlers = new List<IEventSystemHandler>();
            GetEventList<T>(go, handlers);
            return handlers.Count > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }
}
