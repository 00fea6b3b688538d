/*
 * NGUI helpers that give a label's width from NGUIText's printed size of the text, scaled by the
 * label's x scale or a given factor. They also find or create a named UIAnchor child of the UI
 * camera.
 */
using UnityEngine;

public class UiUtils
{
    public static float GetLabelWidth(UILabel label)
    {
        float scaleX = label.transform.localScale.x;
        return NGUIText.CalculatePrintedSize(label.text).x * scaleX;
    }

    public static float GetLabelWidth(UILabel label, float staticWidth)
    {
        
        return NGUIText.CalculatePrintedSize(label.text).x * staticWidth;
    }

    public static float GetLabelWidth(UILabel label, float staticWidth, string text)
    {

        return NGUIText.CalculatePrintedSize(text).x * staticWidth;
    }

    public static Transform FindAnchorOrCreat(UIAnchor.Side side)
    {
        // Side.Top gives "AnchorTop", the name PopMessageUtil also looks for, so both share one
        // anchor.
        string name = "Anchor" + side.ToString();
        Transform anchorSign = UICamera.mainCamera.transform.Find(name);
        // A missing anchor is created at zero position with unit scale and attached to the UI
        // camera at that side.
        if (anchorSign == null)
        {
            GameObject anchor = new GameObject();
            anchor.name = name;
            anchor.transform.parent = UICamera.mainCamera.transform;
            anchor.transform.localScale = new Vector3(1f, 1f, 1f);
            anchor.transform.localPosition = new Vector3(0, 0, 0);
            UIAnchor anchorScript = anchor.AddComponent<UIAnchor>();
            anchorScript.uiCamera = UICamera.mainCamera;
            anchorScript.side = side;
            anchorSign = anchor.transform;
        }
        return anchorSign;
    }
}
