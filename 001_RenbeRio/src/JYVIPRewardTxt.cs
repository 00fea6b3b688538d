/*
 * Animates one reward line of the VIP panel. SetValue puts the text and flag back in a hidden
 * start state, then starts a coroutine that waits index × 0.2 s before the tweens run, so the rows
 * appear one after another. The flag pops inside a sequence. At the same moment the text fades in
 * and slides to CenterPos, then on to EndPos. KillAni stops the pending coroutine and the stored
 * tweens, so a pooled row can be refilled while old tweens are still running.
 */
using DG.Tweening;
using Eldeto.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class JYVIPRewardTxt : MonoInject
{
    public GameObject Flag;
    public Text Txt;
    public Transform EndPos;
    public Transform CenterPos;

    /// <summary>
    /// Captured in Awake. SetValue moves the text back here, so every slide starts from the same
    /// place.
    /// </summary>
    private Vector3 startPos;
    private Sequence seq;
    /// <summary>
    /// Kept as fields so that KillAni can reach them. t5 exists only after t4 completes.
    /// </summary>
    private Tweener t1, t2, t3, t4, t5;

    new void Awake()
    {
        base.Awake();
        startPos = Txt.transform.localPosition;
    }

    #region
    public void SetValue(string value, int index)
    {
        Txt.text = value;
        Flag.transform.localScale = Vector3.zero;
        Txt.transform.localPosition = startPos;
        // A zero-duration fade sets alpha to 0 at once, which keeps the text invisible during the
        // delay.
        Txt.DOFade(0, 0);
        // For example, index 3 waits 0.6 s and index 0 starts at once.
        StartCoroutine(SetFlagAni(index * 0.2f));
    }
    IEnumerator SetFlagAni(float duration)
    {
        yield return new WaitForSeconds(duration);
        SetFlagAni();
    }
    private void SetFlagAni()
    {
        seq = DOTween.Sequence();
        // The flag scales linearly to 1.2 over 0.2 s, then t2 settles it to 1 over 0.1 s. The
        // sequence plays the two back to back, 0.3 s in all.
        t1 = DOTween.To(() => Flag.transform.localScale
             , (scale) => { Flag.transform.localScale = scale; }
             , new Vector3(1.2f, 1.2f, 1.2f), 0.2f).SetEase(Ease.Linear);
        t2 = DOTween.To(() => Flag.transform.localScale
             , (scale) => { Flag.transform.localScale = scale; }
             , new Vector3(1f, 1f, 1f), 0.1f).SetEase(Ease.Linear);

        // t3 and t4 are not in the sequence, so they start immediately, alongside the flag pop.
        t3 = Txt.DOFade(1, 0.3f);

        // Only X is tweened, so Y and Z stay at startPos. The 0.1 s second leg is created only
        // when the first leg finishes.
        t4 = Txt.transform.DOLocalMoveX(CenterPos.localPosition.x, 0.2f).OnComplete(() =>
          {
              t5 = Txt.transform.DOLocalMoveX(EndPos.localPosition.x, 0.1f).SetEase(Ease.Linear);
          });
        seq.Append(t1)
           .Append(t2);
    }
    public void KillAni()
    {
        // Stops a row whose delay has not yet elapsed, so SetFlagAni does not fire after the kill.
        StopAllCoroutines();
        t3.Kill();
        t4.Kill();
        t5.Kill();
        if (t4 != null)
        {
            if (t4.onComplete != null)
            {
                t4.onComplete = null;
            }
        }
        t1.Kill();
        t2.Kill();
        seq.Kill();
    }
    #endregion
}
