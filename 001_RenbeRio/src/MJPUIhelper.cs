/*
 * Turns table events into per-seat tile records kept in MJPUI.Instance.Data, keyed by seat and
 * MJPUIType, and then starts MJPUIAnim animations or redraws from those records. The event methods
 * (Fa, Mo, Da, Peng, Gang) add and remove MJPUIInfo entries, re-sort and re-lay-out the local
 * hand, and pass the changed entries to an animation whose callback refreshes the affected seats.
 * Tiles of other seats, and every hand tile when WatchMark is 2, are stored with a Back value, so
 * only the local seat's faces are known here. DrawUpdate and DrawEnd rebuild a seat's lists
 * wholesale from GamingData. DrawCount swaps layout configs for its drawing and then sets them
 * back. Each Log call also writes a dump of the whole data set.
 */
using System;
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Base;
using UnityEngine;

public class MJPUIhelper
{
    /// <summary>
    /// Tags passed to FileLog. Log writes DATA itself, on the data-dump entry that follows every
    /// message.
    /// </summary>
    public enum LogTag
    {
        FA,
        MO,
        DA,
        PENG,
        GANG,
        HU,
        GREAY,
        FOCUS,
        DRAW,
        DATA
    }

    /// <summary>
    /// File name passed to FileLog for every entry this class writes.
    /// </summary>
    public const string LogFileName = "MJPUI";

    /// <summary>
    /// Regist the specified handle.
    /// </summary>
    /// <param name="handle">Handle.</param>
    public static void Regist(MJPUIEventHandle handle)
    {
        // Only one handle is kept, so a later registration replaces the earlier one.
        MJPUIOp.Handle = handle;
    }

    public static void Fa(List<MaJiangPai> list)
    {
        string log = string.Empty;
        // A list of fewer than 3 tiles takes the short path. Every seat gets the tile at index 0
        // as SHOU, and only the Banker seat also gets index 1 as MO. For example, with two tiles a
        // non-banker seat breaks out of the loop at index 1. Longer lists go to every seat as
        // SHOU.
        bool isSend = list.Count < 3;
        log += "ISEND = " + isSend;

        // For watchers in this state it returns before any entry is added or any log is written.
        if(GamingData.isWatcherCut && GamingData.WatchMark == 2 && !GamingData.needShowAni)
        {
            return;
        }

        for (int i = 0; i < 4; i++)
        {
            // Each seat gets its own MJPUIInfo for every tile. The list is made inside the loop,
            // so each timer below captures only its own seat's entries.
            log += "|" + MJPUI.TurnSite((SitDirection)i) + "[";
            List<MJPUIInfo> infoList = new List<MJPUIInfo>();
            foreach (MaJiangPai mj in list)
            {
                log += mj + "，";
                int index = list.IndexOf(mj);
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.SHOU;
                if (isSend)
                {
                    if(index == 1 && i != (int)GamingData.Banker)
                    {
                        break;
                    }
                    else if (index == 1)
                    {
                        info.type = MJPUIType.MO;
                    }
                }
                info.own = (SitDirection)i;
                // The real value is kept only for the local seat when not watching. All other
                // cases store a Back tile.
                if (MJPUI.TurnSite((SitDirection)i) == Orientation.ME && GamingData.WatchMark != 2)
                {
                    info.value = mj;
                }
                else if(GamingData.WatchMark == 2)
                {
                    info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
                }
                else
                {
                    info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
                }
                MJPUI.Instance.Add(info);
                infoList.Add(info);
            }
            log += "]";
            TimerHandle waitHand = new TimerHandle(() =>
            {
                MJPUIAnim.Instance.FaPai(infoList);
            });
            // Staggers the seats' animations. Seat i starts 0.2·i seconds later, so seat 3 starts
            // after 0.6 s. The entries are already added to the data before the timers fire.
            Timer.Wait(0.2f * i, waitHand);
        }
        // A single log entry covers all four seats and is written after every timer is scheduled.
        MJPUIhelper.Log(LogTag.FA, log, FileLog.FromInfo);
    }

