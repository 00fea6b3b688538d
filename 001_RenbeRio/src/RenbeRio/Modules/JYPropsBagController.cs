/*
 * Defines a plain table descriptor and a singleton module controller for the props bag view. The
 * controller answers the INIT task by pushing the latest TUserInfo snapshot to listeners of
 * INIT_PROPSBAG_VIEW.
 */
using Eldeto.Common;

namespace RenbeRio.Modules
{
    internal class TTableInfo
    {
        public int baseScore;
        public int condition = -1;

        public string RoomName { get; set; }
        public EM_MONEY_TYPE MoneyType { get; set; }
        public EM_FIELD_TYPE FieldType { get; set; }
        public int Section { get; set; }
    }

    internal class JYPropsBagController : ModuleController
    {
        public static readonly JYPropsBagController Singleton = new JYPropsBagController();

        public JYPropsBagController()
        {
        }

        /// <summary>
        /// Task types other than INIT fall through without any action and still return true.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj=null)
        {
            switch (taskType)
            {
                case TaskType.INIT:
                    Notify<TUserInfo>(NotifyType.INIT_PROPSBAG_VIEW, TUserInfo.getLatestData());
                    break;
            }
            return true;
        }
    }
}
