/*
 * Tracks whether the password or the bound phone changed, and stores the password MD5 through
 * BaseModel's string storage.
 */
namespace RenbeRio.Modules
{
	class PasswordModel: BaseModel
	{
		public static readonly PasswordModel Singleton = new PasswordModel();

		public PasswordModel()
		{
		}

		/// <summary>
		/// Reads true if either flag is set. Assigning false clears both flags, while assigning
		/// true only logs an error.
		/// </summary>
		public bool Modified
		{
			get
			{
				return PasswordModified || BoundMobilePhoneModified;
			}

			set
			{
				if(!value)
				{
					PasswordModified = false;
					BoundMobilePhoneModified = false;
				}
				else
				{
					DebugLog.LogErr("Dont set PasswordModel.Modified to true");
				}
			}
		}

		public bool PasswordModified
		{
			get; set;
		}

		public bool BoundMobilePhoneModified
		{
			get; set;
		}

		public string Password
		{
			get
			{
				return string.Empty;
			}

			set
			{
                // The getter returns an empty string, so any non-empty value is forwarded to
                // SelfInfo.SetPassword and marks PasswordModified.
                if(Password != value)
                {
                    PermanentModel.SelfInfo.SetPassword(value);
                    DebugLog.LogWar("Password change to new");
                    PasswordModified = true;
                }
			}
		}

		const string KEY_PASSWORD_MD5 = "PasswordModel.PswMD5";
		public string PswMD5
		{
			get
			{
				return GetString(KEY_PASSWORD_MD5, string.Empty);
			}
			set
			{
				SetString(KEY_PASSWORD_MD5, value);
			}
		}
	}
}
