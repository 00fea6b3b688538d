/*
 * Plays a dice-roll sprite animation and then shows the two rolled faces. SetShaiZiNum swaps the
 * animation for the Result view after 0.25 s and destroys Root after 1.25 s.
 */
using UnityEngine;
using RenbeRio.Modules;

[SLua.CustomLuaClass]
public class MJ_ShaiZiControl : MonoBehaviour
{
    public Sprite[] Sprites;    // Sprite数组
    public float speed;         // 播放速度
    public GameObject Root;

    public GameObject Shaizi1;
    public GameObject Shaizi2;


    UnityEngine.UI.Image spriterenderer;

    bool key_stop = false;
    void Start()
    {
        spriterenderer = Root.transform.Find("Ani").transform.GetComponent<UnityEngine.UI.Image>();
        Root.transform.Find("Result").gameObject.SetActive(false);
        spriterenderer.SetNativeSize();
    }

    void Update()
    {
        // 计算获取当前的Sprite
        int index = (int)(Time.time * speed) % Sprites.Length;

        if (index >= Sprites.Length-1)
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


    public void SetShaiZiNum(int num1,int num2)
    {
        RenbeRio.Helper.HelperTimer.Wait(0.25f, () =>
        {
            HideAni();
            // Face sprites are looked up by name, so num1 = 4 loads "num_4" from the ImageTitle on
            // MJ_Other_Img.
            Shaizi1.transform.GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("MJ_Other_Img").transform.GetComponent<ImageTitle>().Get(string.Format("num_{0}", num1));
            Shaizi2.transform.GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("MJ_Other_Img").transform.GetComponent<ImageTitle>().Get(string.Format("num_{0}", num2));
        }, "null");

        RenbeRio.Helper.HelperTimer.Wait(1.25f, () =>
        {

        Destroy(Root);
        }, "null");
    }

    
}
