/*
 * A settings panel for background and effect volume and for the voice style of action
 * announcements. Start saves the component as a static singleton and hides it. Show and OnClose
 * then toggle it, track isShow, and add or remove an Escape handler. Slider callbacks pass volumes
 * to AudioManager, and a change in effect volume also notifies registered listeners. The two
 * toggles set GameMain.DefualtSound, which AuidoPlay reads to choose a clip suffix.
 */
using System;
using System.Collections.Generic;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Manager;
using UnityEngine;
using RenbeRio.Tool;
using RenbeRio.Helper;

public class Setting : MonoBehaviour {
    public delegate void SettingChange();

    private static Setting Singleton = null;
    /// <summary>
    /// Static and only ever added to, so listeners outlive any panel instance, and one registered
    /// twice runs twice.
    /// </summary>
    private static List<SettingChange> ReceiveList = new List<SettingChange>();
    /// <summary>
    /// 是否显示
    /// </summary>
    private static bool isShow = false;
    public static void RegisterReceive(SettingChange fun)
    {
        ReceiveList.Add(fun);
    }
    private void OnSettingChange()
    {
        // Listeners run in the order they were registered; only the effect-volume change triggers
        // them.
        foreach (Setting.SettingChange item in ReceiveList)
        {
            item();
        }
    }

    /// <summary>
    /// 背景音乐开关 
    /// </summary>
    public UIToggle ObjRadio1;

    /// <summary>
    /// 方言开关
    /// </summary>
    public UIToggle ObjRadio2;

    /// <summary>
    /// 背景音乐
    /// </summary>
    public UISlider objBMusic;

    /// <summary>
    /// 音效
    /// </summary>
    public UISlider objEmusic;

    void Start()
    {
        // The singleton is only set here, so until Start has run Singleton is null and Show does
        // nothing.
        Singleton = this;
        gameObject.SetActive(false);
    }

    private void Awake()
    {
        // Awake runs before Start, so the controls get their values while the panel is still
        // active; "Pth" selects the dialect toggle and any other value selects the first one.
        objBMusic.value = AudioManager.Instance.BgMusicVolume;
        objEmusic.value = AudioManager.Instance.EffectVolume;

        if (GameMain.DefualtSound.Equals("Pth"))
            ObjRadio2.value = true;
        else
            ObjRadio1.value = true;
    }

    void OnDestroy()
    {
        // Clears the flag so that a destroyed panel does not block a later Show.
        isShow = false;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="obj">Object.</param>
    public void OnClose(GameObject obj)
    {
        if (Singleton != null)
        {
            Singleton.gameObject.SetActive(false);
            isShow = false;
            // The key must match the one registered in Show, or the Escape handler stays active.
            HelperKeyEvent.Remove("XLPanel_Setting", KeyCode.Escape);
        }
        DebugLog.LogErr("Settings hide");
    }

    /// <summary>
    /// 得到背景音乐的值
    /// </summary>
    public void GetBMusicValue()
    {
        AudioManager.Instance.SetVolume(SoundType.BG, objBMusic.value);
    }

    /// <summary>
    /// 得到声音的值
    /// </summary>
    public void GetEMusicValue()
    {
        AudioManager.Instance.SetVolume(SoundType.EFFECT, objEmusic.value);
        OnSettingChange();
    }

    /// <summary>
    /// 雀神声音播报
    /// </summary>
    public void OnRadio1()
    {
        if (ObjRadio1.value)
        {
            GameMain.DefualtSound = "Default";
        }
    }

    /// <summary>
    /// 方言声音播报
    /// </summary>
    public void OnRadio2()
    {
        if (ObjRadio2.value)
        {
            GameMain.DefualtSound = "Pth";
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public static void Show()
    {
        // Returning early while the panel is visible keeps the Escape handler from being
        // registered twice.
        if (isShow)
        {
            DebugLog.LogErr("Settings isShow = false");
            return;
        }

        if (Singleton != null)
        {
            Singleton.gameObject.SetActive(true);
            isShow = true;
            DebugLog.LogErr("Settings show");
            helpPan.Hide();
            LeftTipPan.HideLeftTipPan();
            HelperKeyEvent.Regist(Singleton.gameObject, "XLPanel_Setting", KeyCode.Escape, () => { Singleton.OnClose(null); });
        }
    }
    /// <summary>
    /// 音效播放
    /// </summary>
    public static void AuidoPlay(string audioName)
    {
        //播放音效
        bool temp = (GameMain.DefualtSound == "Default");
        // Any value other than "Default" gets "_pt"; for example, "xl_2-0-1-0" becomes
        // "xl_2-0-1-0_yc" under "Default" and "xl_2-0-1-0_pt" under "Pth".
        string poptAudio = audioName;
        if (!temp)
        {
            poptAudio = audioName + "_pt";
        }
        else
            poptAudio = audioName + "_yc";

        RenbeRio.Manager.AudioManager.Instance.PlayXLCH(poptAudio, SoundType.EFFECT, false);
    }

    /// <summary>
    /// 左下角按钮点击调用
    /// </summary>
    public void OnClick()
    {
        OnClose(null);
    }

    /// <summary>
    /// 判断鼠标是否点击到设置界面
    /// </summary>
    public GameObject PickObject(Vector2 screenPos, Camera cam)
    {
        // 如果没有摄像机, 则取主场景的
        if (cam == null)
            cam = Camera.main;

        // Casts a ray from the screen point through the camera and returns the object of the first
        // 3D collider hit, or null.
        Ray ray = cam.ScreenPointToRay(screenPos);
        RaycastHit hitInfo;

        if (Physics.Raycast(ray, out hitInfo))
        {
            return hitInfo.collider.gameObject;
        }
        return null;
    }
}
