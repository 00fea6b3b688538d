/*
 * A request type adding no JSON fields to the base.
 */
namespace Eldeto.Common
{
    public class Json_Req_NullJsonStr:Json_Req_Base
    {
    }
}
