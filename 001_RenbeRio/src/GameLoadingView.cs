/*
 * Shows a loading screen whose progress slider stays hidden and frozen until OrientationChanged is
 * called. That call sets mHasChangedOrientation, shows the slider and tints its fill for some
 * sub-games. Only after that does UpdateProgress move the slider and write the percentage text,
 * and deactivating the view clears the flag again. Both color choices key off the package name of
 * the sub-game currently selected in JYHallModel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using CodeStage.AntiCheat.ObscuredTypes;

public  class GameLoadingView : ZalnoDex
{
    private Slider  mProgress;
    private Text mProgressText;
    private Text mCertificate;
    private Text mText;
    private Text mContent;

    /// <summary>
    /// Gate for showing progress: set by OrientationChanged, cleared by OnActive(false), and read
    /// by OnCreate and UpdateProgress.
    /// </summary>
    private bool mHasChangedOrientation;

    public GameLoadingView(string name) : base(name) { }

    public override void OnCreate()
    {
        mProgress = FindChild<Slider>("Slider_Progress");
        mProgressText = GetChild<Text>("Text_Tip", mProgress.gameObject);
        mContent = FindChild<Text>("Text_Content");

        mContent.SetText(string.Empty);
        mProgress.value = 0f;
        // The slider starts visible only if OrientationChanged already ran before creation.
        mProgress.gameObject.SetActive(this.mHasChangedOrientation);
        RegisterEscapeKey(false, null);
    }

    public override void OnActive(bool v)
    {
        if (!v)
        {
            mHasChangedOrientation = false;
        }
    }

    public void UpdateProgress(int progress)
    {
        if (!mHasChangedOrientation)
        {
            return;
        }

        // Packages not listed leave color empty, and the empty value is still passed into the tip
        // template.
        string color = string.Empty;
        var subGame = JYHallModel.Singleton.CurSelectSubGame;
        switch (subGame.PkgName)
        {
            case "com.solravan.hbxlchmj":
                color = "4A677D";
                break;
            case "com.solravan.ddz4p":
            case "com.solravan.ycddz":
                color = "6B2311";
                break;
            case "com.solravan.ddz":
                color = "4F1F00";
                break;
            case "com.solravan.guanpai":
                color = "4F1F00";
                break;
        }

        this.mProgress.value = progress;
        // The shown percentage is capped at 100, so an input of 130 displays as 100.
        this.mProgressText.SetText(HelperConfig.Get("game_loading_progress", color, progress > 100 ? 100 : progress));
        // The slider value is the percentage scaled to 0..1 and capped at 1: 45 gives 0.45, and
        // 150 gives 1.
        this.mProgress.value = progress*0.01f > 1 ? 1 : progress*0.01f;
    }

    public void SetContent(string content)
    {
        this.mContent.SetText(content);
    }

    public void OrientationChanged()
    {
        DebugLog.Log("OrientationChanged");
        try
        {
            mHasChangedOrientation = true;
            this.mProgress.gameObject.SetActive(true);
            string color = string.Empty;
            var subGame = JYHallModel.Singleton.CurSelectSubGame;
            switch (subGame.PkgName)
            {
                case "com.solravan.ddz":
                    color = "#C5772A";
                    break;
                case "com.solravan.guanpai":
                    color = "#0DE5FF";
                    break;
                default:
                    break;
            }
            // Only the ddz and guanpai packages get a fill tint; other packages keep the prefab's
            // color.
            if (!string.IsNullOrEmpty(color))
            {
                Color testColor;
                ColorUtility.TryParseHtmlString(color, out testColor);
                this.mProgress.fillRect.GetComponent<Image>().color = testColor;
            }
        
        }
        catch (Exception ex)
        {
            DebugLog.LogException("OrientationChanged  set color fail", ex);
        }
 
        
    }
}
