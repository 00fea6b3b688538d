/*
 * A single member, Majhon, with value zero.
 */
namespace RenbeRio.Helper
{
    public enum EM_GameCollectionType
    {
        Majhon,
    }
}
