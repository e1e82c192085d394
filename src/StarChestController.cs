using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Drives the star chest widget, which has three states: filling with battle stars, cooling down,
/// or ready to open.
/// </summary>
public class StarChestController : MonoBehaviour
{ 
	private enum StartChestState
	{
		None = 0,
		AvailableForStars,
		InCoolDown,
		Open
	}

	public StarChestReferences references;

  private int maxStars;
	private StartChestState chestState;
	/// <summary>
	/// This PlayerPrefs key holds the star count that was last shown, so a rise since then can be
	/// animated once.
	/// </summary>
	private string STARS_COUNT_KEY = "STARS_COUNT_KEY";

	// Use this for initialization
	void Start()
	{
    maxStars = ServerConfigurableValues.Instance.StarChestMaxCount;
    references.silder.maxValue = maxStars;

		InitializeChest();
	}

  /// <summary>
  /// True only when the user's chest dictionary holds an entry for the STAR slot.
  /// </summary>
  private static bool IsStarChestAvailable()
  {
    Dictionary<ChestSlotType, ChestResponse> chestDic = M3GameCache.GetUserChestsDic();
    ChestResponse starChestResponse = null;
    if (chestDic.ContainsKey(ChestSlotType.STAR))
    {
      starChestResponse = chestDic[ChestSlotType.STAR];
    }

    if (starChestResponse != null)
    {
      return true;
    }

    return false;
  }

  /// <summary>
  /// Returns how many seconds of cooldown are left. This is zero or negative once the cooldown has
  /// passed. For example, a 3600s cooldown with 1000s elapsed returns 2600.
  /// </summary>
  private static int GetRemainingCoolDownTime()
  {
    // If coolDown is remaining, show that and return
    Dictionary<ChestType, Chest> chestInfoDic = DBManager.getAllChestTypes();
    Chest chestInfo = chestInfoDic[ChestType.STAR];
    UserProfile userProfile = UserProfile.GetUserProfile();

    int lastChestReceivedTime = userProfile.LastStarChestReceivedTime;
    int currentTime = System.Convert.ToInt32(M3GameCache.GetServerTime());

    int pastTime = currentTime - lastChestReceivedTime;
    int remaingCoolDownTime = chestInfo.CoolDownTime - pastTime;

    return remaingCoolDownTime;
  }

