/*
 * Holds the four seat positions where chat faces are drawn, indexed by FACE_POS: 0 self/bottom, 1
 * right, 2 opposite/top, 3 left. UpdateFacePostion rebuilds them from the current player header
 * positions and then shifts them by FACE_POS_OFFSET. PropsFace reads them when placing a face.
 */
using System.Net.Mime;
using UnityEngine;
using System.Xml.Serialization;
using Eldeto.Game.MaJiang.Base;
using RenbeRio;
public class InitFaces : MonoBehaviour
{

    public Transform u_parent;
    private const int CNT_OF_FACES = 16;
    public static UIButton[] FaceListBtns;
    public enum FACE_POS
    {
        BOTTOM = 0,
        RIGHT,
        TOP,
        LEFT,
        COUNT
    };
    //设置表情绘制的偏移量
    private const int FACE_POS_OFFSET = 80;
    public static Vector3[] FacePositions;

    private static GameObject m_hintForDisabled;

    public GameObject u_hintForDisabled;


    public static void UpdateFacePostion(bool selfMove = false)
    {
        // init allocates a fresh four-entry array, and every entry it fills is replaced by the
        // header positions below.
        init();//初始化数据

        if (GameObject.Find("right_player") == null)
        {
        }
        if (FacePositions == null)
        {
            init();
        }


        FacePositions[0] = UserHeaderUtil.GetGamingHeaderPos(Orientation.Self);
        FacePositions[1] = UserHeaderUtil.GetGamingHeaderPos(Orientation.Right);
        FacePositions[2] = UserHeaderUtil.GetGamingHeaderPos(Orientation.Against);
        FacePositions[3] = UserHeaderUtil.GetGamingHeaderPos(Orientation.Left);


        // The right and left faces move 80 inward, so a right header at x 500 gives x 420. Bottom
        // and top always move 80 to the right, then either another 80 to the right when selfMove
        // is set (160 in total), or bottom moves up 80 and top moves down 80.
        FacePositions[1].x -= FACE_POS_OFFSET;
        FacePositions[3].x += FACE_POS_OFFSET;

        //上下偏移  
        FacePositions[0].x += FACE_POS_OFFSET;
        FacePositions[2].x += FACE_POS_OFFSET;

        if (selfMove)
        {
            FacePositions[0].x += FACE_POS_OFFSET;
            FacePositions[2].x += FACE_POS_OFFSET;
        }
        else
        {
            FacePositions[0].y += FACE_POS_OFFSET;
            FacePositions[2].y -= FACE_POS_OFFSET;
        }
    }

    private static void init()
    {
        float offset_w = ScreenAdaptUtil.ManualWidth / 2f;
        FacePositions = new Vector3[]{
            new Vector3(-offset_w + 52f, -ScreenAdaptUtil.ManualHeight / 2f + 94f, 0),
            new Vector3(offset_w - 52f, 0, 0),
            new Vector3(-offset_w + 384f, ScreenAdaptUtil.ManualHeight / 2f - 52f, 0),
            new Vector3(-offset_w + 52f, 0, 0),
        };
    }

    // Use this for initialization
    void Start()
    {

    }
}
