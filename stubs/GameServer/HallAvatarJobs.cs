// Stand-in for the game's hall server: the head and the avatar frame an account holds, carried in
// its login's user data (their changes and the frame list are answered in HallHandlers.cs).

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// The login's user data with the account's head and the frame it wears (0: the default one).
        /// </summary>
        private UserDataAnswer withAvatar(UserDataAnswer answer, HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                answer.userLogo = (byte)state.Logo;
                answer.dwAvatarFrameId = (uint)state.LogoFrame;
            }
            return answer;
        }
    }
}
