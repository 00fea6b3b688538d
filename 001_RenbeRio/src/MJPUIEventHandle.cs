/// <summary>
/// 麻将界面操作事件回调
/// </summary>
public delegate void MJPUIEventHandle(MJPUIEvent ev);
