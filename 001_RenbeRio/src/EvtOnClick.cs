/// <summary>
/// 点击回调，obj 为点击项带的数据
/// </summary>
public delegate void EvtOnClick(object obj);
