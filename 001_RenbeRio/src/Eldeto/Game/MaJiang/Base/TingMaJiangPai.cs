/*
 * Plain holder pairing a card with its fan and zhang counts, all public fields assigned by the
 * constructor.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 听的牌：牌、番数、剩余张数
    /// </summary>
    public class TingMaJiangPai
    {
        public MaJiangPai maJiangPai;
        public int fan;
        public int zhang;

        public TingMaJiangPai(MaJiangPai pai, int fan, int zhang)
        {
            this.maJiangPai = pai;
            this.fan = fan;
            this.zhang = zhang;
        }
    }
}
