/*
 * A tab entry holding a toggle, a title and ids, with helpers that set the title and show or hide
 * its red point marker.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;
using Object = UnityEngine.Object;


class UICommonTabItem : MonoBehaviour
{
    public TextToggle Toggle;
    public Text Title;

    public string PartId;

    public string Id;

    public GameObject RedPoint;

    public void SetTabName(string name)
    {
        Title.text = name;
    }

    public void ShowRedPoint(bool show)
    {
        RedPoint.SetActiveself(show);
    }
}
