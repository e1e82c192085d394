/*
 * Drives the loading screen. A bar animates to 50% while the database downloads. Update and
 * maintenance dialogs can stop the flow there. A session is then created for new users, or data is
 * fetched for logged-in users. The bar animates to 100% and the next scene loads. Callbacks share
 * the flags and _serverRequestCount, so the bar completes only after the last awaited result
 * arrives, and the scene loads only after the full animation ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

using System.Collections.Generic;

public class LoadingSceneManager : MonoBehaviour
{
	public Image loadingImage;
	public int loadingWidth = 750;

	private const int totalServerRequestCount = 1;
	/// <summary>
	/// Starts at 1 to count the pending social login of a new user; logged-in users reset it to 0
	/// because they skip that login.
	/// </summary>
	private int _serverRequestCount = totalServerRequestCount;

	private FetchUserData _fetchUserData;
	private FetchStaticData _fetchStaticData;

	private bool _isFreshUser;
	/// <summary>
	/// Defaults to true so that only a logged-in user without a leader, or a restored old state,
	/// sends the user to LeaderSelection.
	/// </summary>
	private bool _isLeaderSelected = true;
    private bool _isUserGameStateFoundAndChoosed;
	private bool _isStaticDataFetched;
	private bool _isUserDataFetched;
	private bool _isHalfLoadingAnimated;
	private bool _isFullLoadingAnimated;
	private FacebookManager _facebookManager;

	#region MonoBehavious

	public void Awake()
	{
		SoundManager.PlayMusic("UI_Music");
		DG.Tweening.DOTween.Init();
		_facebookManager = FacebookManager.Instance;
    }

	private void Start()
	{
		AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_10_Game_Started);
		Application.targetFrameRate = 60;
		animateLoadingSlider(50f, halfLoadingCompleted);

		fetchDatabase();
	}

	private void _onUserOldStateFound(object sender, EventArgs eventArgs)
    {
        // Setting this makes the social-login completion in _continueFetchingData call
        // fetchUserData.
        _isUserGameStateFoundAndChoosed = true;
        // The earlier account's data is fetched before loading completes, and its leader decides
        // the next scene.
        _isFreshUser = _isUserDataFetched = false;
        _isLeaderSelected = UserPreferenceManager.IsLeaderSelected();
    }

    #endregion MonoBehavious

    #region Private methods

    private void fetchDatabase()
    {
		AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_20_Loading_Data);
		_fetchStaticData = new FetchStaticData(_facebookManager);
		// The checks run after the download; the maintenance and force-update dialogs get no
		// continuation, so loading stops there, while the pre-maintenance dialog resumes via
		// _continueFetchingData.
		_fetchStaticData.DownloadDatabase(() =>
		{
			if (UpdateManager.IsMaintenanceAvailable(false))
			{
				UpdateManager.ShowMaintenanceDialog(gameObject);
            }
			else if (UpdateManager.IsForceUpdateAvailable())
			{
				UpdateManager.ShowForceUpdateDialog(gameObject);
            }
			else if (UpdateManager.IsInformBeforeMaintenanceAvailable())
			{
				UpdateManager.ShowPreMaintenanceDialog(gameObject, _continueFetchingData);
            }
			else
			{
				_continueFetchingData();
            }
		});
	}

	private void _checkAndLoginSocial(Action completion)
    {
		SocialService socialService = SocialService.GetSocialService();
		socialService.Login((isLoggedIn) =>
		{
			if (isLoggedIn)
			{
				var facebookID = string.Empty;
                var appleGameCenterID = string.Empty;

                // On Android the social ID goes into the appleGameCenterID argument, on other
                // platforms into facebookID.
                if (Application.platform == RuntimePlatform.Android)
                {
                    appleGameCenterID = socialService.SocialId;
                }
                else
                {
                    facebookID = socialService.SocialId;
                }
				var userObj = new User(string.Empty, string.Empty, string.Empty, facebookID, string.Empty, appleGameCenterID);
				var userProfile = new UpdateUserProfile(gameObject);
				// Subscribed before UpdateProfile so a restored old state can clear
				// _isUserDataFetched and set the leader flag.
				userProfile.UserOldStateSelectedEvent += _onUserOldStateFound;
				userProfile.UpdateProfile(userObj, (status, updatedUser) =>
				{
					// The decrement comes before completion, so the counter reaches 0 before the
					// caller may start fetchUserData.
					_decrementAndCheckForNavigation();
					completion();
				});
			}
			else
			{
				_decrementAndCheckForNavigation();
                completion();
			}
		});
	}

    private void _checkAndLoginGameCenter(Action completion)
    {
        // The social login runs only on iPhone when the user is not already social-logged-in but
        // Game Center reports a login; every other case just calls completion.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
           var gameCenterService = new GameCenterService();
            if (!UserPreferenceManager.IsUserSocialLoggedIn() && gameCenterService.IsLoggedIn)
            {
                _checkAndLoginSocial(() => 
                {
                    completion();
                });
            }
            else
            {
                completion();
            }
        }
        else
        {
            completion();
        }
    }

	private void _continueFetchingData()
    {
        if (!UserPreferenceManager.IsUserLoggedIn())
		{
			// A fresh user has no profile to wait for, so user data counts as fetched unless a
			// restored old state (_onUserOldStateFound) makes it wait for fetchUserData.
			_isFreshUser = _isUserDataFetched = true;
			UserStateHelper userStateHelper = new UserStateHelper();
			userStateHelper.CreateSession((user) =>
			{
				fetchStaticData();
				_checkAndLoginSocial(() =>
                {
                    if(_isUserGameStateFoundAndChoosed)
                    {
                        fetchUserData();
                    }
                });
			});
		}
		else
		{
			// Logged-in users skip the social login, so nothing is left for the counter to wait
			// on.
			_serverRequestCount = 0;
			fetchStaticData();

			if (UserPreferenceManager.IsLeaderSelected())
			{
				// user id exist, fetch latest profile data
				fetchUserData();
				FizzChatManager.InitializeFizz();
			}
			else
			{
				// Without a leader no profile fetch is needed, and _checkAndNavigateToNextScene
				// picks LeaderSelection.
				_isLeaderSelected = false;
				_isUserDataFetched = true;
			}
		}
	}


	private void fetchStaticData()
	{
		_fetchStaticData.FetchData((status) =>
		{
			_isStaticDataFetched = true;
			_checkAndCompleteLoadingAnimation();
		});
	}

	private void fetchUserData()
	{
        // Pending offline requests run before the fresh profile is fetched.
        OfflineRequestManager.Instance.ExecuteAllPendingRequests((requestsCompleted) =>
        {
			_fetchUserData = new FetchUserData();
            _fetchUserData.FetchData((status) =>
            {
                _isUserDataFetched = true;
                _checkAndCompleteLoadingAnimation();
            }, true);
        });
	}

	private void halfLoadingCompleted()
	{
		_isHalfLoadingAnimated = true;
		// While the counter is nonzero, the later decrement starts the completion check instead.
		if (_serverRequestCount == 0)
		{
			_checkAndCompleteLoadingAnimation();
		}
	}

	private void fullLoadingCompleted()
	{
		_isFullLoadingAnimated = true;
		_checkAndNavigateToNextScene();
	}

	private void animateLoadingSlider(float percent, Action completion)
	{
		StartCoroutine(animateLoadingSliderCoroutine(percent, completion));
	}

	private IEnumerator animateLoadingSliderCoroutine(float percent, Action completion)
	{
		RectTransform loadingImageTransform = loadingImage.gameObject.GetComponent<RectTransform>();
		float duration = 0.8f;
		// offsetMax.x is the negative right inset, so its absolute value is how far the bar falls
		// short of full width.
		float startValue = Math.Abs(loadingImageTransform.offsetMax.x);
		// The target inset for 50% with loadingWidth 750 is 375; for 100% it is 0.
		float endValue = (((100 - percent) / 100) * loadingWidth);
		float divisions = 0.05f;
		// The step is sized for duration / divisions = 16 ticks of 0.05 s; 750 to 375 moves
		// 23.4375 per tick.
		var offset = Math.Abs(endValue - startValue) / (duration / divisions);

		// If the bar is already at or past the target, no step runs and completion fires at once.
		while(startValue > endValue)
		{
			startValue = startValue - offset;
			loadingImageTransform.offsetMax = new Vector2(-startValue, 0);
			yield return new WaitForSeconds(divisions);
		}

		if (completion != null)
			completion();

		yield return null;
	}

	private void _checkAndNavigateToNextScene()
	{
		if (_isUserDataFetched && _isStaticDataFetched && _isFullLoadingAnimated)
		{
			var nextSceneName = string.Empty;
			// A new user goes to LeaderSelection unless a restored old state cleared _isFreshUser
			// and its leader is set.
			if (_isFreshUser || !_isLeaderSelected)
			{
				AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_30_Loading_Data_Completed);
				nextSceneName = "LeaderSelection";
			}
			else
			{
				nextSceneName = "MainMenu";
			}
			UnityEngine.SceneManagement.SceneManager.LoadScene(nextSceneName);
		}
	}

	private void _decrementAndCheckForNavigation()
	{
		_serverRequestCount--;
        if (_serverRequestCount == 0)
        {
            _checkAndCompleteLoadingAnimation();
        }
	}

	private void _checkAndCompleteLoadingAnimation()
	{
		// Each completion path calls this; the 100% animation starts only once the first half is
		// done, so only the last of these conditions to come true starts it.
		if(_serverRequestCount == 0 && _isUserDataFetched && _isStaticDataFetched && _isHalfLoadingAnimated)
		{
			animateLoadingSlider(100f, fullLoadingCompleted);
		}
	}

	#endregion Private methods
}
