// Stand-in for the game's proxy/hall server: an account the stand-in answers logins for.
namespace GameServer
{
    public class HallAccount
    {
        public string Name;
        public string Password;
        public uint UserId;
        public string NickName;
        public int Money;
        public int GoldIngots;

        public HallAccount(string name, string password, uint userId, string nickName = null, int money = 0)
        {
            Name = name;
            Password = password;
            UserId = userId;
            NickName = nickName ?? name;
            Money = money;
        }

        /// <summary>
        /// "name:password:userId[:nickName[:money]]"
        /// </summary>
        public static HallAccount Parse(string text)
        {
            string[] parts = text.Split(':');
            if (parts.Length < 3)
            {
                throw new System.FormatException("account must be name:password:userId[:nickName[:money]], got " + text);
            }
            return new HallAccount(parts[0], parts[1], uint.Parse(parts[2]),
                parts.Length > 3 ? parts[3] : null, parts.Length > 4 ? int.Parse(parts[4]) : 0);
        }
    }
}
