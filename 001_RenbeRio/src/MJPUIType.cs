/// <summary>
/// 牌区类型：手牌、摸牌、打出、碰、杠
/// </summary>
public enum MJPUIType
{
    SHOU,
    MO,
    DA,
    PENG,
    GANG,
}
