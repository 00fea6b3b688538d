/*
 * Blocks repeat clicks for a while. On each NGUI click with Time above zero, it disables the
 * object's Collider, and Update re-enables it once more than Time seconds have passed. Add
 * replaces any limiter already on the object with a fresh one using the given duration.
 */
using UnityEngine;
using System;

class ButtonClickLimit : MonoBehaviour
{
    public float Time;
    private DateTime mLastClickTime = DateTime.Now;

    private bool mIsCanClick = true;

    void Update()
    {
       CheckTime();
    }

    void OnClick()
    {
        // A Time of zero or less leaves clicks unlimited.
        if (Time > 0)
        {
            mIsCanClick = false;
            SetEnable(false);
            mLastClickTime = DateTime.Now;
        }
    }
    void CheckTime()
    {
        if (!mIsCanClick)
        {
            if ((DateTime.Now - mLastClickTime).TotalMilliseconds > Time*1000)
            {
                mIsCanClick = true;
                SetEnable(true);
            }
        }
    }

    void SetEnable(bool state)
    {
        if (GetComponent<Collider>() != null)
        {
            GetComponent<Collider>().enabled = state;
        }
    }

    static public void Add(GameObject obj, float time)
    {
        	if(obj == null)
            {
                return;
            }

            Destroy(obj.GetComponent<ButtonClickLimit>());

            ButtonClickLimit self = obj.AddComponent<ButtonClickLimit>();
            if (self != null)
                self.Time = time;
    }
}
