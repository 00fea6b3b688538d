/*
 * Defines request and result holders for user account tasks, each derived from TSingleton. The
 * InitWithParams factories create no objects: they overwrite the fields of the one shared
 * Singleton instance and return it. Two requests of the same type built back to back are therefore
 * the same object, and the second call's values replace the first's. An instance has to be used
 * before the next one of its type is built.
 */
namespace RenbeRio.Modules
{
    public class ControllerResult : TSingleton<ControllerResult>
    {
        public bool Success;
        public string FailInfo;
        public uint UserId;

        public override string ToString()
        {
            // Failure text appears only when Success is false. A failure with FailInfo "timeout"
            // formats as the base text followed by ": [X] timeout.", while a success ends in ":
            // [V] ." with nothing after the marker.
            return string.Format("{0}: [{1}] {2}.", base.ToString(), Success ? "V" : "X", Success ? string.Empty : FailInfo);
        }
    }
    public class TBindMobilePhone : TSingleton<TBindMobilePhone>
    {
        public string Password;
        public string PhoneNumber;
        public string AuthenticationCode;

        public static TBindMobilePhone InitWithParams(string password, string phoneNumber, string authenticationCode)
        {
            // Returns the shared instance, not a new one, so a reference kept from an earlier call
            // sees the phone number and code of any later call.
            TBindMobilePhone instance = TSingleton<TBindMobilePhone>.Singleton;
            instance.Password = password;
            instance.PhoneNumber = phoneNumber;
            instance.AuthenticationCode = authenticationCode;
            return instance;
        }

        public override string ToString()
        {
            return string.Format("Password: {0}, NewPhoneNumber: {1}, AuthenticationCode: {2}", Password, PhoneNumber, AuthenticationCode);
        }
    }

    public class TCompleteUserInfo : TSingleton<TCompleteUserInfo>
    {
        public string Account;
        public string Password;
        public string OldPassword;

        public static TCompleteUserInfo InitWithParams(string account, string password, string oldPassword)
        {
            TCompleteUserInfo instance = TSingleton<TCompleteUserInfo>.Singleton;
            instance.Account = account;
            instance.Password = password;
            instance.OldPassword = oldPassword;
            return instance;
        }
    }

    public class TCompleteUserInfoResult : TSingleton<TCompleteUserInfoResult>
    {
        public bool Success;
        public string FailInfo;

        public override string ToString()
        {
            // Same V/X layout as ControllerResult, but without the trailing period.
            return string.Format("{0}: [{1}] {2}", base.ToString(), Success ? "V" : "X", Success ? string.Empty : FailInfo);
        }
    }

    class TRetrievePassword1 : TSingleton<TRetrievePassword1>
    {
        public string Account;
        public string PhoneNumber;

        public static TRetrievePassword1 InitWithParams(string account, string phoneNumber)
        {
            // Like the other factories here, this writes into the shared Singleton, so Account and
            // PhoneNumber from a previous call are overwritten.
            TRetrievePassword1 instance = TSingleton<TRetrievePassword1>.Singleton;
            instance.Account = account;
            instance.PhoneNumber = phoneNumber;
            return instance;
        }

        public override string ToString()
        {
            return string.Format("{0}: Account: {1}, PhoneNumber: {2}", base.ToString(), Account, PhoneNumber);
        }
    }
    class TRetrievePassword2 : TSingleton<TRetrievePassword2>
    {
        public string AuthenticationCode;
        public string NewPassword;

        public static TRetrievePassword2 InitWithParams(string authenticationCode, string newPassword)
        {
            TRetrievePassword2 instance = TSingleton<TRetrievePassword2>.Singleton;
            instance.AuthenticationCode = authenticationCode;
            instance.NewPassword = newPassword;
            return instance;
        }

        public override string ToString()
        {
            return string.Format("AuthenticationCode: {0}, NewPassword: {1}", AuthenticationCode, NewPassword);
        }
    }


}
