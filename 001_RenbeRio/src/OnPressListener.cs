/*
 * Forwards only pointer down, up and click events to assignable delegates, using the same
 * get-or-add access and OnListen gate as EventTriggerListener. It implements only these three
 * handler interfaces, so drag, scroll and other events are not handled here, and the EventSystem
 * can deliver them to a handler higher in the hierarchy.
 */
using SLua;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/// <summary>
/// 扩展目前只有3个方法
/// </summary>
[CustomLuaClass]
public class OnPressListener : MonoBehaviour,
    IPointerDownHandler, IPointerUpHandler,
    IPointerClickHandler
{
    //开启监听
    public bool OnListen = true;

    //委托函数
    public delegate void VoidDelegate(GameObject go, BaseEventData eventData);

    /// <summary>
    /// Delegates receive this listener's gameObject and the pointer data, and a null delegate is
    /// skipped.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onCancle;
    /// <summary>
    /// 添加监听器
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    static public OnPressListener Get(GameObject go)
    {
        // Reuses an existing OnPressListener, so repeated Get calls share one set of delegates; go
        // must not be null.
        OnPressListener listener = go.GetComponent<OnPressListener>();
        if (null == listener)
        {
            listener = go.AddComponent<OnPressListener>();
        }
        return listener;
    }

    #region 外部调用接口
    /// <summary>
    /// Down：鼠标按下时调用
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        // With OnListen false this component is still the handler for the event; the event is only
        // not forwarded.
        if (!OnListen)
        {
            return;
        }
        if (onDown != null)
        {
            onDown(gameObject, eventData);
        }
    }
    /// <summary>
    /// Up：鼠标弹起时调用
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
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

    /// <summary>
    /// PointerClick：鼠标按下后松开时调用
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!OnListen)
        {
            return;
        }
        if (onClick != null)
        {
            // The EventSystem sends the click after the up event, and only when press and release
            // land on the same object.
            onClick(gameObject, eventData);
        }
    }
    #endregion
}
