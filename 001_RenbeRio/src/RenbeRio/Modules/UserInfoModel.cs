/*
 * Provides one shared UserInfoModel instance whose Save and Load overrides do nothing.
 */
namespace RenbeRio.Modules
{
	class UserInfoModel:BaseModel
	{

		public static UserInfoModel Singleton = new UserInfoModel();

		private UserInfoModel()
		{			

		}

		public override void Save()
		{

		}

		public override void Load()
		{

		}
	}
}
