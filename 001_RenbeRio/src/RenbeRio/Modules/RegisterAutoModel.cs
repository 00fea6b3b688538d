/*
 * Keeps the auto-registered account's details as keyed values through BaseModel's GetString/GetInt
 * and SetValue/SetInt. The details are account, nickname, password, its MD5, machine number and
 * user id. Each property reads and writes its own key instead of a field. InitByParams fills and
 * returns the shared Singleton, while the constructors build separate instances.
 */
namespace RenbeRio.Modules
{
    public class RegisterAutoModel : BaseModel
    {
        #region 字段
        /// <summary>
        /// If a key name here changes, values stored under the old name are no longer read back by
        /// these properties.
        /// </summary>
        private const string KEY_ACCOUNT = "RegisterAutoModel.Account";
        private const string KEY_NICKNAME = "RegisterAutoModel.NickName";
        private const string KEY_PASSWORD = "RegisterAutoModel.Password";
        private const string KEY_PSW_MD5 = "RegisterAutoModel.PswMd5";
        private const string KEY_MACHINENUM = "RegisterAutoModel.MachineNum";
        private const string KEY_USERID = "RegisterAutoModel.USERID";
        public static readonly RegisterAutoModel Singleton = new RegisterAutoModel();
        #endregion
        public RegisterAutoModel() {}

        public RegisterAutoModel(string account, string nickname, string password, string pswMd5, string machineNum, uint userId)
        {
            this.Account = account;
            this.NickName = nickname;
            this.Password = password;
            this.PswMD5 = pswMd5;
            this.MachineNum = machineNum;
            this.UserId = userId;
        }



        public string Account
        {
            get { return GetString(KEY_ACCOUNT, string.Empty); }
            set { SetValue(KEY_ACCOUNT, value); }
        }
        public string NickName
        {
            get { return GetString(KEY_NICKNAME, string.Empty); }
            set { SetValue(KEY_NICKNAME, value); }
        }
        public string Password
        {
            get { return GetString(KEY_PASSWORD, string.Empty); }
            set { SetValue(KEY_PASSWORD, value); }
        }
        public string PswMD5
        {
            get { return GetString(KEY_PSW_MD5, string.Empty); }
            set { SetValue(KEY_PSW_MD5, value); }
        }
        public string MachineNum
        {
            get { return GetString(KEY_MACHINENUM, string.Empty); }
            set { SetValue(KEY_MACHINENUM, value); }
        }
        /// <summary>
        /// The id is stored as an int. Values above int.MaxValue wrap negative on write and back on
        /// read in an unchecked context: 3000000000 is stored as -1294967296 and read back as
        /// 3000000000.
        /// </summary>
        public uint UserId
        {
            get { return (uint)GetInt(KEY_USERID, 0); }
            set { SetInt(KEY_USERID, (int)value); }
        }

        /// <summary>
        /// Save and Load do nothing; each property already reads and writes its key directly.
        /// </summary>
        public override void Save()
        {
        }
        public override void Load()
        {
        }

        /// <summary>
        /// Parameter order differs from the constructor: password and pswMd5 come before nickname.
        /// It returns the shared Singleton, so every holder of it sees these values afterwards.
        /// </summary>
        public static RegisterAutoModel InitByParams(string account, string password, string pswMd5, string nickname, string machineNum, uint userId)
        {
            RegisterAutoModel singleton = RegisterAutoModel.Singleton;
            singleton.Account = account;
            singleton.NickName = nickname;
            singleton.Password = password;
            singleton.PswMD5 = pswMd5;
            singleton.MachineNum = machineNum;
            singleton.UserId = userId;
            return singleton;
        }

        public override string ToString()
        {
            return string.Format("{0}: ", base.ToString());
        }
    }
}
