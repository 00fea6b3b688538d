/*
 * Shows a money effect for three seconds and then hands over to the Count display. Show loads and
 * places the prefab under the tip panel. A static flag blocks a second copy while one is alive,
 * and OnDestroy clears that flag. Each instance plays a sound on Start and destroys itself after
 * three seconds of accumulated frame time, then calls Count.Show.
 */
using UnityEngine;
using RenbeRio.Manager;
using RenbeRio;

public class Money : MonoBehaviour
{
    float time = 0f;
    static bool isShow = false;
    void Update()
    {
        time += Time.deltaTime;
        // The time is summed from deltaTime, so it follows the game's time scale. Count.Show runs
        // in the same frame as Destroy.
        if (time >= 3f)
        {
            Destroy(gameObject);
            Count.Show();
        }
    }

    void Start()
    {
        Singleton<AudioManager>.Instance.PlayXLCH("xl_11-0-0-6", SoundType.EFFECT, false);
    }

    void OnDestroy()
    {
        // The flag is cleared here rather than in Update, so a Show call is allowed again however
        // the object gets destroyed.
        isShow = false;
    }

    public static void Show()
    {
        if (isShow)
        {
            return;
        }
        // Count is cleared before the effect appears, and it is shown again when the effect ends.
        Count.BeforeClean();
        GameObject go = Resources.Load("Prefabs/Game/Money", typeof(GameObject)) as GameObject;
        GameObject prefab = Instantiate(go) as GameObject;
        prefab.transform.parent = GameRootPanel.Instance.PanelTip;
        prefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        // The negative z places the effect in front of other content under PanelTip.
        prefab.transform.localPosition = new Vector3(0.0f, 0.0f, -25.0f);

        isShow = true;
    }
}
