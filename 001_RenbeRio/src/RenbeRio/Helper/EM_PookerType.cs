/*
 * Four card suits, Diamond zero through Spade three.
 */
namespace RenbeRio.Helper
{
    public enum EM_PookerType
    {
        Diamond,
        Club,
        Heart,
        Spade,
    }
}
