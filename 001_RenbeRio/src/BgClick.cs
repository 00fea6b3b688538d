using UnityEngine;
using Eldeto.Game.MaJiang.Base;
public class BgClick : MonoBehaviour
{
    public static BgClick Instance;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// NGUI sends OnClick here when the background is clicked.
    /// </summary>
    void OnClick()
    {
        GameUtil.BgClick();
    }
}
