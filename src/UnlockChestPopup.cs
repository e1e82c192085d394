  /*
   * Popup that shows a chest's rewards and a cost in one of three modes: purchase, open-now for a
   * slot chest, or unlock-info. Each show method first calls SetGenericAttributes, which stores
   * the hide and main-button callbacks and fills the reward fields from arena chest details. It
   * then sets that mode's button, cost and timer. Only open-now mode starts a coroutine that
   * recomputes the gem cost from the slot's remaining unlock time, and Hide stops that coroutine
   * before destroying the popup.
   */
  using UnityEngine;
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine.UI;

public class UnlockChestPopup : BasePopup
{
  #region Public Variables
  public ChestType chestType = ChestType.NONE;
  public UnlockChestInfoReferences references;
  #endregion

  #region Private Variables
  private Coroutine updateChestCostCoroutine;

  private System.Action callBackHide;
  private System.Action callBackMainBtn;

  public ChestSlotReference chestSlotReference;
  #endregion

  /// <summary>
  /// Builds the popup from the UnlockInfoPopup entry under the main canvas; the cast expects that
  /// popup to be an UnlockChestPopup.
  /// </summary>
  public static UnlockChestPopup Create()
  {
    return (UnlockChestPopup)BasePopup.Create("UnlockInfoPopup", M3Utils.Instance.GetMainCanvasContainer());
  }

  /// <summary>
  /// Purchase mode shows a fixed cost, hides the unlock timer and places the chest image at y -168.
  /// It sets no slot reference and starts no cost coroutine.
  /// </summary>
  public void SetAndShowChestInfo(ChestType chestType, Chest chest, int cost, System.Action callBackHide, System.Action callBackPurchase)
  {
    SetGenericAttributes(chestType, chest, callBackHide, callBackPurchase);

    references.buttonText.text = "Purchase";
    references.cost.text = cost.ToString();
    references.unlockTimerGO.SetActive(false);

    references.chestImageGO.transform.localPosition = new Vector2(references.chestImageGO.transform.localPosition.x, -168);
    Show();
  }

  /// <summary>
  /// chestSlotReference is stored before the cost coroutine starts because the coroutine looks up
  /// the user's chest by its slotType.
  /// </summary>
  public void SetAndShowOpenNowInfo(ChestSlotReference chestSlotReference, Chest chest, ChestResponse chestUserData, System.Action callBackHide, System.Action callBackFinishNow)
  {
    this.chestSlotReference = chestSlotReference;
    SetGenericAttributes(chestSlotReference.chestType, chest, callBackHide, callBackFinishNow);
    references.buttonText.text = "Open now";

    // If the chest is already unlocking, it will be having a starting time for unlocking
    if (chestUserData.UnlockingStartedAt > 0)
    {
      // The cost is the remaining unlock time converted to gems, and the coroutine started below
      // keeps it current.
      references.cost.text = M3Utils.GetGemsCost(chestUserData.RemaingTimeToUnlock()).ToString();

      references.timerScript.SetStartTime(chestUserData.RemaingTimeToUnlock());
      // When the countdown ends, the same hide callback used by the close button runs.
      references.timerScript.timerEndCallback = () =>
      {
        callBackHide.Invoke();
      };
      references.timerScript.StartTimer();

      // This GO will be having the reference to the timer script 
      // along with other timer related components
      references.unlockTimerGO.SetActive(true);

      references.chestImageGO.transform.localPosition = new Vector2(references.chestImageGO.transform.localPosition.x, -109);
    }
    else
    {
      // The open cost is in same (seconds)/ (timeToGems conversion) format
      references.cost.text = M3Utils.GetGemsCost(chestUserData.TotalTime).ToString();

      // Set the time GO here so that it can be seen until the popup opens
      references.timerScript.timerLbl.text = M3Utils.GetTimeFrom(chestUserData.TotalTime);
    }

    StartUpdateChestCoroutine();
    Show();
  }

  /// <summary>
  /// Unlock-info mode swaps the main button for the unlock-now button and shows only the total
  /// unlock time, leaving the cost label and coroutine untouched.
  /// </summary>
  public void SetAndShowUnlockInfo(ChestSlotReference chestSlotReference, Chest chest, ChestResponse chestUserData, System.Action callBackHide, System.Action callBackFinishNow)
  {
    this.chestSlotReference = chestSlotReference;
    SetGenericAttributes(chestSlotReference.chestType, chest, callBackHide, callBackFinishNow);

    references.unlockNowBtn.SetActive(true);
    references.mainBtn.SetActive(false);

    references.timerScript.timerLbl.text = M3Utils.GetTimeFrom(chestUserData.TotalTime);
    Show();
  }

