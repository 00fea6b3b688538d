/**
 * 针对操作后的一些动作处理
 */

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Eldeto;
using Eldeto.Game;
using Eldeto.Game.MaJiang.Base;

/// <summary>
/// Applies the table-side effects of claims and wins: it plays sounds, animations and effect
/// prefabs, then edits the shared GamingData.CardPlayers data (discard piles, hands, drawn tile,
/// peng/gang sets) and asks MJPUIhelper to redraw. action sends a grab message to pengAction or
/// gangAction, and HuAction handles a win. Each of these changes the player lists before the redraw
/// call, so the UI shows the new state. getCenterPoint turns a seat into an offset seen from the
/// local player, and both animation helpers use it. The class keeps no state of its own.
/// </summary>
public class ActionUtil
{
    public static void showAnimation(CommonAnimation.AniType aniType
        , SitDirection direction)
    {
        int[] specialPoints = getCenterPoint(aniType, direction);
        CommonAnimation.showOperAnimation(aniType, specialPoints);
    }

    /// <summary>
    /// Returns an {x, y} offset for an animation of the given type shown for a seat, relative to
    /// the local player. Width and height start at 200x468 and grow for Hu and Zimo. error_x and
    /// error_y are half of what those sizes leave of 1366x768. With the defaults, error_x =
    /// (1366-200)/2 = 583 and error_y = (768-468)/2 = 150, so Self gives {0, -150}, Right {543, 0},
    /// Against {0, 320} and Left {-543, 0}.
    /// </summary>
    public static int[] getCenterPoint(CommonAnimation.AniType aniType
        , SitDirection direction)
    {
        int width = 200;
        int height = 468;
        if (aniType.Equals(CommonAnimation.AniType.Hu))
        {
            width = 254;
            height = 480;
        }
        else if (aniType.Equals(CommonAnimation.AniType.Zimo))
        {
            width = 400;
            height = 480;
        }

        int error_x = (1366 - width) / 2;
        int error_y = (768 - height) / 2;
        switch (GamingData.translateTheDir(direction))
        {
            case Orientation.Self:
                return new int[] { 0, -error_y };
            case Orientation.Right:
                return new int[] { error_x - 40, 0 };
            case Orientation.Against:
                // Across the table, Hu and Zimo sit 50 lower than other types. With Hu's height of
                // 480, error_y is 144, giving {0, 264}.
                if (aniType.Equals(CommonAnimation.AniType.Zimo) || aniType.Equals(CommonAnimation.AniType.Hu))
                {
                    return new int[] { 0, error_y + 120 };
                }
                return new int[] { 0, error_y + 170 };
            case Orientation.Left:
                return new int[] { -error_x + 40, 0 };
        }
        // Reached only when translateTheDir returns none of the four orientations. The animation
        // then goes to the left without the 40 inset.
        return new int[] { -error_x, 0 };
    }

    //showScore
    public static void showScore(Hashtable tableScore)
    {
        Score.ShowAllScores(tableScore);
    }

    //show Action Score UI
    public static void action(MsgMjPlayGrab msgMjPlayGrab)
    {
        // Only peng and the three gang IDs change the table here. Ting, hu and any other ID fall
        // through with no effect.
        switch (msgMjPlayGrab.OperID)
        {
            case MjBaseDef.MJ_GRABTYPE_PENG:
                pengAction(msgMjPlayGrab.DestTurn, msgMjPlayGrab.OperTurn, MaJiangPai.Convert(msgMjPlayGrab.OperCard));
                break;
            // MJ_MAX_USER is grouped with the gang IDs, and convertGangType turns it into
            // mingGang, the gang that takes DstTurn's discard.
            case MjBaseDef.MJ_MAX_USER:
            case MjBaseDef.MJ_GRABTYPE_GANG_MX:
            case MjBaseDef.MJ_GRABTYPE_GANG_AN:
                gangAction(msgMjPlayGrab.DestTurn, msgMjPlayGrab.OperTurn, MaJiangPai.Convert(msgMjPlayGrab.OperCard), convertGangType(msgMjPlayGrab.OperID));
                break;
            case MjBaseDef.MJ_GRABTYPE_TING:
                break;
            case MjBaseDef.MJ_GRABTYPE_HU:
                break;
        }
    }


