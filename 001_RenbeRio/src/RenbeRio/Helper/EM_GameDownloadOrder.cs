/*
 * Lists three download-info groups: lobby common, lobby independent, then game.
 */
namespace RenbeRio.Helper
{
    public enum EM_GameDownloadOrder
    {
        LobbyCommonDownloadInfo,
        LobbyIndependentDownloadInfo,
        GameDownloadInfo,
    }
}
