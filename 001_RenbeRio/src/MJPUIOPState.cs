/// <summary>
/// 手牌操作状态
/// </summary>
public enum MJPUIOPState
{
    /// <summary>无效</summary>
    INVALID,
    /// <summary>不可操作</summary>
    CANNOT,
    /// <summary>出牌</summary>
    OUTCARD,
    /// <summary>单选</summary>
    RADIO,
    /// <summary>多选</summary>
    MULTI,
    /// <summary>不可再选</summary>
    UNSELECT,
}