    /**
     * 吃牌相关
     * 
     * 删除牌桌上的牌
     * 他人手牌会发生改变---减少对应数量的牌
     * 自己所得到的牌集合会发生改变
     */
    public static void pengAction(SitDirection DstTurn, SitDirection OprTurn, MaJiangPai pai)
    {
        // 播放音效
        ActionSoundUtil.playSound(ActionSoundUtil.AudioType.peng, OprTurn);
        ActionSoundUtil.playSoundEffect(ActionSoundUtil.AudioEffectType.peng);
        //显示碰的动画
        showAnimation(CommonAnimation.AniType.Peng, OprTurn);
        //去掉打出牌者的出牌区
        removeLastDeskPai(DstTurn);
        // The claimed tile has just left the discarder's pile. Two matching tiles now leave
        // OprTurn's hand to complete the peng.
        List<MaJiangPai> handcards = GamingData.CardPlayers[(int)OprTurn].pai.shouzhong.MjList;
        //移除掉自己手中对应两张牌
        MaJiangPaiListUtil.removeFromList(handcards, pai, 2);

        //将吃牌对象加入自己的碰杠牌集合
        List<MajiangPengGang> pengGangList = GamingData.CardPlayers[(int)OprTurn].pai.pengGangList;
        // The set stores the discarder as an Orientation relative to the local player, not as the
        // raw seat.
        MajiangPengGang majiangPengGang = new MajiangPengGang(pai, PengGangType.peng, GamingData.translateTheDir(DstTurn));
        pengGangList.Add(majiangPengGang);

        //清除碰牌后的状态
        //去除四方的指引图标
        MJPUIhelper.Peng(OprTurn, DstTurn, pai);
    }

    /**
     * 杠牌相关
     * 	删除牌桌上的牌
     * 二方手牌会发生改变---减少对应的牌数量3，4
     * 自己所得到的牌集合会发生改变(add)
     */
    public static void gangAction(SitDirection DstTurn, SitDirection OprTurn, MaJiangPai pai, PengGangType gangType)
    {
        // 播放音效
        ActionSoundUtil.playSound(ActionSoundUtil.AudioType.gang, OprTurn);
        ActionSoundUtil.playSoundEffect(ActionSoundUtil.AudioEffectType.gang);
        // 显示杠动画
        showGangAnimation(CommonAnimation.AniType.Peng, gangType, OprTurn);
        showAnimation(CommonAnimation.AniType.Gang, OprTurn);
        //去掉打出牌者的出牌区
        if (gangType == PengGangType.mingGang)
        {
            // Only a ming gang takes a discard. An and bu gangs use tiles the player already
            // holds.
            removeLastDeskPai(DstTurn);
        }
        List<MaJiangPai> handcards = GamingData.CardPlayers[(int)OprTurn].pai.shouzhong.MjList;
        if (gangType == PengGangType.mingGang)
        {
            //移除掉自己手中对应三张牌
            MaJiangPaiListUtil.removeFromList(handcards, pai, 3);
        }
        else
        {
            //摸牌区牌加入手牌
            if (GamingData.CardPlayers[(int)OprTurn].pai.mopai != null)
            {
                // For an and bu gangs the drawn tile (mopai) may be the gang tile. It is therefore
                // merged into the hand and the hand re-sorted before the removal. Clearing mopai
                // stops the tile from being held in both places.
                handcards.Add(GamingData.CardPlayers[(int)OprTurn].pai.mopai);
                handcards.Sort(MaJiangPaiDefaultComparer.Instance);
                GamingData.CardPlayers[(int)OprTurn].pai.mopai = null;
            }
            //移除掉自己手中对应的牌（暗杠四张，补杠一张）
            int reomveCount = 1;
            // An gang removes all four copies. Bu gang removes one, because the other three
            // already sit in the existing peng set.
            if (gangType == PengGangType.anGang) reomveCount = 4;
            MaJiangPaiListUtil.removeFromList(handcards, pai, reomveCount);
        }
        //将碰杠牌对象加入自己的碰杠牌集合
        List<MajiangPengGang> pengGangList = GamingData.CardPlayers[(int)OprTurn].pai.pengGangList;
        //如果是补杠将碰牌处理为杠牌，否则新建杠牌并添加到列表
        if (gangType == PengGangType.buGang)
        {
            // A bu gang upgrades the matching peng entry in place instead of adding a set. If no
            // entry compares equal, the list is left unchanged.
            foreach (MajiangPengGang majiangPengGang in pengGangList)
            {
                if (MaJiangPaiDefaultComparer.CompareTo(majiangPengGang.Pai, pai) == 0)
                {
                    majiangPengGang.Type = PengGangType.buGang;
                    break;
                }
            }
        }
        else
        {
            MajiangPengGang majiangPengGang = new MajiangPengGang(pai, gangType, GamingData.translateTheDir(DstTurn));
            pengGangList.Add(majiangPengGang);
        }


        //清除杠牌后的状态
        //去除四方的指引图标
        MJPUIhelper.Gang(OprTurn, DstTurn, pai, gangType);
    }

