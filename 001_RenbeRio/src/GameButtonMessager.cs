/*
 * Receives NGUI button messages in the game scene and forwards each one to a static util, such as
 * the ChaTing message that ChaTingUtil's button sends to PanelRoot. Method names must match the
 * functionName strings set on the buttons.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using RenbeRio.Helper;

/// <summary>
/// 控制游戏中按钮回馈
/// </summary>
public class GameButtonMessager : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	}	
	
	/*
	 * 查听 
	 */
	public void ChaTing()
	{
        ChaTingUtil.ChaTing();
	}
	
	/*
	 * 查胡 
	 */
	public void ChaHu()
	{
		ChaHuUtil.ChaHu();
	}

    public void PengAction()
    {
        ButtonPanelUtil.PengAction();
    }
	public void GangAction()
    {
        ButtonPanelUtil.GangAction();
	}
	public void TingAction()
    {
    }
	public void HuAction()
	{
        ButtonPanelUtil.HuAction();
    }
    /**
     *放弃 
     */ 
	public void PassAction()
    {
        ButtonPanelUtil.PassAction();
    }


    public void Prepare()
    {
        PrepareUtil.PrepareAction();
    }
}
