/*
 * Queues pop-up tips (toasts, one-button confirms and two-button confirms) and shows them one at a
 * time. Each PopUpTipAfterChangeScene stores its text, button labels and callbacks, and its
 * ShowTip picks a ToastMgr or DialogMgr call based on PopUpTipViewType. PopUpTipManager holds a
 * first-in, first-out queue, and its ShowTip dequeues the head and shows it. Tips built through
 * the EM_PopUpTipType overload get an end callback that calls the manager's ShowTip again, so
 * finishing one tip shows the next. Tips added with a caller-supplied end callback continue the
 * chain only if that callback does so. Nothing appears until some caller invokes ShowTip.
 */
using RenbeRio.Helper;
using RenbeRio.Modules;
using System;
using System.Collections.Generic;

public class PopUpTipAfterChangeScene
{
    private Action ConfirmOk;
    private Action ConfirmCancle;
    /// <summary>
    /// Runs once the tip is finished: right after a toast, or after the ok or cancel handler of a
    /// dialog. For typed tips the manager sets it to its own ShowTip, which advances the queue.
    /// </summary>
    protected Action TipShowedEnd;
    private string Title = string.Empty;
    private string Content = string.Empty;
    private string LeftBtnDes = string.Empty;
    private string RightBtnDes = string.Empty;

    public PopUpTipAfterChangeScene(string content, Action end, string title = "", string leftBtnDes = "", string rightBtnDes = "", Action ok = null, Action cancle = null)
    {
        this.Content = content;
        this.Title = title;
        this.LeftBtnDes = leftBtnDes;
        this.RightBtnDes = rightBtnDes;
        this.ConfirmOk = ok;
        this.ConfirmCancle = cancle;
        this.TipShowedEnd = end;
    }

    /// <summary>
    /// Selects the view that ShowTip opens. The subclasses set it in their constructors, and the
    /// generic AddTip sets it in an initializer. A value that no case matches shows nothing and
    /// never calls TipShowedEnd.
    /// </summary>
    public EM_PopUpTipViewType PopUpTipViewType { get; set; }

    public virtual void ShowTip()
    {
        // A tip with null or empty content shows nothing and does not call TipShowedEnd, so a
        // queue chained through that callback stops here until ShowTip is called again.
        if (!string.IsNullOrEmpty(this.Content))
        {
            switch (this.PopUpTipViewType)
            {
                case EM_PopUpTipViewType.Toast:
                    // A toast has no button to wait for, so TipShowedEnd runs at once. With the
                    // manager's chaining, a run of queued toasts is dispatched in a single call.
                    ToastMgr.Show(this.Content, 0.2f, 20f, 2f, new object[0]);
                    if (this.TipShowedEnd != null)
                    {
                        this.TipShowedEnd();
                    }
                    break;

                case EM_PopUpTipViewType.ConfirmViewOneBtn:
                    // The button text goes in the left-description slot. ConfirmOk runs before
                    // TipShowedEnd, so the next tip appears only after the ok handler has
                    // finished.
                    DialogMgr.ShowConfirmViewOneBtn(this.Content, delegate {
                        if (this.ConfirmOk != null)
                        {
                            this.ConfirmOk();
                        }
                        if (this.TipShowedEnd != null)
                        {
                            this.TipShowedEnd();
                        }
                    }, this.Title, this.LeftBtnDes, true, true, UnityEngine.TextAnchor.MiddleCenter, 0f, null, null);
                    break;

                case EM_PopUpTipViewType.ConfimViewTwoBtn:
                    // Both buttons end the tip. The first delegate runs ConfirmOk, the second runs
                    // ConfirmCancle, and each then calls TipShowedEnd.
                    DialogMgr.ShowConfirmViewTwoBtn(this.Content, delegate {
                        if (this.ConfirmOk != null)
                        {
                            this.ConfirmOk();
                        }
                        if (this.TipShowedEnd != null)
                        {
                            this.TipShowedEnd();
                        }
                    }, delegate {
                        if (this.ConfirmCancle != null)
                        {
                            this.ConfirmCancle();
                        }
                        if (this.TipShowedEnd != null)
                        {
                            this.TipShowedEnd();
                        }
                    }, this.Title, this.LeftBtnDes, this.RightBtnDes, true, true, UnityEngine.TextAnchor.MiddleCenter, 0f, null);
                    break;
            }
        }
    }
}

/// <summary>
/// Fixes the view type to a one-button confirm. AddTip also checks for this subclass to keep a
/// second version-update tip out of the queue.
/// </summary>
public class PopUpTip_VersionUpdate : PopUpTipAfterChangeScene
{
    public PopUpTip_VersionUpdate(string content, Action end, string title = "", string leftBtnDes = "", string rightBtnDes = "", Action ok = null, Action cancle = null) : base(content, end, title, leftBtnDes, rightBtnDes, ok, cancle)
    {
        base.PopUpTipViewType = EM_PopUpTipViewType.ConfirmViewOneBtn;
    }
}

