/*
 * Holds a button handler that exits the game table through XLCH_SceneManage.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;


public class Panel_OutTip : MonoBehaviour
{
    /// <summary>
    /// 返回大厅
    /// </summary>
    public void OnBackHall()
    {
       XLCH_SceneManage.Instance.ExitGameTable();
    }


}
