/*
 * Records the pressed object when a UI click arrives and passes it to HelperClick.OnClicked from
 * its own Update, so registered click callbacks run outside the EventSystem's dispatch.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Helper.EventSystems
{
    /// <summary>
    /// 兼容NGUI的UI点击
    /// </summary>
    internal class UGUIOnClick : MonoBehaviour, IPointerClickHandler
    {
        public bool OnLinsten;
        /// <summary>
        /// 点击的对象
        /// </summary>
        GameObject eventData;


        /// <summary>
        /// A click recorded just before disabling is dropped rather than delivered after
        /// re-enabling.
        /// </summary>
        private void OnDisable()
        {
                eventData = null;

        }
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // pointerPress is the object that took the press; a second click before the next
            // Update overwrites the first.
            this.eventData= eventData.pointerPress;
        }

        void Update()
        {
            if (eventData == null)
            {
                return;
            }
            if (OnLinsten)
            {
                // With OnLinsten false the pending click is still cleared below, so it is
                // discarded rather than kept.
                Singleton<HelperClick>.Instance.OnClicked(eventData);
            }
            eventData = null;
        }
    }
}
