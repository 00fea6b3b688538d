/*
 * Turns a per-seat array of hu results into one HuResult for display, and keeps hu-panel state in
 * statics shared with other classes. dealWithHuMsg walks the seats and uses getHuTypes and
 * getHuFan to name and rate each winner's hand. checkHideHuPanel adds frame time each call so
 * panels are cleared after four seconds. ini resets the timer and hasHu.
 */
using System;
using UnityEngine;
using System.Collections;

using Eldeto.Common;

using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Common;

using RenbeRio.Modules;
using RenbeRio.Helper;
using ICSharpCode.SharpZipLib.Zip;

public class HuUtil 
{

	/// <summary>
	/// Seconds summed by checkHideHuPanel. Only ini resets it, so once it passes 4, every later
	/// call hides the panels again.
	/// </summary>
	private static float huPanelTime = 0;
	/// <summary>
	/// Set to true from the message handlers when the local seat wins. Only ini clears it.
	/// </summary>
	public static bool hasHu = false;
	private static ArrayList huPanelList = new ArrayList();

	public static void ini()
	{
		huPanelTime = 0;
		hasHu = false;
		hideHuPanel();
	}

	public static void ShowHuPanel(HuResult huResult)
	{
		hideHuPanel();
	}

	public static void checkHideHuPanel()
	{
		huPanelTime += Time.deltaTime;
		if(huPanelTime >= 4f)
		{
			hideHuPanel();
		}
	}

	private static void hideHuPanel()
	{
		foreach (GameObject item in huPanelList)
		{
			UnityEngine.GameObject.Destroy(item);
		}
		huPanelList = new ArrayList();
	}
	public static HuResult dealWithHuMsg(MjBaseResult[] huRstList)
	{
		HuResult msgResult = new HuResult();
		msgResult.tableScore = new Hashtable();

		msgResult.zimo = false;
		// The array index is the seat. For example, scores [3, -3, 0, 0] give tableScore {seat 0:
		// "+3", seat 1: "-3"}, and zero scores get no entry.
		for(int i=0; i< huRstList.Length; i++){
			MjBaseResult every_result = huRstList[i];
			if(every_result != null)
			{
				String userType = getHuTypes(every_result.HuType);
				if(every_result.Score != 0)
				{
					String tableScore = every_result.Score.ToString();
					if(every_result.Score > 0)
					{
						tableScore = "+" + tableScore;
					}
					msgResult.tableScore.Add((SitDirection)(byte)i, tableScore);
				}

				// A positive score marks a winner. With several winners, pai, DstTurn and userName
				// end up holding the last winner's values.
				if(every_result.Score > 0)
				{
					HuResult.SubHuResult huRst = new HuResult.SubHuResult();
					huRst.huName = userType;
					huRst.fan = getHuFan(every_result.HuType);

					msgResult.pai = MaJiangPai.Convert(every_result.HuCard);
					// A FangPao of -1 means self-drawn, so the winner is also DstTurn. Otherwise
					// DstTurn is the seat in FangPao.
					if(every_result.FangPao == -1)
					{
						msgResult.zimo = true;
						msgResult.DstTurn = (SitDirection)(byte)i;
					}
					else 
						msgResult.DstTurn = (SitDirection)(byte)every_result.FangPao;

					huRst.OprTurn = (SitDirection)(byte)i;
					msgResult.userName = GamingData.CardPlayers[i].Nickname.Trim();
					msgResult.subHuList.Add(huRst);
				}
			}
		}

		return msgResult;
	}

	public static string getHuTypes(HuTypes huType)
	{
		// Flags are tested in a fixed order and the first one set decides the name. With none of
		// the four set, the result is "error".
		if((huType & HuTypes.QINGDDH) != HuTypes.NONE)
		{
			return HelperConfig.Load("game").GetString("qingdui");
		}else if((huType & HuTypes.QING) != HuTypes.NONE)
		{
			return HelperConfig.Load("game").GetString("qingyise");
		}else if((huType & HuTypes.DDH) != HuTypes.NONE)
		{
			return HelperConfig.Load("game").GetString("duiduihu");
		}else if((huType & HuTypes.BASE) != HuTypes.NONE)
		{
			return HelperConfig.Load("game").GetString("jibenhu");
		}
		return "error";
	}
	
	/// <summary>
	/// Uses the same tests in the same order as getHuTypes, so the name and the fan come from the
	/// same branch. With no flag set it still returns 1.
	/// </summary>
	public static int getHuFan(HuTypes huType)
	{
		if((huType & HuTypes.QINGDDH) != HuTypes.NONE)
		{
			return 10;
		}else if((huType & HuTypes.QING) != HuTypes.NONE)
		{
			return 6;
		}else if((huType & HuTypes.DDH) != HuTypes.NONE)
		{
			return 4;
		}else if((huType & HuTypes.BASE) != HuTypes.NONE)
		{
			return 1;
		}
		return 1;
	}
}
