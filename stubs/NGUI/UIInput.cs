// Stand-in for NGUI's UIInput: a text field; activeTextColor is its label's colour while typing.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public Color activeTextColor = Color.white;
}
