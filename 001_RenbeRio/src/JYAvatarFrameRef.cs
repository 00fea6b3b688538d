using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds Inspector-assigned references for the avatar frame screen and has no logic of its own.
/// </summary>
public class JYAvatarFrameRef : MonoInject
{
    public Image Avatar;
    public HelperWebImage Button_ThirdAvatar;
    public Image Avatar_frame;
    public Transform Grid;
    public Image Vip_level;
    public Text Use_date;
    public Text Config;
    public Text ConfigAchi;
    public Text Des;
    public GameObject Using;
    public GameObject UnUse;
    public Button Use_btn;
}
