using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using Eldeto.Common;

public class Tester : MonoBehaviour
{
    #region Unity回调

    // Use this for initialization
    void Start()
    {
        
    }

    /// <summary>
    /// Debug调试，显示Debug信息
    /// 开启&lt;属性&gt;面板->&lt;控制台&gt;，查看Log信息
    /// </summary>
    void OnGUI()
    {
        this.ShowScore();

        this.ShowChat();

        this.ShowPaoMaDeng();

        this.ShowChangeCardAnim();

        this.ShowGuideTip();
    }
    #endregion

    /// <summary>
    /// 移除自动生成准备等按钮
    /// </summary>
    private void DelOtherUI()
    {
        // Instantiated objects carry Unity's "(Clone)" suffix, so these names match only spawned
        // copies.
        Destroy(GameObject.Find("PrepareButton(Clone)"));
        Destroy(GameObject.Find("ChangeDeskButton(Clone)"));
    }

    /// <summary>
    /// 显示玩家用户头像
    /// </summary>
    void ShowUserHead()
    {
        GamingData.Init();
        GamingData.CurrentIdx = SitDirection.East;

        UserHeaderUtil.assignUser(UserHeaderUtil.UserHeaderPositionType.gaming);
    }

    /// <summary>
    /// 飘分显示
    /// </summary>
    void PiaoFen()
    {

    }

    /// <summary>
    /// 显示分数
    /// </summary>
    void ShowScore()
    {
    }

    /// <summary>
    /// 漂浮文字聊天显示
    /// </summary>
    void ShowChat()
    {
    }

    /// <summary>
    /// 跑马灯显示
    /// </summary>
    void ShowPaoMaDeng()
    {

    }

    /// <summary>
    /// 换牌动画显示
    /// </summary>
    void ShowChangeCardAnim()
    {
    }

    /// <summary>
    /// 右下角流程引导提示
    /// </summary>
    void ShowGuideTip()
    {
    }
}
