using System;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 胡牌牌型
    /// </summary>
    [Flags]
    public enum HuTypes
    {
        NONE = 0,
        /// <summary>平胡</summary>
        BASE = 1,
        /// <summary>大对胡</summary>
        DDH = 2,
        /// <summary>清一色</summary>
        QING = 4,
        /// <summary>清大对</summary>
        QINGDDH = 8,
    }
}
