/*
 * Sets the x scale to 854, or to 480 × long side ÷ short side when that is larger; e.g. 2340x1080
 * gives 1040, while 1920x1080 keeps 854.
 */
using UnityEngine;

public class TopBarAdaption : MonoBehaviour
{
    void Start()
    {
        float min = Mathf.Min(Screen.width, Screen.height);
        float max = Mathf.Max(Screen.width, Screen.height);
        float tempBuZhi = min / 480f * 854 / max;
        float y = 854;
        if (tempBuZhi < 1)
        {
            y = 1f / tempBuZhi * 854;
        }

        this.transform.localScale = new Vector3(y, this.transform.localScale.y, 1);
    }
}
