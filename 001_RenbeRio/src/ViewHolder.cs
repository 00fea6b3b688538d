/*
 * Forwards this component's Unity destruction to its attached view, when one is set.
 */
using RenbeRio;
using UnityEngine;

class ViewHolder : MonoBehaviour
{
    public BaseView View { set; get; }

    void OnDestroy()
    {
        if (View != null)
        {
            View.OnDestroy();
        }
    }
}
