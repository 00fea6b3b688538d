namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 牌局流程
    /// </summary>
    public enum GameProcessID : byte
    {
        /// <summary>定缺</summary>
        DingQue = 1,
    }
}
