/*
 * Controller contract limited to messenger start/stop, network errors and an Active flag.
 */
namespace RenbeRio
{
    public interface IGameController
    {
        void OnNetError();
        void StartMessenger();
        void StopMessenger();
        bool Active { get; set; }
    }
}
