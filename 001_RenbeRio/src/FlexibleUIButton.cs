/*
 * Styles a Button and its Image from the shared skinData using one of four button kinds, which
 * sets the sprite, label colour and outline colour. Awake caches the components before base.Awake
 * triggers the first OnSkinUI. SetButtonType changes the kind and label, then reapplies the skin.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using RenbeRio.Framework.SkinSystem;
using RenbeRio.Helper;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(Image))]
public class FlexibleUIButton : FlexibleUI
{
    protected Image image;
    protected Button button;

    public Text text;

    /// <summary>
    /// Optional outline on the label, looked up only in Awake, so a label assigned later gets no
    /// outline colouring.
    /// </summary>
    SeltanoTextOutLine outline;


    [SerializeField]
    public ButtonType Type;

    public enum ButtonType
    {
        Default=0,
        Confirm=1,
        Decline=2,
        Warning=3
    }

    /// <summary>
    /// Restyles immediately, so the new kind shows without waiting for another OnSkinUI pass.
    /// </summary>
    public void SetButtonType(ButtonType type, string content)
    {
        Type = type;
        text.SetText(content);
        OnSkinUI();
    }

    /// <summary>
    /// Caching must come before base.Awake, because that call runs OnSkinUI, which dereferences
    /// image and button.
    /// </summary>
    protected override void Awake()
    {
        image = GetComponent<Image>();
        button = GetComponent<Button>();
        if(text != null)
            outline = text.GetComponent<SeltanoTextOutLine>();
        base.Awake();
    }


    protected override void OnSkinUI()
    {
        button.targetGraphic = image;
        // A Type value outside the four cases leaves the sprite and colours unchanged.
        switch (Type)
        {
            case ButtonType.Default:
                image.sprite = skinData.DefaultSprite;
                if (text != null)
                    text.color = skinData.DefaultTextColor;
                if (outline != null)
                    outline.effectColor = skinData.DefaultTextOutlineColor;
                break;
            case ButtonType.Confirm:
                image.sprite = skinData.ConfirmSprite;
                if (text != null)
                    text.color = skinData.ConfirmTextColor;
                if (outline != null)
                    outline.effectColor = skinData.ConfirmTextOutlineColor;
                break;
            case ButtonType.Decline:
                image.sprite = skinData.DeclineSprite;
                if (text != null)
                    text.color = skinData.DeclineTextColor;
                if (outline != null)
                    outline.effectColor = skinData.DeclineTextOutlineColor;
                break;
            case ButtonType.Warning:
                image.sprite = skinData.WarningSprite;
                if (text != null)
                    text.color = skinData.WarningTextColor;
                if (outline != null)
                    outline.effectColor = skinData.WarningTextOutlineColor;
                break;
        }
    }
}
