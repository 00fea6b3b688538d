using System.Collections.Generic;
using Eldeto.Common;

namespace Eldeto.Common{
    /// <summary>
    /// Players known to the hall, keyed by user ID, plus the local player's own record, which is
    /// kept apart from the dictionary.
    /// </summary>
    public class UserDataManager
    {
        // MyData store personal user data which we cannot get from other places.
        // Normally we cannot get user chair_id from server, hence we use this variable to record.
        private HallLogic.UserData m_MyData = new HallLogic.UserData();
        private Dictionary<uint, HallLogic.UserData> mDic = new Dictionary<uint, HallLogic.UserData>();

        internal UserDataManager()
        {
            
        }
        /// <summary>
        /// Clears only the dictionary; MyData keeps its value.
        /// </summary>
        internal void Clear()
        {
            mDic.Clear();
        }

        internal void AddUser(HallLogic.UserData userData)
        {
            // The indexer overwrites an existing entry, so adding the same ID twice keeps the
            // newer data.
            mDic[userData._userID] = userData;
        }
        internal void DelUser(uint userID)
        {
            mDic.Remove(userID);
        }
        public bool IsMe(uint _userID)
        {
            return _userID == this.m_MyData._userID;
        }
        /// <summary>
        /// Returns null for unknown IDs rather than throwing.
        /// </summary>
        public HallLogic.UserData GetUser(uint _userID)
        {
            if (mDic.ContainsKey(_userID))
            {
                return mDic[_userID];
            }
            return null;
        }
        //强行离开当前操作
        internal void ILeft()
        {
            // Zero in table and chair means not seated, matching the "0 is empty" rule used by
            // table_data.
            this.m_MyData.tableID = 0;
            this.m_MyData.chairID = 0;
        }

        public int Count { 
            get { return mDic.Count; } 
        }

        public HallLogic.UserData MyData { 
            get { return m_MyData; } 
            set { m_MyData = value; } 
        }
    };
}
