/*
 * Binds two sliders, found by child name, to the AudioManager's background music and effect
 * volumes, and writes each slider change straight back to the manager.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio.Manager;
using RenbeRio;

public class SettingDialogScript : MonoBehaviour {

    private Slider mMusicSlider;
    private Slider mSoundSlider;
	// Use this for initialization
	void Start () {
        mMusicSlider = (transform.Find("Slider_music")).GetComponent<Slider>();
        mSoundSlider = (transform.Find("Slider_sound")).GetComponent<Slider>();

        // Listeners are attached before the starting values are set, so setting a value that
        // differs from the slider's default fires them and writes the same value back.
        mMusicSlider.onValueChanged.AddListener(OnMusicVolumeChanded);
        mSoundSlider.onValueChanged.AddListener(OnSoundVolumeChanged);

        mMusicSlider.value = Singleton<AudioManager>.Instance.BgMusicVolume;
        mSoundSlider.value = Singleton<AudioManager>.Instance.EffectVolume;
	}

    void OnMusicVolumeChanded(float value)
    {
        Singleton<AudioManager>.Instance.BgMusicVolume = value; 
    }

    void OnSoundVolumeChanged(float value)
    {
        Singleton<AudioManager>.Instance.EffectVolume = value; 
    }
}
