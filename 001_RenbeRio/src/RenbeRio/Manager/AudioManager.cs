//  音频管理器

using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using RenbeRio.Helper;

namespace RenbeRio.Manager
{
    /// <summary>
    /// Plays background music and effects through pooled "Audio" prefabs and tracks the playing
    /// controllers by key in mAudioDic. Volumes are stored in ObscuredPrefs, so they persist
    /// between runs.
    /// </summary>
    public class AudioManager : Singleton<AudioManager>
    {
        public static AudioManager GetInstance()
        {
            return Instance;
        }

        #region 属性

        /// <summary>
        /// 背景音乐静音状态
        /// </summary>
        public bool IsBgMusicMute
        {
            get
            {
                // Mute is not a separate flag. It is derived from the stored volume, and any value
                // below 0.001 counts as muted.
                return Mathf.Abs(BgMusicVolume) < 0.001f;
            }
            set
            {
                // The pre-mute volume is saved only when going from unmuted to muted, so muting
                // twice cannot overwrite it with 0. For example, at volume 0.7, muting saves 0.7
                // and stores 0, and unmuting stores 0.7 again.
                if (value && !IsBgMusicMute)
                {
                    BgMusicVolumeBeforeMute = BgMusicVolume;
                }

                // 静音状态用 0 来表示
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_BG, value ? 0 : BgMusicVolumeBeforeMute);

                // This setter writes the prefs key directly instead of going through
                // BgMusicVolume. As a result AdjustMusicVolume is not called, and only
                // lobbyMusic's source volume changes here.
                if (lobbyMusic != null && lobbyMusic.AudioSource != null)
                {
                    lobbyMusic.AudioSource.volume = value ? 0.0f : BgMusicVolumeBeforeMute;
                }
            }
        }
        
