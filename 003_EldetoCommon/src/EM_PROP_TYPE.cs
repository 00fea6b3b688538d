/*
 * Prop type numbers stored as ushort; the values are 1 and 3 to 9, with no member for 2.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 道具类型号
    /// </summary>
    public enum EM_PROP_TYPE : ushort
    {
        TYPE_PROP_S_WD_HT = 1,
        TYPE_PROP_L_WD_HT = 3,
        TYPE_PROP_ROSE = 4,
        TYPE_MEI_GUI = 5,
        TYPE_PROP_LITTLE_SPEAKER = 6,
        TYPE_PROP_SPRING_RMB = 7,
        TYPE_PROP_GewaBean = 8,
        TYPE_PROP_EXCHANGE_PAPER = 9,
    }
}
