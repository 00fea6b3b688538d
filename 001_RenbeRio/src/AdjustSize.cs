using UnityEngine;

internal class AdjustSize : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Set once to the screen size in pixels at start; later resizes are not followed.
        transform.localScale = new Vector3(Screen.width, Screen.height, 1);
    }
}
