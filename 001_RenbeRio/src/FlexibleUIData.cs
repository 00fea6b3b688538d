/*
 * Inspector-editable style asset. It holds a sprite, a text color and an outline color for each of
 * the Default, Confirm, Decline and Warning button variants, plus one text string, and can be
 * created from the asset menu.
 */
using UnityEngine;
using RenbeRio;

[CreateAssetMenu(menuName="Flexible UI Data")]
public class FlexibleUIData : ScriptableObject {
	[Header("Flexible Button")]
	public Sprite DefaultSprite;
	public Sprite ConfirmSprite;
	public Sprite DeclineSprite;
	public Sprite WarningSprite;

	[Header("Flexible ButtonTextColor")]
	public Color DefaultTextColor;
	public Color ConfirmTextColor;
	public Color DeclineTextColor;
	public Color WarningTextColor;
	[Header("Flexible ButtonTextOutlineColor")]
	public Color DefaultTextOutlineColor;
	public Color ConfirmTextOutlineColor;
	public Color DeclineTextOutlineColor;
	public Color WarningTextOutlineColor;

	[Header("Text")]
	public string Text;
}
