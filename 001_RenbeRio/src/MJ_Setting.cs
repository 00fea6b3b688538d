/*
 * Settings dialog, exposed to Lua, that edits music volume, effect volume and a two-way voice
 * choice, all kept in ObscuredPrefs. Volume changes are saved and then broadcast through
 * Lunity.Messenger as ChangeMusicVolume or ChangeSoundVolume. The voice choice is stored as
 * SoundType 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Lunity;
using RenbeRio;
using Messenger = Lunity.Messenger;
using CodeStage.AntiCheat.ObscuredTypes;

[SLua.CustomLuaClass]
class MJ_Setting : MonoBehaviour
{
    public Slider mMusicSlider;
    public Slider mSoundSlider;
 

    void Start()
    {
        mMusicSlider.onValueChanged.AddListener(OnMusicVolumeChanded);
        mSoundSlider.onValueChanged.AddListener(OnSoundVolumeChanged);
        // The listeners are attached before the stored values are applied. A stored value that
        // differs from the slider's current value is therefore saved and broadcast again at once.
        // A missing key reads as 1.
        mMusicSlider.value = ObscuredPrefs.GetFloat("AudioManager.BgMusic", 1f);
        mSoundSlider.value = ObscuredPrefs.GetFloat("AudioManager.Effect", 1f);

        Button extendABtn_limit = transform.Find("btn_limit").GetComponent<Button>();
        extendABtn_limit.onClick.AddListener(() => { Destroy(transform.gameObject); });
        Button extendABtn_close = transform.Find("Btn_Close").GetComponent<Button>();
        extendABtn_close.onClick.AddListener(() => { Destroy(transform.gameObject); });

        Toggle btn_1 = transform.Find("Toggle1").GetComponent<Toggle>();
        Toggle btn_2 = transform.Find("Toggle2").GetComponent<Toggle>();
        // The toggles are set before their listeners are added, so this step never writes
        // SoundType. A stored value other than 0 or 1 leaves both toggles as authored.
        if (ObscuredPrefs.GetInt("SoundType") == 0)//声优
        {
            btn_1.isOn = true;
            btn_2.isOn = false;
        }
        else if (ObscuredPrefs.GetInt("SoundType") == 1)//合作
        {
            btn_1.isOn = false;
            btn_2.isOn = true;
        }

        btn_1.onValueChanged.AddListener((bool boolen)=> {
            if (boolen)
            {
                ObscuredPrefs.SetInt("SoundType", 0);
                btn_1.isOn = true;
                btn_2.isOn = false;
            }
            else if(ObscuredPrefs.GetInt("SoundType") == 0)
            {
                btn_1.isOn = true;
            }
        });
        btn_2.onValueChanged.AddListener((bool boolen) => {
            if (boolen)
            {
                ObscuredPrefs.SetInt("SoundType", 1);
                btn_1.isOn = false;
                btn_2.isOn = true;
            }
            else if (ObscuredPrefs.GetInt("SoundType") == 1)
            {
                btn_2.isOn = true;
            }
        });
    }

    void OnMusicVolumeChanded(float value)
    {
        ObscuredPrefs.SetFloat("AudioManager.BgMusic", value);
        Messenger.Broadcast("ChangeMusicVolume", value);
    }

    void OnSoundVolumeChanged(float value)
    {
        ObscuredPrefs.SetFloat("AudioManager.Effect", value);
        Messenger.Broadcast("ChangeSoundVolume", value);
    }
}
