/*
 * Flat user profile record keyed by Id. Create ignores its json argument and returns an instance
 * whose properties are all null, and ToJson returns an empty JSONClass.
 */
using FIZZJSON;
using PELRERO.Utils;

namespace PELRERO.Database.Model
{
	class FIZZDBProfile : FIZZDBObject
	{
		public FIZZDBProfile() {}

		[PrimaryKey]
		public string Id { get; set; }
		public string FizzUserId { get; set; }
		public string Updated { get; set; }
		public string Avatar { get; set; }
		public string Nick { get; set; }
		public string Status { get; set; }
		public string PrivacySettings { get; set; }
		public string Presence { get; set; }
		public string Role { get; set; }
		
		public static FIZZDBProfile Create(JSONClass json)
		{
			FIZZDBProfile user = new FIZZDBProfile();
			return user;
		}
		
		public override JSONClass ToJson()
		{
			JSONClass root = new JSONClass();
			return root;
		}
	}
}
