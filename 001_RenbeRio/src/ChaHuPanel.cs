/*
 * Fills a win summary panel with each player's winning tiles and fan totals when the component
 * wakes. For each entry in GamingData.CardPlayers it picks the panel side from that seat's
 * orientation relative to the local player. It then lays out one tile per HuPaiList entry by
 * cloning the first tile under PaiList, and writes each tile's sprite and fan plus the side's
 * total. OnCloseBox destroys the whole panel.
 */
using UnityEngine;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using System.Collections.Generic;

public class ChaHuPanel : MonoBehaviour {

    public GameObject TopObj;
    public GameObject BottomObj;
    public GameObject LeftObj;
    public GameObject RightObj;

   

    void Awake()
    {
        SetHu();
    }

    void OnCloseBox()
    {
        Destroy(gameObject);        
    }

    //设置胡牌
    private void SetHu() {
        for (int i = 0; i < GamingData.CardPlayers.Length; i++)
        {
            // The loop index is cast to a seat for translateTheDir. A seat matching none of the
            // four orientations is skipped.
            switch (GamingData.translateTheDir((SitDirection)(byte)i))
            {
                case Orientation.Self:
                    SetSomeHuPai(BottomObj, i,22, true);
                    break;
                case Orientation.Against:
                    SetSomeHuPai(TopObj, i,22,false);
                    break;
                case Orientation.Left:
                    SetSomeHuPai(LeftObj, i,22, true);
                    break;
                case Orientation.Right:
                    SetSomeHuPai(RightObj, i,22,true);
                    break;
            }
        }

    }
    //设置具体一方胡牌
    /*
 * huObj 目标面板
 *  userIndex  对应的玩家ID
 * maxPerLine 每行多少个换行
 * isAdjustUp 是否为向上调整
     */
    private void SetSomeHuPai(GameObject huObj, int userIndex,int maxPerLine,bool isAdjustUp=false)
    {
        int totalFan = 0;
        // A null player slot is replaced in the shared GamingData array with a new UserInfo before
        // its wins are read.
        if (GamingData.CardPlayers[userIndex] == null)
        {
            GamingData.CardPlayers[userIndex] = new UserInfo();
            GamingData.CardPlayers[userIndex].IsTestUser = false;
        }
        List<HuMaJiangPai> huList = GamingData.CardPlayers[userIndex].HuPaiList;
        GameObject paiList = FindChildByName(huObj, "PaiList");
        // With no wins, the tile template is destroyed and the total is written as 0.
        if (huList == null || huList.Count == 0)
        {
            Destroy(paiList);
            SetTotal(huObj, totalFan);
            return;
        }
        //-----获取子对象，方便赋值-------
        GameObject pai = paiList.transform.GetChild(0).gameObject;
        //--设置面板中牌的起始X、Y坐标
        float x = pai.transform.localPosition.x;
        float y = pai.transform.localPosition.y;
        float z = pai.transform.localPosition.z;
        //---排列时的增量
        float stepx = 33;
        float stepy = 31;

        float sumx = stepx;
        float sumy = stepy;
        int depth = 0;
        GameObject[] cardList = new GameObject[huList.Count];
        cardList[0] = pai;
        for (int i = 1; i < huList.Count; i++)
        {
            //每行的个数达到maxPerLine个，换行处理
            if ((i) % maxPerLine == 0)
            {
                x = pai.transform.localPosition.x;
                y -= stepy;
                sumy += stepy;
            }
            else
            {
                // The bottom side runs right, the top left, the left side down and the right side
                // up.
                if (huObj == BottomObj)
                {
                    x += stepx;                    
                    // depth grows by i at each non-wrapping step (1, 3, 6, ...) and is added to
                    // each clone's sprite depth, so later tiles get a higher depth. The right side
                    // subtracts instead, so its later tiles get a lower depth.
                    depth += i;
                        if(i<maxPerLine)
                sumx += stepx;
                    
                }
                else if (huObj == TopObj)
                {
                    x -= stepx;
                    depth += i;
                    if(i<maxPerLine)
                        sumx += stepx;
                    
                }
                else if (huObj == LeftObj)
                {
                    y -= stepy;
                    depth += i;
                    if(i<maxPerLine)
                    sumy += stepy;
                }
                else
                {
                    y += stepy;
                    depth -= i;
                    if(i<maxPerLine)
                        sumy += stepy;
                }            
            }
            GameObject cloneMJPai = (GameObject)Instantiate(pai);
            cloneMJPai.transform.parent = pai.transform.parent;
            cloneMJPai.transform.localScale = pai.transform.localScale;
            cloneMJPai.transform.localPosition = new Vector3(x, y, z);
            UISprite cloneSprite = cloneMJPai.transform.Find("pai").GetComponent<UISprite>();
            cloneSprite.depth += depth;
            cardList[i] = cloneMJPai;
        }
        //--------设置数据
        for (int i = 0; i < cardList.Length; i++)
        {
            HuMaJiangPai huiPai = huList[i];
            totalFan += huiPai.fan;
            for (int j = 0; j < cardList[i].transform.childCount; j++)
            {
                GameObject child = cardList[i].transform.GetChild(j).gameObject;
                if (child.name == "fan")
                {
                    child.GetComponent<UILabel>().text = huiPai.fan.ToString();
                }
                else if (child.name == "pai")
                {
                    child.GetComponent<UISprite>().spriteName = huiPai.maJiangPai.getSpriteName();
                }                
            }
        }
        SetTotal(huObj, totalFan);
    }
    //设置底部的总番数
    private void SetTotal(GameObject huObj, int totalFan)
    {

        UILabel totalFanLabel = FindChildByName(huObj, "TotalFan").GetComponent<UILabel>();
        // The label text serves as a template: each "0" in it is replaced with the total.
        totalFanLabel.text = totalFanLabel.text.Replace("0", totalFan.ToString());
    }


    /// <summary>
    /// Searches direct children only and returns the first with the exact name, or null when none
    /// matches.
    /// </summary>
    private GameObject FindChildByName(GameObject obj, string name)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject childObj = obj.transform.GetChild(i).gameObject;
            if (childObj.name == name)
            {
                return childObj;
            }
        }
        return null;
    }


  

	
}
