using UnityEngine;

/// <summary>
/// 各种对话框。
/// </summary>
public class Dialog : MonoBehaviour
{
    /// <summary>
    /// 显示对话框。
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="target"></param>
    /// <param name="isOK">True 为只有一个确定按钮。False 为确定 取消。</param>
    public static void Show(string msg, DialogXlch.ClickDelegate target, bool isOK = true)
    {
        DialogXlch.Show(msg,target,  isOK);
    }
   
    /// <summary>
    /// 显示对话框。
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="target"></param>
    /// <param name="isOK"></param>
    public static void Show(string msg, DialogXlch.ClickDelegate target, bool isOK, bool showLatest)
    {
        
        // With showLatest true, any dialog on screen is replaced. Null button texts keep the
        // prefab labels.
        DialogXlch.Show(msg, target, isOK, showLatest, null, null);
    }

    public static void Show(string msg, DialogXlch.ClickDelegate target, string btnPicStr1, string btnPicStr2)
    {
        // Always shows two buttons and never replaces an open dialog. The strings become the
        // confirm and cancel labels.
        DialogXlch.Show(msg, target, false, false, btnPicStr1, btnPicStr2);
    }
    /// <summary>
    /// 显示只有文字的等待窗口
    /// </summary>
    /// <param name="msg"></param>
    public static GameObject ShowOnlyMessage(string msg)
    {
        return DialogXlch.ShowOnlyMessage(msg);
    }


	public static GameObject ShowLeave(string msg, DialogXlch.ClickDelegate target)
    {
        return DialogXlch.ShowLeave(msg, target);
    }

	public static void show(string msg, DialogXlch.ClickDelegate target, string title, string btnwords, string btnwordsLeft, bool isFillInfoBtnRight)
    {
        DialogXlch.Show(msg, target, title, btnwords, btnwordsLeft, isFillInfoBtnRight);
    }

    /// <summary>
    /// 显示对话框。
    /// </summary>
    /// <param name="msg"></param>
    public static GameObject Show(string msg)
    {
        // Shows the connecting dialog with no callback. If a dialog is already open, that one is
        // returned instead.
        return DialogXlch.Show(msg, null);
    }

    /// <summary>
    /// 显示成功或者失败的msgbox
    /// </summary>
    /// <param name="msg"></param>
    public static void showResult(string msg, DialogXlch.ClickDelegate target, bool success)
    {
        // The current dialog is closed first because showResult does nothing while another dialog
        // is open.
        DialogXlch.CloseDialog();
        DialogXlch.showResult(msg, target, success);
    }
}
