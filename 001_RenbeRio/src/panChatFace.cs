/*
 * Chat panel holding text and face content, reached through a static reference set in Awake. Start
 * hides the panel. Show and Hide toggle it and add or remove an Escape key handler that hides it
 * again.
 */
using System;
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;

public class panChatFace : MonoBehaviour
{
    static panChatFace Singleton;
  

    public GameObject TextChatContent;
    public GameObject FaceChatContent;

    public static void Hide()
    {
        if (Singleton != null)
        {
            Singleton.gameObject.SetActive(false);
            HelperKeyEvent.Remove("XLPanel_Chat", KeyCode.Escape);
        }
    }

    public static void Show()
    {
        if (Singleton != null)
        {
            Singleton.gameObject.SetActive(true);
            HelperKeyEvent.Regist(Singleton.gameObject, "XLPanel_Chat", KeyCode.Escape, () =>
            {
                Hide();
            });
        }
        
    }

    void OnEnable()
    {
        // Any exception from face setup or depth setting is caught and ignored, so enabling the
        // panel still completes.
        try
        {
            if (FaceChatContent.activeSelf)
            {//面板被激活时，创建表情图标
                panFaceInit.Intance.init();
            }
            SetDepth();
        }
        catch (Exception)
        {

        }
    }

    void SetDepth()
    {
        int depath = UIPanel.nextUnusedDepth;
        GetComponent<UIPanel>().depth = depath;
        UIPanel[] panels = GetComponentsInChildren<UIPanel>(true);
        //walk the child and set depath
        for (int i = 1; i < panels.Length; i++)
        {
            panels[i].depth = panels[i].depth + depath;
        }
    }
    
    // Use this for initialization
    void Awake()
    {
        Singleton = this;
    }
    void Start()
    {
        gameObject.SetActive(false);
    }
    public void OnClick()
    {
        Hide();
    }
}
