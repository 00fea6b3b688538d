/*
 * Scroll cell for one activity banner. ScrollCellIndex stores the cell's position, and
 * ScrollCellContent keeps the ActivityInfo and loads its image through HelperWebImage. Start wires
 * one click path, through the Button if one exists and through HelperClick otherwise; each path
 * logs the click before opening the stored activity.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;

class UIActivityItem : MonoBehaviour
{

    public int Index;

    public Button Btn;

    RoomListView RoomView
    {
        get
        {
            // The Panel_Rooms view is looked up on first access and cached; a null result is
            // looked up again next time.
            if (mView == null)
            {
                mView = Singleton<UIViewManager>.Instance.Get<RoomListView>("Panel_Rooms");
            }
            return mView;
        }
    }

    private ActivityInfo mInfo;
    private HelperWebImage mWebImage;
    private RoomListView mView;

    void ScrollCellIndex(int index)
    {
        Index = index;
    }

    void ScrollCellContent(ActivityInfo info)
    {
        if (mWebImage == null)
        {
            // Added here so that content set before Start still has a loader; Start's GetOrAdd
            // then reuses it.
            mWebImage = gameObject.AddComponent<HelperWebImage>();
        }
        mInfo = info;
        mWebImage.Replace(info.Image);
    }

    void Start()
    {
        if (Btn == null)
        {
            Btn = GetComponent<Button>();
        }

        mWebImage = gameObject.GetOrAdd<HelperWebImage>();

        if (Btn == null)
        {
            Singleton<HelperClick>.Instance.AddOnClickEvent(gameObject, (args) =>
            {
              CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY,
              BuryingID.EM_ViewId.ACTIVITY, BuryingID.EM_ButtonId.ACTIVITY_click_activity, string.Empty, args);
                Image image = GetComponent<Image>();
                // A click is ignored while the Image has no sprite, so an activity whose picture
                // is not set yet cannot be opened.
                if (image == null || image.sprite == null)
                {
                    return;
                }
                CommonManager.OnClickRoomActivity(mInfo);
            });
        }
        else
        {
            Btn.onClick.AddListener(() =>
            {
               CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY,
               BuryingID.EM_ViewId.ACTIVITY, BuryingID.EM_ButtonId.ACTIVITY_click_activityimg, string.Empty);
                if (Btn.image.sprite == null)
                {
                    return;
                }
                CommonManager.OnClickRoomActivity(mInfo);
            });
        }
    }
}
