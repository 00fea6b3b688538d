using System;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    /// <summary>
    /// A message with no fields besides its id.
    /// </summary>
    public abstract class MsgOnlyIdBase : MsgBase, IPickleDumpLoad
    {
        //Namespace
        protected string m_PyNamespace = "c__main__";

        //Unpickle对象类名
        protected string m_PyClassName = string.Empty;

        public MsgOnlyIdBase(uint msgId) : base(msgId) { }

        #region IPickleDumpLoad 成员  

        /// <summary>
        /// Builds a pickle-format string for an instance of m_PyClassName in m_PyNamespace, whose
        /// dict has one entry: "nMsgID" set to the id.
        /// </summary>
        public string Dumps()
        {
            return "(" + m_PyNamespace + "\n" +
            m_PyClassName + "\n" +
            "q" + PickleUtility.HEX_STR._0x01 + "o" +
            "q" + PickleUtility.HEX_STR._0x02 + "}" +

            "q" + PickleUtility.HEX_STR._0x03 +
            "U" + PickleUtility.HEX_STR._0x06 + "n" +
            "MsgID" +

            "q" + PickleUtility.HEX_STR._0x04 +
            PickleUtility.PkInt((Int32)m_MsgId) +

            "s" +
            "b.";
        }

        public void Loads(string msgStr, byte[] msgBuff)
        {

        }

        #endregion
    }
}
