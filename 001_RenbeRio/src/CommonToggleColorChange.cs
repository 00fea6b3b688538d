/*
 * Colours a Text label by a Toggle's state, using ColorOn when checked and ColorOff otherwise, and
 * keeps it in step by listening for value changes.
 */
using UnityEngine;
using UnityEngine.UI;

class CommonToggleColorChange : MonoBehaviour
{ 
    public Toggle Toggle;
    public Text Des;
    /// <summary>
    /// Channels are written as 0–255 and divided by 255 into Unity's 0–1 range, e.g. 146 becomes
    /// about 0.573.
    /// </summary>
    public Color ColorOff = new Color(146, 112, 84, 255) / 255;//原色，棕色
    public Color ColorOn = new Color(140, 83, 16, 255) / 255;//change颜色 深棕色
    // Start is called before the first frame update
    void Start()
    {
        // If either reference is missing, nothing is subscribed and the label colour is never set.
        if(Toggle == null || Des == null)
        {
            return;
        }

        if (Toggle != null)
        {
            Toggle.onValueChanged.AddListener(ChangeColor);
        }

        ChangeColor(Toggle.isOn);
    }

    private void ChangeColor(bool isOn)
    {
        Des.color = isOn? ColorOn: ColorOff;
    }
}
