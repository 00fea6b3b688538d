/*
 * A plain data holder whose constructor stores the tile, source seat and fan in public, mutable
 * fields.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 已胡的牌：牌、来自哪一家、番数
    /// </summary>
    public class HuMaJiangPai
    {
        public MaJiangPai maJiangPai;
        public Orientation from;
        public int fan;

        public HuMaJiangPai(MaJiangPai pai, Orientation from, int fan)
        {
            this.maJiangPai = pai;
            this.from = from;
            this.fan = fan;
        }
    }
}
