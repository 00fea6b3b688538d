/*
 * Deactivates its own GameObject when clicked, via OnClick.
 */
using UnityEngine;

public class invisible : MonoBehaviour {


    private void OnClick()
    {
        gameObject.SetActive(false);
    }
}
