/*
 * Shows an animated chat face, keeping one reusable instance per seat. The first overload turns a
 * seat into its position and cached slot. The second turns an index into a name prefix from FACE.
 * The last places the prefab instance and restarts its UISpriteAnimationDrasazo.
 */
using System;
using System.Security.Cryptography;
using RenbeRio.Modules;
using UnityEngine;

using RenbeRio;
public class PropsFace
{
    private static GameObject m_animFace = Resources.Load("Prefabs/animFace") as GameObject;
    private static GameObject[] ObjFaces = new GameObject[(int)InitFaces.FACE_POS.COUNT];

    public static readonly string[] FACE = {
        "beihei", "emo", "guobao", "heixian", "huaiyi", "jingxia", "jiuming", "ku", "laoda", "nuli", "se", "shihua", "shuai", "tianshi", "toule", "wushi"
    };

    public static bool ShowFace(Transform parent, int index, InitFaces.FACE_POS pos)
    {
        if (InitFaces.FacePositions == null)
        {
            InitFaces.UpdateFacePostion();
        }
        // The ObjFaces slot is passed by ref, so a newly created instance is stored there and
        // later faces for the same seat reuse it.
        return ShowFace(parent, index, InitFaces.FacePositions[(int)pos], ref ObjFaces[(int)pos]);
    }
    public static bool ShowFace(Transform parent, int index, Vector3 position, ref GameObject obj)
    {
        position.z = -10;
        return ShowFace(parent, FACE[index], position, new Vector3(1, 1, 1), ref obj);
    }
    public static bool ShowFace(Transform parent, string namePrefix, Vector3 position, Vector3 scale, ref GameObject obj)
    {
        // Outside a game scene nothing is created and the method returns false.
        if (!HelperScene.IsGameScene(HelperScene.GetCurrentSceneName()))
        {
            return false;
        }


        if (obj == null)
        {
            obj = UnityEngine.Object.Instantiate(m_animFace) as GameObject;
        }

        obj.transform.parent = parent;
        position.z = -8f;
        obj.transform.localPosition = position;
        obj.transform.localScale = scale;
        obj.SetActive(true);
        UISpriteAnimationDrasazo script = obj.GetComponent<UISpriteAnimationDrasazo>();
        script.enabled = true;
        script.namePrefix = namePrefix;
        // TimesToStop 2 plays the frame sequence twice. Reset rebuilds the frame list for the new
        // prefix and starts from its first frame.
        script.TimesToStop = 2;
        script.Reset();
        return true;
    }
}
