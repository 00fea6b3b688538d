/*
 * Moves two UI lights around the edges of this object's rect in mirror image, looping forever.
 * Start measures the rect once, derives leg durations from a fixed speed, and builds one DOTween
 * sequence. OnDestroy kills the sequence. The top light slides left and then down, and the bottom
 * light slides right and then up. Both grow on the horizontal leg and shrink on the vertical leg.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenbeRio.Modules
{
    public class MovingLight : MonoBehaviour
    {
        public RectTransform TopLight;
        public RectTransform BottomLight;
        private float width;
        private float height;
        private float smallScale = 0.2f;
        private float largeScale = 1.0f;
        /// <summary>
        /// Rect units per second, for example 600 wide gives a 4 second horizontal leg.
        /// </summary>
        private float speed = 150;

        private float horizontalDuration;
        private float verticalDuration;
        private Sequence sequence;

        void Start()
        {
            init();

            playAnim();
        }

        void OnDestroy()
        {
            sequence?.Kill();
        }

        private void init()
        {
            initParameter();

            calculateDuration();
        }

        private void initParameter()
        {
            // Size is read only once at Start, so later resizes are not picked up.
            RectTransform screenRect = GetComponent<RectTransform>();
            width = screenRect.rect.width;
            height = screenRect.rect.height;
        }

        private void calculateDuration()
        {
            // Width 600 and height 300 give 4 seconds and 2 seconds.
            horizontalDuration = width / speed;
            verticalDuration = height / speed;
        }

        private void playAnim()
        {
            sequence = DOTween.Sequence();
            sequence.Append(horizontalMove());
            // Join runs the scale alongside the move. With 4 and 2 seconds the scale takes
            // (2+4)/2=3 seconds and then holds at 1.0 until the 4-second move ends.
            sequence.Join(horizontalScale());

            sequence.Append(verticalMove());
            sequence.Join(verticalSacle());

            // Minus one loops forever. Each loop restarts from the first tween, so both lights
            // jump back to the origin at small scale.
            sequence.SetLoops(-1);
        }

        private Tweener horizontalMove()
        {
            return DOTween.To(delegate(float deltaX)
                {
                    // Opposite signs make the two lights mirror each other about the origin.
                    TopLight.anchoredPosition = new Vector2(-deltaX, 0);
                    BottomLight.anchoredPosition = new Vector2(deltaX, 0);
                }, 0, width, horizontalDuration)
                .SetEase(Ease.Linear);
        }

        private Tweener horizontalScale()
        {
            return DOTween.To(delegate(float scale)
                {
                    TopLight.localScale = new Vector2(scale, scale);
                    BottomLight.localScale = new Vector2(scale, scale);
                }, smallScale, largeScale, (verticalDuration + horizontalDuration) / 2)
                .SetEase(Ease.Linear);
        }

        private Tweener verticalMove()
        {
            return DOTween.To(delegate(float deltaY)
                {
                    // The horizontal leg ends at ±width, so that x is held while y travels the
                    // height.
                    TopLight.anchoredPosition = new Vector2(-width, -deltaY);
                    BottomLight.anchoredPosition = new Vector2(width, deltaY);
                }, 0, height, verticalDuration)
                .SetEase(Ease.Linear);
        }

        private Tweener verticalSacle()
        {
            return DOTween.To(delegate(float scale)
                {
                    TopLight.localScale = new Vector2(scale, scale);
                    BottomLight.localScale = new Vector2(scale, scale);
                }, largeScale, smallScale, verticalDuration)
                .SetEase(Ease.Linear);
        }
    }

}
