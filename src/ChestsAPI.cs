/*
 * Sends chest requests to the server and applies the results: opening star, free and slot chests,
 * finishing a chest early for gems, and unlocking a slot chest. Each open call starts or receives
 * a chest opening animation before its request, then fills it with the parsed rewards or aborts it
 * when the response is invalid. ParseGenericOpenChest is the shared success path: it updates the
 * cached chests, profile and heroes, then refreshes the deck, card shop and currency bar. The
 * static chestsManager and deckPanel must be assigned before these calls run, and tutorial
 * checkpoints decide the tutorial flags, the gem deduction and whether an unlock opens the chest
 * at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChestsAPI
{
    /// <summary>
    /// OpenChest, FinishNowChest and UnlockChest use it to stop or restart slot updates and to
    /// empty slots, so it must be set before them.
    /// </summary>
    public static ChestsManager chestsManager;
    public static DeckPanel deckPanel;

    static Action<ChestOpenAnimation> aku;

    /// <summary>
    /// The order matters: the chest leaves the cache and the new profile is stored before the
    /// rewards are parsed and the heroes added. The animation receives its rewards before the deck,
    /// card shop and currency bar are refreshed to match.
    /// </summary>
    static void ParseGenericOpenChest(Dictionary<string, object> response, ChestSlotType chestSlotType, ChestOpenAnimation chestAnim) {
        M3GameCache.RemoveChestFromUserChests (chestSlotType);
        UserProfile profile = APIResponseManager.ParseUserProfileResponse (response);
        UserProfile.SetUserProfile (profile);
        ChestReward cr = APIResponseManager.ParseOpenChest(response);
        M3GameCache.AddUserHeros(cr.UserHeroList);
        chestAnim.SetChestRewards(cr);
        // Each opening marks only the earliest pending step of FirstChest and SecondChest, so
        // completing SecondChest takes a second opening.
        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChest)){
            TutorialController.MarkCompleteTutorialForStep(TutorialCheckpoint.FirstChest);
        } else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondChest)) {
            TutorialController.MarkCompleteTutorialForStep(TutorialCheckpoint.SecondChest);
        }

        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen)) {
            TutorialController.MarkCompleteTutorialForStep(TutorialCheckpoint.FirstChestOpen);
        }

        deckPanel.ReloadDeck();
        CardShopController.Refresh();
        TopCurrencyBar.UpdateBarAndProfile();
    }

    public static void OpenStarChest( System.Action callBack) {

        // The animation starts before the request so that it plays during the wait; an invalid
        // response aborts it and callBack is not invoked.
        ChestOpenAnimation chestAnim = ChestOpenAnimation.CreateChestAnimationForMainMenuScene (ChestType.STAR);
        chestAnim.PlayAnimation ();

        WebAPIManager.OpenUserChest( (int)ChestSlotType.STAR, false, (response) => {

			if (APIResponseManager.IsValidResponse(response)) {
                AnalyticsUtil.ChestStateUpdated(ChestType.STAR, AnalyticsChestState.Open);
                ParseGenericOpenChest(response, ChestSlotType.STAR, chestAnim);
                callBack();
            } else {
				chestAnim.AbortChestAnim();
				chestAnim = null;
            }
        }, false, 1);

    }

    public static void OpenFreeChest( System.Action callBack) {
        // The backup lets BattlePanel show the old trophy count and animate it to the new one.
        M3GameCache.BackupUserProfile();

        UserProfile currentProfile = UserProfile.GetUserProfile ();
        ChestOpenAnimation chestAnim = ChestOpenAnimation.CreateChestAnimationForMainMenuScene (ChestType.FREE);
        chestAnim.PlayAnimation ();

        WebAPIManager.OpenFreeUserChest( currentProfile.UserId, (response) => {

			if (APIResponseManager.IsValidResponse(response)) {
                AnalyticsUtil.ChestStateUpdated(ChestType.FREE, AnalyticsChestState.Open);
                ParseGenericOpenChest(response, ChestSlotType.FREE, chestAnim);
                callBack();
            } else {
				chestAnim.AbortChestAnim();
				chestAnim = null;
            }
        });

    }

    public static void OpenChest(ChestSlotReference chestSlot, ChestOpenAnimation chestAnim)
    {
        M3GameCache.BackupUserProfile();
        bool isTutorial = false;
        int chestCount = 1;

        // FirstChest sends a tutorial request for one chest and SecondChest one for two; outside
        // both steps the request is non-tutorial with a count of 1.
        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChest))
        {
            isTutorial = true;
            chestCount = 1;
        }
        else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondChest))
        {
            isTutorial = true;
            chestCount = 2;
        }

        WebAPIManager.OpenUserChest((int)chestSlot.slotType, false, (response) =>
        {

            if (APIResponseManager.IsValidResponse(response)) {

                AnalyticsUtil.ChestStateUpdated(chestSlot.chestType, AnalyticsChestState.Open);
                // Stops the slot update coroutine before the cached chests change, then empties
                // the opened slot.
                chestsManager.StopUpdateChestCoroutine();
                ParseGenericOpenChest(response, chestSlot.slotType, chestAnim);
                chestsManager.ResetToEmptySlot(chestSlot.slotType, true);
            } else {
                chestAnim.AbortChestAnim();
                chestAnim = null;
            }
        }, isTutorial, chestCount);
    }

    public static void FinishNowChest(ChestSlotReference chestSlot, int tempCostDeduction, ChestOpenAnimation chestAnim) 
    {
        chestsManager.HideUnlockInfo();
        M3GameCache.BackupUserProfile();

        UserProfile currentProfile = UserProfile.GetUserProfile();

        bool isTutorial = false;
        int chestCount = 1;

        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChest))
        {
            isTutorial = true;
            chestCount = 1;
        }
        else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondChest))
        {
            isTutorial = true;
            chestCount = 2;
        }

        // Gems are taken from the local profile before the server replies, except during the first
        // chest tutorial. Example: with cost 30, no pending tutorial step or SecondChest removes
        // 30 gems, while FirstChest removes none.
        if (!(isTutorial == true && chestCount == 1))
        {
            currentProfile.AddGems(-tempCostDeduction);
        }

        deckPanel.ReloadDeck();

        // Once the animation completes, this handler starts the level-up tutorial one second later
        // if that step is still pending.
        chestAnim.animationCompleteCallback += (ChestOpenAnimation cO) =>
        {
            if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1))
            {
                MainMenuTutorialReference.Instance.Invoke("OnStartLevelUpTutorial", 1f);
            }

        };

        WebAPIManager.OpenUserChest((int)chestSlot.slotType, true, (response) =>
        {

            // The loading view is hidden for valid and invalid responses alike.
            chestsManager.mainMenuSceneManager.loadingView.HideLoading();

            if (APIResponseManager.IsValidResponse(response)) {

                AnalyticsUtil.ChestStateUpdated( chestSlot.chestType, AnalyticsChestState.SpeedUp);
                // The gem cost is logged as a sink, with the chest type's numeric value as the
                // item id.
                AnalyticsUtil.LogResource (AnalyticsFlowType.Sink, AnalyticsCurrencyType.Gems, tempCostDeduction, AnalyticsResourceItemType.ChestSpeedUp, ((int)chestSlot.chestType).ToString ());
                chestsManager.StopUpdateChestCoroutine();
                ParseGenericOpenChest(response, chestSlot.slotType, chestAnim);
                chestsManager.ResetToEmptySlot(chestSlot.slotType, true);
            } else {
				chestAnim.AbortChestAnim();
				chestAnim = null;
            }
        }, isTutorial, chestCount);
    }

    public static void UnlockChest (ChestSlotReference chestSlot) {
        
        Dictionary<ChestSlotType, ChestResponse> userChests = M3GameCache.GetUserChestsDic ();

        // chestId stays 0 when no chest is cached, and then the request below is skipped.
        int chestId = 0;

        // Prefers the chest cached for this slot; otherwise chestId ends up as the Id stored under
        // the last key enumerated.
        if (userChests.ContainsKey (chestSlot.slotType)) {
            chestId = userChests [chestSlot.slotType].Id;
        } else if (userChests.Count > 0) {
            foreach (ChestSlotType key in userChests.Keys) {
                chestId = userChests [key].Id;
            }
        } else {
            Debug.Log("Key Not found in dictionary");
            // Even with no chest to unlock, the level-up tutorial is scheduled when both its step
            // and the first chest open step are pending.
            if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen))
            {
                if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1))
                {
                    MainMenuTutorialReference.Instance.Invoke("OnStartLevelUpTutorial", 1f);
                }
            }
        }

        if (chestId != 0) {

            ChestOpenAnimation chestAnim = null;
            LoadingView loadingView = null;

            // During the first chest open tutorial the opening animation plays right away;
            // otherwise a loading view covers the wait, so exactly one of chestAnim and
            // loadingView is set.
            if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen)) {
                chestAnim = ChestOpenAnimation.CreateChestAnimationForMainMenuScene(chestSlot.chestType);
                chestAnim.PlayAnimation();
            } else {
                loadingView = LoadingView.GetLoadingView();
                loadingView.StartLoading ("Unlocking...");
            }

            WebAPIManager.UnlockUserChest ((int)chestSlot.slotType, (response) =>
            {
                if (APIResponseManager.IsValidResponse(response))
                {
                    AnalyticsUtil.ChestStateUpdated(chestSlot.chestType, AnalyticsChestState.Unlocked);
                    ChestResponse chestResponse = APIResponseManager.ParseUnlockChest(response);
                    Dictionary<ChestSlotType, ChestResponse> chests = M3GameCache.GetUserChestsDic();
                    // Replaces the slot's cached entry with the unlocked chest, so the slot view
                    // is then updated from the new data.
                    chests[chestSlot.slotType] = chestResponse;
                    chestsManager.UpdateSlotTo(M3GameCache.GetUserChestsDic()[chestSlot.slotType]);
                    chestsManager.StartUpdateChestCoroutine();
                    TopCurrencyBar.UpdateBarAndProfile();

                    // The tutorial step is checked again when the reply arrives; if it is still
                    // pending, the unlocked chest is opened at once through FinishNowChest at zero
                    // cost, reusing the animation already playing.
                    if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen))
                    {

                        if (loadingView != null)
                        {
                            loadingView.HideLoading();
                        }

                        if (chestAnim != null)
                        {
                            FinishNowChest(chestSlot, 0, chestAnim);
                        }

                    }
                    else
                    {

                        if (loadingView != null)
                        {
                            loadingView.HideLoading();
                        }

                        if (chestAnim != null)
                        {
                            chestAnim.AbortChestAnim(2.0f);
                        }

                    }

                }
                else
                {
                    // A refused unlock takes down what was put up for it, so the menu is usable again.
                    if (loadingView != null) loadingView.HideLoading();
                    if (chestAnim != null) chestAnim.AbortChestAnim();
                }

            });
        }
    }
}
