/*
 * Switches tabs: pressing a tab button tells the PageCtrl on its parent which index was chosen.
 * PageCtrl then turns each child's show/hide sprites, label colour and matching page on or off by
 * position.
 */
using UnityEngine;

public class ClickPageBtn : MonoBehaviour {

    public int index;
    void OnPress(bool isDown)
    {
        // Acts on press-down rather than release; index must equal the tab's child position under
        // the parent.
        if (isDown)
            transform.parent.GetComponent<PageCtrl>().ChangePage(index);
    }
}
public class PageCtrl : MonoBehaviour
{

    public GameObject[] Pages;
    public int currPageIndex = 1;

    public void ChangePage(int index)
    {
        // Re-selecting the current tab does nothing; currPageIndex starts at 1, so selecting index
        // 1 before any other change is ignored.
        if (index == currPageIndex) return;

        bool show = false;
        for (int i = 0; i < transform.childCount; i++)
        {
          show = i == index;
          transform.GetChild(i).Find("show").gameObject.SetActive(show);
          transform.GetChild(i).Find("hide").gameObject.SetActive(!show);


          Transform tnl = transform.GetChild(i).Find("Label");
          if (tnl != null)
          {
              UILabel label = tnl.gameObject.GetComponent<UILabel>();
              label.color = show ? SetColor.GetColor("btn_color/btn_tab_selected") : SetColor.GetColor("btn_color/btn_tab_unselected");
          }
          // Pages may be shorter than the child count; extra tabs only toggle their own sprites
          // and label.
          if (i < Pages.Length && Pages[i] != null)
              Pages[i].SetActive(i == index);
        }
        currPageIndex = index;
    }
   
}
