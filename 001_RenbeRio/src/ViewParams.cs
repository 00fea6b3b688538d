/*
 * Unity component that tags a view with its background style and whether it fills the screen.
 */
using UnityEngine;


class ViewParams : MonoBehaviour
{
    public enum BGType
    {
        Common,
        Launch,
        HallRandom,
        Splash,
        None, 
        GameLoading,
        Table,
        Room
    }
    public BGType Type;
    public bool IsFullScreen;
}
