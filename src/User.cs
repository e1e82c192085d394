/// <summary>
/// A server account as the client knows it: id, session and name, and the social ids tied to it.
/// Empty strings stand for values not known.
/// </summary>
public class User
{
	string _id;
	string _sessionId;
	string _username;
	string _facebookId;
	string _gameCenterId;

	public User(string id, string sessionId, string username, string facebookId, string deviceId, string gameCenterId)
	{
		_id = id;
		_sessionId = sessionId;
		_username = username;
		_facebookId = facebookId;
		_gameCenterId = gameCenterId;
	}

	public string Id
	{
		get { return _id; }
	}

	public string SessionId
	{
		get { return _sessionId; }
	}

	public string Username
	{
		get { return _username; }
	}

	public string FacebookId
	{
		get { return _facebookId; }
	}

	/// <summary>
	/// On Android this holds the platform's social id too.
	/// </summary>
	public string GameCenterId
	{
		get { return _gameCenterId; }
	}
}
