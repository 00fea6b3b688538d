/*
 * Shows one game's name on a toggle item. SetData keeps the GameNode, fills the label and puts the
 * item's TextToggle into the given ToggleGroup.
 */
using UnityEngine;
using Eldeto.Common;
using UnityEngine.UI;
using System.Text;

public class GameToggleItem : MonoInject {

    public Text Text_gameName;

    GameNode data;

	void Start () {
	
	}

	void Update () {
	
	}

    public void SetData(GameNode data,ToggleGroup group)
    {
        this.data = data;

        // Names longer than four characters are cut to three plus "..". A five-character name
        // shows its first three characters; a four-character name shows in full.
        if(data.GameCName.Length > 4)
        {
            Text_gameName.text = new StringBuilder().Append(data.GameCName.Substring(0, 3)).Append("..").ToString();
        }
        else
        {
            Text_gameName.text = data.GameCName;
        }

        gameObject.GetComponent<TextToggle>().group = group;
    }
}
