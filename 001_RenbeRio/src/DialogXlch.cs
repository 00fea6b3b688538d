/*
 * Manages one dialog at a time for the whole game: isShow, Obj and Dialog_State are static, so
 * every Show variant shares a single slot. Each variant loads a different prefab under
 * Prefabs/Dialog, stores it in Obj and gives the callback to the component on that prefab. It then
 * writes the message into Label_prompt and parents the dialog to the main UI camera at depth -280;
 * most variants also scale it up from half size with a bounce. A call made while a dialog is still
 * open returns early, unless showLatest asks to replace it. Button presses reach DoSure or
 * DoCancel, which free the slot and then report true or false.
 */
using UnityEngine;

public class DialogXlch : MonoBehaviour {
    /// <summary>
    /// Set when a dialog is created and cleared by CloseDialog or resetData; together with a
    /// non-null Obj, it blocks new dialogs.
    /// </summary>
    private static bool isShow = false;
    //Label_prompt黑色字体

    private UILabel u_PromptLabel;
		
    private string PromptMessage;
	
	public delegate void ClickDelegate(bool isOK);
	
    //弹窗打开状态
    private static int Dialog_State = 0;

    //开始
    private const int State_start = 1;
    //结束
    private const int State_end = 2;

    //动画结束所需时间
    private static float EndTime = 0.4f;
    private static float edgeDistance = 20f;
    private float duringTime = 0;

    /// <summary>
    /// The dialog currently on screen; each Show overwrites it, so CloseDialog closes the latest
    /// one.
    /// </summary>
    private static GameObject Obj;

    /// <summary>
    /// Per instance and assigned to the component on the freshly created prefab, so each dialog
    /// keeps its own callback.
    /// </summary>
    public ClickDelegate clickBtn;
    void Start()
    {
        if (u_PromptLabel != null)
        {
            u_PromptLabel.text = PromptMessage;
        }
    }

    void resetData()
    {
        
        isShow = false;
        Dialog_State = 0;
    }

    // 取消按钮
    public  void DoCancel()
    {
        // Closing first clears isShow and queues the old Obj for destruction, so a callback that
        // opens another dialog is not blocked by the open-dialog guard.
        CloseDialog();
        if (clickBtn != null)
        {
            clickBtn(false);
        }
    }

    public  void DoSure()
    {
        
        CloseDialog();
        if (clickBtn != null)
        {
            clickBtn(true);
			
        }
    }
    public static void CloseDialog()
    {
        // Static, so any code can close the current dialog without holding a reference; Unity's
        // Destroy removes the object at the end of the frame.
        isShow = false;
        Destroy(Obj);
    }

    public   void CloseDialog1()
    {
        isShow = false;
        Destroy(Obj);
    }

    /// <summary>
    /// 显示对话框。
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="target"></param>
    /// <param name="isOK">True 为只有一个确定按钮。False 为确定 取消。</param>
    public static void Show(string msg, ClickDelegate target, bool isOK)
    {
        Debug.LogError("Dialog Show!!!" + msg);
        Show(msg, target, isOK, false, null, null);
    }

