/*
 * Shows a seat's trust state. For the local seat, unless WatchMark is 2, true closes chat and
 * creates one Robot prefab under the UI camera, and false destroys it. The static RobotObj makes
 * repeated true calls do nothing. Other seats only switch their head sprite, and clicking the
 * overlay turns trust off.
 */
using Eldeto.Game.MaJiang.Base;
using UnityEngine;

public class Robot : MonoBehaviour
{
    private static GameObject RobotObj=null;

    public static void Show(SitDirection direction , bool State)
    {
        if (direction == GamingData.CurrentIdx && GamingData.WatchMark != 2)
        {
            if (State)
            {
                Chat.Close();
                if (RobotObj != null)
                    return;
                GameObject temp = Resources.Load("Prefabs/Game/Robot", typeof(GameObject)) as GameObject;
                RobotObj = Instantiate(temp);
                RobotObj.transform.parent = UICamera.mainCamera.transform;
                RobotObj.transform.localScale = temp.transform.localScale;
                RobotObj.transform.localPosition = temp.transform.localPosition;
                // Shifts down by half of how far ManualHeight exceeds 768, e.g. 40 units for a
                // height of 848.
                RobotObj.transform.localPosition -= new Vector3(0, (ScreenAdaptUtil.ManualHeight - 768)/2, 0);
            }
            else
            {
                Destroy(RobotObj);
                RobotObj = null;
            }

        }
        else
        {
            UserHeaderUtil.SetRobotHeadSprite(direction, State);
        }
    }
    public void OnClick()
    {
        TopBar.SetTrust(false);
    }

    public static void clean()
    {
        if (RobotObj != null)
        {
            Destroy(RobotObj);
            RobotObj = null;
        }
    }
}
