/*
 * Help dialog with four tabs. Start wires the btn_limit and btn_close children to destroy the
 * dialog and then opens tab 1. OnClickTitleBtn switches tabs by lighting one of img1–img4 and
 * loading the matching page sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Modules;

public class MJ_HelpDialog : MonoBehaviour
{
    public Button btn1;
    public Button btn2;
    public Button btn3;
    public Button btn4;
    public Image img1;
    public Image img2;
    public Image img3;
    public Image img4;
    public Image ShowImg;

    void Start()
    {
        Button extendABtn_limit = transform.Find("btn_limit").GetComponent<Button>();
        extendABtn_limit.onClick.AddListener(() => { Destroy(transform.gameObject); });
        Button extendABtn_close = transform.Find("btn_close").GetComponent<Button>();
        extendABtn_close.onClick.AddListener(() => { Destroy(transform.gameObject); });

        OnClickTitleBtn(1);
    }

    /// <summary>
    /// All four highlights are hidden first, so only the selected one stays lit. Type n loads the
    /// sprite "show"+n from the ImageTitle on the scene object MJ_Other_Img. A type outside 1–4
    /// leaves every highlight hidden and keeps ShowImg on its previous sprite. SetNativeSize still
    /// resizes ShowImg to whatever sprite it holds.
    /// </summary>
    public void OnClickTitleBtn(int type)
    {
        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(false);
        img3.gameObject.SetActive(false);
        img4.gameObject.SetActive(false);

        if (type == 1)
        {
            img1.gameObject.SetActive(true);
            ShowImg.sprite = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>().Get("show1");
        }
        else if (type == 2)
        {
            img2.gameObject.SetActive(true);
            ShowImg.sprite = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>().Get("show2");
        }
        else if (type == 3)
        {
            img3.gameObject.SetActive(true);
            ShowImg.sprite = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>().Get("show3");
        }
        else if (type == 4)
        {
            img4.gameObject.SetActive(true);
            ShowImg.sprite = GameObject.Find("MJ_Other_Img").GetComponent<ImageTitle>().Get("show4");
        }
        ShowImg.SetNativeSize();
    }

}
