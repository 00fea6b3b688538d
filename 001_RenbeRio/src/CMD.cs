/*
 * Debug console drawn with IMGUI: a text field and three buttons let the user type a slash command
 * and send it as chat text through MaJiangGameModule, or step through a history list. Show creates
 * the host object. Start sends "/showdebug" first and then appends fourteen preset commands, so
 * the history starts with fifteen entries. Every sent line is appended to the same history, and
 * each send resets the browse position.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeRio.Helper;
using Eldeto.Game.MaJiang.Base;
using RenbeRio;

public class CMD : MonoBehaviour
{
    private static CMD _self;

    private string inputcmd = string.Empty;
    private List<string> inputList = new List<string>();
    private int inputIndex = -1;

    /// <summary>
    /// 初始化
    /// </summary>
    public static void Show()
    {
        // _self is assigned only in Start, so this guard blocks a second console only after the
        // first one has started.
        if (_self != null)
            return;

        GameObject tiptiper = new GameObject("CMD", typeof(CMD));
    }

    /// <summary>
    /// 常用指令列表
    /// </summary>
    void CommonCmd()
    {
        inputList.Add("/removewall h 2 #从牌墙头部去掉2张牌");
        inputList.Add("/addwall h 2 #从牌墙头部增加2张牌");

        inputList.Add("/setwallh 0 1 2 #设置牌墙头部的牌为1万2万3万");
        inputList.Add("/setwallt 0 1 2 #设置牌墙尾部的牌为1万2万3万");

        inputList.Add("/withuser 6 cl #清除庄家下家手牌");
        inputList.Add("/withuser 5 ting #庄家进行听牌的操作");
        inputList.Add("/withuser 0 mgang 1 #东位置玩家进行面向杠2万的操作");
        inputList.Add("/withuser 0 zgang 1 #东位置玩家进行直杠2万的操作");
        inputList.Add("/withuser 0 agang 1 #东位置玩家进行暗杠2万的操作");
        inputList.Add("/withuser 0 peng 0 #东位置玩家进行碰1万的操作");
        inputList.Add("/withuser 0 delhand 0 1 2 #去掉东位置玩家手中的1万 2万 3万");
        inputList.Add("/withuser 6 sethand 0 1 2 10 #设置庄家下家手牌为1万2万3万1条");
        inputList.Add("/withuser 5 playcard 10 #让庄家打出一张1条");
        inputList.Add("/withuser 6 hu 10 #让庄家下家胡1条");
    }

    void DoCmd()
    {
        inputList.Add(inputcmd);

        // The whole line, including any text after '#', stays in the history, but only the part
        // before the first '#' is sent. For example, "/addwall h 2 #..." goes out as "/addwall h 2
        // " with its trailing space. An empty field is still recorded and sent.
        inputcmd = inputcmd.Split('#')[0];
        MaJiangGameModule.Instance.SendUserChatContent(inputcmd);
        inputcmd = string.Empty;

        inputIndex = -1;
    }

    void GetList(bool up = true)
    {
        if (up)
        {
            // A value of -1 means the user is not browsing. ▲ then starts past the end and steps
            // back to the newest entry, so with 15 entries it lands on index 14. ▼ from -1 goes to
            // index 0.
            if (inputIndex == -1)
                inputIndex = inputList.Count;

            inputIndex--;
            if (inputIndex < 0)
                inputIndex = 0;
        }
        else
        {
            inputIndex++;
            if (inputIndex > inputList.Count - 1)
                inputIndex = inputList.Count - 1;
        }

        // This check covers the empty list, where the clamps leave the index at 0 or -1.
        if (inputList.Count > 0)
            inputcmd = inputList[inputIndex];
    }

	// Use this for initialization
	void Start ()
    {
        _self = this;

        inputcmd = "/showdebug";
        DoCmd();

        CommonCmd();
	}

    void OnGUI()
    {
        inputcmd = GUI.TextField(new Rect(10, 10, Screen.width - 150, 20), inputcmd);
        if (GUI.Button(new Rect(Screen.width - 120, 10, 40, 20), "DO"))
        {
            DoCmd();
        }
        if (GUI.Button(new Rect(Screen.width - 70, 10, 20, 20), "▲"))
        {
            GetList(true);
        }
        if (GUI.Button(new Rect(Screen.width - 50, 10, 20, 20), "▼"))
        {
            GetList(false);
        }
    }
}
