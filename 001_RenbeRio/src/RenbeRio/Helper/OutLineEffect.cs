/*
 * Plays a short glow on click by cloning this object, stripping the clone's Animator, EventTrigger
 * and OutLineEffect, and placing it as a child at the original's position. Over 0.4 s the clone
 * scales from 1 to 1.2. Meanwhile its alpha, set through an added HelperSetAlpha, rises from 0 to
 * 0.25 in 0.1 s and falls back to 0 over the next 0.2 s. The clone is destroyed at 0.4 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
namespace RenbeRio.Helper
{
    /// <summary>
    /// 点击轮廓光特效
    /// </summary>
    public class OutLineEffect : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 克隆的对对象
        /// </summary>
        private GameObject mClone;
        /// <summary>
        /// 脚本设置透明度组件
        /// </summary>
        private HelperSetAlpha mAlpha;
        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Removes the clone from a previous click, so rapid clicks keep only the newest one.
            Destroy(mClone);
            mClone = Instantiate(this.gameObject);
            var animator = mClone.GetComponent<Animator>();
            if(animator != null)
            {
                // The removals stop the clone from animating, carrying event handlers and spawning
                // clones of its own when clicked.
                Destroy(animator);
            }
            var eventTrigger = mClone.GetComponent<EventTrigger>();
            if(eventTrigger != null)
            {
                Destroy(eventTrigger);
            }
            var effet = mClone.GetComponent<OutLineEffect>();
            if(effet != null)
            {
                Destroy(effet);
            }
            mAlpha = mClone.AddComponent<HelperSetAlpha>();
            // Starts invisible, so nothing shows before the first tween step.
            mAlpha.Alpha = 0;
            // SetParent keeps the world position, so local position and scale are reset right
            // after to sit exactly on the original.
            mClone.transform.SetParent(this.transform);
            mClone.transform.localPosition = Vector3.zero;
            mClone.transform.localScale = Vector3.one;
            mClone.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.4f);
            // Both tweens write through SetAlpha into mAlpha; the second waits 0.1 s, so they run
            // back to back for 0.3 s in total.
            DOTween.To(SetAlpha, 0, 0.25f, 0.1f);
            DOTween.To(SetAlpha, 0.25f, 0, 0.2f).SetDelay(0.1f);
            Destroy(mClone, 0.4f);
        }
        /// <summary>
        /// 设置打透明度
        /// </summary>
        /// <param name="value"></param>
        private void SetAlpha(float value)
        {
            mAlpha.Alpha = value;
        }
    }
}
