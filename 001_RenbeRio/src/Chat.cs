/*
 * Shows a popup of preset chat phrases taken from the localized "chat" string split on '|', one
 * cloned label per phrase stacked downward. Picking a row closes the popup, shows the phrase as a
 * speech bubble at the player's own seat and sends it to the server. The static Show toggles a
 * single popup, and HandleChatMsg displays incoming chat either as an animated face or as a speech
 * bubble at the sender's seat.
 */
using UnityEngine;
using Eldeto.Common;
using RenbeRio;
using Eldeto.Game.MaJiang.Base;

public class Chat : MonoBehaviour
{
    public GameObject Text;
    /// <summary>
    /// Holds the popup created by Show. Once the popup is destroyed it compares equal to null under
    /// Unity's equality, so the next Show creates a new one.
    /// </summary>
    static GameObject self = null;
    public GameObject Label;

    void OnClick()
    {
        // Close
        Destroy(gameObject);
    }

    void Start()
    {

        string[] str = GameMain.Get("chat").Split('|');

        // Each label sits 60 units below the previous one, starting at 110: the first phrase is at
        // y=110, the second at 50 and the third at -10.
        int Posy = 170;
        foreach (var obj in str)
        {
            Posy -= 60;

            GameObject go = Instantiate(Label) as GameObject;
            go.transform.parent = Text.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, Posy, -1);
            go.GetComponentInChildren<UILabel>().text = obj;
        }

        // The template label is destroyed once all phrases are cloned from it.
        Destroy(Label);

        NGUITools.AddWidgetCollider(Text);
    }

    private void OnChatSelect(GameObject obj)
    {
        // Close
        Destroy(gameObject);

        // Send
        string send = obj.GetComponentInChildren<UILabel>().text;
        Speak.Show(send, GamingData.CurrentIdx);

        // NetWork
        Eldeto.Game.MaJiang.Base.MaJiangGameModule.Instance.SendUserChatContent(send);
    }

    void OnChatPress(GameObject obj)
    {
        obj.GetComponentInChildren<UILabel>().color = new Color(0.0f, 0.52f, 0.69f);
    }

    void OnChatRelease(GameObject obj)
    {
        obj.GetComponentInChildren<UILabel>().color = new Color(0.42f, 0.87f, 1.0f);
    }

    /// <summary>
    /// A second call while the popup exists only destroys it and returns, so the same call opens
    /// and closes the popup.
    /// </summary>
    public static void Show()
    {
        if (self != null)
        {
            Destroy(self);
            return;
        }

        GameObject chat = Instantiate(Resources.Load("Prefabs/Game/Chat", typeof(GameObject))) as GameObject;
        chat.transform.parent = UICamera.mainCamera.transform;
        chat.transform.localScale = new Vector3(1, 1, 1);
        chat.transform.localPosition = new Vector3(30, -40, -32);

        self = chat;
    }

    public static void Close()
    {
        Destroy(self);
    }


    public static void HandleChatMsg(WPServer_HALL_UserChat Chat)
    {
        WPServer_HALL_UserChat t = Chat;
        // Chat from user ID 0, or from a user not known to GamingData, is ignored.
        if (!t._srcUser.Equals(0u) && GamingData.ExistUserById(t._srcUser))
        {
            // Strings recognised by faceMessageConfig play a face animation at the sender's
            // translated seat direction; all other strings become a speech bubble.
            if (faceMessageConfig.GetInstance().getEmiByStr(t.ChatString))
            {
                //动画表情处理
                int dir1 = (byte)GamingData.translateTheDir((SitDirection)(GamingData.GetSitById(t._srcUser)));
                int emindex = faceMessageConfig.GetInstance().getEmiIndex(t.ChatString);
                PropsFace.ShowFace(UICamera.mainCamera.transform, emindex, (InitFaces.FACE_POS)(dir1));
            }
            else
            {
                Speak.Show(t.ChatString, (SitDirection)(GamingData.GetSitById(t._srcUser)));
            }
        }
    }

}
