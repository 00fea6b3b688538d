/*
 * Hall entry kinds, Single through GameIconInCollection, numbered zero to three.
 */
namespace RenbeRio.Helper
{
    public enum EM_HallGameItemType
    {
        Single,
        Collection,
        GameInCollection,
        GameIconInCollection,
    }
}
