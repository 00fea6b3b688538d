/*
 * Builds two chat pickers on one shared layout base. panChatInit clones a hidden Template into a
 * single column of fixed text phrases. panFaceInit loads the Prefabs/aFace prefab into a
 * four-column grid of emote sprites named from ChatFaces. Both place item i at column i % columns
 * and row i / columns, stepping by spaceX and spaceY from offsetX/offsetY. Clicking a phrase or
 * emote passes its label text or grid index to ClickBtnChatFace and then hides panChatFace; emote
 * clicks also go to CommModule.ReqSayIcon.
 */
using System;
using UnityEngine;
using Eldeto.Common;

public class panChatFaceInit : MonoBehaviour
{
    public int offsetY;
    public int offsetX;

    public Transform BgTransform;

    public int columns = 2;
    public float spaceX = 180f;
    public float spaceY = 50f;

    public float emptyPanHeight = 94f;

    //自适应大小
    public virtual void ResizeBg(int lines = 0)
    {
        // The base resize only fetches the background UISprite and calls its Update so the sprite
        // refreshes.
        UISprite bg = BgTransform.GetComponent<UISprite>();
        bg.Update();
    }
}

public class panChatInit : panChatFaceInit
{
    public GameObject Template;

    private readonly string[] ChatMsgs = 
    {
        "要碰要杠麻利点！", "这把牌真是太好了，必须赢哇！", "自摸啦！拿钱拿钱！", "时间就是金钱，快点出牌吧！",
        "出错牌了！这次惨了！", "来呀互相伤害呀！", "啊呀一不小心就胡了！", "好歹让我杠一下嘛~~"
    };

    //自适应大小
    public override void ResizeBg(int lines = 0)
    {
        base.ResizeBg(ChatMsgs.Length);
    }

    //初始化创建项目
    void Start()
    {
        // Start overrides the layout to one column 70 units apart, so phrase i lands at (0, -70 *
        // i, -1); the fourth phrase (i = 3) sits at y = -210.
        offsetY = 0;
        columns = 1;
        spaceY = 70f;
        for (int i = 0; i < ChatMsgs.Length; i++)
        {
            GameObject item = Instantiate(Template) as GameObject;
            item.SetActive(true);
            item.transform.parent = transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(
                i % columns * spaceX,
                offsetY - i / columns * spaceY,
                -1
                );
            item.transform.Find("Label").GetComponent<UILabel>().text = ChatMsgs[i];
        }
    }
	
}

public class panChatItemClicked : MonoBehaviour
{
    public UILabel uLabel;

    void OnClick()
    {
        
        // Newlines in the label text become spaces before the phrase is passed on.
        ClickBtnChatFace.OnClickChatItem(uLabel.text.Replace('\n', ' '));
        panChatFace.Hide();
    }
}

public class panFaceInit : panChatFaceInit
{
    public static string[] ChatFaces = new string[]
    {
        "beihei", "emo", "guobao", "heixian",
        "huaiyi", "jingxia", "jiuming", "ku",
        "laoda", "nuli", "se", "shihua",
        "shuai", "tianshi", "toule", "wushi"
    };

    public static panFaceInit Intance;

    void Awake()
    {
        // Only the first instance to wake becomes Intance; later instances still run but cannot be
        // reached through it.
        if(Intance == null)
        {
            Intance = this;
        }
        offsetY = -30;
        offsetX = 15;
        columns = 4;
        spaceX = 95f;
        spaceY = 110f;

        emptyPanHeight = 94f; //预留空白
        
        init();
    }
    //初始化创建项目
    public void init()
    {
        // btns is static, so once any instance has filled it, init on this or any later instance
        // returns without creating icons.
        if (btns[0] != null) return;
        GameObject g = (GameObject)Resources.Load("Prefabs/aFace");
        
        for (int i = 0; i < ChatFaces.Length; i++)
        {
            GameObject item = Instantiate(g) as GameObject;
            item.transform.parent = transform;
            // With the Awake values, icon i sits at x = (i % 4) * 95 + 15, y = -30 - (i / 4) *
            // 110; icon 5 lands at (110, -140).
            item.transform.localPosition = new Vector3(
                i % columns * spaceX + offsetX,
                offsetY - i / columns * spaceY,
                -1
                );

            UISprite sp = item.GetComponent<UISprite>();
            sp.spriteName = ChatFaces[i];
            sp.transform.localScale = Vector3.one;
            panFaceItemClicked ps = item.GetComponent<panFaceItemClicked>();
            ps.index = i;
            BoxCollider bc = item.GetComponent<BoxCollider>();
            // Dividing by the sprite's local scale makes the collider cover a whole grid cell,
            // spaceX by spaceY in parent units, so the gaps between icons still take clicks.
            bc.size = new Vector3(spaceX / sp.transform.localScale.x, spaceY / sp.transform.localScale.y, 1);
            btns[i] = sp;
        }
    }
    /// <summary>
    /// Declared after ChatFaces, so that array's length is already set when this static array is
    /// sized.
    /// </summary>
    static UISprite[] btns = new UISprite[ChatFaces.Length];
    //自适应大小
    public override void ResizeBg(int lines = 0)
    {
        base.ResizeBg(ChatFaces.Length);
    }

    void Start()
    {
        ResizeBg(0);
    }

    /// <summary>
    /// 检测是否需要创建脚本
    /// </summary>
    T checkScript<T>(UISprite sp, bool isEnabled, bool createNew = true) where T : MonoBehaviour
    {
        // Removes T from the sprite's object when isEnabled is false, and adds T when isEnabled is
        // true and none is present.
        MonoBehaviour script = sp.GetComponent<T>();
        if (script != null && !isEnabled)
        {
            DestroyImmediate(script);
            script = null;
        }
        else
        {
            if (script == null)
            {
                if (isEnabled) sp.gameObject.AddComponent(typeof(T));
                else return null;
            }
        }
        return (T)script;
    }
    void checkAllScripts(UISprite sp, bool isEnabled,int index)
    {
        panFaceItemClicked script = checkScript<panFaceItemClicked>(sp, isEnabled,false);
        if (script != null)
        {
            script.index = index;
        }
          
    }
    public void SetEnable(bool isEnabled = true)
    {
        init();
        
    }
}
public class panFaceItemClicked : MonoBehaviour
{
    //当前下标
    public int index;

    void OnClick()
    {
        // The grid index identifies the emote, matching its position in ChatFaces.
        ClickBtnChatFace.OnClickFaceItem(index);
        CommModule.ReqSayIcon(index, 0);
        panChatFace.Hide();
    }
}
