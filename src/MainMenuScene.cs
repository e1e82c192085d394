/*
 * Drives the main menu chest panel. ChestsManager binds four slot views to the cached user chests
 * and works out each slot's state from its unlock timing. It sends taps to the unlock or open
 * popups and to ChestsAPI calls, and a coroutine keeps the gem cost of the unlocking chest
 * current. FlyChestAnimation tweens a chest into its slot and returns a delay, so UpdateSlotTo
 * shows the slot's state only once the flight lands. FreeChestController shows two free chests,
 * ready at one and two cooldowns after the last free open, and re-runs its setup when a timer
 * ends. Both controllers also turn their state into local notification lists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Owns the four slot views and the popup state between a tap and its confirm. Start must run
/// first, since it loads the metadata and creates chestSlotDic.
/// </summary>
public class ChestsManager : MonoBehaviour
{
	/// <summary>
	/// Filled only by InitiateChests, so looking up a slot before Start has run, or a slot type not
	/// backed by references.chests, throws KeyNotFoundException.
	/// </summary>
	private Dictionary<ChestSlotType, ChestSlotReference> chestSlotDic;
	public ChestType selectedChest = ChestType.NONE;
	
	/// <summary>
	/// Chest metadata by type, loaded once in Start. It supplies gem cost, unlock time and popup
	/// data. A chest type missing here throws in ContinueUpdateSlotTo and in both popup methods.
	/// </summary>
	public Dictionary<ChestType, Chest> chestsMetaDataDic;
	/// <summary>
	/// Popup currently on screen. UnlockChest and FinishNowChest read its chestSlotReference, so
	/// they rely on ShowUnlockNowInfo or ShowOpenNowInfo having set it. HideUnlockInfo nulls it.
	/// </summary>
	private UnlockChestPopup unlockChestPopup;
    /// <summary>
    /// Handle kept so that starting the cost coroutine again can first stop the running one.
    /// </summary>
    public Coroutine updateChestCostCoroutine = null;
    public ChestsAPI chestApi;
    public MainMenuSceneManager mainMenuSceneManager;
    public ChestPanelReferences references;

    /// <summary>
    /// Not stored per slot: GetChestState works it out again from the cache on every call.
    /// </summary>
    public enum ChestSlotState
	{
		None = 0,
		Available = 1, // no chest
		ReadyToUnlock = 2,
		Unlocking = 3,
		ReadyToOpen = 4
	}

	void Start()
	{
		// Registers this manager and the deck panel on ChestsAPI's static fields before any slot
		// is built.
		ChestsAPI.chestsManager = this;
		ChestsAPI.deckPanel =  FindObjectOfType<DeckPanel>();
		mainMenuSceneManager = FindObjectOfType<MainMenuSceneManager>();

		chestsMetaDataDic = DBManager.getAllChestTypes();
		// Must exist before Initialize, because InitiateChests adds each slot view to it.
		chestSlotDic = new Dictionary<ChestSlotType, ChestSlotReference>();
        
		Initialize();
        StartUpdateChestCoroutine();
    }

    /// <summary>
    /// Per-slot fly-in flag key, made from this prefix plus the slot's integer value. Stored
    /// values: -1 (absent) means never set, 0 means play the fly-in next time, and 1 means already
    /// played or skipped.
    /// </summary>
    private string KEY_FLY_IN_CHEST_ = "KEY_FLY_IN_CHEST_";
    /// <summary>
    /// Seeds the flag as 0 for all four slots and persists once. After that, a chest that later
    /// lands in an empty slot flies in.
    /// </summary>
    private void CreateDefaultsIfNotAvailable()
    {
        CreateDefaultsIfNotAvailable(ChestSlotType.ONE);
        CreateDefaultsIfNotAvailable(ChestSlotType.TWO);
        CreateDefaultsIfNotAvailable(ChestSlotType.THREE);
        CreateDefaultsIfNotAvailable(ChestSlotType.FOUR);

        PlayerPrefs.Save();
    }

    private void CreateDefaultsIfNotAvailable(ChestSlotType slotType)
    {
        // Writes only when the key is absent, so a slot already marked 1 keeps its mark.
        int defaultValue = PlayerPrefs.GetInt(KEY_FLY_IN_CHEST_ + ((int)slotType), -1);
        if (defaultValue == -1)
        {
            PlayerPrefs.SetInt(KEY_FLY_IN_CHEST_ + ((int)slotType), 0);
        }
    }

    void Initialize()
	{
		// Resets the start button cost label and closes any popup that is still open.
		selectedChest = ChestType.NONE;

		references.startBtnChestCostLbl.text = "0";

		// setup chest
		InitiateChests();
		HideUnlockInfo();
	}

	private void InitiateChests()
	{
		Dictionary<ChestSlotType, ChestResponse> chestsResponseDict = M3GameCache.GetUserChestsDic();
		// The slot type comes from the array index: index 0 gives (ChestSlotType)1. The order of
		// references.chests must therefore follow the enum's numbering; FlyChestAnimation maps
		// back with (int)slotType - 1.
		for (int i = 0; i < references.chests.Length; i++)
		{
			ChestSlotType slotType = (ChestSlotType)(i + 1);
            ChestSlotReference slotRef = references.chests[i].GetComponent<ChestSlotReference>();
            slotRef.slotType = slotType;
			chestSlotDic.Add(slotType, slotRef);

			ResetToEmptySlot(slotType);

			// slotType is declared inside the loop body, so each listener captures its own slot
			// rather than the last one.
			slotRef.mainButton.onClick.AddListener(() => 
			{
				ChestClicked(slotType);
			});
		}

		// Slots are filled only after every view is registered and emptied. FREE and STAR slot
		// entries are skipped, so only slotted chests reach UpdateSlotTo, which looks up
		// chestSlotDic.
		foreach (var userChest in chestsResponseDict)
		{
			ChestResponse chestRes = userChest.Value;
			if (chestRes.chestSlot != ChestSlotType.FREE && chestRes.chestSlot != ChestSlotType.STAR  )
			{
                Debug.Log(chestRes.chestSlot.ToString());
				// has one
				UpdateSlotTo(chestRes);
			}
		}

        // Runs after UpdateSlotTo. On the very first run, a chest already present finds the flag
        // at -1, is marked 1 and does not fly in, and this call then leaves that slot alone.
        CreateDefaultsIfNotAvailable();
    }

    /// <summary>
    /// Rearms the fly-in, so the next chest placed in this slot animates.
    /// </summary>
    private void ResetDefaults(ChestSlotType slotType)
    {
        PlayerPrefs.SetInt(KEY_FLY_IN_CHEST_ + ((int)slotType), 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Hides every state overlay and the timer and image, leaving only the Empty view. With
    /// resetDefaults true, it also sets the slot's fly-in flag back to 0.
    /// </summary>
    public void ResetToEmptySlot(ChestSlotType slotType, bool resetDefaults = false)
	{
        if (resetDefaults)
        {
            ResetDefaults(slotType);
        }
        

		ChestSlotReference chestSlot = chestSlotDic[slotType];

		chestSlot.Unlocking.SetActive(false);    
		chestSlot.Open.SetActive(false);
		chestSlot.Locked.SetActive(false);    

		chestSlot.Empty.SetActive(true);    

		chestSlot.timerLbl.gameObject.SetActive(false);
		chestSlot.image.gameObject.SetActive(false);
	}

	/// <summary>
	/// to be called after register success/login
	/// </summary>
	public void UpdateSlotTo(ChestResponse userChest)
	{
		// alway need to reset first
		ResetToEmptySlot(userChest.chestSlot);

		// now that chest is not empty, update corresponding slot
		ChestSlotReference chestSlot = chestSlotDic[userChest.chestSlot];

        chestSlot.chestType = userChest.chestType;
        
        // Stops any running countdown, so a previous Unlocking timer cannot fire ChestTimerEnd for
        // a replaced chest.
        chestSlot.timerScript.CheckAndStopCoroutine();

        bool shouldAnimate = false;
        // Flag 0 asks for the fly-in. Flag -1 means the key was never seeded, so the slot is
        // marked 1 without animating.
        int flyInChest = PlayerPrefs.GetInt(KEY_FLY_IN_CHEST_ + ((int)chestSlot.slotType), -1);
        shouldAnimate = flyInChest == 0 ? true  : false;

        if (flyInChest == -1)
        {
            PlayerPrefs.SetInt(KEY_FLY_IN_CHEST_ + ((int)chestSlot.slotType), 1);
        }

        float delay = 0f;
        // Only a chest waiting to be unlocked flies in. With Fly's constants the delay is 1 + 0.01
        // + 0.75 + 0.1 = 1.86 s, and the flag is set to 1 so the flight plays once.
        if (shouldAnimate && GetChestState(chestSlot.slotType) == ChestSlotState.ReadyToUnlock)
        {
            delay = chestSlot.image.gameObject.GetComponent<FlyChestAnimation>().Fly(chestSlot, references);
            PlayerPrefs.SetInt(KEY_FLY_IN_CHEST_ + ((int)chestSlot.slotType), 1);
        }

        PlayerPrefs.Save();


        // The slot's content is applied only after the delay, so the flight lands before the slot
        // shows its state. With delay 0 no wait is added.
        DOTween.Sequence().InsertCallback(delay, () =>
        {
            ContinueUpdateSlotTo(chestSlot);
        });
        
    }

    private void ContinueUpdateSlotTo(ChestSlotReference chestSlot)
    {
        
		Chest currentChestMetadata = chestsMetaDataDic[chestSlot.chestType];
		chestSlot.gemsOpenCostLbl.text = currentChestMetadata.gemCost.ToString();

		// update UI state
        M3Utils.Instance.SetChestImageSprite(chestSlot.image, chestSlot.chestType);
		// The state is worked out at this point, after the delay, rather than when UpdateSlotTo
		// was called.
		ChestSlotState currentState = GetChestState(chestSlot.slotType);

		// If tutorial, currentState = ReadyToOpen

		if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen) && chestSlot.slotType == ChestSlotType.ONE)
		{
			currentState = ChestSlotState.ReadyToOpen;
		}

		// Empty is hidden first; only the Available case shows it again.
		chestSlot.Empty.SetActive(false);

		switch (currentState)
		{
			case ChestSlotState.Available:
			chestSlot.Empty.SetActive(true);
			break;

			case ChestSlotState.ReadyToUnlock:

			chestSlot.image.gameObject.SetActive(true);
			chestSlot.Locked.SetActive(true);

			chestSlot.totalUnlockTimeLbl.text = (M3Utils.GetTimeFrom(currentChestMetadata.timeToUnlock));
			break;

			case ChestSlotState.Unlocking:

			chestSlot.image.gameObject.SetActive(true);

			chestSlot.timerLbl.gameObject.SetActive(true);
			chestSlot.Unlocking.SetActive(true);

			// get latest start time
			ChestResponse userChest = M3GameCache.GetUserChestsDic()[chestSlot.slotType];
			chestSlot.timerScript.SetStartTime(userChest.RemaingTimeToUnlock());
			chestSlot.timerScript.timerEndCallback = () => 
			{
				ChestTimerEnd(chestSlot);
			};
			chestSlot.timerScript.StartTimer();

			// Sets the initial gem price for the remaining time. UpdateChestCostCoroutine
			// refreshes this label afterwards.
			chestSlot.gemsOpenCostLbl.text = M3Utils.GetGemsCost(userChest.RemaingTimeToUnlock()).ToString();
			break;

			case ChestSlotState.ReadyToOpen:

			chestSlot.image.gameObject.SetActive(true);
			chestSlot.Open.SetActive(true);
			break;
		}
	}

    private void ChestTimerEnd(ChestSlotReference chestSlot)
    {
        // Rebuilds the slot from the cache, so its new state comes from GetChestState. If the slot
        // has left the cache, it stays empty.
        ResetToEmptySlot(chestSlot.slotType);

        Dictionary<ChestSlotType, ChestResponse> chestsResponseDict = M3GameCache.GetUserChestsDic();
        if (chestsResponseDict.ContainsKey(chestSlot.slotType))
        {
            UpdateSlotTo(chestsResponseDict[chestSlot.slotType]);
        }
    }

    /// <summary>
    /// Cases: slot not cached gives Available. UnlockingStartedAt &gt; 0 and remaining &gt; 0 gives
    /// Unlocking, e.g. started 500, remaining 120. Remaining exactly 0 gives ReadyToOpen. Anything
    /// else gives ReadyToUnlock, e.g. started 0 with remaining 3600, or a negative remaining.
    /// </summary>
    public static ChestSlotState GetChestState(ChestSlotType slotType)
	{
		ChestSlotState state = ChestSlotState.None;

		Dictionary<ChestSlotType, ChestResponse> chestsResponseDict = M3GameCache.GetUserChestsDic();
		if (chestsResponseDict.ContainsKey(slotType))
		{
			ChestResponse chestRes = chestsResponseDict[slotType];
			int remainingTime = chestRes.RemaingTimeToUnlock();
			int startTime = chestRes.UnlockingStartedAt;
			if (startTime > 0 && remainingTime > 0)
			{
				state = ChestSlotState.Unlocking;
			} 
			else if (remainingTime == 0)
			{
				state = ChestSlotState.ReadyToOpen;
			}
			else
			{
				state = ChestSlotState.ReadyToUnlock;
			}
		}
		else
		{
			state = ChestSlotState.Available;
		}

		return state;
	}

	/// <summary>
	/// What to do when chest is clicked
	/// </summary>
	public void ChestClicked(ChestSlotType chestSlotType)
	{
		ChestSlotReference chestSlot = chestSlotDic[chestSlotType];
		
		ChestSlotState currentState = GetChestState(chestSlot.slotType);

		// During the first chest open tutorial a click on a chest not yet ready to open is treated
		// as ready to unlock, which sends the chest through the unlock flow.
		if (currentState != ChestSlotState.ReadyToOpen && TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen))
		{
			currentState = ChestSlotState.ReadyToUnlock;
		}

		// Available does nothing. ReadyToOpen plays the animation and opens. The other two states
		// go to a popup, or in the first-chest tutorial straight to unlocking.
		switch (currentState)
		{
			case ChestSlotState.Available:
			break;

			case ChestSlotState.Unlocking:
			ShowOpenNowInfo(chestSlot);
			break;

			case ChestSlotState.ReadyToUnlock:

			// During the FirstChest tutorial step, the unlock starts with no confirmation popup.
			if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChest))
			{
				ChestsAPI.UnlockChest(chestSlot);
			}
			else
			{
				// Only one chest unlocks at a time. If another is already Unlocking, the popup
				// offers opening now for gems instead of starting an unlock.
				if (!IsAnyUnlockingInProgress())
				{
					ShowUnlockNowInfo(chestSlot);
				}
				else
				{
					ShowOpenNowInfo(chestSlot);
				}
			}

			break;

			case ChestSlotState.ReadyToOpen:
			// The open animation starts before the API call and is handed to it.
			ChestOpenAnimation coa = ChestOpenAnimation.CreateChestAnimationForMainMenuScene(chestSlot.chestType);
            coa.PlayAnimation();
			ChestsAPI.OpenChest(chestSlot, coa);

			break;

			default:
			break;
		}
	}

	/// <summary>
	/// The popup's cancel runs HideUnlockInfo and its confirm runs UnlockChest. The dictionary
	/// lookup throws if the slot is not cached.
	/// </summary>
	public void ShowUnlockNowInfo(ChestSlotReference chestSlot)
	{
		Chest chestMeta = chestsMetaDataDic[chestSlot.chestType];
		ChestResponse chestResponse = M3GameCache.GetUserChestsDic()[chestSlot.slotType];

		unlockChestPopup = UnlockChestPopup.Create();
		unlockChestPopup.SetAndShowUnlockInfo(chestSlot, chestMeta, chestResponse, HideUnlockInfo, UnlockChest);
	}

	/// <summary>
	/// Same as ShowUnlockNowInfo, but confirm runs FinishNowChest.
	/// </summary>
	public void ShowOpenNowInfo(ChestSlotReference chestSlot)
	{
		Chest chestMeta = chestsMetaDataDic[chestSlot.chestType];
		ChestResponse chestResponse = M3GameCache.GetUserChestsDic()[chestSlot.slotType];

		unlockChestPopup = UnlockChestPopup.Create();
		unlockChestPopup.SetAndShowOpenNowInfo(chestSlot, chestMeta, chestResponse, HideUnlockInfo, FinishNowChest);
	}

	public void UnlockChest()
	{
		unlockChestPopup.Hide();

		// The slot comes from the popup, not from a parameter, so unlockChestPopup must still be
		// set when confirm fires.
		ChestSlotReference chestSlot = unlockChestPopup.chestSlotReference;
		ChestsAPI.UnlockChest(chestSlot);
	}

	public void FinishNowChest()
	{
		// Price basis: Unlocking uses the seconds left and ReadyToUnlock uses the chest's
		// TotalTime. Any other state keeps requiredTime at -1, so nothing is charged and the popup
		// closes.
		int cost = 0;
		ChestSlotReference chestSlot = unlockChestPopup.chestSlotReference;
		ChestSlotType slotType = chestSlot.slotType; 

		if (slotType != ChestSlotType.NONE)
		{
			ChestSlotState state = GetChestState(slotType);
			int requiredTime = -1;
			ChestResponse userChest = M3GameCache.GetUserChestsDic()[slotType];
			if (state == ChestSlotState.Unlocking)
			{
				requiredTime = userChest.RemaingTimeToUnlock();
			}
			else if (state == ChestSlotState.ReadyToUnlock)
			{
				requiredTime = userChest.TotalTime;
			}

			if (requiredTime > 0)
			{
				cost = M3Utils.GetGemsCost(requiredTime);

				UserProfile userProfile = UserProfile.GetUserProfile();
				// Not enough gems: an alert either sends the player to the gems section of the
				// store, closing both popups, or just closes itself.
				if (userProfile.Gems < cost)
				{
					// Declared null before the call so both lambdas can refer to the popup they
					// belong to.
					AlertPopup popup = null;
					popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), "Not Enough Gems!", "You're out of Gems. Visit the Shop to get some more!", "Go to Shop", () =>
					{
						mainMenuSceneManager.animateTo(MainMenuSceneManager.BottomSelectionType.Store, true, StoreScrollManager.ScrollItem.Gems);
						popup.HideAndDestroy();
						HideUnlockInfo();
					}, 
					() =>
					{
						popup.HideAndDestroy();
					});
					popup.Show();
				}
				else
				{
					// Plays the open animation for the popup's chest type and passes the computed
					// cost to ChestsAPI.FinishNowChest.
					ChestOpenAnimation coa = ChestOpenAnimation.CreateChestAnimationForMainMenuScene(unlockChestPopup.chestType);
                    coa.PlayAnimation();
					ChestsAPI.FinishNowChest(chestSlot, cost, coa);
				}
			}
			else
			{
				// in case chest is being unloced group 2, 3
				HideUnlockInfo();
			}
		}
	}

	public void HideUnlockInfo()
	{
		// Safe to call with no popup open, which Initialize relies on.
		if (unlockChestPopup != null)
		{
			unlockChestPopup.Hide();
		}
		unlockChestPopup = null;
	}

	/// <summary>
	/// Scans the cached chests, skipping FREE and STAR chest types, and stops at the first one
	/// whose state is Unlocking.
	/// </summary>
	private static bool IsAnyUnlockingInProgress()
	{
		bool unlockingInProgress = false;
		Dictionary<ChestSlotType, ChestResponse> chestsResponseDict = M3GameCache.GetUserChestsDic();
		foreach (var userChest in chestsResponseDict)
		{
			ChestResponse chestRes = userChest.Value;

			if (chestRes.chestType != ChestType.FREE && chestRes.chestType != ChestType.STAR)
			{
				if (GetChestState(chestRes.chestSlot) == ChestSlotState.Unlocking)
				{
					unlockingInProgress = true;
					break;
				}
			}
		}

		return unlockingInProgress;
	}
     
    public void StartUpdateChestCoroutine()
    {
        // Stops the old instance first, so at most one cost loop runs.
        if (updateChestCostCoroutine != null)
        {
            StopCoroutine(updateChestCostCoroutine);
            updateChestCostCoroutine = null;
        }
        updateChestCostCoroutine = StartCoroutine(UpdateChestCostCoroutine());
    }

    public void StopUpdateChestCoroutine()
    {
        if (updateChestCostCoroutine != null)
        {
            StopCoroutine(updateChestCostCoroutine);
            updateChestCostCoroutine = null;
        }
    }

    /// <summary>
    /// Same scan as IsAnyUnlockingInProgress, but returns the view of the first unlocking chest.
    /// Returns null when none is unlocking or its slot is not in chestSlotDic.
    /// </summary>
    ChestSlotReference GetCurrentlyUnlockingChestSlotRef()
    {
        ChestSlotType unlockingSlot = ChestSlotType.NONE;
        Dictionary<ChestSlotType, ChestResponse> chestsResponseDict = M3GameCache.GetUserChestsDic();
        foreach (var userChest in chestsResponseDict)
        {
            ChestResponse chestRes = userChest.Value;

            if (chestRes.chestType != ChestType.FREE && chestRes.chestType != ChestType.STAR)
            {
                if (GetChestState(chestRes.chestSlot) == ChestSlotState.Unlocking)
                {
                    unlockingSlot = chestRes.chestSlot;
                    break;
                }
            }
        }
        ChestSlotReference chestSlot = null;
        if (chestSlotDic.ContainsKey(unlockingSlot))
        {
            chestSlot = chestSlotDic[unlockingSlot];
        }
        return chestSlot;
    }

    /// <summary>
    /// The unlocking slot is chosen once, at start. A chest that begins unlocking later gets no
    /// updates until StartUpdateChestCoroutine runs again.
    /// </summary>
    IEnumerator UpdateChestCostCoroutine()
    {
        ChestSlotReference chestSlot = GetCurrentlyUnlockingChestSlotRef();

        if (chestSlot != null)
        {
            while (true)
            {
                // Reads the cache on every pass and stops as soon as the remaining time is 0 or
                // less.
                int remainingTime = M3GameCache.GetUserChestsDic()[chestSlot.slotType].RemaingTimeToUnlock();
                if (remainingTime > 0)
                {
                    int cost = M3Utils.GetGemsCost(remainingTime);
                    chestSlotDic[chestSlot.slotType].gemsOpenCostLbl.text = cost.ToString();
                }
                else
                {
                    break;
                }
                // The wait is floor(1 / ChestTimeToGemsMapping) seconds. A mapping of 0.1 gives a
                // 10 s wait.
                yield return new WaitForSeconds(Mathf.Floor(1.0f / ServerConfigurableValues.Instance.ChestTimeToGemsMapping));
            }
        }
        yield return null;
    }

    /// <summary>
    /// Builds per-slot notifications: a ready-to-open one for each slot still counting down, then
    /// reminders for slots left waiting.
    /// </summary>
    public static List<TalteNixLocalNotification> CreateChestsNotifications()
    {
        List<TalteNixLocalNotification> notificationList = new List<TalteNixLocalNotification>();

        GenerateOpenChestNotification(ChestSlotType.ONE, notificationList);
        GenerateOpenChestNotification(ChestSlotType.TWO, notificationList);
        GenerateOpenChestNotification(ChestSlotType.THREE, notificationList);
        GenerateOpenChestNotification(ChestSlotType.FOUR, notificationList);

        GenerateForgotNotification(ChestSlotType.ONE, notificationList);
        GenerateForgotNotification(ChestSlotType.TWO, notificationList);
        GenerateForgotNotification(ChestSlotType.THREE, notificationList);
        GenerateForgotNotification(ChestSlotType.FOUR, notificationList);


        return notificationList;
    }

    private static void GenerateOpenChestNotification(ChestSlotType chestSlotType, List<TalteNixLocalNotification> notificationList)
    {
        Dictionary<ChestSlotType, ChestResponse> chestsResponseDict = M3GameCache.GetUserChestsDic();
        if (chestsResponseDict.ContainsKey(chestSlotType))
        {
            ChestResponse chestRes = chestsResponseDict[chestSlotType];
            string chestName = DBManager.getAllChestTypes()[chestRes.chestType].name;
            int remainingTime = chestRes.RemaingTimeToUnlock();
            // Only chests with time left get one, timed at their remaining seconds. A chest
            // already at 0 is covered by GenerateForgotNotification.
            if (remainingTime > 0)
            {
                TalteNixLocalNotification notif = new TalteNixLocalNotification(remainingTime, "Open Chest", chestName + " chest is ready to open.");
                notificationList.Add(notif);
            }
        }
    }

    static private void GenerateForgotNotification(ChestSlotType slotType, List<TalteNixLocalNotification> notificationList)
    {
        // ReadyToOpen gives a forgot-to-open reminder. ReadyToUnlock gives a forgot-to-unlock
        // reminder only while nothing is unlocking, when the player could start it. Other states
        // give none.
        ChestSlotState state = GetChestState(slotType);

        if (state == ChestSlotState.ReadyToOpen)
        {
            TalteNixLocalNotification notif = new TalteNixLocalNotification(LocalNotificationController.FORGOT_OPEN_NOTIFICATION_TIME, "Open Chest", "You forgot to open chest");
            notif.NotificationType = LocalNotificationController.NotificationType.ForgotToOpen;
            notificationList.Add(notif);
        }
        else if (state == ChestSlotState.ReadyToUnlock && !IsAnyUnlockingInProgress())
        {
            TalteNixLocalNotification notif = new TalteNixLocalNotification(LocalNotificationController.FORGOT_OPEN_NOTIFICATION_TIME, "Unlock Chest", "You forgot to unlock chest");
            notif.NotificationType = LocalNotificationController.NotificationType.ForgotToOpen;
            notificationList.Add(notif);
        }
    }
}

public class FlyChestAnimation : MonoBehaviour
{
    /// <summary>
    /// Places the chest's parent above the panel, flies it along a two-point path into the slot,
    /// and returns when the slot's rebound starts.
    /// </summary>
    public float Fly(ChestSlotReference slot, ChestPanelReferences references)
    {
        Image chestImage = gameObject.GetComponent<Image>();
        M3Utils.Instance.SetChestImageSprite(chestImage, slot.chestType);


        float sidePanelX = 240f;
        float centralPanelX = 290f;
        float startY = 598f;
        float pathY = 741f;

        chestImage.transform.parent.localPosition = new Vector2(centralPanelX, startY);

        Vector3[] path = new Vector3[] { new Vector3(-310.4f, pathY, 0), new Vector3(0, 11.5f, 0) };
        // ONE and TWO start at (290, 598) and pass (50, 741). THREE and FOUR start at (-290, 598)
        // and pass (0, 741). Both end at (0, 11.5). Other slot types keep the default start and
        // path.
        switch (slot.slotType)
        {
            case ChestSlotType.ONE:
            case ChestSlotType.TWO:
                path = new Vector3[] { new Vector3(centralPanelX - sidePanelX, pathY, 0), new Vector3(0, 11.5f, 0) };
                chestImage.transform.parent.localPosition = new Vector2(centralPanelX, startY);
                break;
            case ChestSlotType.THREE:
            case ChestSlotType.FOUR:
                path = new Vector3[] { new Vector3(0, pathY, 0), new Vector3(0, 11.5f, 0) };
                chestImage.transform.parent.localPosition = new Vector2(-centralPanelX, startY);
                break;
        }

        float delay = 1f;
        float time = 0.75f;

        // Timeline: at 1 s the image appears flipped (scale Y -1) with its parent at half size.
        // The parent flies for 0.75 s while the flip and scale ease back. At 1.76 s the slot
        // squashes to 0.9 and at 1.86 s it springs back.
        DOTween.Sequence()
            .InsertCallback(delay, () =>
            {
                chestImage.gameObject.SetActive(true);
            })
            .Insert(delay, chestImage.transform.DOScaleY(-1, 0))

            .Insert(delay, chestImage.transform.parent.DOScale(.5f, 0))
            .Insert(delay, chestImage.transform.parent.DOLocalPath(path, time, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic))
            .Insert(delay + .01f, chestImage.transform.DOScaleY(1, time).SetEase(Ease.InCubic))
            .Insert(delay + .01f, chestImage.transform.parent.DOScale(1, time))

            .Insert(delay + .01f + time, references.chests[(int)slot.slotType - 1].transform.DOScale(0.9f, 0.1f))
            .Insert(delay + .01f + time + .1f, references.chests[(int)slot.slotType - 1].transform.DOScale(1f, 0.1f))
            .Play();

        // Returns 1.86, when the rebound starts, so the caller's callback runs during the final
        // 0.1 s scale-back.
        return (delay + .01f + time + .1f);
    }      
}

public class FreeChestController : MonoBehaviour
{
	public FreeChestReferences references;

	private void Start()
	{
		Initialize();
	}

	/// <summary>
	/// The first free chest is ready one cooldown after the last free open and the second after
	/// two. With a cooldown of 14400 and 20000 s passed, chest 1 is open and chest 2 counts down
	/// 8800 s; at 30000 s both are open.
	/// </summary>
	private void Initialize()
	{
		var allChestTypes = DBManager.getAllChestTypes();
		int freeChestCooldown = allChestTypes[ChestType.FREE].CoolDownTime;

		int lastTimeFreeChestOpened = UserProfile.GetUserProfile().LastFreeChestOpenedTime;
		// Server time minus the last free open, cast to int.
		int timePassed = (int)(M3GameCache.GetServerTime() - lastTimeFreeChestOpened);

		int remainingTimeToFreeChest = freeChestCooldown - timePassed;
		int remainingTimeToCommonChest = ((freeChestCooldown * 2) - timePassed);



		// free image sprite
		M3Utils.Instance.SetChestImageSprite(references.chest1Image, ChestType.FREE);
		M3Utils.Instance.SetChestImageSprite(references.chest2Image, ChestType.FREE);

		// Restores full alpha and stops the bounce before choosing a branch, since EndTimer and
		// OpenFreeChest run Initialize again on the same views.
		FadeIn(references.chest2Image);
		FadeIn(references.chest1Image);
		references.chestBounce1.Stop();
		references.chestBounce2.Stop();

		// Neither chest is ready. Chest 2 is dimmed with its timer hidden, so only chest 1's
		// countdown shows.
		if (remainingTimeToFreeChest > 0) // FREE time count glass
		{
			references.chest1Opentext.SetActive(false);
			references.chest1timerScript.gameObject.SetActive(true);
			references.chest1timerScript.SetStartTime(remainingTimeToFreeChest);
			references.chest1timerScript.timerEndCallback = EndTimer;
			references.chest1timerScript.StartTimer();


			FadeOut(references.chest2Image);
			references.chest2Opentext.SetActive(false);
			references.chest2timerScript.gameObject.SetActive(false);
		}
		else
		{
			if (remainingTimeToCommonChest > 0) // FREE open glass
			{
				references.chest1timerScript.gameObject.SetActive(false);
				references.chest1Opentext.SetActive(true);
				references.chestBounce1.Bounce();

				references.chest2Opentext.SetActive(false);
				references.chest2timerScript.gameObject.SetActive(true);
				FadeOut(references.chest2Image);
				references.chest2timerScript.SetStartTime(remainingTimeToCommonChest);
				references.chest2timerScript.timerEndCallback = EndTimer;
				// When this timer ends, Initialize runs again and takes the both-open branch.
				references.chest2timerScript.StartTimer();
			}
			else
			{
				references.chest1Opentext.SetActive(true);
				references.chest1timerScript.gameObject.SetActive(false);

				references.chest2Opentext.SetActive(true);
				references.chest2timerScript.gameObject.SetActive(false);

				references.chestBounce1.Bounce();
				references.chestBounce2.Bounce();
			}
		}
	}

	/// <summary>
	/// Runs setup again so the next threshold is checked against fresh server time.
	/// </summary>
	void EndTimer()
	{
		Initialize();
	}

	private void StartTimer()
	{
		
	}

	void FadeOut(Image image)
	{
		Color color = image.color;
		// Dims the chest to 52% opacity to show it is not yet available.
		color.a = 0.52f;
		image.color = color;
	}

	void FadeIn(Image image)
	{
		Color color = image.color;
		color.a = 1f;
		image.color = color;
	}

	public void OpenChest1()
	{
		// The open text's visibility, set by Initialize, stands for readiness. Initialize is
		// passed to ChestsAPI.OpenFreeChest so the panel can be rebuilt.
		if (references.chest1Opentext.activeSelf)
		{
			ChestsAPI.OpenFreeChest(Initialize);
		}
		else
		{
			FreeChestPanelClick();
		}
	}

	public void OpenChest2()
	{
		if (references.chest2Opentext.activeSelf)
		{
			ChestsAPI.OpenFreeChest(Initialize);
		}
		else
		{
			FreeChestPanelClick();
		}
	}

	public void FreeChestPanelClick()
	{
		Dictionary<ChestType, Chest> allChestTypes = DBManager.getAllChestTypes();
		int freeChestCooldown = allChestTypes[ChestType.FREE].CoolDownTime;

		// Converts the cooldown to whole hours, rounded up: 14400 s gives 4 and 13000 s gives 4
		// (3.61 rounded up).
		MessageFlyBy.create("Free Chest is available after every " + Mathf.Ceil((freeChestCooldown / 3600f)) + " hours", M3Utils.Instance.GetMainCanvasContainer().transform, new Vector2(0, 500));
	}

	/// <summary>
	/// Uses the same thresholds as Initialize and adds one notification for each threshold still in
	/// the future, both with the same text.
	/// </summary>
	public static List<TalteNixLocalNotification> CreateFreeChestNotifications()
	{
		List<TalteNixLocalNotification> notificationList = new List<TalteNixLocalNotification>();

		var allChestTypes = DBManager.getAllChestTypes();
		Chest freeChest = allChestTypes[ChestType.FREE];
		int freeChestCooldown = freeChest.CoolDownTime;
        
		int lastTimeFreeChestOpened = UserProfile.GetUserProfile().LastFreeChestOpenedTime;
		int timePassed = (int)(M3GameCache.GetServerTime() - lastTimeFreeChestOpened);

		int remainingTimeToFreeChest = freeChestCooldown - timePassed;
		int remainingTimeToCommonChest = ((freeChestCooldown * 2) - timePassed);

		if (remainingTimeToFreeChest > 0)
		{
			TalteNixLocalNotification notif = new TalteNixLocalNotification(remainingTimeToFreeChest, "Open Chest", freeChest.name + " chest is available now.");
			notificationList.Add(notif);
		}

		if (remainingTimeToCommonChest > 0)
		{
			TalteNixLocalNotification notif = new TalteNixLocalNotification(remainingTimeToCommonChest, "Open Chest", freeChest.name + " chest is available now.");
			notificationList.Add(notif);
		}

		return notificationList;
	}
}

/// <summary>
/// Button handlers: each open plays the tap sound and then defers to the controller.
/// </summary>
public class FreeChestEvents : MonoBehaviour
{
    public FreeChestController controller;

    public void FreeChestPanelClick()
	{
		controller.FreeChestPanelClick();
	}

	public void OpenChest1Click()
	{
		SoundManager.PlaySoundUI("General_Taps");
		controller.OpenChest1();
	}

	public void OpenChest2Click()
	{
		SoundManager.PlaySoundUI("General_Taps");
		controller.OpenChest2();
	}
}

public class FreeChestReferences : MonoBehaviour
{
	public ChestBounce chestBounce1;
	public GameObject chest1;
	public Image chest1Image;
	public GameObject chest1Opentext;
	public Match3Timer chest1timerScript;
	public ChestBounce chestBounce2;
	public GameObject chest2;
	public Image chest2Image;
	public GameObject chest2Opentext;
	public Match3Timer chest2timerScript;
}

/// <summary>
/// Drives the Animator integer parameter "state": NONE is 0, Bounce 1 and Stop 2 by enum order.
/// </summary>
public class ChestBounce : MonoBehaviour 
{
    public Animator animator;
	/// <summary>
	/// Hashed ID of the "state" parameter, -1 until CheckAndInit runs.
	/// </summary>
	private int animatorState = -1;
	private enum State
	{
		NONE,
		Bounce,
		Stop
	}

	void Start()
	{
		CheckAndInit();
	}

	private void CheckAndInit()
	{
		if (animator == null)
		{
			animator = GetComponent<Animator>();
		}

		animatorState = Animator.StringToHash("state");
	}

	public void Stop()
	{
		// Runs its lazy setup here because FreeChestController may call Stop or Bounce from its
		// own Start before this component's Start has run.
		CheckAndInit();
		animator.SetInteger(animatorState, ((int)State.Stop));
	}

	public void Bounce()
	{
		CheckAndInit();
		animator.SetInteger(animatorState, ((int)State.Bounce));
	}
}
