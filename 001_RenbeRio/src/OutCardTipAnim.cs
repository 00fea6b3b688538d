/*
 * Plays a hint animation a set number of times and then removes itself. A hand sprite moves by
 * TweenPosition while a second sprite's fill grows from its starting value to 1 over the tween's
 * duration, advanced each frame by elapsed time. Each time OnTweenFinished runs, it counts one
 * pass; it destroys the object after the third, and otherwise resets the fill and replays the
 * tween.
 */
using UnityEngine;

/// <summary>
/// 操作提示新手引导动画
/// </summary>
public class OutCardTipAnim : MonoBehaviour
{
    public UISprite HandSprite;
    public UISprite MoveSprite;

    private float m_IniFillAmount;          //fillAmount的初值
    private float m_PerFillAmount;          //fillAmount的变化速率。
    private float m_FillSeconds = 0.5f;      //完成一个周期的时间
    private float m_LastTime;               //记录上一帧的时间

    private float m_TweenTimes;

    private TweenPosition m_PositionTween;

	// Use this for initialization
	void Start ()
    {
        m_PositionTween = HandSprite.gameObject.GetComponent<TweenPosition>();
        // The 0.5 default is overwritten here, so the fill period always matches the tween's
        // duration.
        m_FillSeconds = m_PositionTween.duration;

        m_IniFillAmount = MoveSprite.fillAmount;
        // The rate is chosen so the fill reaches 1 when the tween ends. Example: a start of 0.2
        // and a duration of 0.5 give (1 - 0.2) / 0.5 = 1.6 per second.
        m_PerFillAmount = (1f - MoveSprite.fillAmount) / m_FillSeconds;
        m_LastTime = Time.time;
	}
	// Update is called once per frame
	void Update ()
    {
        // Growth uses real time elapsed since the last frame or reset, so frame rate does not
        // change when the fill completes.
        MoveSprite.fillAmount += (Time.time - m_LastTime) * m_PerFillAmount;
        m_LastTime = Time.time;
	}

    private void OnTweenFinished()
    {
        m_TweenTimes ++;
        // Counting starts at 0, so the third completed pass destroys the object.
        if (m_TweenTimes >= 3)
        {
            Destroy(gameObject);
        }
        else
        {
            MoveSprite.fillAmount = m_IniFillAmount;
            // m_LastTime is reset together with the fill, so the time spent before the replay is
            // not added to the new pass.
            m_LastTime = Time.time;

            m_PositionTween.ResetToBeginning();
            m_PositionTween.PlayForward();
        }

    }

}
