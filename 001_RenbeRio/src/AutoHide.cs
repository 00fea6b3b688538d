/*
 * Shows a message object and hides it again after a delay. SetInfo writes the text, activates
 * HideObj and starts a timer coroutine. Hide and destruction stop that timer.
 */
using RenbeRio.Helper;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示自动隐藏
/// </summary>
class AutoHide : MonoBehaviour
{
    public Text Info;
    public GameObject HideObj;
    public float DelayHideSec = 2f;

    Coroutine mDelayHide;

    public void Hide()
    {
        OnDestroy();
        UtilGameObject.SetActiveself(HideObj, false);
    }


    public void SetInfo(string info)
    {
        if (Info != null)
        {
            Info.SetText(info);
        }

        UtilGameObject.SetActiveself(HideObj, true);

        // The handle is kept so that Hide or destruction can cancel the pending hide.
        mDelayHide = StartCoroutine(DelayHide());
    }

    IEnumerator DelayHide()
    {
        yield return new WaitForSeconds(DelayHideSec);

        UtilGameObject.SetActiveself(HideObj, false);
    }

    void OnDestroy()
    {
        if (mDelayHide != null)
        {
            StopCoroutine(mDelayHide);
            mDelayHide = null;
        }
    }
}
