/*
 * Flat record of per-app columns. Create returns a new default-valued instance without reading its
 * json argument, and ToJson returns an empty JSONClass.
 */
using FIZZJSON;
using PELRERO.Utils;

namespace PELRERO.Database.Model
{
	class FIZZDBAppData : FIZZDBObject
	{
		public FIZZDBAppData() {}
		
		/// <summary>
		/// Every int column here, such as TranslationEnabled and IsEnable, stays 0 on instances
		/// from Create.
		/// </summary>
		[PrimaryKey]
		public string AppId { get; set; }
		public string AppName { get; set; }
		public string CDN { get; set; }
		public int TranslationEnabled { get; set; }
		public string AvatarUri { get; set; }
		public string AvatarPresets { get; set; }
		public int IsEnable { get; set; }
		public int UserRoomLimit { get; set; }
		public string PermittedRoles { get; set; }
		public string PermittedSettings { get; set; }
		public string DevMeta { get; set; }
		public int OneXOneRoom { get; set; }

		public static FIZZDBAppData Create(JSONClass json)
		{
			FIZZDBAppData appData = new FIZZDBAppData();
			return appData;
		}

		public override JSONClass ToJson()
		{
			JSONClass root = new JSONClass();
			return root;
		}
	}
}
