/*
 * Settings panel that restores music and effect volume from obscured prefs, defaulting to 1. Each
 * slider change saves the new value and broadcasts it so audio listeners can apply it, and either
 * of its two buttons destroys the panel.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using SLua;
using Lunity;
using UnityEngine.UI;
using Eldeto.Common;

/// <summary>
/// 设置界面.
/// </summary>
[CustomLuaClass]
class YZHOUMJ_Setting : MonoBehaviour
{
    public Slider mMusicSlider;
    public Slider mSoundSlider;
    void Start()
    {
        // Listeners are added before the saved values are assigned, so a restored value that
        // differs from the slider's current one fires the handler, which re-saves and broadcasts
        // it.
        mMusicSlider.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<float>(OnMusicVolumeChanded));
        mSoundSlider.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<float>(OnSoundVolumeChanged));
        mMusicSlider.value = ObscuredPrefs.GetFloat("AudioManager.BgMusic", 1);
        mSoundSlider.value = ObscuredPrefs.GetFloat("AudioManager.Effect", 1);

        Button limitBtn = this.transform.Find("btn_limit").GetComponent<Button>();
        limitBtn.onClick.AddListener(() =>
        {
            Destroy(this.transform.gameObject);
        });
		Button closeBtn = this.transform.Find("Btn_Close").GetComponent<Button>();
        closeBtn.onClick.AddListener(() =>
        {
            Destroy(this.transform.gameObject);
        });

    }

    private void OnMusicVolumeChanded(float value)
    {
        ObscuredPrefs.SetFloat("AudioManager.BgMusic", value);
        Messenger.Broadcast("ChangeMusicVolume", value);
    }

    private void OnSoundVolumeChanged(float value)
    {
        ObscuredPrefs.SetFloat("AudioManager.Effect", value);
        Messenger.Broadcast("ChangeSoundVolume", value);
    }
}
