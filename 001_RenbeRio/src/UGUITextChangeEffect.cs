/*
 * Counts a number shown in a Text from an old value to a new one. SetChangeText stores both values
 * and, unless they match, starts a coroutine on a TaskRunner. The coroutine waits DelayTime,
 * interpolates for about ChangeTime seconds and then writes the exact new value. OnDestroy stops
 * the runner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Change text , and should play change effect.
/// </summary>
[RequireComponent(typeof(Text))]
public class UGUITextChangeEffect : MonoBehaviour
{
    public Text NumText;
    /// <summary>
    /// 新值
    /// </summary>
    private long mNewCount;
    /// <summary>
    /// 原有值
    /// </summary>
    private long mOldCount;

    private float addValue;

    /// <summary>
    /// 变化的时间（固定值）
    /// </summary>
    private float ChangeTime = 1.0f;

    public float DelayTime = 0.2f;

    private bool mChangeStart;

    private TaskRunner mRunner = new TaskRunner();

    public void SetChangeText(long oldNum, long newNum)
    {
        if (newNum == oldNum)
        {
            this.SetStartNum(newNum);
        }
        // Equal values still reach SetNum, which writes the new value at once.
        this.SetNum(oldNum, newNum);
    }



    private void SetNum(long oldNum, long newNum)
    {
        this.mOldCount = oldNum;
        this.mNewCount = newNum;
        // A change that arrives while counting only updates the stored values, which the running
        // loop reads on each step.
        if (Math.Abs(oldNum - newNum) < 0.000001f && !mChangeStart)
        {
            this.OnChangeOver();
            return;
        }
        if (!mChangeStart)
        {
			addValue = Time.deltaTime / ChangeTime;
            Debug.LogError("addValue = " + addValue + "  Time.deltaTime =  " + Time.deltaTime);
            mRunner.Run(OnSmoothChange());
        }

    }

    private void SetStartNum(long now)
    {
        this.mNewCount = now;
    }


    IEnumerator OnSmoothChange()
    {
        this.mChangeStart = true;
        yield return new WaitForSeconds(DelayTime);
        var t = 0f;
        float curValue = 0;
        float limit = ChangeTime * 0.95f;//修正最后误差

        float startTime = Time.time;
        float time = startTime;
        Debug.Log("OnSmoothChange  start: " + DateTime.Now);
        // t is elapsed seconds, used directly as the interpolation factor. With ChangeTime 1 the
        // loop stops near 0.95, and OnChangeOver then writes the exact target.
        while ( limit > t)
        {
			time = Time.time;
			// This is computed before t advances, so the first step shows the old value. Example:
			// counting from 176521 to 219867, t of 0.5 shows 198194.
			curValue = Mathf.Lerp(mOldCount,mNewCount,t);
			t = time - startTime;
            if (curValue < 0)
            {
                curValue = 0;
            }
            Debug.Log("OnSmoothChange  : t =   " + t);
            // Rounds up; negative values were clamped to zero above.
            NumText.text = Mathf.CeilToInt(curValue).ToString();
            // With three end-of-frame waits, the text updates every third frame.
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

        }
        Debug.Log("OnSmoothChange  over: " + DateTime.Now);
        this.OnChangeOver();
        this.mChangeStart = false;
        yield return null;

    }


    private void OnChangeOver()
    {
        this.NumText.text = this.mNewCount.ToString();
    }

    void Awake()
    {
        if (NumText == null)
        {
            this.NumText = GetComponent<Text>();
        }
    }

    void Disable()
    {
        mRunner.Stop();
    }

    void OnDestroy()
    {
        this.mRunner.Stop();
    }

    [ContextMenu("TestNumSmooth")]
    void TestNumSmooth()
    {
        if (NumText == null)
        {
            this.NumText = GetComponent<Text>();
        }
        this.SetChangeText(176521, 219867);
    }
}
