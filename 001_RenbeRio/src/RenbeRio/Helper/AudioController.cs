/*
 * Drives one AudioSource for a single sound: Play assigns and starts a clip, and a finished
 * non-looping clip is released by clearing the clip and invoking ReleaseAction. Two paths can
 * release it. Update counts duration down while the clip plays and calls StopAndRelease once it
 * drops below zero, and the DelayRelease coroutine checks once after the clip's length. Once
 * either path has released, the clip is null and the other skips. The Stop, Pause and UnPause
 * variants differ in whether they clear the clip and whether they fire ReleaseAction.
 */
using UnityEngine;
using System.Collections;
using RenbeRio.Manager;
using System;

namespace RenbeRio.Helper
{
    public class AudioController : MonoBehaviour
    {
        public AudioSource AudioSource;
        /// <summary>
        /// Seconds left for the current non-looping clip. Update lowers it only while the source is
        /// playing, so paused time is not counted.
        /// </summary>
        private float duration;
        public string AudioName;
        public SoundType SoundsType;
        /// <summary>
        /// StopAndRelease, Stop(string) and DelayRelease invoke this on release; Stop(),
        /// StopWithoutReleaseClip and OnDisable do not.
        /// </summary>
        public System.Action ReleaseAction;
        public bool NeedStopBeforePlay;
        private void Awake()
        {
            if (AudioSource == null)
                AudioSource = GetComponent<AudioSource>();
        }

        void OnDisable()
        {
            // Disabling stops playback and drops the clip without calling ReleaseAction.
            AudioSource.Stop();
            AudioSource.clip = null;
        }

        void OnDestroy()
        {
            AudioSource.clip = null;
            AudioSource = null;
        }

        void Update()
        {
            if (!AudioSource.isPlaying)
                return;
            if (AudioSource.loop)  
                return;
            duration -= Time.deltaTime;
            if (duration < 0)
            {
                duration = 0;
                StopAndRelease();
            }
        }

        public void Play(string audioName, AudioClip clip, SoundType soundType, float volume = 1f, bool loop = false)
        {
            // A repeat call for the same clip while it plays is ignored. This only works when
            // audioName equals the clip's asset name, because it is compared with clip.name.
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying)
                return;

            SoundsType = soundType;
            AudioName = audioName;
            AudioSource.playOnAwake = true;
            AudioSource.enabled = true;
            AudioSource.clip = clip;
            AudioSource.loop = loop;
            AudioSource.priority = 255;
            AudioSource.volume = volume;
            AudioSource.Play();
            // Read after the clip is assigned, e.g. a 2.5 s clip gives a duration of 2.5 and a
            // release check 2.5 s later.
            duration = AudioSource.clip.length;
            if (!AudioSource.loop)
                StartCoroutine(DelayRelease(AudioSource.clip.length));
        }

        private IEnumerator DelayRelease(float time)
        {
            yield return new WaitForSeconds(time);
            if (AudioSource.clip != null && !AudioSource.isPlaying)
            {
                AudioSource.clip = null;
                if (ReleaseAction != null)
                    ReleaseAction();
            }
        }

        public bool StopAndRelease()
        {
            // Returns false and does nothing when no clip is set or the GameObject is inactive.
            if (AudioSource.clip != null && gameObject.activeSelf)
            {
                AudioSource.Stop();
                AudioSource.clip = null;
                if (ReleaseAction != null)
                    ReleaseAction();
                return true;
            }
            return false;
        }

        public bool Stop()
        {
            if (AudioSource.clip != null && gameObject.activeSelf)
            {
                AudioSource.Stop();
                AudioSource.clip = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike Stop(), this keeps the clip assigned but does fire ReleaseAction, and it acts
        /// only if that named clip is currently playing.
        /// </summary>
        public bool Stop(string audioName)
        {
            if (string.IsNullOrEmpty(audioName)) return false;
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying)
            {
                AudioSource.Stop();
                if (ReleaseAction != null)
                    ReleaseAction();
                return true;
            }
            return false;
        }

        public bool Pause(string audioName)
        {
            if (string.IsNullOrEmpty(audioName)) return false;
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying)
            {
                AudioSource.Pause();
                return true;
            }
            return false;
        }

        public bool UnPause(string audioName)
        {
            if (string.IsNullOrEmpty(audioName)) return false;
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && !AudioSource.isPlaying)
            {
                AudioSource.UnPause();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only when no clip is set; otherwise it returns true, even when the source
        /// was already in the requested state.
        /// </summary>
        public bool Pause(bool pause)
        {
            if (null == AudioSource.clip) return false;
            if (pause)
            {
                if (AudioSource.isPlaying)
                {
                    AudioSource.Pause();
                }
                return true;
            }
            else
            {
               if (AudioSource.isPlaying == false)
               {
                   AudioSource.UnPause();
                   return true;
               }
 
            }
			return true;
        }

        /// <summary>
        /// Stops playback but keeps the clip, so PlayWithClip can start it again from the
        /// beginning.
        /// </summary>
        public bool StopWithoutReleaseClip()
        {
            if (AudioSource.clip != null && gameObject.activeSelf)
            {
                AudioSource.Stop();
                return true;
            }
            return false;
        }

        //仅播出  不设置预制体   搭配 StopWithoutReleaseClip 使用
        public bool PlayWithClip()
        {
            if (AudioSource.clip != null && gameObject.activeSelf && !AudioSource.isPlaying)
            {
                AudioSource.Play();
                return true;
            }
            return false;
        }
    }
}
