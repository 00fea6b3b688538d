/*
 * View contract: a view receives notifications as a NotifyType plus payload, hands data back
 * through a ref object, and registers typed handlers per NotifyType.
 */
namespace RenbeRio
{
    public interface IView
    {
        void UpdateView(NotifyType notifyType, object obj);
        void GetViewInfo(ref object obj);

        /// <summary>
        /// NotifyType.INIT_VIEW
        /// 全部View都初始化后，发送NotifyType.INIT_VIEW通知，View收到此通知后可以获取或者显示当前页面
        /// </summary>
        void OnViewInit(NotifyType nt);

        void AddNotifyHandler<T>(NotifyType notifyType, NotifyHandler<T> handler);
    }
}
