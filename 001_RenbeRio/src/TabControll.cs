/*
 * Coordinates a list of TabItem objects. Start links each one to this controller and selects
 * DefultTab. Select sends TabSelect(true) to the chosen object and TabSelect(false) to the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class TabControll : MonoBehaviour 
{
    public List<TabItem> Tabs;
    public int DefultTab = 0;
    public void Start()
    {
        foreach (var item in Tabs)
        {
            item.SetControll(this);
        }
        Switch(DefultTab);
    }
    public void Select(GameObject obj)
    {
        foreach (var item in Tabs)
        {
            item.gameObject.SendMessage("TabSelect", item.gameObject == obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Switch(int index)
    {
        if (Tabs.Count == 0)
        {
            return;
        }
        // Out-of-range indexes fall back to tab 0, so with 3 tabs Switch(5) selects the first.
        if (index < 0 || index > Tabs.Count - 1)
        {
            index = 0;
        }
        Select(Tabs[index].gameObject);
    }

}
