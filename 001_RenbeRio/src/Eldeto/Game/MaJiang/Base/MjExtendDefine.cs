/*
 * Plain data holder for one seat's settlement with no methods; callers set and read the public
 * fields directly.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一家结算的明细：总番、输的番、查花猪、查叫，以及各次胡牌
    /// </summary>
    public class MjExtendDefine
    {
        public int TotalScore;
        public int LoseScore;
        public int PigScore;
        public int CjScore;
        public MjHuBaseData[] HuList;
    }
}
