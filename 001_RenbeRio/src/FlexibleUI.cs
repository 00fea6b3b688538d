/*
 * Base for skinned UI. Subclasses apply skinData in OnSkinUI, which runs on Awake and on every
 * Update while running inside the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class FlexibleUI : MonoBehaviour
{

    public FlexibleUIData skinData;

    protected virtual void OnSkinUI()
    {

    }

    protected virtual void Awake()
    {
        OnSkinUI();
    }

    protected virtual void Update()
    {
        if (Application.isEditor)
        {
            OnSkinUI();
        }
    }


}
