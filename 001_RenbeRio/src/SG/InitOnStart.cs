/*
 * Fills the LoopScrollRect on this GameObject with cells when it starts, and lets the same refill
 * be triggered again from the Inspector context menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SG
{
    [RequireComponent(typeof(UnityEngine.UI.LoopScrollRect))]
    [DisallowMultipleComponent]
    public class InitOnStart : MonoBehaviour
    {
        void Start()
        {
            var sr = GetComponent<UnityEngine.UI.LoopScrollRect>();
            sr.RefillCells();
        }

        [ContextMenu("RefillCells")]
        void RefillCells()
        {
            GetComponent<UnityEngine.UI.LoopScrollRect>().RefillCells();
        }
    }
}
