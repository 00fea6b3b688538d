/*
 * Moves a pig sprite along a fixed horizontal path. InitData picks an entering run (pig_come,
 * xFrom to xTo) or a leaving one (pig_go, back the other way) and configures the object's existing
 * UISpriteAnimation and TweenPosition. When TweenStop is called, an entering pig settles on the
 * pig_horn sprite and a leaving one is destroyed. An entering pig also polls PigUtil.IsPig each
 * second from Start and removes itself 2 seconds after it turns false.
 */
using UnityEngine;
using System.Collections;

public class PigAnimation : MonoBehaviour
{

    private int y;
    private int xFrom;
    private int xTo;
    private int width = 70;
    private int z = -35;
    private bool m_IsPig = true;
    /// <summary>
    /// Holds the most recently awakened instance.
    /// </summary>
    public static GameObject PigObj = null;

    void Awake()
    {
        PigObj = this.gameObject;
    }


    // Use this for initialization
    void Start()
    {
        // m_IsPig is read here, so InitData(false) must run before Start for a leaving pig to skip
        // the polling.
        if (m_IsPig)
            StartCoroutine(CheckPig());
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void InitData(bool isPig)
    {
        m_IsPig = isPig;
        // y = -384 + 35 + 165 = -184, xFrom = -683 and xTo = -330 - 35 = -365.
        y = -768 / 2 + width / 2 + 165;
        xFrom = -1366 / 2;
        xTo = -660 / 2 - width / 2;

        int x = xFrom;
        if (!m_IsPig)
            x= xTo;

        transform.localPosition = new Vector3(x, y, z);
        UISpriteAnimation ani = gameObject.GetComponent<UISpriteAnimation>();
        TweenPosition positionAni = gameObject.GetComponent<TweenPosition>();

        if (m_IsPig)
        {
            ani.namePrefix = "pig_come";
            positionAni.from = new Vector3(xFrom, y, z);
            positionAni.to = new Vector3(xTo, y, z);
        }
        else
        {
            UISprite sprite = gameObject.GetComponent<UISprite>();
            sprite.spriteName = "pig_go1";
            ani.namePrefix = "pig_go";
            positionAni.from = new Vector3(xTo, y, z);
            positionAni.to = new Vector3(xFrom, y, z);
        }
        
    }

    void TweenStop()
    {
        UISpriteAnimation ani = GetComponent<UISpriteAnimation>();
        UISprite sprite = GetComponent<UISprite>();
        if (m_IsPig)
        {
            Destroy(ani);
            sprite.spriteName = "pig_horn";
            sprite.MakePixelPerfect();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    IEnumerator CheckPig()
    {
        while (PigUtil.IsPig())
        {
            yield return new WaitForSeconds(1f);
        }
        yield return new WaitForSeconds(2f);
        Destroy(this.gameObject);
    }
}
