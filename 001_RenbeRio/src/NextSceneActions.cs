/*
 * Queues callbacks in a static multicast delegate. The Start of any instance, or a direct
 * DoAllActions call, runs them in registration order and then clears the queue.
 */
using UnityEngine;
public class NextSceneActions : MonoBehaviour
{
    static System.Action ActionList = null;

    void Start()
    {
        DoAllActions();
    }

    public static void RegisterAction(System.Action action)
    {
        ActionList += action;
    }

    public static void DoAllActions()
    {
        if (ActionList != null)
        {
            ActionList();
            ActionList = null;
        }
    }
}
