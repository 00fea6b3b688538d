/*
 * Shows a confirm/cancel dialog from the Prefabs/Dialog/DialogCanMulti prefab. Each component
 * instance tracks its own copy rather than one shared slot, so several can be open at once at
 * different depths. Show, called on an existing component, clones the prefab under the main UI
 * camera, gives the callback to the clone's own component and scales it in from half size. The
 * clone's buttons call DoSure or DoCancel, which run the callback with true or false and then
 * destroy the dialog.
 */
using UnityEngine;

public class DialogCanMulti : MonoBehaviour {
    //Label_prompt黑色字体

    private UILabel u_PromptLabel;
		
    private string PromptMessage;
	
	public delegate void ClickDelegate(bool isOK);
	
    //弹窗打开状态
    private int Dialog_State = 0;

    //开始
    private const int State_start = 1;
    //结束
    private const int State_end = 2;

    //动画结束所需时间
    private float EndTime = 0.2f;

    private float duringTime = 0;

    private bool isShow = false;

    private GameObject Obj;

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
        Dialog_State = 0;
    }

    // 取消按钮
    public void DoCancel()
    {
        if (clickBtn != null)
        {
            clickBtn(false);
        }
        
        CloseDialog();
    }

    public void DoSure()
    {
        if (clickBtn != null)
        {
            clickBtn(true);
			
        }
        
        CloseDialog();
    }
    //关闭窗口
    private void CloseDialog()
    {
        isShow = false;
        Destroy(Obj);
        // Destroying gameObject removes the dialog the pressed button belongs to; Obj only refers
        // to a copy this instance itself created through Show.
        Destroy(gameObject);
    }
	
	/// <summary>
	/// 显示
	/// </summary>
	/// <param name="msg"></param>
	/// <param name="target"></param>
	/// <param name="deltaZ"></param>
    public void Show(string msg, ClickDelegate target, float deltaZ)
    {
        // An instance that already has an open copy ignores further Show calls until that copy is
        // closed.
        if (isShow && Obj != null) 
            return;
        
        Obj = Instantiate(Resources.Load("Prefabs/Dialog/DialogCanMulti", typeof(GameObject))) as GameObject;
        
        if (Obj == null)
        {
            return;
        }
        
		isShow = true;
		
		
        DialogCanMulti Dialog_clip = Obj.GetComponent<DialogCanMulti>();
        Dialog_clip.clickBtn = target;
        GameObject promptobj = Obj.transform.Find("Label_prompt").gameObject;
        if (promptobj != null)
        {
            promptobj.GetComponent<UILabel>().text = msg;
        }
        Obj.transform.parent = UICamera.mainCamera.transform;
		// deltaZ shifts the depth from -290, so passing 10 places the dialog at -280; callers can
		// stack dialogs by varying it.
		Obj.transform.localPosition = new Vector3(0f, 0, -290f + deltaZ);
        Obj.transform.localScale = new Vector3(1, 1, 1);

        // Scales linearly from half size to full size over EndTime (0.2 s).
        TweenScale ts = UITweener.Begin<TweenScale>(Obj, EndTime, 0.0f);
        ts.from = new Vector3(0.5f, 0.5f, 1f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.method = UITweener.Method.Linear;
    }

    void Test()
    {
        Debug.Log("Test");
    }

    // Update is called once per frame
    void Update()
    {
        switch (Dialog_State)
        {
            case State_start:
                // While in State_start, frame time accumulates until EndTime, then the state moves
                // to State_end, which logs and returns the state to 0.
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
