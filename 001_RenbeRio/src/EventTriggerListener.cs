/*
 * Forwards the EventTrigger pointer, drag, selection and navigation callbacks to matching public
 * delegates, passing the GameObject this component sits on and the event data. Callers obtain the
 * component through Get, which reuses an existing instance, and then assign the delegates; the
 * class is marked for export to Lua through SLua. Each override first checks OnListen, so setting
 * it to false silences every delegate without unassigning any of them. It then skips a delegate
 * left null. The overrides never call the EventTrigger base methods, so trigger entries set up on
 * this component in the Inspector are not run.
 */
using SLua;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 添加事件监听
/// </summary>
[CustomLuaClass]
public class EventTriggerListener : EventTrigger
{
    //开启监听
    public bool OnListen = true;
    //委托函数
    public delegate void VoidDelegate(GameObject go, BaseEventData eventData);

    /// <summary>
    /// Each field is an ordinary multicast delegate: assigning with = replaces earlier handlers,
    /// while += chains them.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onDeselect;
    public VoidDelegate onUpdateSelect;
    public VoidDelegate onScroll;
    public VoidDelegate onDrop;
    public VoidDelegate onMove;
    public VoidDelegate onSubmit;
    public VoidDelegate onDrag;
    public VoidDelegate onDragInit;
    public VoidDelegate onDragBegin;
    public VoidDelegate onDragEnd;
    public VoidDelegate onCancle;
    /// <summary>
    /// 添加监听器
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    static public EventTriggerListener Get(GameObject go)
    {
        // Reuses the listener already on go, so repeated Get calls share one component and the
        // delegates assigned through it; go must not be null.
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (null == listener)
        {
            // A listener is added only when none exists yet.
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    #region 所有事件

    //PointerEnter：鼠标进入时调用

    public override void OnPointerEnter(PointerEventData eventData)
    {
        // The flag is read on every event, so it can be toggled at runtime to pause and resume
        // forwarding.
        if (!OnListen)
        {
            return;
        }
        if (onEnter != null)
        {
            // Handlers receive the object that owns this listener, which may be a parent of the
            // object actually under the pointer.
            onEnter(gameObject, eventData);
        }
    }

    //PointerExit：鼠标离开时调用

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onExit != null)
        {
            onExit(gameObject, eventData);
        }
    }

    //Drag：鼠标拖动时调用

    public override void OnDrag(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDrag != null)
        {
            onDrag(gameObject, eventData);
        }
    }

    //Drop：鼠标拖动结束后调用

    public override void OnDrop(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDrop != null)
        {
            onDrop(gameObject, eventData);
        }
    }

    //PointerDown：鼠标按下时调用

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDown != null)
        {
            onDown(gameObject, eventData);
        }
    }

    //PointerUp：鼠标弹起时调用

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onUp != null)
        {
            onUp(gameObject, eventData);
        }
    }

    //PointerClick：鼠标按下后松开时调用

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onClick != null)
        {
            onClick(gameObject, eventData);
        }
    }

    //Select：物体被选中时调用

    public override void OnSelect(BaseEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onSelect != null)
        {
            onSelect(gameObject, eventData);
        }
    }

    //Deselect：取消选中时调用

    public override void OnDeselect(BaseEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDeselect != null)
        {
            onDeselect(gameObject, eventData);
        }
    }

    //Scroll：鼠标滚轮滚动时调用

    public override void OnScroll(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onScroll != null)
        {
            onScroll(gameObject, eventData);
        }
    }

    //Move：选中了的物体移动时调用

    public override void OnMove(AxisEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onMove != null)
        {
            // Move carries AxisEventData from keyboard or gamepad navigation; the delegate sees it
            // as BaseEventData and must cast to read the direction.
            onMove(gameObject, eventData);
        }
    }

    //UpdateSelect：选中了的物体每帧都调用

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onUpdateSelect != null)
        {
            // The EventSystem sends this once per frame while the object stays selected, so
            // onUpdateSelect runs every frame.
            onUpdateSelect(gameObject, eventData);
        }
    }

    //InitializePotentialDrag：即将开始拖动时调用

    public override void OnInitializePotentialDrag(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDragInit != null)
        {
            // Sent when a press lands on a draggable object, before the drag threshold is passed,
            // so it can fire with no drag following.
            onDragInit(gameObject, eventData);
        }
    }

    //BeginDrag：开始拖动时调用

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDragBegin != null)
        {
            // A full drag reaches the delegates in the order onDragInit, onDragBegin, onDrag
            // repeatedly, then onDragEnd.
            onDragBegin(gameObject, eventData);
        }
    }

    //EndDrag：结束拖动时调用

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onDragEnd != null)
        {
            onDragEnd(gameObject, eventData);
        }
    }

    //Submit：按下Submit键时调用，默认是回车键

    public override void OnSubmit(BaseEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onSubmit != null)
        {
            onSubmit(gameObject, eventData);
        }
    }

    //Cancel：按下Cancle键时调用，默认是Esc键

    public override void OnCancel(BaseEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onCancle != null)
        {
            onCancle(gameObject, eventData);
        }
    }
    #endregion
}
