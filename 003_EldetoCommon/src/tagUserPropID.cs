/*
 * Serves as the composite key of user ID and item ID for the CPropUseMap Hashtable. It compares by
 * value and orders by user ID, then item ID.
 */
namespace Eldeto.Common
{
    class tagUserPropID
    {
        #region 成员变量
        internal uint userID;
        internal uint propID;
        #endregion 

        internal tagUserPropID()
        {
        }

        public override bool Equals(object obj)
        {
            tagUserPropID other = obj as tagUserPropID;
            return other != null && other.userID == userID && other.propID == propID;
        }

        /// <summary>
        /// Swaps the two 16-bit halves of propID before the XOR with userID, so userID 5 with
        /// propID 300 gives 19660805.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked((int)(userID ^ (propID << 16) ^ (propID >> 16)));
        }

        #region 重载运算符
        /// <summary>
        /// Only &lt; and &gt; are defined, so == still compares references; value equality needs
        /// Equals.
        /// </summary>
        public static bool operator <(tagUserPropID lhs, tagUserPropID rhs)
        {
            if (lhs.userID < rhs.userID)
                return true;
            if (lhs.userID == rhs.userID && lhs.propID < rhs.propID)
                return true;
            return false;
        }

        public static bool operator >(tagUserPropID lhs, tagUserPropID rhs)
        {
            if (lhs.userID > rhs.userID)
                return true;
            if (lhs.userID == rhs.userID && lhs.propID > rhs.propID)
                return true;
            return false;
        }
        #endregion
    }
}
