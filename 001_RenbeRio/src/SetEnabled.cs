/// <summary>
/// 设置可用性的回调
/// </summary>
public delegate void SetEnabled(bool enabled);
