// Stand-in for NGUI's UIAtlas: a material and the list of sprites cut from its texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[SerializeField] private Material material;
	[SerializeField] private List<UISpriteData> mSprites = new List<UISpriteData>();

	public Material spriteMaterial
	{
		get { return material; }
		set { material = value; }
	}

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
		set { mSprites = value; }
	}

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		foreach (UISpriteData s in mSprites)
		{
			if (s.name == name)
			{
				return s;
			}
		}
		return null;
	}

	public void SortAlphabetically()
	{
		mSprites.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
	}

	// Tells every sprite using this atlas to take its sprite data again.
	public void MarkAsChanged()
	{
		foreach (UISprite sprite in Object.FindObjectsOfType<UISprite>())
		{
			if (sprite.atlas == this)
			{
				sprite.spriteName = sprite.spriteName;
			}
		}
	}
}