  /// <summary>
  /// Stars are refused while a star chest is waiting, while more than 1s of cooldown remains, or
  /// when the bar is already full.
  /// </summary>
  public static bool CanReceiveStars()
  {
    if (IsStarChestAvailable())
    {
      return false;
    }

    // If cool down is happening return false
    if (GetRemainingCoolDownTime() > 1)
    {
      return false;
    }

    int starCount = UserProfile.GetUserProfile().BattleStars;
    int maxStarCount = ServerConfigurableValues.Instance.StarChestMaxCount;

    // Already max stars are collected
    if (starCount >= maxStarCount)
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Resets every sub-view first, because this runs again after the timer ends and after the chest
  /// is opened.
  /// </summary>
  private void InitializeChest()
  {
    references.timerGO.SetActive(false);
    references.openbtnGO.SetActive(false);
    references.slidingGO.SetActive(false);

    M3Utils.Instance.SetChestImageSprite(references.chestImage, ChestType.STAR);

    references.chestBounce.Stop();

    // Get chest info and user profile is required data
    Dictionary<ChestType, Chest> chestInfoDic = DBManager.getAllChestTypes();
    Chest chestInfo = chestInfoDic[ChestType.STAR];

    UserProfile userProfile = UserProfile.GetUserProfile();

    // If the star chest is already in user chests then :
    if (IsStarChestAvailable())
    {
      // Check for the chest star update, if there is star updae, then update bar and make the star chest available
      int totalCollectedStars = PlayerPrefs.GetInt(STARS_COUNT_KEY, -1);
      // When the stored count is lower than the current one, a battle added stars that have not
      // been shown yet. The default of -1 means nothing was stored.
      if (totalCollectedStars != -1 && (totalCollectedStars < userProfile.BattleStars))
      {
        // Call tween to make star bar fill and then make star chest available
        UpdateStarBar();

        // After that make star chest available
        // Skipped when the chest widget is gone before the bar has filled.
        DOTween.Sequence().InsertCallback(2.3f, () => { if (this != null) MakeStarChestAvailable(); }).Play<Sequence>();
      }
      else
      {
        MakeStarChestAvailable();
      }
    }
    else
    {
      // Check the remaining cool down time for the chest
      int remaingCoolDownTime = GetRemainingCoolDownTime();

      // If it is less than 1 second, do not show cool down but show star bar if necessary
      if (remaingCoolDownTime < 1)
      {
        UpdateStarBar();
      }
      else
      {
        // Save the current stars count, so that if user does not battle close the game 
        // without battle so that he will not receive star bar change animation again
        PlayerPrefs.SetInt(STARS_COUNT_KEY, userProfile.BattleStars);
        PlayerPrefs.Save();

        chestState = StartChestState.InCoolDown;
        references.timerGO.SetActive(true);

        // Start the timer, after timer completion start star chests
        references.timerScript.SetStartTime(remaingCoolDownTime);
        references.timerScript.timerEndCallback = () =>
        {
          ChestTimerEnd();
        };
        references.timerScript.StartTimer();
      }
    }
  }

  /// <summary>
  /// Storing maxStars here means the next battle's count shows up as an increase and plays the fly
  /// animation.
  /// </summary>
  private void MakeStarChestAvailable()
  {
    references.chestBounce.Bounce();

    chestState = StartChestState.Open;
    references.openbtnGO.SetActive(true);
    references.slidingGO.SetActive(false);

    // Change the star count saved to current so that in next battle star bar animation will be played
    PlayerPrefs.SetInt(STARS_COUNT_KEY, maxStars);
    PlayerPrefs.Save();
  }

  /// <summary>
  /// Returns an empty list when a chest is waiting or less than 1s of cooldown remains. Otherwise
  /// it schedules one notice for when the cooldown ends.
  /// </summary>
  public static List<TalteNixLocalNotification> CreateStarChestNotifications()
  {
    List<TalteNixLocalNotification> notifications = new List<TalteNixLocalNotification>();

    // Get current chest times and user profile count
    Dictionary<ChestType, Chest> chestInfoDic = DBManager.getAllChestTypes();
    Chest chestInfo = chestInfoDic[ChestType.STAR];

    Dictionary<ChestSlotType, ChestResponse> chestDic = M3GameCache.GetUserChestsDic();
    ChestResponse starChestResponse = null;
    if (chestDic.ContainsKey(ChestSlotType.STAR))
    {
      starChestResponse = chestDic[ChestSlotType.STAR];
    }

    if (IsStarChestAvailable())
    {
      // No need to create notifications
    }
    else
    {
      // Check the remaining cool down time for the chest
      int remaingCoolDownTime = GetRemainingCoolDownTime();

      // If it is less than 1 second, do not plan for notification
      if (remaingCoolDownTime < 1)
      {
        return notifications;
      }
      else
      {
        TalteNixLocalNotification notification = new TalteNixLocalNotification(remaingCoolDownTime, "Win Battles", chestInfo.name + " chest is available now.");
        notifications.Add(notification);
      }
    }

    return notifications;
  }

  private void ChestTimerEnd()
	{
		chestState = StartChestState.Open;
		InitializeChest();
	}

	private void UpdateStarBar()
	{
		chestState = StartChestState.AvailableForStars;

		references.slidingGO.SetActive(true);
		UserProfile userProfile = UserProfile.GetUserProfile();

		// The old value is read before it is overwritten, so this call sees the increase and the
		// next call does not.
		int totalCollectedStars = PlayerPrefs.GetInt(STARS_COUNT_KEY, -1);

		PlayerPrefs.SetInt(STARS_COUNT_KEY, userProfile.BattleStars);
		PlayerPrefs.Save();

		// If we do have total collected star, that means a battle happended right 
		// before we closed the game and we have play the star bar animation
		if ((totalCollectedStars != -1) && (totalCollectedStars < userProfile.BattleStars))
		{
			// Shows the old count until the flying star lands, then UpdateAndAnimateBar jumps to
			// the current count.
			references.starsCountLbl.text = totalCollectedStars + "/" + maxStars;
			references.silder.value = totalCollectedStars;
			references.flyStarScript.gameObject.SetActive(true);
			references.flyStarScript.StartFlying(UpdateAndAnimateBar);
		}
		else
		{
			references.starsCountLbl.text = userProfile.BattleStars + "/" + maxStars;
			references.silder.value = userProfile.BattleStars;
		}
	}

	private void UpdateAndAnimateBar()
	{
		references.flyStarScript.gameObject.SetActive(false);

		UserProfile userProfile = UserProfile.GetUserProfile();

		references.starsCountLbl.text = userProfile.BattleStars + "/" + maxStars;
		references.silder.value = userProfile.BattleStars;
	}

	public void StarChestClicked()
	{
		Dictionary<ChestType, Chest> chestInfoDic = DBManager.getAllChestTypes();
		Chest chestInfo = chestInfoDic[ChestType.STAR];

		switch (chestState)
		{
			case StartChestState.Open:
				ChestsAPI.OpenStarChest(OpenChestComplete);
				break;
			case StartChestState.InCoolDown:
				int cooldownTime = chestInfo.CoolDownTime;
				// The cooldown is shown in hours, rounded up. For example, 5400s shows "2 hours".
				MessageFlyBy.create("Star Chest is available after every " + Mathf.Ceil(cooldownTime/3600f) + " hours", M3Utils.Instance.GetMainCanvasContainer().transform, new Vector2(0, 500));
				break;
			case StartChestState.AvailableForStars:
				MessageFlyBy.create("Collect " + maxStars + " stars from battle to get Star Chest", M3Utils.Instance.GetMainCanvasContainer().transform, new Vector2(0, 500));
				break;
			default:
				break;
		}
	}

	private void OpenChestComplete()
	{
		InitializeChest();
	}
}
