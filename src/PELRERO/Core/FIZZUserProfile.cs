using FIZZJSON;
using PELRERO.Utils;

namespace PELRERO
{
	/// <summary>A chat user as others see it: its FIZZ id, its id in the game and its nick.</summary>
	public class FIZZUserProfile
	{
		public string FizzId { get; internal set; }
		public string AppUserId { get; internal set; }
		public string Nick { get; internal set; }

		internal static FIZZUserProfile FromJson(JSONClass json)
		{
			var profile = new FIZZUserProfile();
			string value;
			FIZZUtil.ParseKey<string>(json, "fizz_id", out value, "FIZZUserProfile");
			profile.FizzId = value;
			FIZZUtil.ParseKey<string>(json, "app_user_id", out value, "FIZZUserProfile");
			profile.AppUserId = value;
			FIZZUtil.ParseKey<string>(json, "nick", out value, "FIZZUserProfile");
			profile.Nick = value;
			return profile;
		}
	}
}
