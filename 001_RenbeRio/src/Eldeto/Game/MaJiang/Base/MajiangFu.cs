/*
 * Bundles one player's tiles: the drawn tile, the hand, the peng and gang sets, and the discards.
 * Each collection starts empty, and IsHasShouPai counts them all.
 */
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一家的整副牌：摸牌、手牌、碰杠、打出
    /// </summary>
    public class MajiangFu
    {
        /// <summary>摸到的牌，没有为 null</summary>
        public MaJiangPai mopai;
        public MajiangShouZhong shouzhong = new MajiangShouZhong();
        public List<MajiangPengGang> pengGangList = new List<MajiangPengGang>();
        public MajiangDaChu dachu = new MajiangDaChu();

        /// <summary>
        /// 手牌（含碰杠，每组计三张，以及摸牌）够 13 张。
        /// </summary>
        public bool IsHasShouPai
        {
            get
            {
                // A gang set still counts as 3, so 10 hand tiles plus 1 set reach 13 even with no
                // drawn tile.
                int num = shouzhong.MjList.Count + pengGangList.Count * 3;
                if (mopai != null)
                {
                    num++;
                }
                return num >= 13;
            }
        }
    }
}
