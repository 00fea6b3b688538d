/*
 * Paints one table cell of the hall table list from a table_data: its number, level name, base
 * score, section colors and background, lock and playing symbols, and each seated-user slot. The
 * level of the last data shown is kept, so clicking the table background sends it to the
 * controller as a title-update task.
 */
using System.Collections.Generic;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;

/// <summary>
/// 桌子铺满的Item中的一个桌子
/// </summary>
public class UIHallTableItem : MonoBehaviour
{
	public Image TableBG;
	public List<UIHallTableUser> Users = new List<UIHallTableUser>();
	public GameObject InGameSymbol;
	public  ArtNumText TableNum;

	public GameObject Lock;

    public Text Section;
    public Image PlayingTypeSymbol;
    public Text Text_BaseScore;
    private int mTableLevel;
    private bool mStarted = false; 
	/// <summary>
	/// The click handler reads mTableLevel at click time, so it sends the level from the latest
	/// content rather than the level present at Start.
	/// </summary>
	void Start () {

        Singleton<HelperClick>.Instance.AddOnClickEvent(TableBG.gameObject, delegate(object[] obj)
        {
            TableController.Singleton.DoTask(TaskType.UPDATE_TABLE_VIEW_TITLE, mTableLevel);
        });
	}

	void ScrollCellIndex (int index) {
	}

	void ScrollCellContent (table_data data) {
        bool isPlaying = data.IsPlaying();
        UtilGameObject.SetActiveself(this.PlayingTypeSymbol.gameObject, isPlaying);
        mTableLevel = data.TableLevel;
		TableNum.text = data.TableID.ToString ();

        // The base score shows only when a setting exists for this level; otherwise the text is
        // hidden.
        TableSetting tablesetting = HallLogic.m_tableDataManager.GetTableSettingByLevel((ushort)data.TableLevel);
        if (tablesetting != null)
        {
            this.Text_BaseScore.gameObject.SetActive(true);
            this.Text_BaseScore.text = StringUtils.Contact("底分:", tablesetting.iRangeMoney);
        }
        else {
            this.Text_BaseScore.gameObject.SetActive(false);
        }

        this.Section.text = Contants.GetTableLevelChnName(data.TableLevel);
		// Classes 2 to 4 have their own colors; class 1, class 0 and any other value use the
		// class-one colors.
		switch (data.TableSectionClass) {
		case 2:
			Section.color = Contants.SectionBGTwoColor;
            this.Text_BaseScore.color = Contants.SectionBaseBGTwoColor;
			break;
		case 3:
			Section.color = Contants.SectionBGThreeColor;
            this.Text_BaseScore.color = Contants.SectionBaseBGThreeColor;
			break;
		case 4:
			Section.color = Contants.SectionBGFourColor;
            this.Text_BaseScore.color = Contants.SectionBaseBGFourColor;
			break;
        case 1:
        default:
            Section.color = Contants.SectionBGOneColor;
            this.Text_BaseScore.color = Contants.SectionBaseBGOneColor;
			break;
		}

        bool isLock = data.IsLocked();
        UtilGameObject.SetActiveself(this.Lock, isLock);

        // Class 0 maps to the section_1 sprite; other values are used as they are.
        Sprite bgSprite = UtilAtlas.GetSprite("section_" + (data.TableSectionClass == 0 ? 1 : data.TableSectionClass), "TableAtlas");
		TableBG.sprite = bgSprite;
        // Each non-null user slot receives the whole table data.
        for (int j = 0; j < this.Users.Count; j++)
        {
            if (this.Users[j] != null)
            {
                this.Users[j].SetUserInfo(data);
            }
        }
    }
}
