namespace PELRERO.Models
{
	/// <summary>The signed-in user's own chat identity: its FIZZ id.</summary>
	internal class FIZZProfile
	{
		public string FizzId;
	}
}
