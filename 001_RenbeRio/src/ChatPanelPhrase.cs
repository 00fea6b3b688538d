/*
 * Shows one chat phrase as a button label and sends that phrase through the owning chat panel on
 * click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatPanelPhrase : MonoBehaviour
{
    string _phrase;
    public ChatPanelBehaviour chatPanel;
    public string Phrase
    {
        get
        {
            return _phrase;
        }
        set
        {
            _phrase = value;
            TextComponent.text = _phrase;
        }
    }
    Text TextComponent
    {
        get
        {
            // Searched on every access and includes inactive children, so the label is set even if
            // its Text is disabled.
            return GetComponentInChildren<Text>(true);
        }
    }
    void Start()
    {
    }
    public void OnClick()
    {
        chatPanel.SendChatMessage(Phrase);
    }
}