    public static void Mo(SitDirection user, MaJiangPai mj)
    {
        Log(LogTag.MO, "MO START :SITE=" + MJPUI.TurnSite(user) + ", Value=" + mj, FileLog.FromInfo);
        // Earlier MO entries for this seat are dropped before the new one is added.
        MJPUI.Instance.Data.Get(user, MJPUIType.MO).Clear();
        MJPUIInfo info = new MJPUIInfo();
        info.type = MJPUIType.MO;
        info.value = mj;
        info.own = user;
        MJPUI.Instance.Add(info);
        MJPUIAnim.Instance.MoPai(info);
        MJPUIhelper.Log(LogTag.MO, "MO END", FileLog.FromInfo);
    }

    public static void Da(SitDirection site, MaJiangPai mj, GameObject obj)
    {
        Log(LogTag.DA, "START :SITE=" + MJPUI.TurnSite(site) + ", Value=" + mj + ",GameObject=" + obj, FileLog.FromInfo);
        List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(site, MJPUIType.SHOU);
        // With no hand entries the method returns before the DA entry is added, so nothing
        // changes.
        if (shou.Count == 0)
        {
            return;
        }
        List<MJPUIInfo> mo = MJPUI.Instance.Data.Get(site, MJPUIType.MO);

        // The discarded tile is added as a fresh copy to the DA list, and the DA display is
        // updated at once, before the hand is touched.
        MJPUIInfo add = new MJPUIInfo(new MaJiangPai(mj.MjType, mj.MjValue), MJPUIType.DA, site);
        MJPUI.Instance.Add(add);
        MJPUI.Instance.Update(null, MJPUIType.DA);

        //处理手牌
        MJPUIInfo info = new MJPUIInfo();
        MJPUIInfo mopai = new MJPUIInfo();
        // For hidden seats there is no clicked object, so the removed entry is the MO entry if one
        // exists, otherwise the last hand entry.
        if (MJPUI.TurnSite(site) != Orientation.ME || GamingData.WatchMark == 2)
        {
            if (mo.Count > 0)
            {
                info = mo[0];
            }
            else
            {
                info = shou[shou.Count - 1];
            }
        }
        else
        {
            // isMo must be read before MoToShou, because MoToShou destroys mo[0].obj and clears
            // the MO list.
            bool isMo = mo.Count > 0 ? mo[0].obj == obj : false;
            mopai = MoToShou(site);
            // If the clicked object was the MO tile, or no object was given and the MO tile has
            // the played value, the target becomes the new hand object that MoToShou created.
            if (isMo || (obj == null && mopai.value != null && mopai.value.MjType == mj.MjType && mopai.value.MjValue == mj.MjValue))
            {
                obj = mopai.obj;
            }
            if (obj != null)
            {
                // The last hand entry whose object matches wins. If none matches, info stays a
                // fresh empty entry.
                foreach (MJPUIInfo i in shou)
                {
                    if (i.obj == obj)
                    {
                        info = i;
                    }
                }
            }
            else
            {
                // Without a GameObject, only the seat, type and the value set below describe the
                // entry to remove.
                info.own = site;
                info.type = MJPUIType.SHOU;
            }
        }
        // The value is set after choosing the entry. For hidden seats this replaces the Back face
        // with the played tile before removal and animation.
        info.value = new MaJiangPai(mj.MjType, mj.MjValue);
        // The entry returned by Remove, not the chosen one, is what DaPai animates.
        info = MJPUI.Instance.Remove(info);
        // Only the local hand is re-sorted and laid out again. Other seats keep their order.
        if (MJPUI.TurnSite(site) == Orientation.ME)
        {
            MJPUI.Instance.Sort(shou);
            MJPUI.Instance.ReFigureAll();
        }
        // mopai is still a fresh empty entry for hidden seats, because MoToShou ran only in the
        // local branch.
        MJPUIAnim.Instance.DaPai(info, mopai);
        Log(LogTag.DA, "END", FileLog.FromInfo);
    }

