/*
 * Holds shared registration input and result state as singletons. TRegister.InitWithParams writes
 * account, nickname and password into the one shared instance and returns it. TRegisterResult
 * formats its outcome for logs.
 */
using Eldeto.Common;

namespace RenbeRio.Modules
{
	public class TRegister : TSingleton<TRegister>
	{
		public string Account;

		public string Nickname;

		public string Password;

		public static TRegister InitWithParams(string account, string nickname, string password)
		{
			TRegister singleton = TSingleton<TRegister>.Singleton;
			singleton.Account = account;
			singleton.Nickname = nickname;
			singleton.Password = password;
			return singleton;
		}
	}

	public class TRegisterResult : TSingleton<TRegisterResult>
	{
		public bool Success;

		public string FailInfo;

		public override string ToString()
		{
			// A success shows [V] with no detail. A failure shows [X] followed by FailInfo, for
			// example "...: [X] name taken".
			return string.Format("{0}: [{1}] {2}", base.ToString(), Success ? "V" : "X", Success ? string.Empty : FailInfo);
		}
	}
}