    /// <summary>
    /// 显示对话框。
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="target"></param>
    /// <param name="isOK"></param>
    public static void Show(string msg, ClickDelegate target, bool isOK, bool showLatest,string btnPicStr1,string btnPicStr2)
    {
        // showLatest destroys whatever is open and shows this dialog anyway; otherwise an open
        // dialog makes this call do nothing, and its message and callback are dropped.
        if (showLatest)
        {
            Destroy(Obj);
        }
        else if (isShow && Obj != null)
        { 
            return;
        }


        isShow = true;
        // isOK picks the one-button Dialog_OK prefab; otherwise the two-button Dialog prefab is
        // used, and btnPicStr1/btnPicStr2 replace the confirm and cancel button labels when they
        // are non-empty.
        if (isOK)
        {
            Obj = Instantiate(Resources.Load("Prefabs/Dialog/Dialog_OK", typeof(GameObject))) as GameObject;
        }
        else
        {
            Obj = Instantiate(Resources.Load("Prefabs/Dialog/Dialog", typeof(GameObject))) as GameObject;
        }

        if (Obj == null)
        {
            return;
        }

        DialogXlch Dialog_clip = Obj.GetComponent<DialogXlch>();
        Dialog_clip.clickBtn = target;
        
        // Must run after Obj is assigned, because it looks up the labels on Obj.
        adjustStringLengthShow(msg, 16);

        if (!isOK )
        {
            GameObject ConfirmBtnWord = Dialog_clip.transform.Find("ConfirmBtn").gameObject;
            if (ConfirmBtnWord != null && !string.IsNullOrEmpty(btnPicStr1))
            {
                ConfirmBtnWord.GetComponentInChildren<UILabel>().text = btnPicStr1;
            }
            GameObject UnconfirmBtnWord = Dialog_clip.transform.Find("UnConfirmBtn").gameObject;
            if (UnconfirmBtnWord != null && !string.IsNullOrEmpty(btnPicStr2))
            {
                UnconfirmBtnWord.GetComponentInChildren<UILabel>().text = btnPicStr2;
            }
        }
        Obj.transform.parent = UICamera.mainCamera.transform;
        Obj.transform.localPosition = new Vector3(0, 0, -280);
       
        Obj.transform.localScale = new Vector3(1, 1, 1);
        
        // Starts at half size and reaches full size over EndTime (0.4 s) on a bounce curve.
        TweenScale ts = UITweener.Begin<TweenScale>(Obj, EndTime, 0.0f);
        ts.from = new Vector3(0.5f, 0.5f, 1f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.method = UITweener.Method.BounceIn;
    }

    /// <summary>
    /// 显示只有文字的等待窗口
    /// </summary>
    /// <param name="msg"></param>
    public static GameObject ShowOnlyMessage(string msg)
    {
        // No callback is assigned here; the caller gets Obj back so it can close the dialog
        // itself, or null if another dialog was already open.
        if (isShow && Obj != null)
        {
            return null; 
        }
        isShow = true;
        
        Obj = Instantiate(Resources.Load("Prefabs/Dialog/Dialog_OK", typeof(GameObject))) as GameObject;
        if (Obj == null)
        {
            return null;
        }

        adjustStringLengthShow(msg, 16);

        Obj.transform.parent = UICamera.mainCamera.transform;
        Obj.transform.localPosition = new Vector3(0, 0, -280);
        Obj.transform.localScale = new Vector3(1, 1, 1);

        TweenScale ts = UITweener.Begin<TweenScale>(Obj, EndTime, 0.0f);
        ts.from = new Vector3(0.5f, 0.5f, 1f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.method = UITweener.Method.BounceIn;

        return Obj;
    }


	public static GameObject ShowLeave(string msg, ClickDelegate target)
    {
        if (isShow && Obj != null)
        {
            return  null;
        }
        isShow = true;
        
        Obj = Instantiate(Resources.Load("Prefabs/Dialog/Dialog_OK", typeof(GameObject))) as GameObject;
        if (Obj == null)
        {
            return null;
        }

        DialogXlch Dialog_clip = Obj.GetComponent<DialogXlch>();
        Dialog_clip.clickBtn = target;
        adjustStringLengthShow(msg, 16);

        // Reuses the one-button prefab but swaps the confirm button's word sprite for word_leave.
        GameObject ConfirmBtnWord = Dialog_clip.transform.Find("ConfirmBtn").Find("word").gameObject;
        ConfirmBtnWord.GetComponent<UISprite>().spriteName = "word_leave";

        Obj.transform.parent = UICamera.mainCamera.transform;
        Obj.transform.localPosition = new Vector3(0, 0, -280);
        Obj.transform.localScale = new Vector3(1, 1, 1);

        TweenScale ts = UITweener.Begin<TweenScale>(Obj, EndTime, 0.0f);
        ts.from = new Vector3(0.5f, 0.5f, 1f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.method = UITweener.Method.BounceIn;

        return Obj;
    }


	public static void Show(string msg, ClickDelegate target, string title, string btn_pic_words, string btn_pic_words_Left, bool isFillInfoBtnRight)
    {
        if (isShow && Obj != null)
        {
            return;
        }
        isShow = true;
        Obj = Instantiate(Resources.Load("Prefabs/Dialog/Dialog_FillInfo", typeof(GameObject))) as GameObject;

        if (Obj == null)
        {
            return;
        }

        DialogXlch Dialog_clip = Obj.GetComponent<DialogXlch>();
        Dialog_clip.clickBtn = target;
        adjustStringLengthShow(msg, 16);
        GameObject titleobj = Obj.transform.Find("Label_title").gameObject;
        if (titleobj != null)
        {
            // An empty title hides the title label rather than leaving the prefab's own text.
            if (!string.IsNullOrEmpty(title))
            {
                titleobj.GetComponent<UILabel>().text = title;
            }
            else
            {
                titleobj.SetActive(false);
            }
        }

        GameObject ConfirmBtnWord = Dialog_clip.transform.Find("ConfirmBtn").gameObject;
        if (ConfirmBtnWord != null)
        {
            ConfirmBtnWord.GetComponentInChildren<UILabel>().text = btn_pic_words;
        }
        // Both positions are read before either button moves, so the swap below exchanges them
        // rather than putting both buttons in one spot.
        Vector3 ConfirmBtnWordPos = ConfirmBtnWord.transform.localPosition;

        GameObject QuitAppBtnWord = Dialog_clip.transform.Find("QuitAppBtn").gameObject;
        if (QuitAppBtnWord != null)
        {
            QuitAppBtnWord.GetComponentInChildren<UILabel>().text = btn_pic_words_Left;
        }
        Vector3 QuitAppBtnWordPos = QuitAppBtnWord.transform.localPosition;

        // When isFillInfoBtnRight is true, the confirm and quit buttons trade places; for example,
        // with confirm at x = -100 and quit at x = 100, confirm ends at 100 and quit at -100.
        if (isFillInfoBtnRight)
        {
            ConfirmBtnWord.transform.localPosition = QuitAppBtnWordPos;
            QuitAppBtnWord.transform.localPosition = ConfirmBtnWordPos;
        }

        Obj.transform.parent = UICamera.mainCamera.transform;
        Obj.transform.localPosition = new Vector3(0, 0, -280);
        Obj.transform.localScale = new Vector3(1, 1, 1);

        TweenScale ts = UITweener.Begin<TweenScale>(Obj, EndTime, 0.0f);
        ts.from = new Vector3(0.5f, 0.5f, 1f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.method = UITweener.Method.BounceIn;
    }

    /// <summary>
    /// 显示对话框。
    /// </summary>
    /// <param name="msg"></param>
    public static GameObject Show(string msg, ClickDelegate target)
    {
        // This connecting dialog returns the dialog already open rather than null, so callers
        // always get an object back; it appears at full size with no tween.
        if (isShow && Obj != null)
        {
            return Obj;
        }
        isShow = true;
        Obj = Instantiate(Resources.Load("Prefabs/Dialog/DialogConnecting", typeof(GameObject))) as GameObject;

        if (Obj == null)
        {
            return null;
        }

        DialogXlch Dialog_clip = Obj.GetComponent<DialogXlch>();
        Dialog_clip.clickBtn = target;
        adjustStringLengthShow(msg,10);

        Obj.transform.parent = UICamera.mainCamera.transform;
        Obj.transform.localPosition = new Vector3(0, 0, -280);
        Obj.transform.localScale = new Vector3(1, 1, 1);

        return Obj;
    }

    /// <summary>
    /// 显示成功或者失败的msgbox
    /// </summary>
    /// <param name="msg"></param>
	public static void showResult(string msg, ClickDelegate target, bool success)
    {
        if (isShow && Obj != null)
        {
            return;
        }
        isShow = true;
        Obj = Instantiate(Resources.Load("Prefabs/Dialog/Dialog_Result", typeof(GameObject))) as GameObject;
        if (Obj == null)
        {
            return;
        }

        DialogXlch Dialog_clip = Obj.GetComponent<DialogXlch>();
        Dialog_clip.clickBtn = target;

        adjustStringLengthShow(msg, 14);

        GameObject resultempty = Dialog_clip.transform.Find("Result_pic").gameObject;
        if (resultempty != null)
        {
            // MakePixelPerfect resizes the sprite to the native size of true_pic or error_pic, so
            // each picture shows at its own size.
            resultempty.GetComponent<UISprite>().spriteName = success ? "true_pic" : "error_pic";
            resultempty.GetComponent<UISprite>().MakePixelPerfect();
        }

        Obj.transform.parent = UICamera.mainCamera.transform;
        Obj.transform.localPosition = new Vector3(0, 0, -280);
        Obj.transform.localScale = new Vector3(1, 1, 1);

        TweenScale ts = UITweener.Begin<TweenScale>(Obj, EndTime, 0.0f);
        ts.from = new Vector3(0.5f, 0.5f, 1f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.method = UITweener.Method.BounceIn;
    }

    /// <summary>
    /// Writes msg into Label_prompt of the current Obj. Because it reads the static Obj, it works
    /// only after a Show variant has assigned it, and it requires the prefab to have big_bg and
    /// Label_prompt children.
    /// </summary>
    private static void adjustStringLengthShow(string msg,int strLengthPerLine)
    {
        GameObject bgSpr = Obj.transform.Find("big_bg").gameObject;
        GameObject promptobj = Obj.transform.Find("Label_prompt").gameObject;
        UILabel promptLable = null;
        UISprite bgUiSprite = null;
        if (promptobj != null && bgSpr != null)
        {
            promptobj.GetComponent<UILabel>().text = msg;

            promptLable = promptobj.GetComponent<UILabel>();
            int oriTextScale_X = 0;
            if (promptLable != null)
            {
                oriTextScale_X = (int)promptLable.transform.localScale.x;
            }
        }
    }

    void Test()
    {
        Debug.Log("Test");
    }

    // Update is called once per frame
    void Update()
    {
        // In State_start, frame time accumulates until EndTime; State_end then logs, and resetData
        // clears isShow and returns the state to 0.
        switch (Dialog_State)
        {
            case State_start:
                if (duringTime < EndTime)
                {
                    duringTime += Time.deltaTime;
                }
                else
                {
                    Dialog_State = State_end;
                }
                break;
            case State_end:
                Debug.Log("obj " + Obj);
                resetData();
                break;
        }
    }
}