    public static void Peng(SitDirection grab, SitDirection play, MaJiangPai mj)
    {
        Log(LogTag.PENG, "START :Grab=" + MJPUI.TurnSite(grab) + ", Play=" + MJPUI.TurnSite(play) + ",Value=" + mj, FileLog.FromInfo);
        List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(grab, MJPUIType.SHOU);
        List<MJPUIInfo> pg = new List<MJPUIInfo>();

        // Picks which of the three entries is marked as coming from the playing seat, based on
        // seat distance (see GetBackIndex). For example, grab 2 and play 1 give index 0.
        int backIndex = GetBackIndex(grab, play, false);
        for (int i = 0; i < 3; i++)
        {
            MJPUIInfo info = new MJPUIInfo(new MaJiangPai(mj.MjType, mj.MjValue), MJPUIType.PENG, grab);
            info.pgindex = i;
            info.from = i == backIndex ? play : grab;
            MJPUI.Instance.Add(info);
        }

        // Hidden seats hold Back tiles, so the removal key uses a Back value for them.
        MJPUIInfo del = new MJPUIInfo(mj, MJPUIType.SHOU, grab);
        if (MJPUI.TurnSite(grab) != Orientation.ME)
        {
            del.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
        }

        // Two tiles leave the hand for the animation. The third is the discard taken from the
        // playing seat below.
        pg.Add(MJPUI.Instance.Remove(del));
        pg.Add(MJPUI.Instance.Remove(del));

        MJPUIInfo info2 = new MJPUIInfo(mj, MJPUIType.DA, play);
        // Takes the claimed tile out of the playing seat's DA list.
        MJPUI.Instance.Remove(info2);

        MJPUI.Instance.Sort(shou);
        MJPUI.Instance.ReFigureAll();
        // After the animation, the discards of the playing seat and all lists of the grabbing seat
        // are refreshed.
        MJPUIAnim.Instance.PengGang(pg, () =>
        {
            MJPUI.Instance.Update(new Orientation[] { MJPUI.TurnSite(play) }, MJPUIType.DA);
            MJPUI.Instance.Update(new Orientation[] { MJPUI.TurnSite(grab) }, null);
        });
        Log(LogTag.PENG, "END", FileLog.FromInfo);
    }

