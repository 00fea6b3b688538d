/*
 * Passes a nonzero State to the Animator's "State" integer once in the next Update, then resets
 * State to 0, so each value set is sent once and 0 is never sent.
 */
using UnityEngine;

namespace RenbeRio.Helper
{
    public class HelperSetAnimState : MonoBehaviour
    {
        public int State = 0;
        Animator anim;

        public void Set(int State)
        {
            this.State = State;
        }

        public void Start()
        {
            anim = GetComponent<Animator>();
        }

        public void Update()
        {
            if (State != 0)
            {
                anim.SetInteger("State", State);
            }
            State = 0;
        }
    }
}
