/*
 * Four activity marks; Common, zero, is what an unset value reads as.
 */
namespace RenbeRio.Helper
{
    public enum EM_ActivityRecoType
    {
        Common,
        Hot,
        New,
        Active,
    }
}