    public static void Gang(SitDirection grab, SitDirection play, MaJiangPai mj, PengGangType type)
    {
        Log(LogTag.GANG, "START :Grab=" + MJPUI.TurnSite(grab) + ", Play=" + MJPUI.TurnSite(play) + ",Value=" + mj + ",Type=" + type, FileLog.FromInfo);
        // The MO tile is merged into the hand first, so a gang using the freshly taken tile can
        // remove it from SHOU.
        MJPUIInfo mopai = MoToShou(grab);
        List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(grab, MJPUIType.SHOU);
        List<MJPUIInfo> peng = MJPUI.Instance.Data.Get(grab, MJPUIType.PENG);
        List<MJPUIInfo> pg = new List<MJPUIInfo>();

        MJPUIInfo del = new MJPUIInfo(mj, MJPUIType.SHOU, grab);
        if (MJPUI.TurnSite(grab) != Orientation.ME)
        {
            del.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
        }

        List<MJPUIInfo> newPg = new List<MJPUIInfo>();
        bool isAddGang = false;
        // Builds the four GANG entries. With isGang set, a seat distance of 3 marks index 3
        // instead of 2. For anGang every entry is flagged isAG, and index 2 gets the next seat as
        // its source; for example, grab 3 gives seat 0.
        MJPUIDelegate add = () =>
        {
            isAddGang = true;
            int backIndex = GetBackIndex(grab, play, true);
            for (int i = 0; i < 4; i++)
            {
                MJPUIInfo info = new MJPUIInfo(new MaJiangPai(mj.MjType, mj.MjValue), MJPUIType.GANG, grab);
                info.pgindex = i;
                info.from = i == backIndex ? play : grab;
                if (type == PengGangType.anGang)
                {
                    info.isAG = true;
                }
                if (i == 2 && type == PengGangType.anGang)
                {
                    info.from = (SitDirection)((((int)grab) + 1) % 4);
                }
                newPg.Add(info);
            }
        };
        // Rebuilds the PENG list, which also holds gang entries. Entries with other values keep
        // their order. The first entry with the same value is replaced at its position by the four
        // gang entries, and every entry with that value is dropped. If none matches, the gang is
        // appended after the loop.
        foreach (MJPUIInfo p in peng)
        {
            if (p.value.MjType != mj.MjType || p.value.MjValue != mj.MjValue)
            {
                newPg.Add(p);
            }
            else
            {
                if (!isAddGang)
                {
                    add();
                }
            }
        }
        if (!isAddGang)
        {
            add();
        }
        MJPUI.Instance.Data.Set(grab, MJPUIType.PENG, newPg, false);

        // The number of hand tiles removed depends on the type: buGang removes 1, mingGang removes
        // 3, and any other type removes 4.
        for (int j = 0; j < 4; j++)
        {
            if (type == PengGangType.buGang && j > 0)
            {
                continue;
            }
            if (type == PengGangType.mingGang && j > 2)
            {
                continue;
            }
            pg.Add(MJPUI.Instance.Remove(del));
        }

        // The DA removal runs for every gang type, with the playing seat as owner.
        MJPUIInfo info2 = new MJPUIInfo(mj, MJPUIType.DA, play);
        MJPUI.Instance.Remove(info2);

        MJPUI.Instance.Sort(shou);
        MJPUI.Instance.ReFigureAll();
        // Uses the same animation and refresh callback as Peng.
        MJPUIAnim.Instance.PengGang(pg, () =>
        {
            MJPUI.Instance.Update(new Orientation[] { MJPUI.TurnSite(play) }, MJPUIType.DA);
            MJPUI.Instance.Update(new Orientation[] { MJPUI.TurnSite(grab) }, null);
        });
        Log(LogTag.GANG, "END", FileLog.FromInfo);
    }

    public static void Hu(Orientation user, MaJiangPai mj)
    {

    }

    /// <summary>
    /// Hands the callback to MJPUIAnim.LiPai unchanged.
    /// </summary>
    public static void Tidy(MJPUIDelegate handle)
    {
        MJPUIAnim.Instance.LiPai(handle);
    }

    /// <summary>
    /// Gray and UnGray both call MJPUIOp.Gray and differ only in the flag they pass.
    /// </summary>
    public static void Gray(List<MaJiangPai> list)
    {
        MJPUIOp.Gray(list, false);
    }

    public static void UnGray(List<MaJiangPai> list)
    {
        MJPUIOp.Gray(list, true);
    }

    public static void UnSelect()
    {
        MJPUIOp.UnSelect();
    }

    /// <summary>
    /// Returns whatever MJPUIOp.Focus reports for the tile.
    /// </summary>
    public static int Focus(MaJiangPai mj)
    {
        return MJPUIOp.Focus(mj);
    }

