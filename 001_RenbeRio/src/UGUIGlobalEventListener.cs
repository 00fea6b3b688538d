/*
 * Raises OnPointerDownEvent every frame with the EventSystem's currently selected GameObject for
 * as long as something is selected, not only when a pointer goes down.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
[RequireComponent(typeof(DontDestoryMe))]
class UGUIGlobalEventListener : MonoBehaviour
{
    public delegate void OnPointerDown(GameObject obj);

    public event OnPointerDown OnPointerDownEvent;

    public static UGUIGlobalEventListener Instance;

    private void Awake()
    {
        // Instance holds whichever copy awoke last.
        Instance = this;
    }

    void Update()
    {
        if (EventSystem.current == null)
        {
            return;
        }
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            return;
        }
        if (OnPointerDownEvent != null)
        {
            // Subscribers are called again each frame with the same object while the selection
            // lasts.
            OnPointerDownEvent(EventSystem.current.currentSelectedGameObject);
        }
    }
}
