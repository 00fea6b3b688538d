/*
 * Declares four message ids, numbered 0 to 3 in declaration order.
 */
namespace BuryingID
{
    public enum EM_MsgId
    {
        LOGIN_resp,
        PUSHMSG_new_mail,
        PUSHMSG_new_prop,
        PUSHMSG_vip_uplevel,
    }
}
