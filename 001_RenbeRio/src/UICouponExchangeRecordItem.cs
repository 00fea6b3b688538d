/*
 * Draws one row of the coupon exchange history: the item name, the creation date as
 * year-month-day, and a Chinese status label chosen from EM_Status.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;

public class UICouponExchangeRecordItem : MonoInject
{
    [InspectorName("Text_Name")] [SerializeField] Text Name;
    [InspectorName("Text_Time")] [SerializeField] Text Time;
    [InspectorName("Text_State")] [SerializeField] Text State;

    void ScrollCellIndex(int index)
    {

    }

    void ScrollCellContent(ExchangeRecordItem item)
    {
        Name.text = item.Name;
        // Only the date is shown; the time of day is dropped.
        Time.text = item.CreateTime.ToString("yyyy-MM-dd");
        string stateContent = string.Empty;
        // A status outside the five cases leaves the label empty.
        switch (item.EM_Status)
        {
            case EM_ExchangeRecordStatus.Fail:
                stateContent = "失败";
                break;
            case EM_ExchangeRecordStatus.Exchanging:
                stateContent = "兑换中";
                break;
            case EM_ExchangeRecordStatus.Success:
                stateContent = "成功";
                break;
            case EM_ExchangeRecordStatus.Delivered:
                stateContent = "已发货";
                break;
            case EM_ExchangeRecordStatus.Unknow:
                stateContent = "未知";
                break;
        }
        State.text = stateContent;
    }
}
