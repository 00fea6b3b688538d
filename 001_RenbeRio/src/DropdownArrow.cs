/*
 * Forwards pointer clicks, submit and cancel events on this object to the assigned CustomDropdown,
 * so the arrow behaves like the dropdown itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropdownArrow : MonoBehaviour, IPointerClickHandler, ISubmitHandler, ICancelHandler
{

    /// <summary>
    /// Must be assigned, because every handler calls it without a null check.
    /// </summary>
    public CustomDropdown DropDown;

    public void OnPointerClick(PointerEventData eventData)
    {
        DropDown.OnPointerClick(eventData);
    }

    public void OnSubmit(BaseEventData eventData)
    {
        DropDown.OnSubmit(eventData);
    }

    public void OnCancel(BaseEventData eventData)
    {
        DropDown.OnCancel(eventData);
    }
}
