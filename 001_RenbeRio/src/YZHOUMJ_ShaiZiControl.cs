/*
 * Plays a dice-roll sprite animation and then shows two dice faces. Update cycles Sprites on the
 * Ani image. SetShaiZiNum waits a short delay, then hides the animation and shows the Result node
 * with the face sprites, and later destroys the whole Root.
 */
using UnityEngine;
using RenbeRio.Modules;
using SLua;
using UnityEngine.UI;
using RenbeRio.Helper;

[CustomLuaClass]
public class YZHOUMJ_ShaiZiControl : MonoBehaviour
{
    public Sprite[] Sprites;
    public float speed;
    public GameObject Root;
    public GameObject Shaizi1;
    public GameObject Shaizi2;
    private Image spriterenderer;
    private bool key_stop;

    void Start()
    {
        spriterenderer = Root.transform.Find("Ani").transform.GetComponent<Image>();
        Root.transform.Find("Result").gameObject.SetActive(false);
        spriterenderer.SetNativeSize();
    }

    void Update()
    {
        // The frame index follows elapsed time: with speed 10 and 6 sprites, Time.time 1.25 gives
        // 12 % 6 = 0, so the animation wraps.
        int index = (int)(Time.time * speed) % Sprites.Length;
        if (index >= Sprites.Length - 1)
        {
            key_stop = true;
        }
        spriterenderer.sprite = Sprites[index];
    }

    public void HideAni()
    {
        Root.transform.Find("Ani").gameObject.SetActive(false);
        Root.transform.Find("Result").gameObject.SetActive(true);
    }
    /// <summary>
    /// 设置骰子数
    /// </summary>
    public void SetShaiZiNum(int num1, int num2)
    {
        HelperTimer.Wait(0.25f, () =>
        {
            HideAni();
            // Face sprites are looked up by "num_" plus the die value, so 3 gives "num_3".
            Shaizi1.transform.GetComponent<Image>().sprite = GameObject.Find("MJ_Other_Img").transform.GetComponent<ImageTitle>().Get(string.Format("num_{0}", num1));
            Shaizi2.transform.GetComponent<Image>().sprite = GameObject.Find("MJ_Other_Img").transform.GetComponent<ImageTitle>().Get(string.Format("num_{0}", num2));
        });

        // Root is destroyed one second after the faces appear, which removes the animation and the
        // result together.
        HelperTimer.Wait(1.25f, () =>
        {
            Destroy(Root);
        });
    }
}
