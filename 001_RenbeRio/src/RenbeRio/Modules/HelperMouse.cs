/*
 * Draws a software mouse cursor with IMGUI and swaps its texture between normal, hover and press.
 * Awake destroys this component as soon as it wakes. About every 0.02 seconds, Update shows the
 * press texture while either main mouse button is held. Otherwise it raycasts the UI under the
 * pointer and picks hover or normal depending on whether the top hit, its parent or its
 * grandparent looks clickable. OnGUI draws the current texture at the pointer every GUI pass.
 * Results for the clickable check are cached by a key made from hit-object names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class HelperMouse : MonoBehaviour
    {
        public GraphicRaycaster Raycaster;
        public Texture normalTexture;
        public Texture hoverTexture;
        public Texture pressTexture;
        Texture currentTexture;

        PointerEventData EventData;
        List<RaycastResult> RayResult = new List<RaycastResult>();
        GameObject LastGameobject;
        /// <summary>
        /// Holds the seconds gathered since the last cursor update.
        /// </summary>
        float UpdateTimes;

        List<string> FlagTags = new List<string>()
        {
            "Button", "MouseHover"
        };

        void Awake()
        {
            Destroy(this);
        }
        void Start()
        {
            currentTexture = normalTexture;
            EventData = new PointerEventData(EventSystem.current);
            if (Raycaster == null)
            {
                Raycaster =
                    GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
            }
        }

        void Update()
        {
            // The check comes before the add, so at 60 fps (about 0.0167 s per frame) the sums go
            // 0.0167, then 0.0333, and the third frame runs the logic. The logic therefore runs
            // about every third frame.
            if (UpdateTimes < 0.02f)
            {
                UpdateTimes += Time.deltaTime;
                return;
            }

            UpdateTimes = 0.0f;
            if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
            {
                currentTexture = pressTexture;
            }
            else
            {
                // After release only the press texture is reset. A hover texture stays until a
                // raycast changes it.
                if (currentTexture == pressTexture)
                {
                    currentTexture = normalTexture;
                }
                Raycast();
            }
        }

        void OnGUI()
        {
            Vector3 pos = Input.mousePosition;
            // IMGUI measures y from the top, so the mouse y is flipped. The texture's top-left
            // corner sits at the pointer, drawn at its native size.
            GUI.DrawTexture(new Rect(pos.x, Screen.height - pos.y, currentTexture.width, currentTexture.height),
                currentTexture);
        }

        void Raycast()
        {
            //屏幕采取像素坐标,判断是否进入UI
            EventData.position = Input.mousePosition;
            RayResult.Clear();
            Raycaster.Raycast(EventData, RayResult);
            // If nothing is hit, or the top hit is unchanged, the texture stays as it is.
            // Evaluating only on a change keeps the clickable check off the per-update path.
            if (RayResult.Count == 0)
            {
                return;
            }

            if (RayResult[0].gameObject == LastGameobject)
            {
                return;
            }

            LastGameobject = RayResult[0].gameObject;
            if (CheckRayResultCanOpertion())
            {
                currentTexture = hoverTexture;
            }
            else
            {
                currentTexture = normalTexture;
            }
        }

        /// <summary>
        /// Maps a key made from hit names to the result of the clickable check. The cache is never
        /// cleared, so objects that share names share a result.
        /// </summary>
        private Dictionary<string, bool> CanOprtionCache = new Dictionary<string, bool>();

        private bool CheckRayResultCanOpertion()
        {
            // The key joins the names of up to three top hits. For example, hits named Icon and
            // Btn give the key "IconBtn".
            string tagName = RayResult[0].gameObject.name;
            if (RayResult.Count > 1)
            {
                tagName += RayResult[1].gameObject.name;
            }

            if (RayResult.Count > 2)
            {
                tagName += RayResult[2].gameObject.name;
            }

            if (CanOprtionCache.ContainsKey(tagName))
            {
                return CanOprtionCache[tagName];
            }

            // Checks go from the top hit up to its parent and then its grandparent. At each level
            // a flag tag, a Button or an EventTrigger counts as clickable. The parent is examined
            // only with at least 2 hits, and the grandparent only with at least 3.
            if (FlagTags.Contains(RayResult[0].gameObject.tag))
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            Button b = RayResult[0].gameObject.GetComponent<Button>();
            if (b != null)
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            EventTrigger ebe = RayResult[0].gameObject.GetComponent<EventTrigger>();
            if (ebe != null)
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            if (RayResult.Count < 2)
            {
                CanOprtionCache[tagName] = false;
                return false;
            }

            if (RayResult[0].gameObject.transform.parent == null)
            {
                CanOprtionCache[tagName] = false;
                return false;
            }

            if (FlagTags.Contains(RayResult[0].gameObject.transform.parent.tag))
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            Button b2 = RayResult[0].gameObject.transform.parent.GetComponent<Button>();
            if (b2 != null)
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            EventTrigger eb2e = RayResult[0].gameObject.transform.parent.GetComponent<EventTrigger>();
            if (eb2e != null)
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            if (RayResult.Count < 3)
            {
                CanOprtionCache[tagName] = false;
                return false;
            }

            if (RayResult[0].gameObject.transform.parent.parent == null)
            {
                CanOprtionCache[tagName] = false;
                return false;
            }

            if (FlagTags.Contains(RayResult[0].gameObject.transform.parent.parent.tag))
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            Button b3 = RayResult[0].gameObject.transform.parent.parent.GetComponent<Button>();
            if (b3 != null)
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            EventTrigger eb3e = RayResult[0].gameObject.transform.parent.parent.GetComponent<EventTrigger>();
            if (eb3e != null)
            {
                CanOprtionCache[tagName] = true;
                return true;
            }

            CanOprtionCache[tagName] = false;
            return false;
        }
    }
}
