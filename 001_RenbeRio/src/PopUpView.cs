/*
 * Base for queued popups: a skip flag fixed at construction, plus the type used as the manager's
 * queue key.
 */
using RenbeRio;

public abstract class PopUpView
{
    public bool NeedPop { get; private set; }
    public EM_PopSortType PopType;

    public PopUpView(bool needPop)
    {
        NeedPop = needPop;
    }

	/// <summary>
	/// 弹出窗口
	/// </summary>
	public abstract bool ShowView();
}
