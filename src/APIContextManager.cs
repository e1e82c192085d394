using System.Collections.Generic;

/// <summary>
/// Where the web API lives and what every request carries: the base URLs built from M3Constants
/// and the headers naming the player's session.
/// </summary>
public class APIContextManager
{
	public static string URL_MAIN = M3Constants.SERVER_BASE_URL + M3Constants.SERVER_PREFIX_MAIN;
	public static string URL_LEADERBOARD = M3Constants.SERVER_BASE_URL + M3Constants.SERVER_PREFIX_LEADERBOARD;
	public static string URL_AUTH = M3Constants.SERVER_BASE_URL + M3Constants.SERVER_PREFIX_AUTH;

	/// <summary>
	/// Any reply with a body counts as reachable.
	/// </summary>
	public static string URL_PING_TEST = URL_MAIN + "ping";

	public const string HEADER_SESSION_ID = "sessionid";
	public const string HEADER_USER_ID = "userid";
	public const string HEADER_VERSION = "version";
	public const string HEADER_PLATFORM = "platform";

	/// <summary>
	/// A new dictionary each call, so the session read is the one stored at send time.
	/// </summary>
	public static Dictionary<string, string> GetRequestHeaders()
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";
		headers[HEADER_SESSION_ID] = UserPreferenceManager.GetUserSession();
		headers[HEADER_USER_ID] = UserPreferenceManager.GetUserId();
		headers[HEADER_VERSION] = M3Constants.GAME_VERSION;
		headers[HEADER_PLATFORM] = M3Constants.CURRENT_PLATFORM;
		return headers;
	}
}
