// Stand-in for the game's hall server: a client logging out (HallController's LOGOUT) sends
// nothing and closes its connection; the connection's session ends with it, so what the hall
// pushes to the account goes to its live connections only. A seat the account holds stays, for
// the reconnect its next login answers.
using System.Net.Sockets;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// Whether a connection is logged in to the account.
        /// </summary>
        public bool IsLoggedIn(uint userId)
        {
            return sessionsOf(userId).Count > 0;
        }

        private void endSession(NetworkStream stream)
        {
            HallAccount account;
            lock (mSessions)
            {
                if (stream == null || !mSessions.TryGetValue(stream, out account))
                {
                    return;
                }
                mSessions.Remove(stream);
            }
            log("session of {0} ended", account.UserId);
        }
    }
}
