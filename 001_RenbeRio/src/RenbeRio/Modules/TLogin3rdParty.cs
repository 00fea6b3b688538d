/*
 * Singleton holding the inputs for a third-party login attempt and its outcome. InitWithParams
 * overwrites the login type and every text input on the shared instance, then returns it. Load
 * does nothing. InitWithParams does not touch AndroidReturn3rdLoginData, Success or FailInfo.
 */
using UnityEngine;

namespace RenbeRio.Modules
{
    public class TLogin3rdParty : TSingleton<TLogin3rdParty>
    {
        public ushort GameId = Eldeto.Common.Pub.GAME_ID;
        public Eldeto.Common.EM_LoginType3rd loginType;
        public string Account;
        public string Password;
        public string BindCode;
        public string CommonInput;
        public string SpecialInput;
        public string ProxyInput;
        public string AndroidReturn3rdLoginData;

        public bool Success;
        public string FailInfo;

        public override void Load()
        {

        }

        public static TLogin3rdParty InitWithParams(Eldeto.Common.EM_LoginType3rd loginType, string account, string password, string bindCode, string commonInput, string specialInput, string proxyInput)
        {
            TLogin3rdParty lg = TLogin3rdParty.Singleton;
            lg.loginType = loginType;
            lg.Account = account;
            lg.Password = password;
            lg.BindCode = bindCode;
            lg.CommonInput = commonInput;
            lg.SpecialInput = specialInput;
            lg.ProxyInput = proxyInput;
            return lg;
        }


        public override string ToString()
        {
            // Uses the same V/X outcome marker as TLogin, with the bind code and the three extra
            // inputs added.
            return string.Format("{0}: name={1}, password={2}, gameId={3}, bindCode={4}, commonInput={5}, specialInput={6}, proxyInput={7}, [{8}: {9}]"
            , base.ToString(), this.Account, this.Password, this.GameId, this.BindCode, this.CommonInput, this.SpecialInput, this.ProxyInput, this.Success ? "V" : "X", this.Success ? string.Empty : this.FailInfo);
        }
    }
}
