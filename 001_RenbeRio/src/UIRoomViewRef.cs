/*
 * MonoBehaviour holding inspector-assigned references to the room list's tabs, its empty tip and
 * the transforms for its room groups.
 */
using UnityEngine;
using UnityEngine.UI;

class UIRoomViewRef : MonoBehaviour
{
    public Toggle NormalRoomTab;
    public Toggle MatchRoomTab;
    public GameObject EmptyTip;
    public Transform RoomTypeTrans;
    public Transform MainTrans;
    public Transform NormalRoomParent;
    public Transform MatchRoomParent;
    public Transform MatchRoomgGrid;
    public Transform ScoreRoomTrans;
    public Transform GoldRoomTrans;
    public Transform MatchRoomTrans;
}
