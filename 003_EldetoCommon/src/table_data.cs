/*
 * Tracks one table on the client: its ID and level, the user ID in each of 8 chairs (chair n at
 * index n-1), everyone in the room including watchers, the seated count, and the playing and
 * locked flags. User details are not stored here; each lookup goes through
 * HallLogic.m_hallUserDataManager. The game methods change those users' bState, adding 0x20 at
 * game start and 0x80 on ready, clearing both at game end or on leaving, and removing 0x40 when a
 * watcher leaves. Setting TableTotalLevel also computes TableSectionClass, the row the table's
 * level falls in when levels are laid out in rows.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common{
    public class table_data
    {
        private short m_sTableID;
        private short m_sTableLevel;                    //桌子等级，也就是最低入门费
        private short mTableTotalLevel;                 //总共有多少级桌子
        /// <summary>
        /// Counts seated users only; watchers go into m_useridList but not into this count.
        /// </summary>
        private int m_iUsers;               
        private bool m_bPlaying;

        //记录椅子上的用户ID
        private uint[] m_UserIds = new uint[8]; 

        //记录在此房间中的用户列表
        private List<uint> m_useridList = new List<uint>();

        //此属性动态计算，专用于产生渐近的桌子列表
        private int mTableSectionClass;

        private bool m_bLocked;                             //是否锁定
        private Byte m_roomMaster;

        internal table_data()
        {
            Clear();
            m_roomMaster = 0;
        }
        /// <summary>
        /// Resets the seats, room list, count and flags, but keeps the ID, level and section class.
        /// A table emptied by UserLeft therefore stays numbered and levelled.
        /// </summary>
        internal void Clear()
        {
            for (int i = 0; i < 8; ++i)
            {
                m_UserIds[i] = 0;
            }
            m_iUsers = 0;
            m_useridList.Clear();
            m_bPlaying = false;
            m_bLocked = false;
            m_roomMaster = 0;
        }
        
        //锁定桌子
        internal void LockRoom()
        {
            m_bLocked = true;
        }

        //解铥桌子
        internal void UnLockRoom()
        {
            m_bLocked = false;
        }

        public bool IsLocked()      //是否锁定
        {
            return m_bLocked;
        }

        public HallLogic.UserData GetUserData(uint userid)     //得到用户信息
        {
            // 0 marks an empty chair, so it returns null without a lookup.
            if (userid == 0){
                return null;
            }
            HallLogic.UserData ud = HallLogic.m_hallUserDataManager.GetUser(userid);
            return ud;
        }

        //不需要getgameChairData, 只取coinsvr数据
        public uint GetGameUserId(byte chairID)
        {
            // Chairs are numbered 1..8. An out-of-range chair returns 0, the same value as an
            // empty one.
            if (chairID <= 0 || chairID > 8){
                return 0;
            }
            return m_UserIds[chairID - 1];
        }
        /// <summary>
        /// 从游戏桌据听数据取椅子的用户ID
        /// </summary>
        public HallLogic.UserData GetGameUserData(byte chairID)
        {
            return GetUserData(GetGameUserId(chairID));
        }

        public bool HasUserInChair(byte chairID)
        {
            if (chairID <= 0 || chairID > 8){
                return false;
            }
            // A chair counts as taken when someone sits in it, or when a subscriber in the room
            // list has that chair ID.
            if (m_UserIds[chairID-1] == 0 && GetSubscribeUserId(chairID) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Scans everyone in the room list, not just seated users, and returns the first subscriber
        /// whose chairID matches, or 0 when there is none.
        /// </summary>
        public uint GetSubscribeUserId(byte chairID)
        {
            int iWatcherNums = GetAllUserNums();
            for (int i = 0; i < iWatcherNums; ++i)
            {
                HallLogic.UserData userData = HallLogic.m_hallUserDataManager.GetUser(m_useridList[i]);
                if (userData != null && userData.chairID == chairID && userData.IsSubscriber())
                {
                    return userData._userID;
                }
            }
            return 0;
        }
        public HallLogic.UserData GetSubscribeUserData(byte chairID)
        {
            return GetUserData(GetSubscribeUserId(chairID));
        }
       

        /// <summary>
        /// Marks each seated user with 0x20, skipping users the hall manager does not know, and
        /// then sets the table's playing flag.
        /// </summary>
        internal void GameBegin()
        {
            for (int i = 0; i < 8; i++)
            {
                if (m_UserIds[i] != 0)
                {
                    HallLogic.UserData ud = HallLogic.m_hallUserDataManager.GetUser(m_UserIds[i]);
                    if (ud != null)
                    {
                        ud.bState += 0x20;
                    }
                }
            }
            m_bPlaying = true;
        }

        internal void GameEnd()
        {
            m_bPlaying = false;

            for (int i = 0; i < 8; i++)
            {
                if (m_UserIds[i] != 0)
                {
                    HallLogic.UserData ud = HallLogic.m_hallUserDataManager.GetUser(m_UserIds[i]);
                    if (ud != null)
                    {
                        // Clears the ready bit 0x80 and the playing bit 0x20, also for a player
                        // who never readied.
                        ud.bState = new TByteState((byte)(ud.bState & ~(0x80 + 0x20)));
                    }
                }
            }

        }
        public bool IsPlaying()       //某个游戏桌子是否正在游戏
        {
            return m_bPlaying;
        }

        /// <summary>
        /// Adds 0x80 to the user's bState; an unknown user is skipped.
        /// </summary>
        internal void UserReady(uint userid, int iMinUsers)
        {
            HallLogic.UserData ud = HallLogic.m_hallUserDataManager.GetUser(userid);
            if (ud != null)
            {
                ud.bState += 0x80;
            }

            int iCount = 0;
            for (int i = 0; i < 8; i++)
            {
                if (m_UserIds[i] != 0)
                {
                    ud = HallLogic.m_hallUserDataManager.GetUser(m_UserIds[i]);
                    if (ud != null && ud.IsReady())
                    {
                        iCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Watchers only join the room list. Seated users need a chair of 1..8; they are written
        /// into that chair, added to the list and counted. Unknown users, ID 0 and bad chairs
        /// change nothing. The chair slot is overwritten, so a second user with the same chair
        /// replaces the first in m_UserIds, while both stay in the list and the count rises by two.
        /// </summary>
        internal void UserComeIn( uint userid, int iMinUsers )
        {
            if( userid == 0 )
            {
                return;
            }
            HallLogic.UserData ud = HallLogic.m_hallUserDataManager.GetUser(userid);
            if (ud != null)
            {
                if( ud.IsWatcher() )
                {
                    m_useridList.Add(userid);
                    return;
                }
                if( ud.chairID <= 0 || ud.chairID > 8 )
                {
                    return;
                }
                m_UserIds[ud.chairID - 1] = userid;
                m_useridList.Add(userid);
                ++m_iUsers;
                //游戏的状态由BRG更新
            }
        }
        /// <summary>
        /// Adds the ID to the room list without checking the user or duplicates; m_iUsers stays the
        /// same.
        /// </summary>
        internal void WatcherComeIn(uint userid)
        {
            m_useridList.Add(userid);
        }

		//处理用户离开
        internal void UserLeft( uint userid, bool bUserLeftIsRunAway )
        {
            if( userid == 0 )
            {
                return;
            }

            HallLogic.UserData ud = HallLogic.m_hallUserDataManager.GetUser(userid);    // 从大厅数据管理中，取用户数据
            if (ud != null)
            {
                // A watcher loses 0x40 and its subscription and leaves the room list; seats and
                // the seated count are not touched.
                if( ud.IsWatcher() )
                {
                    ud.bState -= 0x40;
                    ud.UnSubscribe();
                    m_useridList.Remove(userid);
                }
                else
                {
                    // When no seated users are recorded, a non-watcher leave returns here, before
                    // the user's tableID and chairID are reset.
                    if (m_iUsers <= 0)
                    {
                        return;
                    }

                    // chairID must be 1..8 here, since it indexes m_UserIds directly. Only a user
                    // still recorded in the chair has the ready and playing values cleared; the
                    // chair is emptied either way.
                    if( m_UserIds[ud.chairID-1] != 0 )
                    {
                        ud.bState = new TByteState((byte)(ud.bState & ~(0x80 + 0x20)));
                    }
                    m_UserIds[ud.chairID-1] = 0;
                    m_useridList.Remove(userid);
                    --m_iUsers;

                    // When the last seated user leaves, Clear resets the whole table. That also
                    // drops watchers still in the list and unlocks the table.
                    if (m_iUsers == 0)
                    {
                        this.Clear();
                    }

                    // A runaway leave turns the playing flag off even when other players remain.
                    if( bUserLeftIsRunAway ){
                        m_bPlaying = false;
                    }
                }
                // Runs for watchers and seated users alike, so the user's own table and chair are
                // cleared after leaving.
                ud.tableID = 0;
                ud.chairID = 0;
            }
        }

        public int UserNums
        {
            get { return m_iUsers; }
        }

        public short TableID
        {
            set { m_sTableID = value; }
            get { return m_sTableID; }
        }

        public short TableLevel
        {
            get { return m_sTableLevel; }
            set { m_sTableLevel = value; }
        }
        /// <summary>
        /// Splits the levels into rows: 3 by default, or 4 when HallLogic.CurEnteringRoomGameId is
        /// 236. When the levels don't divide evenly, the first (total % rows) rows get one extra
        /// level. Example with 7 levels in 3 rows: row 1 holds levels 1..3, row 2 holds 4..5 and
        /// row 3 holds 6..7. For level 6, (6 - 3 - 1) / 2 + 1 + 1 gives 3.
        /// </summary>
        public short TableTotalLevel
        {
            get { return this.mTableTotalLevel; }
            set
            {
                this.mTableTotalLevel = value;
                //处理渐近表格的算法,计算某行的桌子总数

                int tableTotalCountPerRow = 3;  //抽象的行每行默认3个元素
                if (HallLogic.CurEnteringRoomGameId == 236)
                {
                    tableTotalCountPerRow = 4;  //炸金花每行默认4个元素
                }
                // Uses TableLevel as already stored, so the level must be set before this
                // property.
                int commonTableTotalCount = mTableTotalLevel / tableTotalCountPerRow;
                int extraTableRowTotalCount = mTableTotalLevel % tableTotalCountPerRow;
                int tableTotalCountPerRowForLevel;
                if (extraTableRowTotalCount == 0)
                {
                    //余数为0，整行
                    tableTotalCountPerRowForLevel = commonTableTotalCount;
                    this.mTableSectionClass = (this.TableLevel - 1) / tableTotalCountPerRowForLevel + 1;
                }
                else
                {
                    //余数不为0，则非正常行长度为commonTableTotalCount+1个
                    int specialTabTotalCountPerRowForLevel = commonTableTotalCount + 1;
                    if (this.TableLevel <= specialTabTotalCountPerRowForLevel * extraTableRowTotalCount)
                    {
                        //级别在非正常行所有子元素范围内
                        this.mTableSectionClass = (this.TableLevel - 1) / specialTabTotalCountPerRowForLevel + 1;
                    }
                    else
                    {
                        //级别在正常行范围内
                        this.mTableSectionClass = (this.TableLevel - specialTabTotalCountPerRowForLevel * extraTableRowTotalCount - 1) / (specialTabTotalCountPerRowForLevel - 1) + 1 + extraTableRowTotalCount;
                    }
                }
            }
        }

        /// <summary>
        /// 在对战类游戏中，第几个加入游戏的就是ROOM_MASTER
        /// 在科比版本中，用来判定是否显示开始游戏的按钮
        /// 在其他游戏中不要使用此函数
        /// </summary>
        public Byte RoomMaster
        {
            get { return m_roomMaster; }
            set { m_roomMaster = value; }
        }

        /// <summary>
        /// Updated only by the TableTotalLevel setter; it is 0 on a fresh table and Clear does not
        /// reset it.
        /// </summary>
        public int TableSectionClass
        {
            get { return (mTableSectionClass); }
        }

        /// <summary>
        /// Counts subscribers among everyone in the room list, seated or watching; users unknown to
        /// the hall manager are skipped.
        /// </summary>
        public int GetSubscribeNums()
        {
            int Num = 0;

            int iUserNum = GetAllUserNums();
            for (int i = 0; i < iUserNum; ++i)
            {
                HallLogic.UserData userData = HallLogic.m_hallUserDataManager.GetUser(m_useridList[i]);
                if (userData != null && userData.IsSubscriber())
                {
                    Num++;
                }
            }
            return Num;
        }

        /// <summary>
        /// Includes watchers, unlike UserNums, which counts seated users only.
        /// </summary>
        public int GetAllUserNums()
        {
            return m_useridList.Count;
        }
    };
}
