/*
 * A hall tile for one game or for a game collection. SetGameInfo sets up the name and icon by item
 * type, and the download methods swap the name label for a progress bar and back. The animation
 * methods forward to a GameItemAnimController found lazily among the children. The stored sub game
 * is used only to clear its progress callbacks.
 */
using System;
using RenbeRio.Helper;
using RenbeRio;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

public class UIHallGameItem : MonoInject
{
    public EM_HallGameItemType ItemType;
    public string PkgName;
    public ushort GameID;
    public string CNName;

	[SerializeField]
	GameItemAnimController AnimController;

    [SerializeField]
    Text Name;

    [SerializeField]
    Image Icon;

    [SerializeField]
    Text ProgressLable;

    [SerializeField]
    Image ProgressSprite;

    [SerializeField]
    GameObject DownloadProgress;
    [SerializeField]
    Animator Anim;

    public UnityEngine.UI.GridLayoutGroup GameGrid;

    private BaseSubGame downloader;
	public void SetGameInfo(string name,  string icon, EM_HallGameItemType type)
    {
        // Single games and games in a collection show the name. Collections show a fixed
        // collection icon and hide the name. GameIconInCollection only records the type.
        ItemType = type;
        switch (type)
        {
            case EM_HallGameItemType.Single:
            case EM_HallGameItemType.GameInCollection:
                if (Name != null)
                {
                    Name.gameObject.SetActiveself(true);
                    Name.text = name;
                }

                DownloadProgress.SetActiveself(false);
                CNName = name;
                break;
            case EM_HallGameItemType.Collection:
                Icon.gameObject.SetActiveself(true);
                Icon.SetSpriteName("GameIcon_collection","GameIconAtlas", false, string.Empty);

                Name.gameObject.SetActiveself(false);
                DownloadProgress.SetActiveself(false);
                CNName = name;
                break;
            case EM_HallGameItemType.GameIconInCollection:
                break;
        }
    }
    /// <summary>
    /// Unlike the other overload, this one hides the name label.
    /// </summary>
    public void SetGameInfo(string name, int gameId, EM_HallGameItemType type)
    {
        ItemType = type;
        switch (type)
        {
            case EM_HallGameItemType.Single:
            case EM_HallGameItemType.GameInCollection:
                if (Name != null)
                {
                    Name.gameObject.SetActiveself(false);
                }
                
				DownloadProgress.SetActiveself(false);
                CNName = name;
                break;
            case EM_HallGameItemType.Collection:
                break;
            case EM_HallGameItemType.GameIconInCollection:
                break;
        }
    }

    public void InitDownloadProgress()
    {
        DownloadProgress.SetActiveself(true);
        if (Name != null)
        {
            Name.gameObject.SetActiveself(false);
        }
        // The label is reset only together with the sprite, so both must be assigned.
        if (ProgressSprite != null)
        {
            ProgressSprite.fillAmount = 0;
            ProgressLable.text = "0%";
        }
    }

    public void SetSubGame(BaseSubGame downloader)
    {
        this.downloader = downloader;
    }

    public void RemoveDownloadProgressCallBack()
    {
        if (downloader != null)
        {
            // Clearing the callbacks keeps the sub game from calling into this tile after it is
            // destroyed.
            downloader.DownloadingProgress.SetCallBack(null, null);
        }
    }

    public void InitAnim()
    {
        // The search includes inactive children; if no controller is found, the calls do nothing.
        if (AnimController == null)
            AnimController = GetComponentInChildren<GameItemAnimController>(true);
        if (AnimController != null)
            AnimController.Init();
    }

	public void EnableAnim()
	{
        if (AnimController == null)
            AnimController = GetComponentInChildren<GameItemAnimController>(true);

        // EnableAnim and DisableAnim do not call Init, so they act only after InitAnim has made
        // the controller collect its components.
        if (AnimController != null)
			AnimController.EnableAnim();
	}

	public void DisableAnim()
	{
        if (AnimController == null)
            AnimController = GetComponentInChildren<GameItemAnimController>(true);

        if (AnimController != null)
			AnimController.DisableAnim();
	}

    public void UpdateDownloadProgress(double progress)
    {
        // Looks up the sub game by PkgName instead of using the stored one. When there is none, or
        // it is not downloading, the bar is reset.
        BaseSubGame downloader = Singleton<SubGameFactory>.Instance.GetSubGame(PkgName);
        if (downloader == null)
        {
            ResetDownloadProgress();
            return;
        }
        if (downloader.DownloadingProgress.IsDownloading == true)
        {
            DownloadProgress.SetActiveself(true);
            if (Name != null)
            {
                Name.gameObject.SetActiveself(false);
            }
            // Progress this close to zero resets the bar to 0%. Otherwise the passed value goes to
            // SmoothValue along with mSmooth, which is 100.
            if (Math.Abs(downloader.DownloadingProgress.Progress) < 0.00001f)
            {
                this.InitDownloadProgress();
            }
            else
            {
                UIExtention.SmoothValue(ProgressSprite, (float)progress, mSmooth, ProgressLable, true);
            }

        }
        else
        {
            ResetDownloadProgress();
        }
    }

    public void ResetDownloadProgress()
    {
        DownloadProgress.SetActiveself(false);
        // Resetting hides the bar and shows the name label again in its place.
        if (Name != null)
        {
            Name.gameObject.SetActiveself(true);
        }
        if (ProgressSprite != null)
        {
            ProgressSprite.fillAmount = 0;
        }
        if (ProgressLable != null)
        {
            ProgressLable.text = string.Empty;
        }
    }

    public void DownloadProgressDone()
    {
        // Both fields must be assigned here, unlike in the reset.
        ProgressLable.text = "100%";
        ProgressSprite.fillAmount = 1;
    }

    private float mSmooth = 100;

    void OnDestroy()
    {
        RemoveDownloadProgressCallBack();  
    }
}