  public void MainChestBtnPressed()
  {
    callBackMainBtn.Invoke();
  }

  public void ClosePressed()
  {
    callBackHide.Invoke();
  }

  public void Hide()
  {
    StopUpdateChestCoroutine();
    DestroyPopup();
  }

  #region Private Methods
  /// <summary>
  /// Shared setup for all modes. Arena chest details are keyed by the enum name, for example STAR
  /// for ChestType.STAR, and the indexer throws if that key is missing.
  /// </summary>
  private void SetGenericAttributes(ChestType chestType, Chest chest, System.Action callBackHide, System.Action callBack)
  {
    this.callBackHide = callBackHide;
    callBackMainBtn = callBack;

    this.chestType = chestType;
    this.gameObject.SetActive(true);
    M3Utils.Instance.SetChestImageSprite(references.chestImage, chestType);
    references.title.text = chest.name + " Chest";

    // Arena specitic chest info
    Dictionary<string, ChestDetail> chestInfoArenaMapping = DBManager.GetChestDetailsAccToArena();
    ChestDetail chestDetails = chestInfoArenaMapping[chestType.ToString()];

    references.gold.text = chestDetails.GoldRange;
    references.totalCards.text = chestDetails.CardCount.ToString();

    string guaranteedCardsString = chestDetails.CardMusthave;
    // With no guaranteed cards, that row is hidden and the gold, cards and button rows move to y
    // -26, -144 and -330. The button takes its x from rewardCardsGO.
    if (guaranteedCardsString.Equals(string.Empty))
    {
      guaranteedCardsString = "-";

      references.rewardGoldGO.transform.localPosition = new Vector2(references.rewardGoldGO.transform.localPosition.x, -26);
      references.rewardCardsGO.transform.localPosition = new Vector2(references.rewardCardsGO.transform.localPosition.x, -144);

      references.buttonText.transform.parent.localPosition = new Vector2(references.rewardCardsGO.transform.localPosition.x, -330);

      references.guaranteedGO.SetActive(false);
    }
    else
    {
      // Each rarity letter becomes its name followed by " x", so R1 reads " Rare x1".
      guaranteedCardsString = guaranteedCardsString.Replace("R", " Rare x");
      guaranteedCardsString = guaranteedCardsString.Replace("E", " Epic x");
      guaranteedCardsString = guaranteedCardsString.Replace("C", " Common x");
      guaranteedCardsString = guaranteedCardsString.Replace("L", " Legendary x");
    }
    references.guaranteedCards.text = guaranteedCardsString;
  }

  /// <summary>
  /// Any earlier cost coroutine is stopped first, so repeated open-now calls keep just one running.
  /// </summary>
  private void StartUpdateChestCoroutine()
  {
    if (updateChestCostCoroutine != null)
    {
      StopCoroutine(updateChestCostCoroutine);
      updateChestCostCoroutine = null;
    }
    updateChestCostCoroutine = StartCoroutine(UpdateChestInfoCostCoroutine());
  }

  private void StopUpdateChestCoroutine()
  {
    if (updateChestCostCoroutine != null)
    {
      StopCoroutine(updateChestCostCoroutine);
      updateChestCostCoroutine = null;
    }
  }

  /// <summary>
  /// Each pass reads the slot's chest from the user chest cache and writes the gem cost while time
  /// remains, exiting once it reaches zero or less. ChestType.NONE skips the loop entirely.
  /// </summary>
  private IEnumerator UpdateChestInfoCostCoroutine()
  {
    if (chestType != ChestType.NONE)
    {
      while (true)
      {
        // Get the chest time left and calculate and update the gems for its open cost
        int remainingTime = M3GameCache.GetUserChestsDic()[chestSlotReference.slotType].RemaingTimeToUnlock();

        if (remainingTime > 0.0f)
        {
          int cost = M3Utils.GetGemsCost(remainingTime);
          references.cost.text = cost.ToString();
        }
        else
        {
          break;
        }

        // The wait is the floor of 1 / ChestTimeToGemsMapping seconds: 0.1 gives 10 s, 0.25 gives
        // 4 s, and a mapping above 1 gives 0.
        yield return new WaitForSeconds(Mathf.Floor(1.0f / ServerConfigurableValues.Instance.ChestTimeToGemsMapping));
      }
    }

    yield return null;
  }
  #endregion
}
