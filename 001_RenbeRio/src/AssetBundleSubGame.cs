/*
 * Specialises the sub-game download for packed asset bundles. The constructor points the download
 * at a pack file under the asset-bundle directory. Presence is checked on the unpacked bundle path
 * rather than on the pack. A finished download is decompressed into a per-game directory before
 * the shared success handling runs.
 */
using Lunity;

public class AssetBundleSubGame : BaseSubGame
{
    private string mDecompressPath;

    public AssetBundleSubGame(SubGameInfo info, SubGameInfo server) : base(info, server)
    {
        DownloadInfo.ClearAllSubFiles = false;
        DownloadInfo.DownloadPathDirectory = PathManager.GetAssetBundleDir();
        DownloadInfo.DownloadPathFullName = PathManager.GetAssetBundlePackPathForGame(GameName);
        DownloadToPath = PathManager.GetAssetBundlePackPathForGame(GameName);
        DownloadToDir = PathManager.GetAssetBundleDir();
        mDecompressPath = PathManager.GetAssetBundleDirForGame(GameName);
    }

    public override bool SubGameFileExsit()
    {
        string path = PathManager.GetAssetBundlePathForGame(GameName);
        bool result = System.IO.File.Exists(path);
        RenbeRio.DebugLog.Log("SUBGAME|SubGameFileExsit| {0} exist={1} ", path, result);
        return result;
    }

    public override void OnGameDownloadSuccess()
    {
        bool ret = RenbeRio.Helper.HelperCompress.DeCompress(DownloadToPath, mDecompressPath);
        // The pack is deleted whether decompression succeeded or not, so a failed unpack leaves
        // nothing behind to retry from, and the failure is reported as NotStartHttp.
        RenbeRio.Helper.HelperFile.DeleteFile(DownloadToPath);
        if (ret)
        {
            base.OnGameDownloadSuccess();
        }
        else
        {
            RenbeRio.Helper.HttpDownloadResultInfo result = new RenbeRio.Helper.HttpDownloadResultInfo() { Result = RenbeRio.Helper.HttpDownloadResult.NotStartHttp };
            OnGameDownloadFail(result);
        }
    }
}
