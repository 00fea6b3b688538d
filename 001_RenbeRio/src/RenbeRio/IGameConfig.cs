/*
 * Game configuration contract holding the game id, version, a read-only channel name and host/port
 * pairs for the main, register and proxy servers, with login-success hooks taking a user id or an
 * SCMLoginResult.
 */
using Eldeto.Common;

namespace RenbeRio
{
    /// <summary>
    /// 游戏配置基础接口
    /// </summary>
    public interface IGameConfig
    {
        ushort GameId { get; set; }
        string Version { get; set; }
        string ChannelName { get; }

        string MainSvrIp { get; set; }
        ushort MainSvrPort { get; set; }
        string RegisterSvrIp { get; set; }
        ushort RegisterSvrPort { get; set; }
        string ProxySvrIp { get; set; }
        ushort ProxySvrPort { get; set; }

        void OnLoginSuccess(uint userId);
        void OnLoginSuccess(SCMLoginResult msg);

    }
}
