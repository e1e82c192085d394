using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Ties the signed-in social ids to the player's account. When the server already holds an
/// earlier account for them, LoginPopup offers it: the player keeps the new guest account, or
/// takes the earlier one over, which raises UserOldStateSelectedEvent.
/// </summary>
public class UpdateUserProfile
{
	public event EventHandler UserOldStateSelectedEvent;

	private GameObject _popupParent;

	/// <summary>
	/// popupParent is where LoginPopup is placed.
	/// </summary>
	public UpdateUserProfile(GameObject popupParent)
	{
		_popupParent = popupParent;
	}

	/// <summary>
	/// completion gets whether the server answered, and the account now in use.
	/// </summary>
	public void UpdateProfile(User user, Action<bool, User> completion)
	{
		WebAPIManager.UpdateProfile(user, (Dictionary<string, object> response) =>
		{
			if (!APIResponseManager.IsValidResponse(response))
			{
				Debug.LogError("UpdateProfile failed: " + APIResponseManager.ParseErrorResponse(response));
				completion(false, user);
				return;
			}

			User currentUser = APIResponseManager.ParseUser(response);
			User oldUser = APIResponseManager.ParseOldUser(response);
			if (oldUser == null)
			{
				// The social ids now belong to the current account.
				saveSocialLogin(user);
				completion(true, currentUser);
				return;
			}

			LoginPopup popup = LoginPopup.GetLoginPopup(oldUser.Username, _popupParent);
			popup.SetCallbacks(() =>
			{
				// As a guest the player keeps the new account; the social ids stay with the earlier one.
				popup.HideAndDestroy();
				completion(true, currentUser);
			}, () =>
			{
				popup.HideAndDestroy();
				restoreUserState(user, completion);
			});
			popup.Show();
		});
	}

	private void restoreUserState(User user, Action<bool, User> completion)
	{
		WebAPIManager.RestoreUserState(user, (Dictionary<string, object> response) =>
		{
			if (!APIResponseManager.IsValidResponse(response))
			{
				Debug.LogError("RestoreUserState failed: " + APIResponseManager.ParseErrorResponse(response));
				completion(false, user);
				return;
			}

			User restoredUser = APIResponseManager.ParseUser(response);
			UserStateHelper.SaveUser(restoredUser);
			if (APIResponseManager.ParseIsLeaderSelected(response))
			{
				UserPreferenceManager.SetIsLeaderSelected();
			}
			saveSocialLogin(user);

			// Raised before the completion, so the caller knows to load the earlier account's data.
			if (UserOldStateSelectedEvent != null)
				UserOldStateSelectedEvent(this, EventArgs.Empty);
			completion(true, restoredUser);
		});
	}

	private static void saveSocialLogin(User user)
	{
		string socialId = string.IsNullOrEmpty(user.FacebookId) ? user.GameCenterId : user.FacebookId;
		UserPreferenceManager.SetUserSocialId(socialId);
		UserPreferenceManager.SetIsUserSocialLoggedIn(true);
	}
}
