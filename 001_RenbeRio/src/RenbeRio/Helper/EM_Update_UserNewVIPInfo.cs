/*
 * A single member, the discount update, with value zero.
 */
namespace RenbeRio.Helper
{
    public enum EM_Update_UserNewVIPInfo
    {
        EM_Update_UserNewVIPInfo_Discount,
    }
}
