using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Makes the server account of a fresh player and keeps its id, session and name in
/// UserPreferenceManager.
/// </summary>
public class UserStateHelper
{
	/// <summary>
	/// The completion runs only once the account is stored; a failed request is logged and the
	/// completion never runs.
	/// </summary>
	public void CreateSession(Action<User> completion)
	{
		WebAPIManager.CreateSession((Dictionary<string, object> response) =>
		{
			if (APIResponseManager.IsValidResponse(response))
			{
				User user = APIResponseManager.ParseUser(response);
				SaveUser(user);
				if (completion != null)
					completion(user);
			}
			else
			{
				Debug.LogError("CreateSession failed: " + APIResponseManager.ParseErrorResponse(response));
			}
		});
	}

	/// <summary>
	/// The stored user is the one every later request names.
	/// </summary>
	public static void SaveUser(User user)
	{
		UserPreferenceManager.SetUserId(user.Id);
		UserPreferenceManager.SetUserSession(user.SessionId);
		UserPreferenceManager.SetUsername(user.Username);
		UserPreferenceManager.SetUserLoggedIn(true);
	}
}