    /// <summary>
    /// Shows every seat's real hand from GamingData with no Back masking. Left and Right seats use
    /// a temporary size and gap while the layout is computed.
    /// </summary>
    public static void DrawEnd()
    {
        // The SHOU configs' original size and gap are saved per config object so they can be put
        // back after the redraw.
        Dictionary<MJPUIConf, Vector2> size_s = new Dictionary<MJPUIConf, Vector2>();
        Dictionary<MJPUIConf, Vector3> gap_s = new Dictionary<MJPUIConf, Vector3>();

        for (int i = 0; i < 4; i++)
        {
            Orientation o = (Orientation)i;
            SitDirection direct = MJPUI.TurnSite(o);
            MJPUIConf conf = MJPUIConf.Get(o, MJPUIType.SHOU);
            size_s[conf] = conf.size;
            gap_s[conf] = conf.gap;
            if (o == Orientation.Left || o == Orientation.Right)
            {
                // These override values last only until the end of this method, because they are
                // restored after ReFigureAll and Update have used them.
                conf.size = new Vector2(49, 45);
                conf.gap = new Vector3(0, 32 + 1, -0.001f);
            }

            List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(direct, MJPUIType.SHOU);
            shou.Clear();
            // Hand values are copied unmasked, so all four hands show their faces.
            foreach (MaJiangPai mj in GamingData.CardPlayers[(int)direct].pai.shouzhong.MjList)
            {
                MJPUIInfo info = new MJPUIInfo(mj, MJPUIType.SHOU, direct);
                MJPUI.Instance.Add(info);
            }
        }
        MJPUI.Instance.ReFigureAll();
        MJPUI.Instance.Update();

        foreach (var c in size_s.Keys)
        {
            c.size = size_s[c];
        }
        foreach (var c in gap_s.Keys)
        {
            c.gap = gap_s[c];
        }
    }

    /// <summary>
    /// Draws one seat's PENG list and hand as new objects under parent. Count-view configs are used
    /// meanwhile, and the init configs are set afterwards rather than the previous ones.
    /// </summary>
    public static void DrawCount(SitDirection site, Transform parent)
    {
        List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(site, MJPUIType.SHOU);
        List<MJPUIInfo> peng = MJPUI.Instance.Data.Get(site, MJPUIType.PENG);

        Orientation o = MJPUI.TurnSite(site);
        MJPUIConf.Set(o, MJPUIType.PENG, MJPUIConf.CountConfig(MJPUIType.PENG));
        MJPUIConf.Set(o, MJPUIType.GANG, MJPUIConf.CountConfig(MJPUIType.GANG));
        MJPUIConf.Set(o, MJPUIType.SHOU, MJPUIConf.CountConfig(MJPUIType.SHOU));

        foreach (MJPUIInfo info in peng)
        {
            DrawInPanel(info, parent);
        }
        foreach (MJPUIInfo info in shou)
        {
            GameObject gameobj = DrawInPanel(info, parent);
            if (peng.Count > 0)
            {
                // Each hand tile is shifted past the last meld entry plus 50 on x. For example, a
                // last meld at (300,0,z) shifts hand tiles by (350,0,z), z included.
                gameobj.transform.localPosition += peng[peng.Count - 1].postion + new Vector3(50, 0, 0);
            }
        }
        MJPUIConf.Set(o, MJPUIType.PENG, MJPUIConf.GetInit(o, MJPUIType.PENG));
        MJPUIConf.Set(o, MJPUIType.GANG, MJPUIConf.GetInit(o, MJPUIType.GANG));
        MJPUIConf.Set(o, MJPUIType.SHOU, MJPUIConf.GetInit(o, MJPUIType.SHOU));
    }

    /// <summary>
    /// Creates one sprite object at the entry's stored position. Its size comes from whatever
    /// config is current for that seat and type, which is the count config when called from
    /// DrawCount.
    /// </summary>
    private static GameObject DrawInPanel(MJPUIInfo info, Transform parent)
    {
        Orientation o = MJPUI.TurnSite(info.own);
        MJPUIPreName name = MJPUIPreName.PAI_COUNT_SHOU;
        if (info.type == MJPUIType.PENG || info.type == MJPUIType.GANG)
        {
            name = MJPUIPreName.PAI_COUNT_PG;
        }
        GameObject obj = GameObject.Instantiate(MJPUI.Instance.GetPrefab(name));
        obj.transform.parent = parent;
        obj.transform.localPosition = info.postion;

        UISprite sprite = obj.GetComponent<UISprite>();
        sprite.spriteName = MJPUI.Instance.GetSpriteName(info);
        // Depth is the position's z times 1000, truncated. For example, z = 0.012 gives depth 12.
        sprite.depth = (int)(info.postion.z * 1000);
        MJPUIConf conf = MJPUIConf.Get(o, info.type);
        sprite.SetDimensions((int)conf.size.x, (int)conf.size.y);

        // The object is named after the tile's type and value.
        obj.name = info.value.MjType + "_" + info.value.MjValue;
        return obj;
    }

