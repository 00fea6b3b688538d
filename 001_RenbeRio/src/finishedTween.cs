/*
 * Holds clean-up helpers. FinishSelf destroys the parent, and this object with it, when a parent
 * exists, and otherwise destroys this object immediately. finishSelf destroys it after half a
 * second. StartTimng destroys it once its own sprite animation stops, checking every half second
 * by sending StartTimng again.
 */
using UnityEngine;
using System.Collections;

public class finishedTween : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    void FinishSelf()
    {
        if (this.transform.parent != null)
        {
            Destroy(this.transform.parent.gameObject);
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
	        

    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    IEnumerator finishSelf()
    {
        yield return new WaitForSeconds(0.5f);

        Destroy(this.gameObject);
    }

    IEnumerator StartTimng()
    {
        UISpriteAnimation anim = gameObject.GetComponent<UISpriteAnimation>();
        if (!anim.isPlaying)
        {
            anim.enabled = false;
            Destroy(this.gameObject);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            this.SendMessage("StartTimng");
        }
    }
}
