/*
 * Controller contract: views and models register with it, and DoTask overloads run work named by a
 * TaskType, return success as a bool, and through ref can write results back.
 */
namespace RenbeRio
{
    public interface IController
    {
        void RegView(IView view);
        void UnRegView(IView view);
        void RegModel(IModel model);
        bool DoTask(TaskType taskType, params object[] args);
        bool DoTask(TaskType taskType, object obj = null);
        bool DoTaskEx<T>(TaskType taskType, T objIn);
        bool DoTaskEx<T>(TaskType taskType, ref T objInOut);
        bool DoTaskEx<TI, TO>(TaskType taskType, TI objIn, ref TO objInOut);
        void OnNetError();
        void InitView();
        void StartMessenger();
        void StopMessenger();
        bool Active { get; set; }
    }
}
