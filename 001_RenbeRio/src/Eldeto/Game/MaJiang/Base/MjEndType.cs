namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 牌局结束方式
    /// </summary>
    public enum MjEndType : byte
    {
    }
}