    /// <summary>
    /// The offset is computed before the GameMain.IsEffect check, and nothing is created when
    /// effects are off. The prefab goes under PanelTip's gangpanel and is destroyed after 3 seconds
    /// through HelperTimer under the key "DeleteAni".
    /// </summary>
    public static void showGangAnimation(CommonAnimation.AniType aniType, PengGangType gangType
        , SitDirection direction)
    {
        int[] specialPoints = getCenterPoint(aniType, direction);
        if (!GameMain.IsEffect)
        {
            return;
        }
        //--------帧动画--创建2个对象，旋风和下雨-----------
        GameRootPanel gameRootPanel = GameObject.Find("PanelRoot").GetComponent<GameRootPanel>();

        //----旋风----
        GameObject prefabFenTX = Resources.Load("Atlases/Ani/GuaFeng/fx_xuanfen") as GameObject;
        // 旋风
        GameObject objFenTX = (GameObject)GameObject.Instantiate(prefabFenTX, Vector3.zero, Quaternion.identity);
        objFenTX.name = string.Format("fx_xuanfen");

        //---根据杠的类型创建不同的特效对象---
        if (gangType == PengGangType.anGang)
        {
            // For an gang the fx_xuanfen instance is destroyed and replaced with fx_xiayu, not
            // reused.
            GameObject.Destroy(objFenTX);
            prefabFenTX = Resources.Load("Atlases/Ani/XiaYu/fx_xiayu") as GameObject;
            //--创建对象--
            objFenTX = (GameObject)GameObject.Instantiate(prefabFenTX, Vector3.zero, Quaternion.identity);
            objFenTX.name = string.Format("fx_xiayu");
        }

        objFenTX.transform.parent = gameRootPanel.PanelTip.Find("gangpanel");
        objFenTX.transform.localScale = new Vector3(1, 1, 1);
        //--根据不同的位置计算对象中心点
        objFenTX.transform.localPosition = new Vector3(specialPoints[0], specialPoints[1], -10);
        RenbeRio.Helper.HelperTimer.Wait(3.0f, () =>
        {
            GameObject.Destroy(objFenTX.gameObject);
        }, "DeleteAni");

    }

    /// <summary>
    /// Drops the most recent discard from a seat's pile, which is the tile just claimed. An empty
    /// pile is left alone.
    /// </summary>
    public static void removeLastDeskPai(SitDirection DstTurn)
    {
        List<MaJiangPai> deskPais = GamingData.CardPlayers[(int)DstTurn].pai.dachu.MjList;
        if (deskPais.Count > 0)
        {
            deskPais.RemoveAt(deskPais.Count - 1);
        }
    }


