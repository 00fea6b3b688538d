using System;
using System.Collections;
using System.Collections.Generic;
using RenbeRio.Helper;
using UnityEngine;

/// <summary>
/// Reveals a set of transforms one at a time with a fixed delay, by reactivating them, scaling them
/// from zero to one, or both, and plays each one's Animation. PlayEffect hides the items and starts
/// the start coroutine, which reveals them, sets finished and calls the callback. OnDisable
/// restores any items that are still hidden if the sequence is cut short.
/// </summary>
class LayoutGroupEffect : MonoBehaviour
{

    /// <summary>
    /// When set, items are hidden by deactivation, and only children that are already active are
    /// gathered.
    /// </summary>
    [SerializeField]
    private bool delaySetActiveTrue;

    /// <summary>
    /// 是否已经完成，根据此判断是否获取回调
    /// </summary>
    [SerializeField]
    private bool finished;

    private int finisheCount;

    /// <summary>
    /// 是否带有布局组件，除了一些动画从0开始变正常的布局都不会需要GetComponent UILayout。
    /// </summary>
    private bool hasGrid;

    [SerializeField]
    private List<Transform> objList = new List<Transform>();

    public float DelayTime = 0.2f;

    private void Awake()
    {
        // Scaling is used only when a LayoutGroup is present, so other layouts only toggle
        // activity.
        hasGrid = gameObject.GetComponent<UnityEngine.UI.LayoutGroup>() != null;
    }
    [ContextMenu("PlayEffect")]
    public void PlayEffect(Action callback, List<Transform> tweenList)
    {

        // Unity cannot start a coroutine on an inactive object, so the effect is skipped and the
        // callback is never called.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        objList = new List<Transform>();
        if (tweenList != null)
        {
            // The caller's list is used directly, not copied.
            this.objList = tweenList;
        }
        else
        {
            for (int i = 0; i < transform.childCount; i++)
            {

                if (delaySetActiveTrue)
                {
                    if (transform.GetChild(i).gameObject.activeSelf == true)
                    {
                        objList.Add(transform.GetChild(i));
                    }
                }
                else
                {
                    objList.Add(transform.GetChild(i));
                }
            }
        }
        //初始化工作
        for (int i = 0; i < objList.Count; i++)
        {
            if (delaySetActiveTrue == true)
            {
                objList[i].gameObject.SetActiveself(false);
            }
            if (hasGrid)
            {
                objList[i].transform.localScale = Vector3.zero;
            }
        }
        this.finished = false;
        this.finisheCount = 0;

        // Example: three items with DelayTime 0.2 appear at about 0.2, 0.4 and 0.6 seconds, and
        // the callback fires one frame later.
        StartCoroutine(start(callback));
    }
    private void OnDisable()
    {
        // Disabling stops the coroutine, so without this restore the items could stay hidden or at
        // zero scale.
        if (!this.finished && objList != null)
        {
            for (int i = 0; i < objList.Count; i++)
            {
                if (delaySetActiveTrue == true)
                {
                    objList[i].gameObject.SetActiveself(true);
                }
                if (hasGrid)
                {
                    objList[i].transform.localScale = Vector3.one;
                }
            }
        }
    }
    IEnumerator start(Action cb)
    {

        for (int i = 0; i < objList.Count; i++)
        {
            yield return new WaitForSeconds(DelayTime);
            // The list may be the caller's and can shrink during the waits, so indices that no
            // longer exist are skipped.
            if (i >= objList.Count)
            {
                continue;
            }
            if (delaySetActiveTrue == true)
            {
                objList[i].gameObject.SetActiveself(true);
            }
            if (hasGrid)
            {
                objList[i].transform.localScale = Vector3.one;
            }

            // Holds the index of the most recently revealed item.
            finisheCount = i;

            Animation anim = objList[i].gameObject.GetComponent<Animation>();
            if (anim != null)
            {
                anim.Play();
            }

        }
        yield return null;
        finished = true;
        if (cb != null)
        {
            cb();
        }
        yield return null;
    }
}
