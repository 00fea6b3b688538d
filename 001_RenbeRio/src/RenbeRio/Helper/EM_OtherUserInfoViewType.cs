/*
 * Two view kinds: ChairUser is zero, RankUser is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_OtherUserInfoViewType
    {
        ChairUser,
        RankUser,
    }
}