    /// <summary>
    /// For zimo, huResult.DstTurn is the winner. Otherwise DstTurn is the discarder and each
    /// subHuList entry names a winner, so one discard can serve several wins.
    /// </summary>
    public static void HuAction(HuResult huResult)
    {
        //实现血战到底牌面变更动作
        if (huResult.zimo)
        {
            ActionSoundUtil.playSound(ActionSoundUtil.AudioType.zimo, huResult.DstTurn);
            ActionSoundUtil.playSoundEffect(ActionSoundUtil.AudioEffectType.zimo);
            // A self-drawn win uses up the drawn tile, so mopai is cleared before the seat is
            // redrawn.
            GamingData.CardPlayers[(int)huResult.DstTurn].pai.mopai = null;
            ShowSomebodyPai(huResult.DstTurn);
            showAnimation(CommonAnimation.AniType.Zimo, huResult.DstTurn);
            if (huResult.DstTurn == GamingData.CurrentIdx)
            {
                // When the local player self-draws, a Shake component is added to the root panel
                // if it has none yet.
                Shake shake = GameRootPanel.Instance.gameObject.GetComponent<Shake>();
                if (shake == null)
                {
                    shake = GameRootPanel.Instance.gameObject.AddComponent<Shake>();
                }
            }
        }
        else
        {
            ActionSoundUtil.playSoundEffect(ActionSoundUtil.AudioEffectType.hu);

            foreach (HuResult.SubHuResult subResult in huResult.subHuList)
            {
                ActionSoundUtil.playSound(ActionSoundUtil.AudioType.hu, subResult.OprTurn);
                showAnimation(CommonAnimation.AniType.Hu, subResult.OprTurn);
                if (subResult.OprTurn == GamingData.CurrentIdx)
                {
                    MJPUIhelper.Focus(null);
                }
            }
            // The winning discard leaves the discarder's pile once, after all winners have been
            // announced.
            removeLastDeskPai(huResult.DstTurn);
            //血战到底
            ShowSomebodyPai(huResult.DstTurn);
        }
        HuUtil.ShowHuPanel(huResult);
        showScore(huResult.tableScore);
    }

    /// <summary>
    /// MJ_MAX_USER gives mingGang, GANG_MX gives buGang and GANG_AN gives anGang. Any other value
    /// also falls back to mingGang.
    /// </summary>
    public static PengGangType convertGangType(MjBaseDef gangType)
    {
        switch (gangType)
        {
            case MjBaseDef.MJ_MAX_USER:
                return PengGangType.mingGang;
            case MjBaseDef.MJ_GRABTYPE_GANG_MX:
                return PengGangType.buGang;
            case MjBaseDef.MJ_GRABTYPE_GANG_AN:
                return PengGangType.anGang;
        }
        return PengGangType.mingGang;
    }


    public static void ShowActionPai(SitDirection DstTurn, SitDirection OprTurn)
    {
        // 更新指引图标、参考菜单
        if (OprTurn == GamingData.CurrentIdx)
        {
            MJPUIhelper.Focus(null);
        }
    }

    /// <summary>
    /// 刷新四方牌局
    /// </summary>
    public static void ShowPai()
    {
        //排列自己的牌
        MJPUIhelper.DrawUpdate(SitDirection.East);
        MJPUIhelper.DrawUpdate(SitDirection.South);
        MJPUIhelper.DrawUpdate(SitDirection.West);
        MJPUIhelper.DrawUpdate(SitDirection.North);
    }

    /// <summary>
    /// 刷新某方牌局
    /// </summary>
    public static void ShowSomebodyPai(SitDirection direct)
    {
        MJPUIhelper.DrawUpdate(direct);
    }

    public static void GetConnectionState()
    {
    }
}
