using PELRERO.FIZZEnum;

namespace PELRERO
{
	/// <summary>What went wrong with a chat request: its code and a readable message.</summary>
	public class FIZZError
	{
		public FIZZErrorCode ErrorCode { get; protected set; }
		public string ErrorMessage { get; protected set; }
	}

	internal class FIZZErrorImpl : FIZZError
	{
		/// <summary>The error of a code; the message is the service's when it gave one, else the code's name.</summary>
		public static FIZZError Create(FIZZErrorCode code, int internalFizzId, string message = null)
		{
			return new FIZZErrorImpl { ErrorCode = code, ErrorMessage = string.IsNullOrEmpty(message) ? code.ToString() : message };
		}
	}
}