    public static void Clear()
    {
        MJPUI.Instance.Clear();
    }

    /// <summary>
    /// For watchers the requested state is set and then overwritten with CANNOT.
    /// </summary>
    public static void SetState(MJPUIOPState state)
    {
        MJPUIOp.SetState(state);
        if (GamingData.WatchMark == 2)
        {
            //旁观者不能进行任何操作
            MJPUIOp.SetState(MJPUIOPState.CANNOT);
        }
    }

    /// <summary>
    /// Replaces one seat's PENG, SHOU, MO and DA lists with entries built from that player's
    /// GamingData, then redraws only that seat and updates the panel.
    /// </summary>
    public static void DrawUpdate(SitDirection direct)
    {
        MJPUIhelper.Log(LogTag.DRAW, "Start", FileLog.FromInfo);
        Orientation pos = MJPUI.TurnSite(direct);
        MajiangFu fu = GamingData.CardPlayers[(int)direct].pai;

        List<MJPUIInfo> gang = MJPUI.Instance.Data.Get(direct, MJPUIType.PENG);
        gang.Clear();
        foreach (MajiangPengGang g in fu.pengGangList)
        {
            // The source seat goes through TurnSite before computing its distance to direct.
            SitDirection from = MJPUI.TurnSite(g.PaiFromWhere);
            // Peng and gang use separate marker indexes because a distance of 3 marks index 2 for
            // a peng but index 3 for a gang.
            int backIndex = GetBackIndex(direct, from, false);
            int gangIndex = GetBackIndex(direct, from, true);

            for (int i = 0; i < 4; i++)
            {
                MJPUIInfo info = new MJPUIInfo();
                info.own = direct;
                info.from = direct;
                info.pgindex = i;
                if (g.Type == PengGangType.pengpai)
                {
                    info.type = MJPUIType.PENG;
                    if (i == 3)
                    {
                        // A peng stops after three entries, while gangs keep all four.
                        break;
                    }
                    if (i == backIndex)
                    {
                        info.from = from;
                    }
                }
                else
                {
                    info.type = MJPUIType.GANG;
                    if (g.Type == PengGangType.anGang)
                    {
                        info.isAG = true;
                    }
                    if (i == gangIndex)
                    {
                        info.from = from;
                    }
                    if (g.Type == PengGangType.anGang && i == 2)
                    {
                        // Same rule as in Gang: for anGang, index 2 takes the next seat as its
                        // source.
                        info.from = (SitDirection)((((int)direct) + 1) % 4);
                    }
                }
                info.value = g.Pai;
                // A meld without a known tile is drawn face down.
                if (info.value == null)
                {
                    info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
                }
                MJPUI.Instance.Add(info);
            }
        }
        List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(direct, MJPUIType.SHOU);
        shou.Clear();
        foreach (MaJiangPai mj in fu.shouzhong.MjList)
        {
            MJPUIInfo info = new MJPUIInfo();
            info.type = MJPUIType.SHOU;
            info.own = direct;
            info.value = mj;
            // A hand tile keeps its face only for the local seat, when not watching and when the
            // value is a real, non-Back tile.
            if (pos != Orientation.ME || info.value == null || info.value.MjType == MaJiangPaiTypes.Back || GamingData.WatchMark == 2)
            {
                info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
            }

            if (pos == Orientation.ME)
            {
                // Once HuUtil.hasHu is set, every local hand tile and the MO tile are drawn gray.
                if (HuUtil.hasHu)
                {
                    info.isGray = true;
                }
            }
            MJPUI.Instance.Add(info);
        }
        List<MJPUIInfo> mo = MJPUI.Instance.Data.Get(direct, MJPUIType.MO);
        mo.Clear();
        if (fu.mopai != null)
        {
            MJPUIInfo info = new MJPUIInfo();
            info.type = MJPUIType.MO;
            info.own = direct;
            info.value = fu.mopai;
            // Unlike the hand, the MO tile is not checked for a Back type before keeping its
            // value.
            if (pos != Orientation.ME || info.value == null || GamingData.WatchMark == 2)
            {
                info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
            }

            if (pos == Orientation.ME)
            {
                if (HuUtil.hasHu)
                {
                    info.isGray = true;
                }
            }
            MJPUI.Instance.Add(info);

        }
        List<MJPUIInfo> da = MJPUI.Instance.Data.Get(direct, MJPUIType.DA);
        da.Clear();
        // Discards keep their values for every seat; only null values become Back.
        foreach (MaJiangPai mj in fu.dachu.MjList)
        {
            MJPUIInfo info = new MJPUIInfo();
            info.type = MJPUIType.DA;
            info.own = direct;
            info.value = mj;
            if (info.value == null)
            {
                info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
            }
            MJPUI.Instance.Add(info);
        }
        MJPUI.Instance.Update(new Orientation[] { pos }, null);
        MJPUIPanel.Instance.UpdatePanel(false);
        MJPUIhelper.Log(LogTag.DRAW, "END", FileLog.FromInfo);
    }

