/*
 * MonoBehaviour that plays a UI sound through AudioManager when a pointer event matching its
 * configured trigger reaches its object. Only the OnClick and OnDown triggers produce sound. The
 * type field selects "btn_press" for Nomal or "dialog_pop" for PopDialog, both played as EFFECT.
 * Every other handler checks its trigger but does nothing, and because trigger defaults to OnDown,
 * a component left unchanged in the inspector sounds on press.
 */
using RenbeRio;
using RenbeRio.Manager;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Modules
{
    /// <summary>
    /// UI按钮播放声音
    /// </summary>
    [AddComponentMenu("RenbeRio/Play Sound")]
    public class UIPlaySound : MonoBehaviour,  IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, ISelectHandler, IUpdateSelectedHandler
    {
        //音效类型
        public enum BtnSoundType
        {
            Nomal,
            PopDialog,
        }

        //事件触发
        public enum Trigger
        {
            OnClick, /// /// OnPointerClick 3D和UI事件

            OnDown,  /// OnPointerDown 3D和UI事件

            OnEnter,  /// OnPointerEnter 3D和UI事件

            OnExit,  /// OnPointerExit 3D和UI事件

            OnUp,  /// OnPointerUp 3D和UI事件

            OnSelect,  /// OnSelect UI事件

            OnBeginDrag,  /// OnBeginDrag UI事件

            OnEndDrag,  /// OnEndDrag UI事件
        }

        /// <summary>
        /// Defaults to Nomal, the first enum value, unless set in the inspector.
        /// </summary>
        public BtnSoundType type;
        public Trigger trigger = Trigger.OnDown;

        //鼠标点击
        public void OnPointerClick(PointerEventData eventData)
        {
            // Unity raises OnPointerClick only when press and release happen on the same object,
            // so the OnClick trigger sounds on release rather than on press.
            if (trigger == Trigger.OnClick)
            {
                if (type == BtnSoundType.Nomal)
                {
                    AudioManager.Instance.Play("btn_press", SoundType.EFFECT);
                }

                // The two type checks are separate ifs, but since type holds a single value, at
                // most one sound plays per event.
                if (type == BtnSoundType.PopDialog)
                {
                    AudioManager.Instance.Play("dialog_pop", SoundType.EFFECT);
                }
            }
        }

        //鼠标按下
        public void OnPointerDown(PointerEventData eventData)
        {
            // With the default OnDown trigger, this is the handler that normally plays the sound,
            // as soon as the pointer goes down.
            if (trigger == Trigger.OnDown)
            {
                if (type == BtnSoundType.Nomal)
                {
                    AudioManager.Instance.Play("btn_press", SoundType.EFFECT);
                }
                if (type == BtnSoundType.PopDialog)
                {
                    AudioManager.Instance.Play("dialog_pop", SoundType.EFFECT);
                }
            }
        }

        //鼠标进入UI
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (trigger == Trigger.OnEnter)
            {
            }
        }

        //鼠标离开UI
        public void OnPointerExit(PointerEventData eventData)
        {
            if (trigger == Trigger.OnExit)
            {
            }
        }

        //鼠标弹起
        public void OnPointerUp(PointerEventData eventData)
        {
            if (trigger == Trigger.OnUp)
            {
            }
        }

        //选中UI元素
        public void OnSelect(BaseEventData eventData)
        {
            if (trigger == Trigger.OnSelect)
            {
            }
        }
        //选中UI后更新
        public void OnUpdateSelected(BaseEventData eventData)
        {
        }

        //开始拖拽
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (trigger == Trigger.OnBeginDrag)
            {
            }
        }

        //结束拖拽
        public void OnEndDrag(PointerEventData eventData)
        {
            if (trigger == Trigger.OnEndDrag)
            {
            }
        }

        //拖拽
        public void OnDrag(PointerEventData data)
        {
        }
    }
}
