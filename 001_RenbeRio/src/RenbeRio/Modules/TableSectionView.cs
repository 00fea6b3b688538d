/*
 * Shows the list of table sections for the current room. Opening the view runs the INIT task and
 * empties the scroll list. The list is filled only when TableModel sends INIT_TABLES_VIEW, and
 * OnInitView ignores that notice while the view is hidden. Each cell is built from one
 * TableSetting.
 */
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class TableSectionView : ZalnoDex
    {
        private Text mGameName;
        private Image mBanner;
        private LoopVerticalScrollRect mScrollRect;
        private GridLayoutGroup mGrid;
        private TableModel mTableModel;

        public TableSectionView(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
            mBanner = FindChild<Image>("Main/Top/Image_Banner");
            mGameName = FindChild<Text>("Main/Top/Text_GameName");
            mScrollRect = FindChild<LoopVerticalScrollRect>("Main/Scroll");
            mGrid = GetChild<GridLayoutGroup>("Grid", mScrollRect.gameObject);
            Controller = TableController.Singleton;

            // Added here and removed in OnClose; the two calls must stay paired.
            AddNotifyHandler<TableModel>(NotifyType.INIT_TABLES_VIEW, OnInitView);
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(false, () => { });
        }

        public override void OnClose()
        {
            DelNotifyHandler<TableModel>(NotifyType.INIT_TABLES_VIEW, OnInitView);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                DoTask(TaskType.INIT, null);
                // Zero cells until the model notifies, so sections from a previous room are not
                // shown in the meantime.
                mScrollRect.totalCount = 0;
                // Falls back to empty text when no current room is set.
                mGameName.text = PermanentModel.CurrentRoom != null
                    ? PermanentModel.CurrentRoom.server_name
                    : string.Empty;
            }
            else
            {
            }
        }

        private void OnInitView(TableModel model)
        {
            if (!IsShowing())
            {
                return;
            }

            mTableModel = model;
            // One cell per TableSetting; with no settings the list stays empty.
            mScrollRect.totalCount = mTableModel.TableSettings.Count;
            mScrollRect.SetObjectsToFill(mTableModel.TableSettings);
            mScrollRect.RefillCells();
        }

        public override void OnClick(UnityEngine.GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Back":
                {
                    CommonManager.EnterHallFromTable();
                    break;
                }
            }
        }
    }
}
