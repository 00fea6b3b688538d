/*
 * Forces one disable and re-enable cycle on the InputField on the same object. Once more than 0.1
 * seconds of frame time have built up, it disables the field. The next Update that finds the field
 * disabled re-enables it and destroys this component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    public class HelperFixInput:MonoBehaviour
    {
        private float mAllUpdate;
        private float mGap=0.1f;

        private InputField mInput;

        public HelperFixInput()
        {
        }


        void Start()
        {
            mInput = GetComponent<InputField>();
        }

        public void Update()
        {
            mAllUpdate += Time.deltaTime;
            if (!mInput.enabled)
            {
                mInput.enabled = true;
                Destroy(this);
                return;
            }

            if (mAllUpdate > mGap)
            {
                mInput.enabled = false;
            }
        }

    }
}
