/*
 * Button reply. Its redeclared _SIZE constant is what SizeOfStruct reflects on.
 */
namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 按钮的依次区块
    /// </summary>
    class Resp_BRButton:Msg_Json_Resp
    {
        public new const int _SIZE = 1020;
    }
}