        /// <summary>
        /// 音效静音状态
        /// </summary>
        public bool IsEffectMute
        {
            get { return Mathf.Abs(EffectVolume) < 0.001f; }
            set
            {
                // No live source is touched. Effects pick up the new value the next time they
                // start, through GetVolume.
                if (value && !IsEffectMute)
                {
                    EffectVolumeBeforeMute = EffectVolume;
                }
                // 静音状态用 0 来表示
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_EFFECT, value ? 0 : EffectVolumeBeforeMute);
            }
        }

        /// <summary>
        /// 背景音乐音量
        /// </summary>
        public float BgMusicVolume
        {
            // Returns DefBgMusicVolume (0.5) until the key has been written.
            get { return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(KEY_BG, DefBgMusicVolume); }
            set
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_BG, value);
                // Pushes the new value to both the music and lobbyMusic sources right away.
                AdjustMusicVolume();
            }
        }

        /// <summary>
        /// 音效音量
        /// </summary>
        public float EffectVolume
        {
            get { return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(KEY_EFFECT, DefEffectVolume); }
            // Effects that are already playing keep their volume, and only later plays read the
            // new value.
            set { CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_EFFECT, value); }
        }


        /// <summary>
        /// 语音音量
        /// </summary>
        public static float SpeakVolume
        {
            get { return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(KEY_SPEAK, DefSpeakVolume); }
            set { CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_SPEAK, value); }
        }

        /// <summary>
        /// 背景音乐静音前的音量
        /// </summary>
        private float BgMusicVolumeBeforeMute
        {
            // Falls back to the default when nothing has been saved. So if the volume was already
            // 0 when mute was set, unmuting restores 0.5 instead of 0.
            get { return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(KEY_BG_BEFORE_MUTE, DefBgMusicVolume); }
            set { CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_BG_BEFORE_MUTE, value); }
        }

        /// <summary>
        /// 音效静音前的音量
        /// </summary>
        private float EffectVolumeBeforeMute
        {
            get { return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(KEY_EFFECT_BEFORE_MUTE, DefEffectVolume); }
            set { CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(KEY_EFFECT_BEFORE_MUTE, value); }
        }
        #endregion

        #region 播放

        public void PlayDDZ(string key, SoundType type, bool loop = false)
        {
            // Passes "ddz" as abName to ResourceManager.LoadAudio.
            Play(key, type, "ddz", loop);
        }

        public void PlayXLCH(string key, SoundType type, bool loop = false)
        {
            Play(key, type, "xlch", loop);
        }

        /// <summary>
        /// 播放一个音效
        /// </summary>
        /// <param name="key">音频文件名(不带扩展名，通常在Resources中)</param>
        /// <param name="type">音效类型</param>
        public void Play(string key, SoundType type, string abName = "", bool loop = false)
        {
            // If the clip is null, the error is logged and no playback task is created.
            AudioClip clip = ResourceManager.Instance.LoadAudio(key, abName);
            if (clip == null)
            {
                DebugLog.LogErr("AudioClip is null : " + key);
                return;
            }

            // Playback runs as a task because the clip may still be loading, and the coroutine
            // waits for that.
            TaskManager.Instance.CreatTask(PlayAudioClip(key, clip, type, loop), true);

        }

        private IEnumerator PlayAudioClip(string key, AudioClip clip, SoundType type, bool loop = false)
        {
            AudioController ac;
            mAudioDic.TryGetValue(key, out ac);
            // Playing a key clears an earlier stop request for it, so a fresh Play after StopAudio
            // is not cancelled. Only an existing entry is reset, and a key with no entry stays
            // absent.
            if (mNeedStopAudioDic.ContainsKey(key))
            {
                mNeedStopAudioDic[key] = false;
            }

            // Polls once per frame while loading. Any end state other than Loaded plays nothing.
            while (clip.loadState == AudioDataLoadState.Loading)
            {
                yield return null;
            }
            
            if (clip.loadState == AudioDataLoadState.Loaded)
            {
                // A StopAudio, StopMusic or Stop call made during the load sets this flag to true,
                // which cancels the pending playback.
                if (mNeedStopAudioDic.ContainsKey(key) && mNeedStopAudioDic[key])
                {
                    yield break;
                }

                // 背景音乐，其余的几个都是音效
                if (type == SoundType.BG)
                {
                    // Only one tracked background track exists at a time. The previous one is
                    // stopped and released before it is replaced.
                    if (music != null)
                    {
                        music.StopAndRelease();
                    }

                    music = Play(key, clip, type, GetVolume(type), loop);
                }
                else
                {
                    // Effects are not kept in music. Each call takes a new pooled object.
                    Play(key, clip, type, GetVolume(type), loop);
                }
            }
        }

        private AudioController Play(string audioName, AudioClip clip, SoundType soundType, float volume = 1f, bool loop = false)
        {      
            GameObject sound = ResourcePools.Instance.GetObjectFromPool("Audio", "Prefabs/UISlots/", true);
            
            // The parent is created lazily and reactivated on every call, so all sounds stay
            // grouped under one "Audios" object even after it was deactivated.
            if (AudiosParent == null)
            {
                AudiosParent = new GameObject("Audios");
            }
            AudiosParent.SetActive(true);
            sound.transform.SetParent(AudiosParent.transform);
            sound.name = audioName;

            AudioController controller = sound.GetComponent<AudioController>();

            // Runs when the controller releases itself, for example through StopAndRelease. It
            // returns the object to the pool and removes the key, and for background music it also
            // clears music.
            controller.ReleaseAction = () =>
            {
                ReleaseAudioPrefab(controller, true, audioName);

                if (soundType == SoundType.BG)
                {
                    music = null;
                    mAudioDic.Remove(audioName);
                }
            };


            controller.Play(audioName, clip, soundType, volume, loop);

            // A later sound with the same name replaces the earlier entry. StopAudio and Pause
            // then reach only the newest one.
            mAudioDic[audioName] = controller;

            return controller;
        }

        /// <summary>
        /// 音乐大厅开启音乐
        /// </summary>
        public void StartPlayLobbyMusic()
        {
            // The lobby clip is loaded with an empty abName.
            AudioClip clip = ResourceManager.Instance.LoadAudio(LobbyMusicKey, "");
            if (clip == null)
            {
                DebugLog.LogErr("AudioClip is null : " + LobbyMusicKey);
                return;
            }

            TaskManager.Instance.CreatTask(PlayLobbyMusicAudioClip(LobbyMusicKey, clip), true);
        }

        /// <summary>
        /// 循环播放大厅音频
        /// </summary>
        private IEnumerator PlayLobbyMusicAudioClip(string audioName, AudioClip clip)
        {
            // lobbyMusic is static and is created only once. It is detached from any parent and
            // given DontDestoryMe, then reused on every later call.
            if (lobbyMusic == null)
            {
                GameObject sound = ResourcePools.Instance.GetObjectFromPool("Audio", "Prefabs/UISlots/", true);
                sound.name = audioName;
                sound.transform.SetParent(null);

                sound.GetOrAdd<DontDestoryMe>();

                lobbyMusic = sound.GetComponent<AudioController>();
            }

            while (clip.loadState == AudioDataLoadState.Loading)
            {
                yield return null;
            }

            if (clip.loadState == AudioDataLoadState.Loaded)
            {
                // Always starts looped at the background volume, then stops at once if muted. This
                // keeps the controller and clip around for PlayLobbyMusic to restart later.
                lobbyMusic.Play(audioName, clip, SoundType.BG, BgMusicVolume, true);

                if (IsBgMusicMute)
                {
                    StopLobbyMusic();
                }
            }
        }

        /// <summary>
        /// 暂停/继续播放大厅音乐
        /// </summary>
        /// <param name="pause">true:暂停，false:继续播放</param>
        public bool PauseLobbyMusic(bool pause)
        {
            if (lobbyMusic != null)
            {
                // Returns whatever the controller's Pause reports, or false when lobbyMusic was
                // never created.
                return lobbyMusic.Pause(pause);
            }
            return false;
        }

        /// <summary>
        /// 停止大厅音乐
        /// </summary>
        public bool StopLobbyMusic()
        {
            if (lobbyMusic != null)
            {
                // Stops without releasing, so the same lobbyMusic controller stays available for
                // PlayLobbyMusic.
                lobbyMusic.StopWithoutReleaseClip();
            }
            return false;
        }

        /// <summary>
        /// 再次激活播放大厅音乐
        /// </summary>
        public bool PlayLobbyMusic()
        {
            if (lobbyMusic != null)
            {
                // Mute is checked before the scene. Music resumes only when it is unmuted and the
                // current scene is none of the listed game, room, table or "GameLoading" scenes.
                if (IsBgMusicMute) // 背景音乐为0，则直接停止
                {
                    lobbyMusic.StopWithoutReleaseClip();
                }
                else if (HelperScene.CurrentIsGameScene() || HelperScene.CurrentIsRoomScene() || HelperScene.CurrentIsTableScene() || HelperScene.GetCurrentSceneName() == "GameLoading") // 游戏中不响
                {
                    lobbyMusic.StopWithoutReleaseClip();
                }
                else
                {
                    lobbyMusic.PlayWithClip();
                }
            }
            else
            {
                // 又有其他场景，会判断是否停止了，如果没停止，就不会播放lobbymusic
                StartPlayLobbyMusic();
            }
            return false;
        }

        /// <summary>
        /// 停止播放背景音乐
        /// </summary>
        public void StopMusic()
        {
            if (music != null)
            {
                // Flagging the name cancels any still-loading background clip with the same key,
                // so it won't start after this stop.
                mNeedStopAudioDic[music.AudioName] = true;
                music.StopAndRelease();
            }
        }

        /// <summary>
        /// 停止播放音效
        /// </summary>
        /// <param name="audioName">音频key</param>
        public void StopAudio(string audioName)
        {
            AudioController controller;
            mAudioDic.TryGetValue(audioName, out controller);
            if (controller == null)
            {
                return;
            }
            // The entry is removed only when the controller reports a successful stop. The stop
            // flag is set either way, so a pending load of this key is also cancelled.
            bool stopSuccess = controller.Stop(audioName);
            if (stopSuccess)
            {
                mAudioDic.Remove(audioName);
            }

            mNeedStopAudioDic[audioName] = true;
            DebugLog.UnityLog("StopAudio {0}, success = {1}, DicNum = {2}", audioName, stopSuccess, mAudioDic.Count);
        }


        /// <summary>
        /// 停止播放音效
        /// </summary>
        public void Stop()
        {
            // Stops and pools every tracked sound and flags each name as stopped. The dictionary
            // is cleared after the loop, because entries cannot be removed while it is being
            // enumerated.
            var iter = mAudioDic.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Value.Stop();
                ReleaseAudioPrefab(iter.Current.Value);
                mNeedStopAudioDic[iter.Current.Value.AudioName] = true;
                if (iter.Current.Value == music)
                {
                    music = null;
                }
            }
            mAudioDic.Clear();
            iter.Dispose();
        }

        public void StopNotLoop()
        {
            Stop(false);
        }

        public void StopLoop()
        {
            Stop(true);
        }

        private void Stop(bool stopLoop)
        {
            // Names are collected in mNeedDeleteAudioList and removed after the loop, since the
            // dictionary cannot change during enumeration. The list is reused across calls, so it
            // is cleared first.
            mNeedDeleteAudioList.Clear();
            var iter = mAudioDic.GetEnumerator();
            while (iter.MoveNext())
            {
                // The loop flag selects the set. StopLoop stops looping sounds and StopNotLoop
                // stops one-shots.
                if (iter.Current.Value.AudioSource.loop == stopLoop)
                {
                    iter.Current.Value.Stop();
                    ReleaseAudioPrefab(iter.Current.Value);
                    mNeedStopAudioDic[iter.Current.Value.AudioName] = true;
                    mNeedDeleteAudioList.Add(iter.Current.Value.AudioName);
                    if (iter.Current.Value == music)
                    {
                        music = null;
                    }
                }
            }

            for (int i = 0; i < mNeedDeleteAudioList.Count; i++)
            {
                mAudioDic.Remove(mNeedDeleteAudioList[i]);
            }
            
            iter.Dispose();
        }

        /// <summary>
        /// 暂停或继续播放音效
        /// </summary>
        /// <param name="audioName">音频key</param>
        /// <param name="pause">true:暂停，false:继续播放</param>
        public void Pause(string audioName, bool pause = false)
        {
            AudioController controller;
            mAudioDic.TryGetValue(audioName, out controller);
            if (controller == null)
            {
                return;
            }
            // Looks up one key and pauses or resumes it. The result is only logged, and unknown
            // keys are ignored.
            bool pauseSuccess = pause ? controller.Pause(audioName) : controller.UnPause(audioName);
            DebugLog.UnityLog("Pause ? {0} : {1}, success = {2}", pause, audioName, pauseSuccess);
        }

        /// <summary>
        /// 暂停或继续播放所有音效
        /// </summary>
        /// <param name="pause">true:暂停，false:继续播放</param>
        public void PauseAll(bool pause = false)
        {
            var iter = mAudioDic.GetEnumerator();
            while (iter.MoveNext())
            {
                // Applies to every sound tracked in mAudioDic. lobbyMusic is never added there, so
                // it is not affected.
                iter.Current.Value.Pause(pause);
            }
            iter.Dispose();
        }

        /// <summary>
        /// 根据类型获取音量
        /// </summary>
        /// <returns>音量</returns>
        /// <param name="type">音效类型</param>
        public float GetVolume(SoundType type)
        {
            // Every type other than BG and EFFECT plays at full volume 1.0. SpeakVolume is not
            // consulted.
            float volume = 1.0f;
            switch (type)
            {
                case SoundType.BG:
                    volume = BgMusicVolume;
                    break;
                case SoundType.EFFECT:
                    volume = EffectVolume;
                    break;
                default:
                    break;
            }
            return volume;

        }

        /// <summary>
        /// 根据音频类型设置音量
        /// </summary>
        /// <param name="type">音效类型</param>
        /// <param name="volume">音量</param>
        public void SetVolume(SoundType type, float volume)
        {
            // Types other than BG and EFFECT are ignored.
            switch (type)
            {
                case SoundType.BG:
                    BgMusicVolume = volume;
                    break;
                case SoundType.EFFECT:
                    EffectVolume = volume;
                    break;
                default:
                    break;
            }
        }

        public void AdjustMusicVolume()
        {
            // Both the per-game music and the lobby music follow the same background volume.
            if (music != null)
            {
                music.AudioSource.volume = GetVolume(SoundType.BG);
            }

            if (lobbyMusic != null)
            {
                lobbyMusic.AudioSource.volume = GetVolume(SoundType.BG);
            }

        }

        #endregion

        #region 释放资源

        private void ReleaseAudioPrefab(AudioController go, bool removeFromDic = true, string audioName = "")
        {
            // Returns the object to the pool. When removeFromDic is true, it also removes
            // audioName from mAudioDic; the default is "".
            ResourcePools.Instance.ReturnObjectToPool(go.gameObject);

            if (removeFromDic)
            {
                mAudioDic.Remove(audioName);
            }
                
        }

        #endregion

        #region 字段

        /// <summary>
        /// Public and static. Holds the current background-track controller from Play and becomes
        /// null once that controller is released or stopped.
        /// </summary>
        public static AudioController music;

        private const string KEY_SPEAK = "AudioManager.Speak";
        /// <summary>
        /// 本地保存key：背景音乐音量
        /// </summary>
        private const string KEY_BG = "AudioManager.BgMusic";
        /// <summary>
        /// 本地保存key：音效音量
        /// </summary>
        private const string KEY_EFFECT = "AudioManager.Effect";
        /// <summary>
        /// 本地保存key：静音前的背景音乐音量
        /// </summary>
        private const string KEY_BG_BEFORE_MUTE = "AudioManager.BgMusicBeforeMute";
        /// <summary>
        /// 本地保存key：静音前的音效音量
        /// </summary>
        private const string KEY_EFFECT_BEFORE_MUTE = "AudioManager.EffectBeforeMute";
        /// <summary>
        /// 大厅背景音乐的音频key
        /// </summary>
        private const string LobbyMusicKey = "hall_bm";
        /// <summary>
        /// 默认背景音乐音量
        /// </summary>
        private const float DefBgMusicVolume = 0.5f;
        /// <summary>
        /// 默认音效音量
        /// </summary>
        private const float DefEffectVolume = 0.5f;
        /// <summary>
        /// 默认语音音量
        /// </summary>
        private const float DefSpeakVolume = 1.0f;

        /// <summary>
        /// 这两个字段是为了解决再子游戏内，自动静音的问题的
        /// 但为了节省操作空间，不想每次进出游戏都要保存大厅的音量，所以用静态字段保存在缓存中，不需要每次写缓存
        /// 这样减少操作空间，避免游戏内调节背景音乐音量，退出游戏后该音量就变了，并不是期望的结果
        /// </summary>
        private static AudioController lobbyMusic;

        /// <summary>
        /// Maps each audio name to the controller of its most recent play.
        /// </summary>
        private Dictionary<string, AudioController> mAudioDic = new Dictionary<string, AudioController>();

        /// <summary>
        /// Scratch list reused by Stop(bool) to hold names that are removed after enumeration.
        /// </summary>
        private List<string> mNeedDeleteAudioList = new List<string>();

        /// <summary>
        /// Maps an audio name to true when a stop was requested. PlayAudioClip checks it after
        /// loading and resets it to false on each new play.
        /// </summary>
        private Dictionary<string, bool> mNeedStopAudioDic = new Dictionary<string, bool>();

        /// <summary>
        /// Created lazily as the parent for sounds from Play. Lobby music is kept outside it.
        /// </summary>
        private GameObject AudiosParent;

        #endregion
    }
}
