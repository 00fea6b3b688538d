/*
 * Drives the startup screen: a progress slider, a tip line with an animation, a download panel
 * with file, speed and percent text, and an IP dropdown. Creation binds JYInitController as the
 * controller and hides the progress parts, and each activation sends it the INIT task. Progress
 * has two modes. UpdateProgress shows the download panel and eases the slider with the percent
 * text in that panel, while UpdateProgressText hides the panel and eases the slider with its text
 * in the tip line. The tip animation runs only while the tip holds non-empty text.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;
using System;
using System.Collections.Generic;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    public class StartupView : BaseView
    {
        private Slider mProgress;       //进度条
        private Text mTipText;          //进度条下方文字
        private Text mDownloadText;     //下载文件
        private Text mSpeedText;        //下载速度
        private Text mProgressText;     //下载进度
        private Animation TextAnim;
        private GameObject mDownload;   //是否显示下载进度面板
        private GameObject mCheckTip;   //是否显示检查提示
        private GameObject mIPConnect; //IP选择
        private Dropdown mDropdown;//下拉选择
        private RectTransform mContentRect;//dropdown内容框

        /// <summary>
        /// Step value passed to SmoothValue by both progress methods.
        /// </summary>
        private float mSmooth = 100f;//每帧进度条递增/递减大小

        public StartupView(string name)
            : base(name)
        {
        }

        public override void OnCreate()
        {
            this.mProgress = base.FindChild<Slider>("Init/Slider_Progress");
            this.mTipText = base.FindChild<Text>("Init/Text_Tip");
			this.mProgressText = base.FindChild<Text> ("Init/Download/Text_progress");
            this.mDownloadText = base.FindChild<Text>("Init/Download/Text_down");
            this.mSpeedText = base.FindChild<Text>("Init/Download/Text_speed");
            this.mDownload = base.GetChild("Init/Download");
            this.mCheckTip = base.GetChild("Init/CheckTip");
            this.mIPConnect = base.FindChild("IP");
            this.mDropdown = base.FindChild<Dropdown>("IP/Dropdown");
            this.mContentRect = base.FindChild<RectTransform>("IP/Dropdown/Template/Viewport/Content");
            
            UtilGameObject.SetActiveself(this.mIPConnect, false);
            UtilGameObject.SetActiveself(this.mCheckTip, true);
            this.TextAnim = this.mTipText.GetComponent<Animation>();

            this.Controller = JYInitController.Singleton;
            this.SetProgressVisable(false);
            // Reset goes through SetTipText, which reactivates the tip text object. After creation
            // the tip is therefore active but empty, with its animation off, while the slider and
            // download panel stay hidden.
            this.Reset();
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(false, null);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Every activation reruns INIT, so VersionManager.Init runs again each time this
                // view is shown.
                this.Controller.DoTask(TaskType.INIT, (object)null);
            }
        }


        /// <summary>
        /// 初始化下拉菜单
        /// </summary>
        private void InitDropDown()
        {
            this.mDropdown.options = new List<Dropdown.OptionData>();

            Array ips = Enum.GetValues(typeof(EM_ConnectIP));
            for (int i = 0; i < ips.Length; i++)
            {
                Dropdown.OptionData option = new Dropdown.OptionData(GameConfig.MainIPAndPort((EM_ConnectIP)ips.GetValue(i)));
                mDropdown.options.Add(option);
            }

            // Writes the caption directly, since assigning the value the dropdown already holds
            // does not refresh its label.
            mDropdown.value = 0;
            mDropdown.captionText.text = mDropdown.options[mDropdown.value].text;

            mDropdown.onValueChanged.AddListener((int val) =>
            {
                // The option index is cast straight to EM_ConnectIP. This matches the option order
                // only while the enum values run 0, 1, 2 in GetValues order.
                GameConfig.Instance.ConnectIp = (EM_ConnectIP)val;
                GameConfig.Instance.InitNetwork();
                this.Controller.DoTask(TaskType.INIT, (object)null);
                UtilGameObject.SetActiveself(this.mIPConnect, false);
                UtilGameObject.SetActiveself(this.mCheckTip, true);
            });
        }


        public void UpdateProgress(float progress, string download, string speed, string progressperc)
        {
            this.SetTipText(string.Empty);
            // SetTipText above hides the download panel, so the panel must be shown after that
            // call, not before it.
            UtilGameObject.SetActiveself(this.mDownload, true);
            this.TextAnim.enabled = false;

            // Empty download or speed text keeps the previous value on screen.
            if (!string.IsNullOrEmpty(download)) {
                this.mDownloadText.text = download;
            }

            if (!string.IsNullOrEmpty(speed)) {
                this.mSpeedText.text = speed;
            }

			this.mProgress.SmoothValue (progress, this.mSmooth, this.mProgressText, progressperc);
        }

        public void SetProgressVisable(bool show)
        {
            UtilGameObject.SetActiveself(this.mDownload, show);
            UtilGameObject.SetActiveself(this.mTipText.gameObject, show);
            UtilGameObject.SetActiveself(this.mProgress.gameObject, show);
            // Restores the tip text to full opacity whether the parts are being shown or hidden.
            mTipText.color = new Color(mTipText.color.r, mTipText.color.g, mTipText.color.b, 1);
        }

        public void Reset()
        {
            this.mProgress.value = 0;
            this.SetTipText(string.Empty);
            UtilGameObject.SetActiveself(this.mDownload, false);
        }  

        public void SetProgressText(string content)
        {
			this.mProgressText.text=content;
            // Here the tip animation is toggled by the progress text, not by the tip text.
            this.TextAnim.enabled = !string.IsNullOrEmpty(content);
        }

        public void SetTipText(string content)
        {
            UtilGameObject.SetActiveself(this.mDownload, false);
            UtilGameObject.SetActiveself(this.mTipText.gameObject, true);
            this.mTipText.text = content;
            this.TextAnim.enabled = !string.IsNullOrEmpty(content);
        }

        public void UpdateProgressText(float progress, string progressContent)
        {
            UtilGameObject.SetActiveself(this.mDownload, false);
            this.TextAnim.enabled = false;
            this.mProgress.SmoothValue(progress, this.mSmooth, this.mTipText, progressContent);
		}
	}
}
