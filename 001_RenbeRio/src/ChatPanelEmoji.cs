/*
 * Animates an emoji button by cycling its Image through sprites over time, and on click sends
 * emojiText through the owning chat panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatPanelEmoji : MonoBehaviour
{
    public Sprite[] sprites;
    [Range(0, 60)]
    public float speed;
    public string emojiText = string.Empty;
    public ChatPanelBehaviour chatPanel;
    Image image;
    int currentIndex;

    void Start()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
        RefreshEmojiSprite();
    }

    private void RefreshEmojiSprite()
    {
        // Index is floor(time × speed) wrapped by the sprite count, e.g. speed 10 with 4 sprites
        // at 1.25 s gives 12 % 4 = 0; sprites must be non-empty.
        int expectIndex = (int)(Time.time * speed) % sprites.Length;
        if (expectIndex != currentIndex)
        {
            image.sprite = sprites[expectIndex];
            currentIndex = expectIndex;
        }
    }

    public void OnClick()
    {
        if (chatPanel)
        {
            chatPanel.SendChatMessage(emojiText);
        }
    }
}
