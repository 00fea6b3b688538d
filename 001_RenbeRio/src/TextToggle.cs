/*
 * Toggle that recolours a label and its outline effects to match its on/off state. Awake registers
 * a value-changed listener. The listener sets the label colour, fills a missing Outline or
 * SeltanoTextOutLine from the label's components, then gives both the on or off outline colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class TextToggle : Toggle
{
    [FormerlySerializedAs("m_Des"), SerializeField]
    private Text m_Des;

    [FormerlySerializedAs("m_OutlineEffect"), SerializeField]
    private Outline m_OutlineEffect;

    [FormerlySerializedAs("m_LOutlineEffect"), SerializeField]
    private SeltanoTextOutLine m_LOutlineEffect;

    [FormerlySerializedAs("m_DesOffColor"), SerializeField]
    private Color m_DesOffColor = new Color32(255, 253, 214, 255);

    [FormerlySerializedAs("m_DesOnColor"), SerializeField]
    private Color m_DesOnColor = new Color32(228, 248, 255, 255);

    [FormerlySerializedAs("m_DesOutlineOffColor"), SerializeField]
    private Color m_DesOutlineOffColor = new Color32(206, 83, 59, 255);

    [FormerlySerializedAs("m_DesOutlineOnColor"), SerializeField]
    private Color m_DesOutlineOnColor = new Color32(54, 104, 185, 255);

    public Text Des { get { return m_Des; } set { m_Des = value; } }
    public Outline OutlineEffect { get { return m_OutlineEffect; } set { m_OutlineEffect = value; } }
    public SeltanoTextOutLine LOutlineEffect { get { return m_LOutlineEffect; } set { m_LOutlineEffect = value; } }
    public Color DesOffColor { get { return m_DesOffColor; } set { m_DesOffColor = value; } }
    public Color DesOnColor { get { return m_DesOnColor; } set { m_DesOnColor = value; } }
    public Color DesOutlineOffColor { get { return m_DesOutlineOffColor; } set { m_DesOutlineOffColor = value; } }
    public Color DesOutlineOnColor { get { return m_DesOutlineOnColor; } set { m_DesOutlineOnColor = value; } }

    protected override void Awake()
    {
        base.Awake();
        AddColorListener();
    }

    /// <summary>
    /// Colours change only when the value changes, not at registration, so the starting look comes
    /// from the scene setup. Calling this again adds a duplicate listener.
    /// </summary>
    public void AddColorListener()
    {
        onValueChanged.AddListener((on) =>
       {
           if (Des != null)
               Des.color = on ? m_DesOnColor : m_DesOffColor;
           // The lookup repeats on each change until it finds a component, so effects added to the
           // label later are still picked up.
           if (OutlineEffect == null && Des != null)
               OutlineEffect = Des.GetComponent<Outline>();
           if (LOutlineEffect == null && Des != null)
               LOutlineEffect = Des.GetComponent<SeltanoTextOutLine>();

           if (OutlineEffect != null)
               OutlineEffect.effectColor = on ? m_DesOutlineOnColor : m_DesOutlineOffColor;

           if (LOutlineEffect != null)
               LOutlineEffect.effectColor = on ? m_DesOutlineOnColor : m_DesOutlineOffColor;
       });

    }
}
