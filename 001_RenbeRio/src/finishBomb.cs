/*
 * Destroys its GameObject either half a second after finishSelf starts, or once the child "bomb"
 * animation stops. StartTimng checks the animation every 0.2 seconds by sending StartTimng to
 * itself again.
 */
using UnityEngine;
using System.Collections;

public class finishBomb : MonoBehaviour
{
    IEnumerator finishSelf()
    {
        yield return new WaitForSeconds(0.5f);

        Destroy(this.gameObject);
    }

    IEnumerator StartTimng()
    {
        UISpriteAnimation anim = gameObject.transform.Find("bomb").GetComponent<UISpriteAnimation>();
        if (!anim.isPlaying)
        {
            anim.enabled = false;
            Destroy(this.gameObject);
        }
        else
        {
            yield return new WaitForSeconds(0.20f);
            this.SendMessage("StartTimng");
        }
    }
}
