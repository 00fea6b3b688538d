// Stand-in for the Unity engine: cameras, renderers, sound, animation, particles and physics; plain holders of the
// values set on them. Playing does nothing visible or audible.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Every camera maps as orthographic with size 5 here; Unity cameras default to
        /// perspective, where a screen point's z is its distance from the camera.
        /// </summary>
        private const float OrthographicSize = 5f;
        private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Lifecycle.SceneObjects())
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera c = (Camera)Lifecycle.FindExisting(go, typeof(Camera));
                        if (c != null && c.enabled)
                        {
                            return c;
                        }
                    }
                }
                return null;
            }
        }

        public RenderTexture targetTexture { get; set; }

        public int cullingMask { get; set; } = -1;

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        public Rect pixelRect
        {
            // Ignores targetTexture; Unity measures a camera rendering into a texture against that
            // texture's size, not the screen.
            get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
            set { m_Rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }

        private float UnitsPerPixel
        {
            get { return OrthographicSize * 2f / Math.Max(1f, pixelRect.height); }
        }

        // Orthographic mapping around the camera's place: the middle of its pixel rectangle is the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect pr = pixelRect;
            float u = UnitsPerPixel;
            Vector3 scale = transform.lossyScale;
            Vector3 local = new Vector3((position.x - pr.x - pr.width / 2f) * u / Safe(scale.x), (position.y - pr.y - pr.height / 2f) * u / Safe(scale.y), position.z / Safe(scale.z));
            return transform.TransformPoint(local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Rect pr = pixelRect;
            float u = UnitsPerPixel;
            Vector3 local = Vector3.Scale(transform.InverseTransformPoint(position), transform.lossyScale);
            return new Vector3(local.x / u + pr.x + pr.width / 2f, local.y / u + pr.y + pr.height / 2f, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, transform.rotation * Vector3.forward);
        }

        private static float Safe(float f)
        {
            return f == 0f ? 1f : f;
        }

        /// <summary>
        /// Draws nothing; Unity's Camera.Render renders the view, into targetTexture when one is
        /// set.
        /// </summary>
        public void Render()
        {
        }
    }

    public class Renderer : Component
    {
        private Material[] m_Materials = new Material[0];

        public Material[] materials
        {
            // Gives the held array itself; Unity's getter returns a new array and gives the
            // renderer its own copies of the materials.
            get { return m_Materials; }
            set { m_Materials = value ?? new Material[0]; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
    }

    public enum AudioDataLoadState
    {
        Loading = 1,
        Loaded = 2
    }

    // No audio data is ever read: a clip is loaded and has no length.
    public sealed class AudioClip : Object
    {
        public float length
        {
            get { return 0f; }
        }

        public AudioDataLoadState loadState
        {
            get { return AudioDataLoadState.Loaded; }
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    // Playing keeps time: isPlaying stays true until the clip's length has passed (or for good when looping).
    public sealed class AudioSource : Behaviour
    {
        private float m_StartedAt = -1f;
        private float m_PausedAt = -1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public int priority { get; set; } = 128;

        public bool isPlaying
        {
            get
            {
                if (m_StartedAt < 0f || m_PausedAt >= 0f || clip == null)
                {
                    return false;
                }
                // Clips here have length 0, so a non-looping source stops playing at once; in
                // Unity it plays until the clip ends.
                return loop || Time.time - m_StartedAt < clip.length;
            }
        }

        public void Play()
        {
            m_StartedAt = Time.time;
            m_PausedAt = -1f;
        }

        public void Stop()
        {
            m_StartedAt = -1f;
            m_PausedAt = -1f;
        }

        public void Pause()
        {
            if (m_StartedAt >= 0f && m_PausedAt < 0f)
            {
                m_PausedAt = Time.time;
            }
        }

        public void UnPause()
        {
            if (m_PausedAt >= 0f)
            {
                m_StartedAt += Time.time - m_PausedAt;
                m_PausedAt = -1f;
            }
        }
    }

    public sealed class Animator : Behaviour
    {
        private readonly System.Collections.Generic.Dictionary<string, object> m_Parameters = new System.Collections.Generic.Dictionary<string, object>();
        private string m_State;

        public float speed { get; set; } = 1f;

        public void Play(string stateName)
        {
            m_State = stateName;
        }

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            m_Parameters[name] = value;
        }
    }

    public sealed class Animation : Behaviour
    {
        private bool m_Playing;

        public bool Play()
        {
            // Always succeeds; Unity's Animation.Play returns false when there is no default clip
            // to play.
            m_Playing = true;
            return true;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public sealed class ParticleSystem : Component
    {
        private bool m_Playing;

        public void Play(bool withChildren)
        {
            SetPlaying(true, withChildren);
        }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            // stopBehavior is ignored: Unity clears live particles for StopEmittingAndClear and
            // lets them die out for StopEmitting.
            SetPlaying(false, withChildren);
        }

        private void SetPlaying(bool playing, bool withChildren)
        {
            m_Playing = playing;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
                {
                    child.m_Playing = playing;
                }
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        internal virtual bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        public Vector3 center { get; set; }

        // Slab test against the box in the collider's local space.
        internal override bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformVector(ray.direction);
            Vector3 half = size * 0.5f;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < -half[i] || o[i] > half[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[i] - o[i]) / d[i];
                float t2 = (half[i] - o[i]) / d[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            // A ray starting inside the box hits at distance 0 here; Unity's Physics.Raycast does
            // not report colliders containing the ray's origin.
            if (tMax < Math.Max(tMin, 0f))
            {
                return false;
            }
            Vector3 point = transform.TransformPoint(o + d * Math.Max(tMin, 0f) + center);
            float distance = (point - ray.origin).magnitude;
            if (distance > maxDistance)
            {
                return false;
            }
            hit.m_Collider = this;
            hit.m_Distance = distance;
            return true;
        }
    }

    public static class Physics
    {
        private const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // The nearest enabled collider on an active object in the layer mask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (GameObject go in Lifecycle.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    Collider col = c as Collider;
                    RaycastHit hit;
                    if (col != null && col.enabled && !col.m_Destroyed && col.Raycast(ray, out hit, maxDistance) && (!found || hit.m_Distance < hitInfo.m_Distance))
                    {
                        hitInfo = hit;
                        found = true;
                    }
                }
            }
            return found;
        }
    }
}
