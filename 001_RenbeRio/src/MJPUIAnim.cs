/*
 * Animates mahjong tiles on the table UI: dealing, the hand flip after dealing, drawing,
 * discarding, and claiming pung or kong sets. Each method reads or creates tile objects through
 * the shared MJPUI singleton and its Data store, and uses MJPUIPanel to place the per-seat panels.
 * It then starts TweenPosition, TweenAlpha or TweenScale animations and uses Timer.Wait to run
 * later steps after fixed delays. Those delays (0.2s, 0.4s, 0.6s, 1s) assume the earlier tweens
 * have finished. Discard effect objects are kept in a list so that Clear can destroy them.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using System.Collections.Generic;

public class MJPUIAnim
{
    //------------------对外接口开始-----------
    private static MJPUIAnim mInstance;
    /// <summary>
    /// Created on first access, so every caller shares one instance and one list of recorded
    /// discard effects.
    /// </summary>
    public static MJPUIAnim Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MJPUIAnim();
            }
            return mInstance;
           
        }
    }

    public void FaPai(List<MJPUIInfo> list)
    {
        // Sets each seat's hand panel position before any tile is drawn. On iPhone X the Left and
        // Right panels are set again with x moved 40 units inward: -9 becomes 31 and 9 becomes
        // -31.
        MJPUIPanel.Instance.SetPanel(Orientation.Self, MJPUIType.SHOU, new Vector3(-465, 0, 0));
        MJPUIPanel.Instance.SetPanel(Orientation.Against, MJPUIType.SHOU, new Vector3(190, 0, 0));
        MJPUIPanel.Instance.SetPanel(Orientation.Left, MJPUIType.SHOU, new Vector3(-9, 150, 0));
        MJPUIPanel.Instance.SetPanel(Orientation.Right, MJPUIType.SHOU, new Vector3(9, -142, 0));
        if (GamingData.isIphoneX)
        {
            MJPUIPanel.Instance.SetPanel(Orientation.Left, MJPUIType.SHOU, new Vector3(31, 150, 0));
            MJPUIPanel.Instance.SetPanel(Orientation.Right, MJPUIType.SHOU, new Vector3(-31, -142, 0));
        }
        // Draw places each tile, then the tile is pushed 50 units off its spot in a direction that
        // depends on the seat, so the tween in the next loop has a distance to slide back.
        foreach(MJPUIInfo info in list)
        {
            GameObject obj = MJPUI.Instance.Draw(info);
            
            switch(MJPUI.TurnSite(info.own))
            {
                    //需要将牌面偏移一定的位移
                case Orientation.Self:
                    obj.transform.localPosition += new Vector3(0, 50, 0);
                    break;
                case Orientation.Against:
                    obj.transform.localPosition += new Vector3(0, -50, 0);
                    break;
                case Orientation.Left:
                    obj.transform.localPosition += new Vector3(50, 0, 0);
                    break;
                case Orientation.Right:
                    obj.transform.localPosition += new Vector3(-50, 0, 0);
                    break;
            }
        }
        // The second loop tweens info.obj rather than the obj returned by Draw, so it expects each
        // entry to already hold its drawn object. Each tile fades from 0 to 1 over 0.2s while it
        // moves to its stored postion over 0.3s.
        foreach (MJPUIInfo info in list)
        {
            TweenAlpha alp = TweenAlpha.Begin(info.obj,0.2f,1);
            // Overrides the start alpha after Begin so the fade always starts fully transparent.
            alp.from = 0;
            TweenPosition.Begin(info.obj,0.3f, info.postion);
        }
    }

    /// <summary>
    /// Flips the current player's hand in two timed steps. At 0.5s every SHOU tile and the first MO
    /// tile show the "back1" sprite. At 1s they show their faces again, and only then is proxy
    /// called. Hand entries with no object are skipped, and only the first MO entry is flipped.
    /// </summary>
    public void LiPai(MJPUIDelegate proxy)
    {
        TimerHandle t1 = new TimerHandle(() =>
            {
                //手牌由花变为背
                List<MJPUIInfo> list = MJPUI.Instance.Data.Get(GamingData.CurrentIdx, MJPUIType.SHOU);
                foreach (MJPUIInfo info in list)
                {
                    if (info.obj != null)
                    {
                        UISprite sp = info.obj.transform.Find("MJ").GetComponent<UISprite>();
                        sp.spriteName = "back1";
                        sp.MakePixelPerfect();
                    }

                }
                List<MJPUIInfo> moList = MJPUI.Instance.Data.Get(GamingData.CurrentIdx, MJPUIType.MO);
                if (moList.Count > 0)
                {
                    UISprite moPai = moList[0].obj.transform.Find("MJ").GetComponent<UISprite>();
                    moPai.spriteName = "back1";
                    moPai.MakePixelPerfect();
                }      
            });
        TimerHandle t2 = new TimerHandle(() =>
            {
               //手牌由背变为花
                List<MJPUIInfo> list = MJPUI.Instance.Data.Get(GamingData.CurrentIdx, MJPUIType.SHOU);
                foreach (MJPUIInfo info in list)
                {
                    if (info.obj != null)
                    {
                        UISprite sp = info.obj.transform.Find("MJ").GetComponent<UISprite>();
                        sp.spriteName = MJPUI.Instance.GetSpriteName(info);
                        sp.MakePixelPerfect();
                    }

                }
                List<MJPUIInfo> moList = MJPUI.Instance.Data.Get(GamingData.CurrentIdx, MJPUIType.MO);
                if (moList.Count > 0)
                {
                    UISprite moPai = moList[0].obj.transform.Find("MJ").GetComponent<UISprite>();
                    moPai.spriteName = MJPUI.Instance.GetSpriteName(moList[0]);
                    moPai.MakePixelPerfect();
                }
                
                proxy();
            });
        Timer.Wait(0.5f, t1);
        Timer.Wait(1, t2);
    }

    public void MoPai(MJPUIInfo pai)
    {
        // Uses the same offset-then-slide entry as FaPai, but for a single tile and without a
        // fade.
        GameObject obj = MJPUI.Instance.Draw(pai);
        switch (MJPUI.TurnSite(pai.own))
        {
            //需要将牌面偏移一定的位移
            case Orientation.Self:
                obj.transform.localPosition += new Vector3(0, 50, 0);
                break;
            case Orientation.Against:
                obj.transform.localPosition += new Vector3(0, -50, 0);
                break;
            case Orientation.Left:
                obj.transform.localPosition += new Vector3(50, 0, 0);
                break;
            case Orientation.Right:
                obj.transform.localPosition += new Vector3(-50, 0, 0);
                break;
        }
        TweenPosition tp = TweenPosition.Begin(pai.obj, 0.3f, pai.postion);
    }

    /// <summary>
    /// Replaces the discarded tile with a short-lived copy that flies to the discard spot, slides
    /// the rest of the hand back into place, and settles the drawn tile mo. The mo argument itself
    /// must not be null, because mo.obj is read.
    /// </summary>
    public void DaPai(MJPUIInfo pai, MJPUIInfo mo)
    {
        if (pai.obj == null)
        {
            return;
        }
        GameObject paiVFX = GameObject.Instantiate(MJPUI.Instance.GetPrefab(MJPUIPreName.PAI_PG)) as GameObject;
        // Its own UIPanel at depth 2 lets the flying copy render apart from the hand panel.
        paiVFX.AddComponent<UIPanel>().depth = 2;
        // Parenting to the tile's parent first makes the localPosition below use the tile's own
        // space, 4 units nearer in z.
        paiVFX.transform.parent = pai.obj.transform.parent;
        UISprite sp1 = paiVFX.transform.Find("MJ").GetComponent<UISprite>();
        paiVFX.transform.Find("cover1").gameObject.SetActive(false);
        paiVFX.transform.Find("cover2").gameObject.SetActive(false);
        sp1.spriteName = pai.value.getSpriteName();
        UIWidget wd = sp1.GetComponent<UIWidget>();
        wd.SetRect(0, 0, 89, 126);
        Object.Destroy(sp1.gameObject.GetComponent<Collider>());
        paiVFX.transform.localScale = new Vector3(1, 1, 1);
        paiVFX.transform.localPosition = pai.obj.transform.localPosition + new Vector3(0, 0, -4);
        // Unity keeps the world position when a parent is set this way, so the copy stays where
        // the tile was but now belongs to the grandparent. The target pos below is therefore in
        // the grandparent's space.
        paiVFX.transform.parent = pai.obj.transform.parent.parent;
        sp1.transform.localPosition = new Vector3(0, 0, 0);
        sp1.transform.localScale = new Vector3(1, 1, 1);
        sp1.depth = 100;
        GameObject.Destroy(pai.obj);
        // The original tile is removed at once, and the copy is removed after 2.5s, well after its
        // 0.2s tween.
        GameObject.Destroy(paiVFX, 2.5f);
        Vector3 pos = Vector3.zero;
        switch (MJPUI.TurnSite(pai.own))
        {
            case Orientation.Self:
                pos = new Vector3(40, 150, -4);
                break;
            case Orientation.Against:
                pos = new Vector3(-64, -70, -4);
                break;
            case Orientation.Left:
                pos = new Vector3(30, -13, -4);
                break;
            case Orientation.Right:
                pos = new Vector3(-30, -13, -4);
                break;
        }
        RecordObj(paiVFX);
        TweenPosition.Begin(paiVFX, 0.2f, pos);
        TweenScale.Begin(paiVFX, 0.2f, new Vector3(1, 1, 1));

        List<MJPUIInfo> infoList = MJPUI.Instance.Data.Get(pai.own, MJPUIType.SHOU);
        foreach (MJPUIInfo info in infoList)
        {
            if (info.obj != null)
            {
                UISprite sp = info.obj.transform.Find("MJ").GetComponent<UISprite>();
                // Sprite depth comes from z: postion.z 0.005 gives depth 5. The drawn tile instead
                // gets 10000 and does not move yet, so it stays on top until its own move at 0.4s.
                // Its depth is reset from its z at 0.6s.
                sp.depth = (int)(info.postion.z * 1000);
                if (info.obj != mo.obj)
                {
                    TweenPosition.Begin(info.obj, 0.2f, info.postion);
                }
                else
                {
                    sp.depth = 10000;

                }
            }
        }
        //改变面板的位置
        Transform parent = MJPUIPanel.Instance.GetParent(pai);
        // UpdatePanel moves the panel instantly. The new position is read, the old one is
        // restored, and a 0.2s tween then carries the panel to the new spot, so the shift is
        // animated.
        Vector3 preP = parent.localPosition;
        MJPUIPanel.Instance.UpdatePanel(false);
        Vector3 curP = parent.localPosition;
        parent.localPosition = preP;
        TweenPosition.Begin(parent.gameObject, 0.2f, curP);
        Timer.Wait(0.4f, delegate()
        {
            if (!(mo.obj == null))
            {
                TweenPosition.Begin(mo.obj, 0.2f, mo.postion);
            }
        });

        Timer.Wait(0.6f, delegate()
        {
            if (!(mo.obj == null))
            {
                mo.obj.transform.Find("MJ").GetComponent<UISprite>().depth = (int)(mo.postion.z * 1000);
            }
        });
    }

    /// <summary>
    /// Lifts the claimed tiles, fades them out, re-lays the hand and panel, and then calls proxy at
    /// 0.6s. The list must be non-empty because list[0] gives the owner.
    /// </summary>
    public void PengGang(List<MJPUIInfo> list, MJPUIDelegate proxy)
    {
        foreach (MJPUIInfo info in list)
        {
            // The loop stops at the first tile not owned by Self rather than skipping it, so only
            // a leading run of Self tiles is lifted by 60.
            if (MJPUI.TurnSite(info.own) != Orientation.Self)
            {
                break;
            }
            if (info.obj != null)
            {
                TweenPosition.Begin(info.obj, 0.2f, info.obj.transform.localPosition + new Vector3(0, 60, 0));
            }
        }
        Timer.Wait(0.2f, delegate()
        {
            foreach (MJPUIInfo pai in list)
            {
                if (pai.obj != null)
                {
                    TweenAlpha.Begin(pai.obj, 0.2f, 0);
                }
            }
        });
        Timer.Wait(0.4f, delegate()
        {
            //从新绘制
            List<MJPUIInfo> infoList = MJPUI.Instance.Data.Get(list[0].own, MJPUIType.SHOU);
            foreach (MJPUIInfo info in infoList)
            {
                if (info.obj == null)
                {
                    continue;
                }
                UISprite sp = info.obj.transform.Find("MJ").GetComponent<UISprite>();
                sp.depth = (int)(info.postion.z * 1000);
                TweenPosition.Begin(info.obj, 0.2f, info.postion);
            }
            //改变面板的位置
            Transform parent = MJPUIPanel.Instance.GetParent(list[0]);
            Vector3 preP = parent.localPosition;
            MJPUIPanel.Instance.UpdatePanel(false);
            Vector3 curP = parent.localPosition;
            parent.localPosition = preP;
            TweenPosition.Begin(parent.gameObject, 0.2f, curP);
        });
        Timer.Wait(0.6f, delegate()
        {
            proxy();
        });
    }
    //------------------对外接口结束-----------
    //------------------内部接口开始-----------

    private List<GameObject> mObjList = new List<GameObject>();
    /// <summary>
    /// Puts the newest object first and copies over the older ones. Entries Unity reports as null
    /// because they were destroyed, for example by the 2.5s timed Destroy, are dropped here.
    /// </summary>
    public void RecordObj(GameObject obj)
    {
        List<GameObject> list = new List<GameObject>();
        list.Add(obj);
        foreach (GameObject g in mObjList)
        {
            if (g != null)
            {
                list.Add(g);
            }
        }
        mObjList = list;
    }

    /// <summary>
    /// Destroys every recorded object but leaves the list as it is. The next RecordObj call drops
    /// the destroyed entries.
    /// </summary>
    public void Clear()
    {
        foreach (GameObject o in mObjList)
        {
            Object.Destroy(o);
        }
    }

    private static TimerHandle aif;
    public void Log(string msg)
    {
    }
}