/// <summary>
/// Shown as a toast, so its end callback fires right after it appears and the next tip follows
/// immediately.
/// </summary>
public class PopUpTip_BeKickedOut : PopUpTipAfterChangeScene
{
    public PopUpTip_BeKickedOut(string content, Action end, string title = "", string leftBtnDes = "", string rightBtnDes = "", Action ok = null, Action cancle = null) : base(content, end, title, leftBtnDes, rightBtnDes, ok, cancle)
    {
        base.PopUpTipViewType = EM_PopUpTipViewType.Toast;
    }
}

public class PopUpTip_GameServerCut : PopUpTipAfterChangeScene
{
    public PopUpTip_GameServerCut(string content, Action end, string title = "", string leftBtnDes = "", string rightBtnDes = "", Action ok = null, Action cancle = null) : base(content, end, title, leftBtnDes, rightBtnDes, ok, cancle)
    {
        base.PopUpTipViewType = EM_PopUpTipViewType.ConfirmViewOneBtn;
    }
}

public class PopUpTipManager : RenbeRio.Singleton<PopUpTipManager>
{
    /// <summary>
    /// The head is the next tip to show. ShowTip skips null entries.
    /// </summary>
    public Queue<PopUpTipAfterChangeScene> TipQueue = new Queue<PopUpTipAfterChangeScene>();

    /// <summary>
    /// Builds a base tip with an explicit view type. The end callback comes from the caller and
    /// defaults to null, so unlike the typed overload this tip does not advance the queue by
    /// itself.
    /// </summary>
    public void AddTip(string content, EM_PopUpTipViewType type, string title = "", string leftBtnDes = "", string rightBtnDes = "", Action ok = null, Action cancle = null, Action end = null)
    {
        PopUpTipAfterChangeScene tip = new PopUpTipAfterChangeScene(content, end, title, leftBtnDes, rightBtnDes, ok, cancle) {
            PopUpTipViewType = type
        };
        this.AddTip(tip);
    }

    /// <summary>
    /// Builds the subclass for the given tip type, with an end callback that shows the next queued
    /// tip. A type that no case matches adds nothing.
    /// </summary>
    public void AddTip(EM_PopUpTipType type, string content, string title = "", string leftBtnDes = "", string rightBtnDes = "", Action ok = null, Action cancle = null)
    {
        switch (type)
        {
            case EM_PopUpTipType.GameServerCut:
            {
                PopUpTipAfterChangeScene tip = new PopUpTip_GameServerCut(content, delegate {
                    this.ShowTip();
                }, title, leftBtnDes, rightBtnDes, ok, cancle);
                this.AddTip(tip);
                return;
            }
            case EM_PopUpTipType.BeKickedOut:
            {
                PopUpTipAfterChangeScene tip2 = new PopUpTip_BeKickedOut(content, delegate {
                    this.ShowTip();
                }, title, leftBtnDes, rightBtnDes, ok, cancle);
                this.AddTip(tip2);
                return;
            }
            case EM_PopUpTipType.VersionUpdate:
            {
                // Scans the queue for a pending version-update tip. If one is found, the new
                // request is dropped, so this path never queues a second one.
                Queue<PopUpTipAfterChangeScene>.Enumerator enumerator = this.TipQueue.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current is PopUpTip_VersionUpdate)
                    {
                        return;
                    }
                }
                PopUpTipAfterChangeScene tip3 = new PopUpTip_VersionUpdate(content, delegate {
                    this.ShowTip();
                }, title, leftBtnDes, rightBtnDes, ok, cancle);
                this.AddTip(tip3);
                return;
            }
        }
    }

    private void AddTip(PopUpTipAfterChangeScene tip)
    {
        this.TipQueue.Enqueue(tip);
    }

    public void RemoveTip()
    {
        // Does nothing on an empty queue instead of letting Dequeue throw.
        if (this.TipQueue.Count >= 1)
        {
            this.TipQueue.Dequeue();
        }
    }

    /// <summary>
    /// Drops every pending tip. When the tip currently on screen later calls ShowTip through its
    /// end callback, the empty queue shows nothing.
    /// </summary>
    public void ClearStack()
    {
        this.TipQueue.Clear();
    }

    /// <summary>
    /// Removes the head before showing it, so a visible tip is no longer in the queue and RemoveTip
    /// would drop the one after it. A null head is discarded and the method recurses until it
    /// reaches a real tip or empties the queue.
    /// </summary>
    public void ShowTip()
    {
        if (this.TipQueue.Count >= 1)
        {
            if (this.TipQueue.Peek() != null)
            {
                PopUpTipAfterChangeScene scene = this.TipQueue.Dequeue();
                scene.ShowTip();
            }
            else
            {
                this.TipQueue.Dequeue();
                this.ShowTip();
            }
        }
    }
}
