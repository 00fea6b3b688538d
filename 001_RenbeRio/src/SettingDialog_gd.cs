/*
 * Links the two sliders under "Back" to the music and effect volumes. Each slider change saves its
 * value in ObscuredPrefs and broadcasts a volume event. The starting values come from
 * AudioManager, while the getters read the saved prefs and default to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Lunity;

[SLua.CustomLuaClass]
public class SettingDialog_gd: MonoBehaviour
{
    private Slider mMusicSlider;
    private Slider mSoundSlider;

    private const string KEY_BG = "AudioManager.BgMusic";
    private const string KEY_EFFECT = "AudioManager.Effect";

	void Start () {

        GameObject bnn = transform.Find("Back").gameObject;
        mMusicSlider = bnn.transform.Find("Slider_music").GetComponent<Slider>();
        mSoundSlider = bnn.transform.Find("Slider_sound").GetComponent<Slider>();

        mMusicSlider.onValueChanged.AddListener(OnMusicVolumeChanded);
        mSoundSlider.onValueChanged.AddListener(OnSoundVolumeChanged);

        // The listeners are already attached, so if this value differs from the slider's current
        // one, the handler runs and saves and broadcasts it.
        mMusicSlider.value = RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.BgMusicVolume;
        mSoundSlider.value = RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.EffectVolume;
    }

    private void OnMusicVolumeChanded(float value)
    {
        ObscuredPrefs.SetFloat(KEY_BG, value);
        Messenger.Broadcast("ChangeMusicVolume", value);
    }

    private void OnSoundVolumeChanged(float value)
    {
        ObscuredPrefs.SetFloat(KEY_EFFECT, value);
        Messenger.Broadcast("ChangeSoundVolume", value);
    }

    public float GetMusicValum()
    {
        return ObscuredPrefs.GetFloat(KEY_BG, 1);
    }

    public float GetSoundValum()
    {
        return ObscuredPrefs.GetFloat(KEY_EFFECT, 1);
    }

}
