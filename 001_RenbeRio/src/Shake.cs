/*
 * Jitters the object's local position at random, shrinking the range each frame and refilling it
 * until Duration seconds have passed, then restores the position captured in Awake.
 */
using UnityEngine;

/// <summary>
/// 摇摆组件
/// </summary>
public class Shake : MonoBehaviour {

    private Vector3 m_OrigVect;
    private float m_Shake = 12f;
    private float m_Times;

    public float Range = 12f;
    public float Duration = 1f;
    public bool AutoDestroy = true;
    private bool m_Switch= true;

    void Awake()
    {
        m_OrigVect = this.transform.localPosition;
        this.Init();
    }

    /// <summary>
    /// Calling Init again restarts the shake from full Range; the restore position stays the one
    /// captured in Awake.
    /// </summary>
    public void Init()
    {
        this.m_Shake = this.Range;
        this.m_Times = Time.time;
        this.m_Switch = true;
    }

	// Update is called once per frame
	void Update () {
        if (m_Switch)
        {
            Vector3 sizeVect = this.transform.localPosition;
            // Random.Range(0, s) - s gives a value in [-s, 0]. It is set as the position itself,
            // not added to m_OrigVect, so the object jumps around the local origin.
            sizeVect.x = Random.Range(0f, m_Shake * 1f) - m_Shake;
            sizeVect.y = Random.Range(0f, m_Shake * 1f) - m_Shake;
            this.transform.localPosition = sizeVect;
            // Dividing by 1.2 each frame takes the default 12 below 0.05 after 31 frames, since
            // 1.2 to the 31st power is just over 240.
            m_Shake = (float)(m_Shake / 1.2);
            if (m_Shake < 0.05)
            {
                if ((Time.time - this.m_Times) < Duration)//持续抖动时间
                {
                    m_Shake = Range;
                }
                else
                {
                    m_Switch = false;
                    this.transform.localPosition = m_OrigVect;
                    if (AutoDestroy)
                    {
                        // Destroy(this) removes only this component; the GameObject stays.
                        Destroy(this);
                    }
                }
            }
        }
	}
}
