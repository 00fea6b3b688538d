/*
 * Moves this panel to UIPanel.nextUnusedDepth and shifts each child panel up by the same amount,
 * e.g. a child at depth 2 ends at 12 when nextDepth is 10.
 */
using UnityEngine;


public class SetPanelDepth : MonoBehaviour
{
    void Start()
    {
        int nextDepth = UIPanel.nextUnusedDepth;
        DebugManager.LogErr("nextDepth :  "+ nextDepth);
        this.GetComponent<UIPanel>().depth = nextDepth;

        UIPanel[] childPanels = this.GetComponentsInChildren<UIPanel>(true);
        // Index 0 is skipped as this object's own panel.
        for (int i = 1; i < childPanels.Length; i++) {
            childPanels[i].depth += nextDepth;
        }
    }
}
