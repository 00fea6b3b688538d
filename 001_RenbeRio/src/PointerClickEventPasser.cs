/*
 * Forwards a click on this object to the first raycast hit whose object differs from the one that
 * received the click, first as a submit event and then as a pointer click, so the element
 * underneath also reacts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections.Generic;

public class PointerClickEventPasser : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        PassEvent<ISubmitHandler>(eventData, ExecuteEvents.submitHandler);
        PassEvent<IPointerClickHandler>(eventData, ExecuteEvents.pointerClickHandler);
    }

    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
    {
        List<RaycastResult> raycasts = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, raycasts);
        var obj = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < raycasts.Count; i++)
        {
            if (obj != raycasts[i].gameObject)
            {
                ExecuteEvents.Execute(raycasts[i].gameObject, data, function);
                break;
            }
        }
    }
}
