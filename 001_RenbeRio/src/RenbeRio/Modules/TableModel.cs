/*
 * Holds the client's view of the hall's tables and runs the quick seat search.
 * RefreshAllTableDatas rebuilds a map from table level to tables, with key 0 holding every table,
 * using HallLogic's table data manager. GetTableDatasBySection reads that map, so the search sees
 * tables as of the last refresh. QuickFindSeat keeps the sections whose entry cost the player can
 * cover and has FindSectionInRoom compare one candidate from each; FindTableInSection and
 * FindSeatInTable choose the table and chair. Negative results act as codes: -1 bad section, -2
 * empty section, -3 no open table, -4 no free chair.
 */
using System;
using Eldeto.Common;
using System.Collections.Generic;
using RenbeRio.Helper;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class TableModel : BaseModel
    {
        /// <summary>
        /// One shared instance; the views reach the model through TableModel.Singleton.
        /// </summary>
        public static readonly TableModel Singleton = new TableModel();

        /// <summary>
        /// Rebuilt in place by RefreshAllTableDatas. The method returns this same dictionary, so
        /// callers holding it see later refreshes.
        /// </summary>
        private Dictionary<short, List<table_data>> mTablesDic = new Dictionary<short, List<table_data>>();
        public QuickFindSeatInfo FindSeatInfo;

        /// <summary>
        /// Scratch map reused by FindTableInSection: it maps a seated-player count to the lowest-id
        /// open table with that count.
        /// </summary>
        private Dictionary<int, table_data> sortDic = new Dictionary<int, table_data>();

        private GameObject mFindSeatSymbol;

        public GameObject FindSeatSymbol
        {
            get
            {
                // Loaded and instantiated on first access, then reused. Unity's null check treats
                // a destroyed object as null, so a destroyed instance is created again.
                if (mFindSeatSymbol == null)
                {
                    var resource = Singleton<ResourceManager>.Instance.LoadPrefab("FX_tableSelect", "Prefabs/UISlots/",
                        string.Empty);
                    mFindSeatSymbol = UnityEngine.Object.Instantiate(resource);
                }

                return mFindSeatSymbol;
            }
        }

        #region 界面跳转Model 改Model放在这里

        /// <summary>
        /// Navigation state shared between table screens; Reset clears all but
        /// CurSelectServerJudgeMoney.
        /// </summary>
        public int CurSelectTableSectionTab { get; set; }

        public int CurSelectTableId { get; set; }

        public int CurSelectRoomServerId { get; set; }

        public int CurSelectRoomId { get; set; }

        public int CurSelectServerJudgeMoney { get; set; }

        #endregion

        /// <summary>
        /// Its Count decides at each call whether the room is split into sections; an empty list
        /// means one unsectioned pool.
        /// </summary>
        public List<TableSetting> TableSettings
        {
            get { return HallLogic.m_tableDataManager.table_setting_list; }
        }

        /// <summary>
        /// 刷新桌子数据
        /// </summary>
        /// <returns> 各分段的桌子，0分段包含全部桌子</returns>
        public Dictionary<short, List<table_data>> RefreshAllTableDatas()
        {
            DebugLog.UnityLog("RefreshAllTableDatas");
            // Key 0 is recreated first so every table can be added to it.
            mTablesDic.Clear();
            mTablesDic.Add(0, new List<table_data>());
            DebugLog.UnityLogErr("HallLogic.m_tableDataManager.m_iMaxTables  " +
                                 HallLogic.m_tableDataManager.m_iMaxTables);
            // Table ids run from 1 to m_iMaxTables inclusive; missing tables are logged and
            // skipped.
            for (ushort i = 1; i <= HallLogic.m_tableDataManager.m_iMaxTables; i++)
            {
                var table = HallLogic.m_tableDataManager.GetTableData(i);
                if (table == null)
                {
                    DebugLog.UnityLogErr("table_data is null! Table id :{0}", i);
                    continue;
                }

                // Level 0 tables go only into key 0. Other tables go into key 0 and into their
                // level's list, which is created on first use. E.g. tables 1 and 2 at level 1 and
                // table 3 at level 0 give {0:[1,2,3], 1:[1,2]}.
                var tableLevel = HallLogic.m_tableDataManager.GetTableLevel(i);
                if (tableLevel == 0)
                {
                    mTablesDic[0].Add(table);
                }
                else
                {
                    List<table_data> tables;
                    if (mTablesDic.TryGetValue((short) tableLevel, out tables))
                    {
                        tables.Add(table);
                        mTablesDic[0].Add(table);
                    }
                    else
                    {
                        mTablesDic[0].Add(table);
                        mTablesDic.Add((short) tableLevel, new List<table_data> {table});
                    }
                }
            }

            return mTablesDic;
        }

        /// <summary>
        /// 根据桌子ID获取桌子数据
        /// </summary>
        public table_data GetTableDataByTable(byte table)
        {
            // Reads straight from HallLogic, so the result does not depend on the last refresh.
            return HallLogic.m_tableDataManager.GetTableData(table);
        }

        /// <summary>
        /// 根据分段获取桌子数据
        /// </summary>
        /// <param name="section">TableSection中规定的枚举值</param>
        public List<table_data> GetTableDatasBySection(short section)
        {
            if (mTablesDic.ContainsKey(section))
            {
                return mTablesDic[section];
            }

            // An unknown section gets a fresh empty list, so callers never receive null.
            return new List<table_data>();
        }

        public void Reset()
        {
            CurSelectTableId = 0;
            CurSelectTableSectionTab = 0;
            CurSelectRoomServerId = 0;
            CurSelectRoomId = 0;
        }

        /// <summary>
        /// Score rooms and unsectioned rooms always pass. Section s reads TableSettings[s-1], so
        /// sections are 1-based. The cost is the minimum sit-down money plus the service fee, e.g.
        /// 1000 plus 50 needs 1050 Money in a gold room or 1050 Jetton in a jetton room. Sections
        /// past the list, and other room kinds, fail.
        /// </summary>
        private bool IsCurrencyEnoughForSection(short section)
        {
            if (PermanentModel.IsScoreRoom)
            {
                return true;
            }

            //不分场的房间
            if (TableSettings.Count <= 0)
            {
                return true;
            }

            if (section > TableSettings.Count)
            {
                return false;
            }

            var judgeMoney = TableSettings[section - 1].iMinSitDownMoney + TableSettings[section - 1].iServiceFee;
            if (PermanentModel.IsGoldRoom)
            {
                return PermanentModel.SelfInfo.Money >= judgeMoney;
            }

            if (PermanentModel.IsJettonRoom)
            {
                return PermanentModel.SelfInfo.Jetton >= judgeMoney;
            }

            return false;
        }

        /// <summary>
        /// 快速找座
        /// </summary>
        /// <param name="tableId">桌子ID</param>
        /// <param name="chair">椅子ID</param>
        public bool QuickFindSeat(out int tableId, out int chair)
        {
            // Starting values for a failed search: chair -10 and tableId -1.
            chair = -10;
            tableId = -1;
            var isVipRoom = HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame();
            // Without sections the search uses key 0, which holds all tables. A chair of 0 or
            // below means failure and is logged with its code.
            if (TableSettings.Count <= 0)
            {
                var num1 = 0;
                chair = FindSeatInSection(0, isVipRoom, out tableId, out num1);
                if (chair <= 0)
                {
                    DebugLog.Log("Cant find empty seat,code:{0}", chair);
                    return false;
                }

                return true;
            }

            List<short> filterSection = null;
            // Keeps only the sections the player can afford; if none qualify, the method returns
            // false before any search.
            for (var i = 1; i <= TableSettings.Count; i++)
            {
                var isEnable = IsCurrencyEnoughForSection((short) i);
                if (!isEnable)
                {
                    continue;
                }

                if (filterSection == null)
                {
                    filterSection = new List<short>();
                }

                filterSection.Add((short) i);
            }

            if (filterSection == null)
            {
                return false;
            }

            var maxChairNum = HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxUsers;
            FindSectionInRoom(filterSection, isVipRoom, maxChairNum, out tableId, out chair);
            if (chair <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks sections from the last down to the first and keeps the candidate whose table has
        /// the fewest empty seats, so fuller tables win and ties keep the higher section. In
        /// subscriber rooms, the first candidate that is not fully empty (num != maxSeat) is taken
        /// at once. E.g. with 6 seats, section 3 offering 6 empty and section 2 offering 4 empty
        /// picks section 2's table.
        /// </summary>
        private void FindSectionInRoom(List<short> sections, bool isSubscriberRoom, int maxSeat, out int tableId,
            out int chair)
        {
            var maxSeatNum = -1;
            tableId = -1;
            chair = -1;
            for (var i = sections.Count - 1; i >= 0; i--)
            {
                int num;
                int id;
                var seat = FindSeatInSection(sections[i], isSubscriberRoom, out id, out num);
                if (seat <= 0)
                {
                    continue;
                }

                if (chair <= 0)
                {
                    maxSeatNum = num;
                    chair = seat;
                    tableId = id;

                    if (isSubscriberRoom && num != maxSeat)
                    {
                        break;
                    }
                }
                else
                {
                    if (maxSeatNum > num)
                    {
                        maxSeatNum = num;
                        chair = seat;
                        tableId = id;
                    }

                    if (isSubscriberRoom && num != maxSeat)
                    {
                        chair = seat;
                        tableId = id;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sections past the configured count return -1; with no sections, the section argument is
        /// ignored and key 0 is used. An empty section gives -2 and no open table gives -3.
        /// Otherwise tableId is set and FindSeatInTable's result is returned, which can still be
        /// -4.
        /// </summary>
        private int FindSeatInSection(short section, bool isSubscriberRoom, out int tableId, out int emptyNums)
        {
            emptyNums = -1;
            tableId = -1;
            if (section > TableSettings.Count && TableSettings.Count > 0)
            {
                return -1;
            }

            short key;
            if (TableSettings.Count <= 0)
            {
                key = 0;
            }
            else
            {
                key = section;
            }
            var sectionTables = GetTableDatasBySection(key);
            if (sectionTables.Count <= 0)
            {
                return -2;
            }

            var maxChairNum = HallLogic.m_tableDataManager.m_GameServerInfo.tbInfo.iMaxUsers;
            var table = FindTableInSection(sectionTables, isSubscriberRoom, maxChairNum, out emptyNums);
            if (table == null)
            {
                return -3;
            }

            tableId = table.TableID;
            var chair = FindSeatInTable(maxChairNum, table);
            return chair;
        }

        /// <summary>
        /// Skips locked and full tables. The highest player count found wins, so partly filled
        /// tables are filled before empty ones. If every open table is empty, the lowest-id one is
        /// used; otherwise a random table with that count is picked. E.g. with 4 seats, tables 4
        /// and 7 with 2 players and table 9 with none give maxNum 2, a random pick of 4 or 7, and
        /// emptyNums 2.
        /// </summary>
        private table_data FindTableInSection(List<table_data> tables, bool isSubscriberRoom, int maxSeat,
            out int emptyNums)
        {
            //筛选出不满的桌子
            emptyNums = -1;
            sortDic.Clear();
            for (var i = 0; i < tables.Count; i++)
            {
                if (tables[i].IsLocked())
                {
                    continue;
                }

                var num = tables[i].GetAllUserNums();
                Debug.LogWarning(" " + tables[i].TableID + " userNum =  " + num);
                if (num >= maxSeat)
                {
                    continue;
                }

                // When counts tie, the lower table id stays in sortDic.
                if (sortDic.ContainsKey(num) && sortDic[num].TableID < tables[i].TableID)
                {
                    continue;
                }

                sortDic[num] = tables[i];
            }

            if (sortDic.Count <= 0)
            {
                return null;
            }

            var maxNum = 0;
            foreach (var kvp in sortDic)
            {
                maxNum = Mathf.Max(kvp.Key, maxNum);
            }

            var list = new List<table_data>();
            for (var i = 0; i < tables.Count; i++)
            {
                if (tables[i].IsLocked())
                {
                    continue;
                }

                if (tables[i].GetAllUserNums() != maxNum)
                {
                    continue;
                }

                list.Add(tables[i]);
            }

            table_data selectedTable = null;
            if (maxNum == 0)
            {
                selectedTable = sortDic[maxNum];
            }
            else
            {
                // Random.Range with int bounds excludes the upper bound, so the index stays within
                // the list.
                selectedTable = list[UnityEngine.Random.Range(0, list.Count)];
            }

            emptyNums = maxSeat - maxNum;
            return selectedTable;
        }

        /// <summary>
        /// 在桌子上找空闲的椅子，优先2号椅子
        /// </summary>
        /// <param name="maxSeat">maxSeat 椅子最大数量</param>
        /// <param name="table">桌子数据</param>
        private int FindSeatInTable(int maxSeat, table_data table)
        {
            // Scans chairs from maxSeat down to 1. Chair 2 is returned as soon as it is found
            // free; otherwise the last free chair seen, the lowest-numbered, is returned. E.g. 4
            // chairs with 1 and 3 free and 2 taken give 1; all taken gives -4.
            var firstEmptySeat = -4;
            for (var i = maxSeat; i >= 1; i--)
            {
                if (table.HasUserInChair((byte) i))
                {
                    continue;
                }

                if (i == 2)
                {
                    return i;
                }

                firstEmptySeat = i;
            }

            return firstEmptySeat;
        }
    }
}