    /// <summary>
    /// Maps the seat distance (direct − from) mod 4 to a marker index: 1 → 0, 2 → 1, 3 → 2 (3 for a
    /// gang), and 0 → 4, which matches no entry. For example, direct 0 and from 3 satisfy 0+4−1 =
    /// 3, giving index 0.
    /// </summary>
    private static int GetBackIndex(SitDirection direct, SitDirection from, bool isGang)
    {
        int backIndex = 4;
        if ((int)direct - 1 == (int)from || (int)direct + 4 - 1 == (int)from)
        {
            backIndex = 0;
        }
        if ((int)direct - 2 == (int)from || (int)direct + 4 - 2 == (int)from)
        {
            backIndex = 1;
        }
        if ((int)direct - 3 == (int)from || (int)direct + 4 - 3 == (int)from)
        {
            backIndex = 2;
        }
        if (isGang && backIndex == 2)
        {
            backIndex = 3;
        }
        return backIndex;
    }

    /// <summary>
    /// Turns the seat's MO tile into a new hand entry with the same value and gray state. The new
    /// entry is drawn at the old object's position, the old object is destroyed, and the MO list is
    /// cleared. With no MO tile, it returns an empty entry whose value is unset.
    /// </summary>
    private static MJPUIInfo MoToShou(SitDirection site)
    {
        List<MJPUIInfo> mo = MJPUI.Instance.Data.Get(site, MJPUIType.MO);
        MJPUIInfo add = new MJPUIInfo();
        if (mo.Count > 0)
        {
            add.type = MJPUIType.SHOU;
            add.own = site;
            add.value = new MaJiangPai(mo[0].value.MjType, mo[0].value.MjValue);
            add.isGray = mo[0].isGray;
            MJPUI.Instance.Add(add);
            MJPUI.Instance.Draw(add);
            add.obj.transform.localPosition = mo[0].obj.transform.localPosition;
            GameObject.Destroy(mo[0].obj);
            mo.Clear();
        }
        return add;
    }

    private static void Log(LogTag tag, string log, string from)
    {
        FileLog.Log(LogFileName, FileLog.Level.D, tag.ToString(), log, from);
        FileLog.Log(LogFileName, FileLog.Level.I, LogTag.DATA.ToString(), MJPUI.Instance.Data.ToString(), FileLog.FromInfo);
    }
}
