/*
 * Scrolls this object along x from the StartTarget position to the EndTarget position, then jumps
 * back to the start and repeats. Start fixes both endpoints and the direction once, so later moves
 * of the targets have no effect.
 */
using UnityEngine;
using System;

class LoopTranslate : MonoBehaviour
{
    public Transform StartTarget;
    public Transform EndTarget;

    public float Speed = 50f;

    public bool Pause;

    private Vector3 mDirect = new Vector3(0f, 0f);
    private Vector3 mStart = new Vector3(0f, 0f);
    private Vector3 mEnd = new Vector3(0f, 0f);
    private Vector3 mTrans = new Vector3(0f, 0f);

    void Start()
    {
        if (StartTarget == null || EndTarget == null)
        {
            return;
        }

        // Any z off zero by more than 0.001 is flattened to 0 before the endpoints copy this
        // object's y and z.
        if (Math.Abs(this.transform.position.z) > 0.001f)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0f);
        }
        mStart = new Vector3(StartTarget.position.x, this.transform.position.y, this.transform.position.z);
        mEnd = new Vector3(EndTarget.position.x, this.transform.position.y, this.transform.position.z);
        mDirect = mEnd - mStart;
        mDirect = mDirect.normalized;
    }

    void Update()
    {
        if (StartTarget == null || EndTarget == null)
        {
            return;
        }

        if (Pause)
        {
            return;
        }

        // Sums to about zero only when the end lies opposite the direction of travel. For example,
        // with start x=-100, end x=100 and position x=101, the end direction is -1, the travel
        // direction is 1 and the sum is 0, so the object resets.
        if (Math.Abs((mEnd - this.transform.position).normalized.x + mDirect.x) < 0.001)
        {
            this.transform.position = mStart;
        }

        // Advances x by Time.deltaTime * Speed. At 50 and 0.02 seconds per frame, that is 1 unit
        // per frame.
        float vx = this.transform.position.x + Time.deltaTime * Speed;
        mTrans = new Vector3(vx, this.transform.position.y, this.transform.position.z);
        this.transform.position = mTrans;
    }
}
