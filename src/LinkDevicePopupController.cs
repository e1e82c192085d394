/*
 * Runs a popup that walks the player through linking game state between devices, showing one
 * container from LinkDevicePopupReferences at a time. Each screen change goes through PushView or
 * PopToRootAndPush, which hide the previous container and record the view type on a stack; PopView
 * unwinds that stack, and its depth decides whether the back button shows. On the old device a PIN
 * from the server is displayed with a countdown driven by Update. On the new device an entered PIN
 * is verified, and LinkNewDevice then stores the returned user and restarts the game. Server calls
 * run behind the loading view and finish in callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;

public class LinkDevicePopupController : BasePopup
{
	/// <summary>
	/// Exact number of characters the new-device entry field must hold before LinkDevicePopupEvents
	/// tints it valid or sends it for verification.
	/// </summary>
	public static int PIN_LENGTH = 12;
	/// <summary>
	/// Countdown start in seconds, since Update subtracts Time.deltaTime; startTimer copies it into
	/// pinTimeRemaining.
	/// </summary>
	public static float PIN_EXPIRY_TIME = 120;
	/// <summary>
	/// Every screen, text and back-button access goes through this; it is hidden from the
	/// inspector.
	/// </summary>
	[HideInInspector] public LinkDevicePopupReferences linkDevicePopupReferences;
	/// <summary>
	/// Gates the countdown in Update; startTimer sets it, and both expiry and every PopView clear
	/// it.
	/// </summary>
	bool isTimerStarted = false;
	/// <summary>
	/// Holds LinkDeviceViewType values as ints, with the visible view on top; its depth decides the
	/// back button.
	/// </summary>
	Stack navigationStack = new Stack();
	/// <summary>
	/// PIN last passed to VerifyPinFromServer, which LinkUserStateAndRestart sends; it stays empty
	/// until a verification has started.
	/// </summary>
	string linkDevicePin = string.Empty;
	float pinTimeRemaining = PIN_EXPIRY_TIME;
	/// <summary>
	/// PopView maps these back to containers; Home, ConfirmLink and None all fall back to the
	/// device selection container.
	/// </summary>
	public enum LinkDeviceViewType
	{
		Home,
		PlatformSelection,
		GeneratePin,
		Message,
		PinVerification,
		ConfirmLink,
		None
	}

	void Update()
	{
		if (isTimerStarted)
		{
			// At 60 frames per second about 0.0167 is taken off each frame, so the starting 120
			// lasts two minutes.
			pinTimeRemaining -= Time.deltaTime;
			if (pinTimeRemaining < 0)
			{
				// Clearing the flag first keeps the expired message from being pushed again on
				// later frames.
				isTimerStarted = false;
				showTimeExpiredMessage();
			}
			// Convert.ToInt32 rounds to nearest with halves going to the even integer, so 119.6
			// shows as 120 and 0.5 as 0.
			string remainingTimeText = string.Format(LocalizationManager.Instance.GetString("linkDeviceCodeValidTillTime"),Convert.ToInt32(pinTimeRemaining));
			linkDevicePopupReferences.GeneratePinContainerRemainingTimeText.text = remainingTimeText;
		}	
	}
	public static LinkDevicePopupController GetLinkDevicePopup(GameObject parent)
	{
		// Loads the popup by the name LinkDevicePopup and picks its first screen at once, so
		// callers get it already showing a view.
		LinkDevicePopupController refObj = BasePopup.Create("LinkDevicePopup", parent) as LinkDevicePopupController;
		refObj.CheckSignInAndShowMessage();
		return refObj;
	}


	public void CheckSignInAndShowMessage()
	{
		// Only socially logged-in players reach the device choice; others get a platform-specific
		// message as the new root.
		if (UserPreferenceManager.IsUserSocialLoggedIn())
		{
			showDeviceSelection();
		}
		else
		{
			showNotLoggedInMesage();
		}
	}

	public void VerifyPinFromServer(string linkDevicePin)
	{
		// Stored before the request so that a later LinkUserStateAndRestart, whether called from
		// here or from the confirm button, sends the same PIN.
		this.linkDevicePin = linkDevicePin;
		LoadingView.GetLoadingView().StartLoading();
		WebAPIManager.VerifyLinkDevicePin(linkDevicePin, (Dictionary<string, object> response) =>
		{
			LoadingView.GetLoadingView().HideLoading();
			// A valid answer with no parseable profile ends with only the loader hidden, and the
			// current view stays.
			if (APIResponseManager.IsValidResponse(response))
			{
				UserProfile currentLocalProfile = UserProfile.GetUserProfile();
				UserProfile serverProfile = APIResponseManager.ParseUserProfileResponse(response);
				if (serverProfile!=null)
				{
					// A higher level on the server account links at once: server 5 against local 3
					// restarts straight away, while 3 against 3 or 3 against 7 asks the player to
					// confirm first.
					if (serverProfile.ArenaLevel > currentLocalProfile.ArenaLevel)
					{
						LinkUserStateAndRestart();
					}
					else
					{
						ShowLinkConfirmation(serverProfile);
					}
				}
			}
			else
			{
				string errorMessage = APIResponseManager.ParseErrorResponse(response);
				// Only this exact error text gets a message; any other failure just hides the
				// loader and leaves the PIN screen up.
				if (errorMessage=="Pin Time Expired")
				{
					showTimeExpiredMessage();
				}				
			}
		});
	}
	public void LinkUserStateAndRestart()
	{
		LoadingView.GetLoadingView().StartLoading();
		// The loader stays up for the whole request and is hidden at the end of the callback,
		// whatever the outcome.
		WebAPIManager.LinkNewDevice(linkDevicePin, (Dictionary<string, object> response) =>
		{
			if (APIResponseManager.IsValidResponse(response))
			{
				User user = APIResponseManager.ParseUser(response);
				if (user != null)
				{
					// Drops the value stored under this key and replaces the stored id, session
					// and username with the linked account's before RestartGame is called.
					PlayerPrefs.DeleteKey("fizz-token");
					UserPreferenceManager.SetUserId(user.Id);
					UserPreferenceManager.SetUserSession(user.SessionId);
					UserPreferenceManager.SetUsername(user.Username);
					UserPreferenceManager.SetIsLeaderSelected();
					BaseTutorialController.SkipTutorial();
					AnalyticsUtil.SkipDesignChurnEvents();
					M3Utils.Instance.RestartGame();
				}
			}
			else
			{
				string errorMessage = APIResponseManager.ParseErrorResponse(response);
				if (errorMessage == "Pin Time Expired")
				{
					showTimeExpiredMessage();
				}
			}		
			LoadingView.GetLoadingView().HideLoading();
		});
	}

	protected override void SetLocalizedData()
	{
	}

	void showDeviceSelection()
	{
		PushView(linkDevicePopupReferences.DeviceSelectionContainer, LinkDeviceViewType.Home);
	}

	/// <summary>
	/// With shouldPopToRoot the message becomes the only stack entry, so the back button hides;
	/// otherwise it stacks on the current view and back returns there.
	/// </summary>
	void showMessage(string title, string description, bool shouldPopToRoot=false)
	{
		linkDevicePopupReferences.MessageContainerHeadingText.text = title;
		linkDevicePopupReferences.MessageContainerDescriptionText.text = description;
		if (shouldPopToRoot)
		{
			PopToRootAndPush(linkDevicePopupReferences.MessageContainer,LinkDeviceViewType.Message);
		}
		else
		{
			PushView(linkDevicePopupReferences.MessageContainer,LinkDeviceViewType.Message);
		}
	}

	void showTimeExpiredMessage()
	{
		string title =  LocalizationManager.Instance.GetString("linkDeviceCodeExpiredTitle");
		string description =  LocalizationManager.Instance.GetString("linkDeviceCodeExpiredDescription");
		// Expiry replaces the whole flow, so there is no earlier screen to go back to.
		showMessage(title,description,true);	
	}


	void showStateAlreadyLinked()
	{
		string title =  LocalizationManager.Instance.GetString("linkDeviceAlreadyLinkedTitle");
		string description =  LocalizationManager.Instance.GetString("linkDeviceAlreadyLinkedDescription");
		showMessage(title,description,true);
	}
	void showNotLoggedInMesage()
	{
		string key = string.Empty;
		string descriptionKey = string.Empty;
		// Android gets the Android keys; every other platform, the editor included, uses the iOS
		// keys.
		if (Application.platform == RuntimePlatform.Android)
		{
			key = "linkDeviceNotLoggedInAndroidTitle";
			descriptionKey = "linkDeviceNotLoggedInAndroidDescription";
		}
		else
		{
			key = "linkDeviceNotLoggedInIOSTitle";
			descriptionKey = "linkDeviceNotLoggedInIOSDescription";
		}
		string title = LocalizationManager.Instance.GetString(key);
		string description = LocalizationManager.Instance.GetString(descriptionKey);
		showMessage(title,description,true);
	}

	void startTimer()
	{
		// Resets to the full 120 seconds for each new PIN; the bare number written here is
		// replaced by the localized text on the next Update.
		pinTimeRemaining = PIN_EXPIRY_TIME;
		linkDevicePopupReferences.GeneratePinContainerRemainingTimeText.text = (Convert.ToInt32(pinTimeRemaining)).ToString();
		isTimerStarted = true;
	}


	#region -Button Event Callbacks-
	public void ShowPlatformSelection()
	{
		string samePlatformTitle = string.Empty;
		string otherPlatformTitle = string.Empty;
		otherPlatformTitle = LocalizationManager.Instance.GetString("linkDeviceOtherPlatformTitle");
		if (Application.platform == RuntimePlatform.Android)
		{
			// samePlatformTitle first holds a localization key and is overwritten with its text
			// below.
			samePlatformTitle = "linkDeviceAndroidPlatformTitle";
		}
		else
		{
			samePlatformTitle = "linkDeviceIOSPlatformTitle";
		}

		samePlatformTitle = LocalizationManager.Instance.GetString(samePlatformTitle);
		linkDevicePopupReferences.PlatformSelectionContainerCurrentDeviceButtonText.text = samePlatformTitle;
		linkDevicePopupReferences.PlatformSelectionContainerOtherDeviceButtonText.text = otherPlatformTitle;
		linkDevicePopupReferences.PlatformSelectionContainerHeadingText.text = LocalizationManager.Instance.GetString("linkDeviceTypeTitle");
		PushView(linkDevicePopupReferences.PlatformSelectionContainer, LinkDeviceViewType.PlatformSelection);
	}

	public void ShowVerifyPin()
	{
		PushView(linkDevicePopupReferences.VerifyPinContainer, LinkDeviceViewType.PinVerification);
	}

	public void ShowSamePlatformLinkingMessage()
	{
		string title = string.Empty;
		string description = string.Empty;
		if (Application.platform == RuntimePlatform.Android)
		{
			title = "linkDeviceSyncAndroidTitle";
			description = "linkDeviceSyncAndroidDescription";
		}
		else
		{
			title = "linkDeviceSyncIOSTitle";
			description = "linkDeviceSyncIOSDescription";
		}
		title = LocalizationManager.Instance.GetString(title);
		description = LocalizationManager.Instance.GetString(description);
		// Stacked without clearing, so back returns to the platform choice.
		showMessage(title,description,false);
	}

	/// <summary>
	/// Fetches a PIN from the server; the loading view comes down with any answer, and only a PIN
	/// is shown.
	/// </summary>
	public void ShowGeneratePin()
	{
		LoadingView.GetLoadingView().StartLoading();
		WebAPIManager.GetLinkDevicePin((Dictionary<string, object> response) =>
		{
			if (APIResponseManager.IsValidResponse(response))
			{
				string pinString  = APIResponseManager.ParseLinkDevicePin(response);
				LoadingView.GetLoadingView().HideLoading();
				if (pinString!=null)
				{
					linkDevicePopupReferences.GeneratePinContainerCodeText.text = pinString;
					// Resets and starts the 120-second countdown that Update shows under the PIN.
					startTimer();
					// Recorded as PlatformSelection, so a PopView that lands on this entry shows
					// the platform selection container.
					PushView(linkDevicePopupReferences.GeneratePinContainer, LinkDeviceViewType.PlatformSelection);
				}	
			}
			else
			{
				LoadingView.GetLoadingView().HideLoading();
				string errorMessage  = APIResponseManager.ParseErrorResponse(response);
				// In this call the expired-PIN error text is shown as the already-linked message,
				// as a new root.
				if (errorMessage=="Pin Time Expired")
				{
					showStateAlreadyLinked();
				}
			}
		});
	}

	public void ShowLinkConfirmation(UserProfile userProfile)
	{
		// The arenaLevel string is a format that takes the server account's level; level 5 fills
		// its placeholder with 5.
		string userLevelText = string.Format(LocalizationManager.Instance.GetString("arenaLevel"),userProfile.ArenaLevel);
		string confirmHeadingText = LocalizationManager.Instance.GetString("linkDeviceConfirmationDescription");
		linkDevicePopupReferences.LinkConfirmationContainerUserLevel.text = userLevelText;
		linkDevicePopupReferences.LinkConfirmationContainerHeading.text = confirmHeadingText;
		PushView(linkDevicePopupReferences.LinkConfirmationContainer,LinkDeviceViewType.ConfirmLink);
	}
	#endregion

	#region -Navigation-
	public void PushView(GameObject view, LinkDeviceViewType linkDeviceViewType)
	{
		showAndHideView(view);
		// The push comes before checkAndShowBackButton so the check sees the new depth; a first
		// push gives depth 1 and hides the button.
		navigationStack.Push((int)linkDeviceViewType);
		checkAndShowBackButton();
	}	

	public void PopToRootAndPush(GameObject view,LinkDeviceViewType linkDeviceType)
	{
		// Clearing first makes the pushed view the sole entry, at depth 1.
		navigationStack.Clear();
		PushView(view,linkDeviceType);
	}

	public void PopView()
	{
		if (navigationStack.Count > 0)
		{
			// The view under the removed entry becomes current, and the container being hidden
			// must be the one ActiveContainer names.
			navigationStack.Pop();
			linkDevicePopupReferences.ActiveContainer.SetActive(false);
			GameObject nextView = null;
			LinkDeviceViewType previousView = (LinkDeviceViewType)(navigationStack.Peek());
			if (previousView == LinkDeviceViewType.PinVerification)
			{
				nextView = linkDevicePopupReferences.VerifyPinContainer;
			}
			else if (previousView == LinkDeviceViewType.GeneratePin)
			{
				nextView = linkDevicePopupReferences.GeneratePinContainer;
			}
			else if (previousView == LinkDeviceViewType.Message)
			{
				nextView = linkDevicePopupReferences.MessageContainer;
			}
			else if (previousView == LinkDeviceViewType.PlatformSelection)
			{
				nextView = linkDevicePopupReferences.PlatformSelectionContainer;
			}
			else
			{
				nextView = linkDevicePopupReferences.DeviceSelectionContainer;
			}
			nextView.SetActive(true);
			linkDevicePopupReferences.ActiveContainer = nextView;
			checkAndShowBackButton();
			// Any back step stops the countdown, and it resumes only through a new startTimer.
			isTimerStarted = false;
		}	
	}

	void checkAndShowBackButton()
	{
		// Visible at depth two or more, such as platform selection over home; hidden when the
		// current view is the only entry.
		linkDevicePopupReferences.BackButton.gameObject.SetActive(!(navigationStack.Count == 1));
	}

	void showAndHideView(GameObject view)
	{
		// Null only before the first push, when there is nothing to hide.
		if (linkDevicePopupReferences.ActiveContainer != null)
		{
			linkDevicePopupReferences.ActiveContainer.SetActive(false);
		}
		linkDevicePopupReferences.ActiveContainer = view;
		linkDevicePopupReferences.ActiveContainer.SetActive(true);		
	}
	#endregion
}
