/*
 * Static click callbacks for the chat panel. A text item is sent unchanged as chat. A face item is
 * first shown at the local player's seat and then sent as the chat code mapped to its index.
 */
using RenbeRio;
using RenbeRio.Helper;
using UnityEngine;

public class ClickBtnChatFace : MonoBehaviour
{

	// Use this for initialization
	public GameObject panChatFace;
	void Start ()
	{
		Transform back=transform.Find("panChatFace");
		if (back!=null)
		{
			panChatFace=back.gameObject;
			panChatFace.SetActive(false);
		}
	}


    public static EvtOnClick OnClickChatItem = (obj) =>
	{
		string temp = (string)obj;
        Eldeto.Game.MaJiang.Base.MaJiangGameModule.Instance.SendUserChatContent(temp);
	};



	public static SetEnabled SetFaceEnabled;//设置可用性的回调
	public static EvtOnClick OnClickFaceItem = (obj) =>
	{
		InitFaces.UpdateFacePostion();
		PropsFace.ShowFace(UICamera.mainCamera.transform, (int)obj, InitFaces.FACE_POS.BOTTOM);

        string sendFaceIndex = null;

        // Reverse lookup in the code-to-index table: index 3 sends "/:)". An index with no entry
        // still shows the face but sends nothing.
        foreach (var item in faceMessageConfig.GetInstance().Msg_Face)
        {
            if (item.Value == (int)obj)
            {
                sendFaceIndex = item.Key;
                break;
            }
        }
        
        if (sendFaceIndex != null)
        {
            Eldeto.Game.MaJiang.Base.MaJiangGameModule.Instance.SendUserChatContent(sendFaceIndex);
        }
	};

    
}
