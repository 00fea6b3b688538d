/*
 * Shows a downloaded picture in the Image on the same object and keeps the bytes in a disk cache,
 * so the same address is read from a file next time. Replace records the address and tries the
 * cached file first. On a cache miss it starts the Download coroutine, and Show decodes the bytes
 * into a sprite. Every outcome goes through Done to OnDoneCall. mUrl is shared with Download, so a
 * download that finishes after a newer Replace is dropped.
 */
using System;
using System.Collections;
using System.IO;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Shows a picture from a web address in the Image beside it. A picture once downloaded is kept
    /// under Images/ in the persistent data path and read from there the next time. OnDoneCall hears
    /// whether the picture is shown and whether it was downloaded this time.
    /// </summary>
    public class HelperWebImage : MonoBehaviour
    {
        /// <summary>
        /// The first flag is whether the bytes decoded. The second is true when a network fetch was
        /// made, even a failed one, and false for a cache hit or an empty address.
        /// </summary>
        public Action<bool, bool> OnDoneCall;

        private Image mTargetImage;
        private string mUrl;

        public Image TargetImage
        {
            get
            {
                // Looked up once. If the object has no Image, Show still returns true but sets no
                // sprite.
                if (mTargetImage == null)
                {
                    mTargetImage = GetComponent<Image>();
                }
                return mTargetImage;
            }
        }

        /// <summary>
        /// Returns null when there is no object or no address.
        /// </summary>
        public static HelperWebImage Set(GameObject gameObject, string url)
        {
            if (gameObject == null || string.IsNullOrEmpty(url))
            {
                return null;
            }

            // An existing component is reused, so a second Set on the same object replaces its
            // address.
            HelperWebImage webImage = gameObject.GetComponent<HelperWebImage>();
            if (webImage == null)
            {
                webImage = gameObject.AddComponent<HelperWebImage>();
            }
            webImage.Replace(url);
            return webImage;
        }

        public void Replace(string url)
        {
            // Stored before any check, so an earlier pending download sees the mismatch and stops.
            mUrl = url;
            if (string.IsNullOrEmpty(url))
            {
                Done(false, false);
                return;
            }

            string cachePath = GetCachePath(url);
            if (File.Exists(cachePath))
            {
                // The cache read blocks. Cached bytes that fail to decode report false, and the
                // file stays.
                Done(Show(File.ReadAllBytes(cachePath)), false);
                return;
            }

            StartCoroutine(Download(url, cachePath));
        }

        IEnumerator Download(string url, string cachePath)
        {
            WWW www = new WWW(url);
            yield return www;

            // A later Replace has asked for another picture.
            if (url != mUrl)
            {
                yield break;
            }

            if (!string.IsNullOrEmpty(www.error) || www.bytes.Length == 0)
            {
                DebugLog.LogErr("HelperWebImage Download Fail: {0}, {1}", url, www.error);
                Done(false, true);
                yield break;
            }

            bool shown = Show(www.bytes);
            // Only bytes that decoded are written here.
            if (shown)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(cachePath));
                    File.WriteAllBytes(cachePath, www.bytes);
                }
                catch (Exception e)
                {
                    // A failed save is only logged, and the picture still counts as shown.
                    DebugLog.LogException("HelperWebImage Save Fail: {0}", e, cachePath);
                }
            }
            Done(shown, true);
        }

        bool Show(byte[] bytes)
        {
            // LoadImage resizes this 2x2 texture to the decoded picture's size.
            Texture2D texture = new Texture2D(2, 2);
            if (!texture.LoadImage(bytes))
            {
                return false;
            }

            if (TargetImage != null)
            {
                TargetImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            return true;
        }

        void Done(bool state, bool download)
        {
            if (OnDoneCall != null)
            {
                OnDoneCall(state, download);
            }
        }

        static string GetCachePath(string url)
        {
            // The file name is the MD5Helper string of the address, so one address always maps to
            // one file under Images.
            return Path.Combine(Path.Combine(Application.persistentDataPath, "Images"), MD5Helper.GetMD5Str(url));
        }
    }
}
