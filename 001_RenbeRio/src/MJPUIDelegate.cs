/// <summary>
/// 麻将界面动画完成回调
/// </summary>
public delegate void MJPUIDelegate();
