/*
 * Builds a chat panel's two scroll lists, with one button per configured phrase and one per emoji
 * prefab. Each created ChatPanelPhrase or ChatPanelEmoji gets a reference back to this panel, so a
 * click calls SendChatMessage. SendChatMessage can send a user chat packet through the room
 * module, and it broadcasts the text locally unless the text is null. GetEmojiName maps chat text
 * back to an emoji prefab name by pairing emojiTexts with emojiNames by index, so the two arrays
 * must keep the same order.
 */
using System.Collections.Generic;
using UnityEngine;
using Eldeto.Common;
using SLua;
using Lunity;

[CustomLuaClass()]
public class ChatPanelBehaviour : MonoBehaviour
{
    public string[] phrases;
    public bool sendToServer = true;
    /// <summary>
    /// Each name is also the prefab file name loaded from Resources under ChatPanel/EmojiPrefabs.
    /// </summary>
    public static string[] emojiNames = new string[]
    {
        "ChatPanel_Emoji_Bye",
        "ChatPanel_Emoji_Tongue",
        "ChatPanel_Emoji_Beat",
        "ChatPanel_Emoji_Smile",
        "ChatPanel_Emoji_Dig",
        "ChatPanel_Emoji_Angry",
        "ChatPanel_Emoji_Doubt",
        "ChatPanel_Emoji_Contempt",
        "ChatPanel_Emoji_Complacent",
        "ChatPanel_Emoji_Terrified",
        "ChatPanel_Emoji_Cry",
        "ChatPanel_Emoji_Wipe",
        "ChatPanel_Emoji_Faint",
        "ChatPanel_Emoji_Handclap",
        "ChatPanel_Emoji_Lust",
        "ChatPanel_Emoji_Teeth"
    };
    /// <summary>
    /// Prefixes are tested in this order and the first match wins, so a prefix that begins another
    /// prefix must come after it.
    /// </summary>
    public static string[] emojiTexts = new string[]
    {
        "/bye",
        "/:P",
        "/xx",
        "/:)",
        "/dig",
        "/:@",
        "/?",
        "/]-|",
        "/8-)",
        "/:!",
        "/:[",
        "/wipe",
        "/;@",
        "/handclap",
        "/:B",
        "/:D"
    };
    GameObject _phraseContent;
    GameObject _emojiContent;
    List<GameObject> phraseObjects;
    List<GameObject> emojiObjects;
    public bool createWhenStart = false;
    /// <summary>
    /// Set by CreatePhrasesAndEmojis so that Start does not rebuild lists already built by an
    /// earlier explicit call.
    /// </summary>
    bool created = false;
    public GameObject PhraseContent
    {
        get
        {
            // The child path is looked up once and then cached; if the path is missing, Find
            // returns null and reading gameObject throws.
            if (_phraseContent == null)
            {
                _phraseContent = transform.Find("PhraseSV/Viewport/Content").gameObject;
            }
            return _phraseContent;
        }
    }
    public GameObject EmojiContent
    {
        get
        {
            if (_emojiContent == null)
            {
                _emojiContent = transform.Find("EmojiSV/Viewport/Content").gameObject;
            }
            return _emojiContent;
        }
    }
    void Start()
    {
        if (createWhenStart && !created)
        {
            CreatePhrasesAndEmojis();
        }
    }
    /// <summary>
    /// Only stores the array; the visible list changes only after CreatePhrases or
    /// CreatePhrasesAndEmojis runs.
    /// </summary>
    public void SetPhrases(string[] newPhrases)
    {
        phrases = newPhrases;
    }
    public void CreatePhrasesAndEmojis()
    {
        CreatePhrases();
        CreateEmojis();
        created = true;
    }
    public void CreatePhrases()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and every old child is visited.
        for (int index = 0; index < PhraseContent.transform.childCount; ++index)
        {
            Destroy(PhraseContent.transform.GetChild(index).gameObject);
        }
        // phrases must be non-null here; an empty array leaves the list empty.
        for (int index = 0; index < phrases.Length; ++index)
        {
            string phrase = phrases[index];
            GameObject prefab = Resources.Load<GameObject>("ChatPanel/ChatPanel_Phrase");
            GameObject phraseObj = Instantiate(prefab);
            phraseObj.transform.SetParent(PhraseContent.transform);
            phraseObj.transform.localScale = Vector3.one;
            ChatPanelPhrase chatPanelPhrase = phraseObj.GetComponent<ChatPanelPhrase>();
            chatPanelPhrase.chatPanel = this;
            chatPanelPhrase.Phrase = phrase;
        }
    }
    public void CreateEmojis()
    {
        for (int index = 0; index < EmojiContent.transform.childCount; ++index)
        {
            Destroy(EmojiContent.transform.GetChild(index).gameObject);
        }
        for (int index = 0; index < emojiNames.Length; ++index)
        {
            string emojiName = emojiNames[index];
            GameObject prefab = Resources.Load<GameObject>("ChatPanel/EmojiPrefabs/" + emojiName);
            GameObject emojiObj = Instantiate(prefab);
            emojiObj.transform.SetParent(EmojiContent.transform);
            emojiObj.transform.localScale = Vector3.one;
            ChatPanelEmoji chatPanelPhrase = emojiObj.GetComponent<ChatPanelEmoji>();
            chatPanelPhrase.chatPanel = this;
        }
    }
    public void SendChatMessage(string chatContent)
    {
        // A null message is dropped entirely, with neither a network send nor the local broadcast.
        if (chatContent == null)
        {
            return;
        }
        if (sendToServer)
        {
            WPServer_HALL_UserChat userChat = new WPServer_HALL_UserChat
            {
                r = 0,
                g = 0,
                b = 0,
                _srcUser = HallLogic.m_selfinfo.dwUserID,
                ChatString = chatContent
            };
            ((RootModule)RoomModule.Singleton).SendMsgUnknownStruct(userChat, 4, 86);
        }
        // The broadcast happens even when sendToServer is false, so local listeners see every
        // non-null message.
        Messenger.Broadcast("ChatPanel_DidSendChatMessage", chatContent);
    }
    /// <summary>
    /// Returns the emoji name whose text is a prefix of chatContent. For example, "/:)hi" matches
    /// "/:)" at index 3 and gives "ChatPanel_Emoji_Smile". Text that does not start with "/" or
    /// matches nothing gives null, and chatContent must not be null.
    /// </summary>
    public static string GetEmojiName(string chatContent)
    {
        if (!chatContent.StartsWith("/"))
        {
            return null;
        }
        for (int index = 0; index < emojiTexts.Length; ++index)
        {
            if (chatContent.StartsWith(emojiTexts[index]))
            {
                if (emojiNames.Length > index)
                {
                    return emojiNames[index];
                }
                return null;
            }
        }
        return null;
    }
}
