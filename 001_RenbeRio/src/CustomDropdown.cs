using System;
using UnityEngine.UI;

/// <summary>
/// A dropdown whose list items can be deleted: the owner decides through OnDeleteItemCallBack
/// whether an item goes, and hears through OnDeleteAllItem when the last one has gone.
/// </summary>
public class CustomDropdown : Dropdown
{
    public class CustomOptionData : OptionData
    {
        public CustomOptionData(string text) : base(text)
        {
        }
    }

    /// <summary>
    /// Called with the index of the item to delete; returns whether it was deleted.
    /// </summary>
    public Func<int, bool> OnDeleteItemCallBack;

    public Action OnDeleteAllItem;

    /// <summary>
    /// Run by an item's delete button.
    /// </summary>
    public void DeleteItem(int index)
    {
        if (OnDeleteItemCallBack == null || !OnDeleteItemCallBack(index))
        {
            return;
        }

        if (index >= 0 && index < options.Count)
        {
            options.RemoveAt(index);
        }

        if (options.Count == 0)
        {
            Hide();
            if (OnDeleteAllItem != null)
            {
                OnDeleteAllItem();
            }
            return;
        }

        if (value >= options.Count)
        {
            value = options.Count - 1;
        }
        RefreshShownValue();
    }
}
