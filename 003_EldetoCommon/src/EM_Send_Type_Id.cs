namespace Eldeto.Common
{
    /// <summary>
    /// 赠送道具类型
    /// </summary>
    public enum EM_Send_Type_Id
    {
        TYPE_PROP_ID_CHECKIN_CARD = 800, // value not given by the code
    }
}
