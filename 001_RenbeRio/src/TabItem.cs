using UnityEngine;

/// <summary>
/// A tab entry: a click asks its TabControll to select this object, and TabSelect shows Content
/// only while selected.
/// </summary>
public class TabItem : MonoBehaviour {
    public GameObject Content;
    private TabControll mControll;

    public void SetControll(TabControll controll)
    {
        mControll = controll;
        
    }
    public void OnClick()
    {
        mControll.Select(gameObject);
        
    }
    public void TabSelect(bool status)
    {
        if (Content != null)
        {
            Content.SetActive(status);
        }
    }
}
