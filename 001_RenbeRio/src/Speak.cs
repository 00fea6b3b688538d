/*
 * Shows a timed chat bubble beside a seat. Show destroys the bubble last shown for that
 * orientation, kept in one of four statics, and instantiates the Speak prefab under the UI camera.
 * It activates the child named for the orientation and for whether headers use the gaming layout.
 * It then wraps the text with GetSubStringList and sizes the background from line count and text
 * length. Each bubble's Update destroys it 2.5 seconds later.
 */
using System;
using System.Collections.Generic;
using RenbeRio.UI;
using Eldeto.Game.MaJiang.Base;
using UnityEngine;

public class Speak : MonoBehaviour
{
    private static GameObject Self = null,Right=null,Against=null,Left=null;

    private float time;

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time >= 2.5)
        {
            Destroy(this.gameObject);
        }
    }

    public static void Show(string str, SitDirection direction)
    {
        GameObject temp = null;
        Orientation orientation = GamingData.translateTheDir(direction);
        bool type = UserHeaderUtil.currentType.Equals(UserHeaderUtil.UserHeaderPositionType.gaming);
        string name = string.Empty;
        // Stores the new bubble in the static for this orientation, so the next Show for that seat
        // can destroy it.
        Action<GameObject> keep = null;
        switch (orientation)
        {
            case Orientation.Self:
                temp = Self;
                keep = bubble => Self = bubble;
                name = type ? "game_self" : "pre_self";
                break;
            case Orientation.Right:
                temp = Right;
                keep = bubble => Right = bubble;
                name = type ? "game_right" : "pre_right";
                break;
            case Orientation.Against:
                temp = Against;
                keep = bubble => Against = bubble;
                name = type ? "game_against" : "pre_against";
                break;
            case Orientation.Left:
                temp = Left;
                keep = bubble => Left = bubble;
                name = type ? "game_left" : "pre_left";
                break;

        }

        if(temp!=null)
            Destroy(temp);

        GameObject obj = Instantiate(Resources.Load("Prefabs/Game/Speak", typeof(GameObject))) as GameObject;
        keep(obj);
        obj.transform.parent = UICamera.mainCamera.transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = new Vector3(0, 0, -20);

        Transform temp2 = obj.transform.Find(name);
        temp2.gameObject.SetActive(true);
        
        List<string> list = new List<string>();
        string strList=null;
        int count=0;
        GetSubStringList(str, 29, list);
        foreach (string s in list)
        {
            strList += s;
            count++;
        }
        strList = strList.TrimEnd('\n');
        // At most four lines add height: the background grows by count*30 - 40, so one line
        // shrinks it by 10 and four lines grow it by 80.
        count = count <= 4 ? count : 4;
        temp2.GetComponentInChildren<UILabel>().text = strList;
        temp2.Find("speak_bg").GetComponent<UISprite>().height += count * 30 - 40;
        if (count > 1)
        {
            temp2.Find("speak_bg").GetComponent<UISprite>().width = 400;
        }
        else
        {
            // Single-line width follows the character count: 6 characters change it by 6*25 - 300
            // = -150.
            temp2.Find("speak_bg").GetComponent<UISprite>().width += str.Length * 25 - 300;
        }

        if (GamingData.isIphoneX)
        {
            switch (orientation)
            {
                case Orientation.Self:
                    temp2.transform.localPosition += new Vector3(-81f, 0f, 0f);
                    break;
                case Orientation.Right:
                    temp2.transform.localPosition += new Vector3(120f, 0f, 0f);
                    break;
                case Orientation.Against:
                    temp2.transform.localPosition += new Vector3(-133f, 0f, 0f);
                    break;
                case Orientation.Left:
                    temp2.transform.localPosition += new Vector3(-120f, 0f, 0f);
                    break;
            }
        }
    }

    private static void GetSubStringList(String str, int length, List<string> list)
    {
        string tmpStr= String.Empty,leftStr= String.Empty;
        byte[] encodeByte = System.Text.Encoding.Unicode.GetBytes(str);
        if (length > encodeByte.Length)
        {
            tmpStr = str;
            if (tmpStr != String.Empty)
            {
                tmpStr += '\n';
                list.Add(tmpStr);
            }
        }
        else
        {
            int tmpint = 0;
            for (int i = 0; i < length*2 && i < str.Length*2; i++)
            {
                if (i % 2 != 0 && encodeByte[i] == 0)
                {
                    tmpint += 1;
                }
            }
            tmpint += (int)Math.Floor((double)(length - tmpint) / 2);
            if (tmpint > str.Length)
                tmpint = str.Length;
            tmpStr = str.Substring(0, tmpint);
            tmpStr+='\n';
            leftStr = str.Substring(tmpint);
            list.Add(tmpStr);
           
            GetSubStringList(leftStr, length, list);
        }
    }
}
