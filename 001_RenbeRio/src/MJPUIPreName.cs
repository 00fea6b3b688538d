/// <summary>
/// 麻将界面用到的预制体
/// </summary>
public enum MJPUIPreName
{
    /// <summary>
    /// Values count from 0 in order, so ALL is 0 and PAI_COUNT_PG is 9.
    /// </summary>
    ALL,
    PANEL,
    PAI_SHOU,
    PAI_PG,
    PAI_VERTICAL,
    PAI_AGAINST,
    PAI_LEFT,
    PAI_RIGHT,
    PAI_COUNT_SHOU,
    PAI_COUNT_PG,
}
