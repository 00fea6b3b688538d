/*
 * Shows one table level in a section list, with its base score and entry cost, and forwards clicks
 * on it to the table scene control together with the setting last shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;

public class UIHallTableSectionItem : MonoBehaviour
{
    public Image BG;
    public Text BaseScore;
    public Text Condition;
	public short TableSectionIndex;

    private bool mStarted = false;

    private Eldeto.Common.TableSetting mTableSetting;

    private void Start()
    {
        // Guards against registering the click handler more than once.
        if (!this.mStarted)
        {
            Singleton<HelperClick>.Instance.AddOnClickEvent(this.gameObject, new Action<object[]>(OnClick));
        }
        this.mStarted = true;
    }

    void ScrollCellIndex(int idx)
    {
		
    }

    void ScrollCellContent(Eldeto.Common.TableSetting tableSetting)
    {
        // Stored before the null check, so a null setting clears it and a later click forwards
        // null.
        this.mTableSetting = tableSetting;

        if (tableSetting == null)
        {
            return;
        }
        this.BaseScore.text = tableSetting.iRangeMoney.ToString();

        // The entry cost is the sit-down minimum plus the service fee, for example 5000 + 200 =
        // 5200.
        this.Condition.Format(tableSetting.iMinSitDownMoney + tableSetting.iServiceFee);
		TableSectionIndex = tableSetting.sLevel;

    }

    private void OnClick(params object[] args)
    {
        if (HelperScene.TableSceneControl != null)
        {
            HelperScene.TableSceneControl.OnClickTableSection(this.mTableSetting);
        }
        else
        {
            // Without a scene control the click is only logged.
            DebugLog.LogErr("TableSection Click error: TableSceneControl is null");
        }
    }
}
