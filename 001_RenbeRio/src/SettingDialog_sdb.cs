/*
 * Volume settings dialog exposed to Lua. It finds its two sliders under the Back child, saves
 * changes under the same prefs keys as MJ_Setting, and broadcasts them on Lunity.Messenger.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

[SLua.CustomLuaClass]
class SettingDialog_sdb : MonoBehaviour
{
    Slider mMusicSlider;
    Slider mSoundSlider;

    const string KEY_BG = "AudioManager.BgMusic";
    const string KEY_EFFECT = "AudioManager.Effect";

    void Start()
    {
        GameObject back = transform.Find("Back").gameObject;
        mMusicSlider = back.transform.Find("Slider_music").GetComponent<Slider>();
        mSoundSlider = back.transform.Find("Slider_sound").GetComponent<Slider>();

        mMusicSlider.onValueChanged.AddListener(OnMusicVolumeChanded);
        mSoundSlider.onValueChanged.AddListener(OnSoundVolumeChanged);
        // The listeners are already attached here, so loading the AudioManager volumes saves and
        // broadcasts them whenever they differ from the sliders' current values.
        mMusicSlider.value = RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.BgMusicVolume;
        mSoundSlider.value = RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.EffectVolume;
       
    }

    void OnMusicVolumeChanded(float value)
    {
        ObscuredPrefs.SetFloat(KEY_BG, value);
        Lunity.Messenger.Broadcast("ChangeMusicVolume", value);
    }

    void OnSoundVolumeChanged(float value)
    {
        ObscuredPrefs.SetFloat(KEY_EFFECT, value);
        Lunity.Messenger.Broadcast("ChangeSoundVolume", value);
    }

    /// <summary>
    /// Reads the saved value, or 1 if none has been stored.
    /// </summary>
    public float GetMusicValum()
    {
        return ObscuredPrefs.GetFloat(KEY_BG, 1f);
    }

    public float GetSoundValum()
    {
        return ObscuredPrefs.GetFloat(KEY_EFFECT, 1f);
    }
}
