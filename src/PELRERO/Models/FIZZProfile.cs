namespace PELRERO.Models
{
	/// <summary>The signed-in user's own chat identity: its FIZZ id and the token its socket opens with.</summary>
	internal class FIZZProfile
	{
		public string FizzId;
		public string Token;
	}
}
