/// <summary>
/// 定时器回调
/// </summary>
public delegate void TimerHandle();
