/*
 * Pop-up tip causes, numbered zero to two from BeKickedOut.
 */
namespace RenbeRio.Helper
{
    public enum EM_PopUpTipType
    {
        BeKickedOut,
        GameServerCut,
        VersionUpdate,
    }
}
