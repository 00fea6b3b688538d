/*
 * Holds at most one pending popup per type and shows them one at a time, lowest enum value first.
 * AddView queues a view and may show it at once. ShowNext shows the first entry and removes it,
 * and skipped views call back into ShowNext themselves.
 */
using RenbeRio;
using RenbeRio.Modules;
using System.Collections.Generic;
using System.Linq;

public enum EM_PopSortType
{
    Activity,
    BackToLockRoom,
    DuplicateAccount,
    RedPacket,
    Sign,
    ThirdRegisterUserGift,
    WechatExtraProcessConfirm,
    PermissionDialog,
}

/// <summary>
/// 主大厅前置弹窗就management 专门管理多弹窗出现的问题
/// </summary>
public class PopUpViewManager : Singleton<PopUpViewManager>
{
	/// <summary>
	/// Sorted by type, so enum order is show order: with Sign and RedPacket queued, RedPacket
	/// (value 3) shows before Sign (value 4).
	/// </summary>
	SortedDictionary<EM_PopSortType, PopUpView> mPops = new SortedDictionary<EM_PopSortType, PopUpView>();

    /// <summary>
    /// 弹窗管理器开关，跳转其他游戏时禁止弹窗弹出
    /// </summary>
    public bool CanPop = true;

    public void AddView(PopUpView view)
    {
        // A second view of the same type is dropped, and the first one is kept.
        if (mPops.ContainsKey(view.PopType))
        {
            return;
        }
        mPops.Add(view.PopType, view);

		//这个判断的意义是，如果在大厅的时候，就直接弹出弹窗，否则就等一会弹出，在进入游戏的时候不弹出
		if (!Singleton<UIViewManager>.Instance.HasStackView && HelperScene.CurrentIsHallScene() &&
		    !Singleton<UIViewManager>.Instance.IsDestroyingPanels && !Singleton<UIViewManager>.Instance.IsHidingAllUI &&
		    Singleton<UIViewManager>.Instance.GetShowingUIs().Count <= 1  && CanPop)
		{
			ShowNext();
		}
    }

    public bool Contains(EM_PopSortType type)
    {
        return mPops.ContainsKey(type);
    }

    public PopUpView GetPopUpView(EM_PopSortType type)
    {
        if (Contains(type))
        {
            return mPops[type];
        }
        return null;
    }

    public bool Remove(EM_PopSortType type)
    {
        if (Contains(type))
        {
            return mPops.Remove(type);
        }
        // Removing a type that is not queued counts as success.
        return true;
    }

    public void ClearQueue()
    {
        mPops.Clear();
    }

    public void ShowNext()
    {
        if (mPops.Count < 1)
        {
            return;
        }

        KeyValuePair<EM_PopSortType, PopUpView> firstPopView = mPops.FirstOrDefault();

        if (firstPopView.Value != null)
        {
			firstPopView.Value.ShowView();
            // When ShowView has already removed its own entry, this removal finds nothing and
            // still returns true.
            Remove(firstPopView.Key);
        }
        else
        {
            Remove(firstPopView.Key);
            ShowNext();
        }
    }
}
