/*
 * Keeps the client's view of a room's tables: one table_data per table in m_tableList, found at
 * table ID minus one. It also holds the list of level settings and shared room objects: server
 * info, bonus pool, lucky-coin config, the player's task data and the table-lock config.
 * InitTables creates tables numbered 1..n at level 0. SetAllTableLevel then gives each setting a
 * consecutive ID range in list order, so table_setting_list must be filled before it runs. Levels
 * are list positions plus one, not sLevel values. Lookups check IDs against m_iMaxTables and
 * return null or 0 when out of range.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common{
    public class TableDataManager
    {
        /// <summary>
        /// Upper bound for valid table IDs. InitTables sets it to the number of tables created, and
        /// Clear and Release reset it to 0.
        /// </summary>
        public int m_iMaxTables;
        public List<TableSetting> table_setting_list = new List<TableSetting>();
        public GameServerInfo m_GameServerInfo = new GameServerInfo();
        //存储列表，逻辑上为数组，但c#中不支持初始化，所以要用列表来保存
        private List<table_data> m_tableList = new List<table_data>();

        //以下是专为排队场而设的成员
        public bool m_bYouLeftQueueRoom;
        /// <summary>
        /// Queue-room table and chair the player left, set through SetRoomIDYouLeftQueueRoom and
        /// zeroed by InitTables, Clear and Release.
        /// </summary>
        public ushort m_tableIDOfLeftQueue;
        public byte m_chairIDOfLeftQueue;

        public CBonusPool m_BonusPool = new CBonusPool();
        public CLuckyCoinConfig m_LuckycoinInfo = new CLuckyCoinConfig();
        public MyLuckycoinData m_MyLuckycoinData = new MyLuckycoinData();
        public TablelockConfig m_TablelockConfig = new TablelockConfig();
        //构造初始化新生成的房间管理器（省去多次new的开销）
        internal TableDataManager(int iTableNums)
        {
            InitTables(iTableNums);
        }
        internal void Clear()
        {
            //服务器重起所需的清理动作，把没有备份的数据全部盖掉
            this.table_setting_list.Clear();
            m_iMaxTables = 0;
            m_tableList.Clear();

            m_bYouLeftQueueRoom = false;
            m_tableIDOfLeftQueue = 0;
            m_chairIDOfLeftQueue = 0;
        }
        internal void InitTables(int iTableNums)
        {
            m_iMaxTables = iTableNums;
            //初始化桌子列表
            m_tableList.Clear();
            for (int i = 0; i < iTableNums; ++i)
            {
                table_data tableData = new table_data();
                tableData.TableID = (short)(i + 1);
                tableData.TableLevel = 0;
                m_tableList.Add(tableData);
            }

            m_bYouLeftQueueRoom = false;
            m_tableIDOfLeftQueue = 0;
            m_chairIDOfLeftQueue = 0;

        }
        /// <summary>
        /// Unlike Clear, leaves table_setting_list in place. Neither method touches the bonus pool,
        /// server info or lucky-coin objects.
        /// </summary>
        internal void Release()
        {
            m_tableList.Clear();
            m_iMaxTables = 0;

            m_bYouLeftQueueRoom = false;
            m_tableIDOfLeftQueue = 0;
            m_chairIDOfLeftQueue = 0;
        }
        public TableSetting[] GetTableSettings()
        {
            // Sorts the stored list in place by sLevel through TableSetting.CompareTo. Afterwards
            // GetTableSetting, which reads position level - 1, reads from the sorted order.
            table_setting_list.Sort();
            return this.table_setting_list.ToArray();
        }

        //返回对应ＩＤ的桌子信息
        public table_data GetTableData(ushort tableID)
        {
            if (!ValidRoomID(tableID))
            {
                return null;
            }
            // Table IDs start at 1, so ID 1 maps to index 0.
            return m_tableList[tableID - 1];
        }

        //返回对应桌子的级别
        public int GetTableLevel(ushort tableID)
        {
            table_data table = GetTableData(tableID);
            if (table != null)
            {
                return (table.TableLevel);
            }
            return (0);
        }

        //返回对应桌子的设置
        public TableSetting GetTableSetting(ushort tableID)
        {
            // A level of 0, from an unknown table or one not yet levelled, returns null, as does a
            // level above the list size. Level n reads list position n-1, which is not necessarily
            // the entry whose sLevel is n.
            int level = GetTableLevel(tableID);
            if (level > 0 && level <= table_setting_list.Count)
            {
                return table_setting_list[level - 1];
            }
            return (null);
        }

        /// <summary>
        /// Unlike GetTableSetting, this matches on sLevel itself and returns the first hit, or null
        /// when none matches.
        /// </summary>
        public TableSetting GetTableSettingByLevel(ushort level)
        {
            for (int i = 0; i < table_setting_list.Count; ++i)
            {
                if (table_setting_list[i].sLevel == level)
                {
                    return table_setting_list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Copies only the base and range money, and into every entry with the same sLevel. Other
        /// fields stay as they are, and a level not already in the list is not added.
        /// </summary>
        internal void UpdateTableSettingData(TableSetting tabSetting)
        {
            for (int i = 0; i < table_setting_list.Count; ++i)
            {
                if (table_setting_list[i].sLevel == tabSetting.sLevel)
                {
                    table_setting_list[i].iBaseMoney = tabSetting.iBaseMoney;
                    table_setting_list[i].iRangeMoney = tabSetting.iRangeMoney;
                }
            }

        }

        /// <summary>
        /// Example with 10 tables and settings of 3, 4 and 2 tables: level 1 gets IDs 1..3 and
        /// level 2 gets 4..7. The last level gets 8..10, since the final setting is stretched to
        /// the end. With settings of 3, 9 and 2 instead, level 2 gets 4..10 and the loop stops. The
        /// third setting's ID range is then left unchanged.
        /// </summary>
        internal void SetAllTableLevel()
        {
            int cnt = table_setting_list.Count;
            int iNext = 0;
            int n = 0;
            int uimacount = m_tableList.Count;
            int stop = 0;
            bool isGreaterCnt = false;
            for (int i = 0; i < cnt; ++i)
            {
                n = iNext + table_setting_list[i].sTableNum;
                stop = n;
                if (stop>uimacount)
                {
                    stop = uimacount;
                    isGreaterCnt = true;
                }
                else if ((i== cnt-1)&&(stop<uimacount))
                {
                    stop = uimacount;
                    isGreaterCnt = true;
                }
                for (int j = iNext; j < stop; ++j )
                {
                    m_tableList[j].TableLevel = (short)(i+1);
                    // Must come after TableLevel, because the TableTotalLevel setter computes the
                    // section class from the level already stored.
                    m_tableList[j].TableTotalLevel = (short)cnt;
                }

                table_setting_list[i].iMinTableId = iNext+1;
                table_setting_list[i].iMaxTableId = stop;

                if (isGreaterCnt)
                {
                    break;
                }
                iNext = n; 
            }
        }
        private bool ValidRoomID(ushort tableID)
        {
            // Rejects 0 and anything above m_iMaxTables, so after Clear or Release every ID is
            // invalid.
            return (tableID > 0 && tableID <= m_iMaxTables);
        }
        public CBonusPool GetBonusPool()
        {
            return this.m_BonusPool;
        }
        public CLuckyCoinConfig GetLuckycionInfo()
        {
            return this.m_LuckycoinInfo;
        }
        public MyLuckycoinData GetMyLuckycoinData()
        {
            return this.m_MyLuckycoinData;
        }
        public TablelockConfig tablelockConfig
        {
            get { return m_TablelockConfig; }
        }

        /****************** 添加对排队场的逻辑操作 ******************/
        public void SetYouLeftQueueRoom(bool bLeft)
        {
            this.m_bYouLeftQueueRoom = bLeft;
        }
        public bool AreYouLeftQueueRoom()
        {
            return this.m_bYouLeftQueueRoom;
        }
        public void SetRoomIDYouLeftQueueRoom(ushort tableid, byte chairid)
        {
            this.m_tableIDOfLeftQueue = tableid;
            this.m_chairIDOfLeftQueue = chairid;
        }
        /// <summary>
        /// Writes the stored IDs back through ref; both are 0 after InitTables, Clear or Release.
        /// </summary>
        public void GetRoomIDYouLeftQueueRoom(ref ushort tableid, ref byte chairid)
        {
            tableid = this.m_tableIDOfLeftQueue;
            chairid = this.m_chairIDOfLeftQueue;
        }

    };
}
