/*
 * Drives the main menu tutorial as a static state machine over Step, with the current step kept in
 * the shared static tutorialStep. showStep opens the bubble for a step from
 * MainMenuTutorialReference.Instance, turns on the input blocker where needed and wires the
 * bubble's tap callback. nextStep advances tutorialStep and, for some steps, shows the next bubble
 * straight away; other steps advance through the reference's nextStepAfterTime or are shown by the
 * reference itself. Instance must already be set when showStep runs, and the reference sets it in
 * its Awake only while the tutorial is enabled.
 */
using UnityEngine;

public class MainMenuTutorial : TutorialController
{
    /// <summary>
    /// Static, so the step outlives this scene's objects; MAX marks the flow as finished.
    /// </summary>
    public static Step tutorialStep;

    /// <summary>
    /// Last bubble opened by showStep, kept so hideCurrentStep can pass a tap to it.
    /// </summary>
    private static BaseTutorialView currentBubble;

    /// <summary>
    /// Declared in flow order; NONE means no step chosen yet, and MAX has no case in either switch,
    /// so it shows nothing and advances nowhere.
    /// </summary>
    public enum Step
    {
        NONE,
        TapToUnlockAndOpen,
        WelcomeToHero,
        TapToUpgrade,
        TapToUpgrade2,
        NoteMessage,
        TapOnSecondBattle,
        MAX
    }

    /// <summary>
    /// An explicit step replaces the stored one; the default NONE re-shows the stored step, or
    /// starts at TapToUnlockAndOpen when none is stored. For example, after nextStep stores
    /// TapToUpgrade, showStep() opens the TapToUpgrade bubble.
    /// </summary>
    public static void showStep(Step tStep = Step.NONE)
    {
        if (tStep != Step.NONE)
        {
            tutorialStep = tStep;
        }
        else
        {
            if (tutorialStep == Step.NONE)
            {
                tutorialStep = Step.TapToUnlockAndOpen;
            }
        }

        switch (tutorialStep)
        {
            case Step.TapToUnlockAndOpen:
                // Logged each time this step is shown, including repeat calls.
                AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_120_Chest_Presented);
                MainMenuTutorialReference.Instance.EnableBlocker();
                TutorialBubble bubbleTapOnChest = (TutorialBubble)MainMenuTutorialReference.Instance.tapOnChest.view;
                var arrow = MainMenuTutorialReference.Instance.tapOnChestArrow;
                // The callback fires on the tap that closes the bubble. It schedules the next step
                // 0.2 s later, opens the first chest slot, and lifts the blocker after 1 s; Invoke
                // finds DisableBlocker by name, so the string must match that method.
                bubbleTapOnChest.callback = () => {
                    MainMenuTutorialReference.Instance.nextStepAfterTime(0.2f);
                    MainMenuTutorialReference.Instance.OnTapOpenChestForTutorial();
                    MainMenuTutorialReference.Instance.Invoke("DisableBlocker", 1.0f);
                };
                // The reference's Awake deactivates every bubble's parent, so each step must
                // reactivate its own before showing.
                bubbleTapOnChest.gameObject.transform.parent.gameObject.SetActive(true);
                // The bubble runs this once its text is done and touch is enabled, so the arrow
                // appears only then.
                bubbleTapOnChest.Show(() => arrow.Show());
                currentBubble = bubbleTapOnChest;
                break;
            case Step.WelcomeToHero:
                MainMenuTutorialReference.Instance.EnableBlocker();
                MainMenuTutorialReference.Instance.OnSlideToDeck();
                TutorialBubble bubbleWelcomeToHero = (TutorialBubble)MainMenuTutorialReference.Instance.welcomeToHeroView.view;
                // Closing this bubble moves to TapToUpgrade, which nextStep shows at once while
                // the blocker stays on.
                bubbleWelcomeToHero.callback = nextStep;
                bubbleWelcomeToHero.gameObject.transform.parent.gameObject.SetActive(true);
                bubbleWelcomeToHero.Show(null);
                currentBubble = bubbleWelcomeToHero;
                
                break;
            case Step.TapToUpgrade:
                // This step does not enable the blocker itself; on the normal path it is still on
                // from WelcomeToHero.
                TutorialBubble bubbleTapOnUpgrade = (TutorialBubble)MainMenuTutorialReference.Instance.tapOnUpgrade.view;
                var arrowTapOnUpgrade = MainMenuTutorialReference.Instance.tapOnUpgradeArrow;
                bubbleTapOnUpgrade.callback = () => {
                    MainMenuTutorialReference.Instance.nextStepAfterTime(0.1f);
                    MainMenuTutorialReference.Instance.OnTapOnUpgradeHero();
                };
                bubbleTapOnUpgrade.gameObject.transform.parent.gameObject.SetActive(true);
                bubbleTapOnUpgrade.Show(()=> arrowTapOnUpgrade.Show()); 
                currentBubble = bubbleTapOnUpgrade;
                break;
            case Step.TapToUpgrade2:
                TutorialBubble bubbleTapOnUpgrade2 = (TutorialBubble)MainMenuTutorialReference.Instance.tapOnUpgrade2.view;
                var arrowTapOnUpgrade2 = MainMenuTutorialReference.Instance.tapOnUpgrade2Arrow;
                // Last upgrade tap lifts the blocker; the upgrade marks its checkpoint and shows
                // NoteMessage a second later (MainMenuTutorialReference.OnTapOnUpgradeHero2).
                bubbleTapOnUpgrade2.callback = () => {
                    MainMenuTutorialReference.Instance.DisableBlocker();
                    MainMenuTutorialReference.Instance.OnTapOnUpgradeHero2();
                };
                bubbleTapOnUpgrade2.gameObject.transform.parent.gameObject.SetActive(true);
                bubbleTapOnUpgrade2.Show(() => arrowTapOnUpgrade2.Show());
                currentBubble = bubbleTapOnUpgrade2;
                break;
            case Step.NoteMessage:
                MainMenuTutorialReference.Instance.EnableBlocker();
                MainMenuTutorialReference.Instance.OnSlideToBattle();
                TutorialBubble bubbleNoteMessage = (TutorialBubble)MainMenuTutorialReference.Instance.NoteMessage.view;
                // Moves to TapOnSecondBattle, which nextStep shows immediately.
                bubbleNoteMessage.callback = () => {
                    nextStep();
                };
                bubbleNoteMessage.gameObject.transform.parent.gameObject.SetActive(true);
                bubbleNoteMessage.Show(null);
                currentBubble = bubbleNoteMessage;
                break;
            case Step.TapOnSecondBattle:
                MainMenuTutorialReference.Instance.EnableBlocker();
                MainMenuTutorialReference.Instance.OnSlideToBattle();
                TutorialBubble bubbleTapOnSecondBattle = (TutorialBubble)MainMenuTutorialReference.Instance.tapOnSecondBattle.view;
                var arrowTapOnSecondBattle = MainMenuTutorialReference.Instance.tapOnSecondBattleArrow;
                // Starts the battle through the battle panel, then nextStep marks
                // GoForSecondBattle complete and lifts the blocker.
                bubbleTapOnSecondBattle.callback = () => {
                    MainMenuTutorialReference.Instance.OnTapOnSecondBattle();
                    nextStep();
                };
                bubbleTapOnSecondBattle.gameObject.transform.parent.gameObject.SetActive(true);
                bubbleTapOnSecondBattle.Show(() => arrowTapOnSecondBattle.Show());
                currentBubble = bubbleTapOnSecondBattle;
                break;
        }
    }

    /// <summary>
    /// Advances one step. From TapToUnlockAndOpen and TapToUpgrade2 it only stores the new step and
    /// leaves showing it to another caller; NONE and MAX fall through unchanged.
    /// </summary>
    public static void nextStep()
    {
        switch (tutorialStep)
        {
            case Step.TapToUnlockAndOpen:
                tutorialStep = Step.WelcomeToHero;
                AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_130_Chest_Opened);
                break;
            case Step.WelcomeToHero:
                tutorialStep = Step.TapToUpgrade;
                // showStep runs after the assignment so it opens the new step, not the old one.
                showStep();
                AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_140_Level_Up_Presented);
                break;
            case Step.TapToUpgrade:
                tutorialStep = Step.TapToUpgrade2;
                showStep();
                AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_150_Level_Up_Completed);
                break;
            case Step.TapToUpgrade2:
                tutorialStep = Step.NoteMessage;
                break;
            case Step.NoteMessage:
                tutorialStep = Step.TapOnSecondBattle;
                showStep();
                break;
            case Step.TapOnSecondBattle:
                tutorialStep = Step.MAX;
                // Marked with its prerequisites as well, since includePreRequsites defaults to
                // true.
                TutorialController.MarkCompleteTutorialForStep(TutorialCheckpoint.GoForSecondBattle);
                MainMenuTutorialReference.Instance.DisableBlocker();
                AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_160_Home_Training_Match_2_By_3_Is_Tapped);
                break;
        }
    }

    /// <summary>
    /// Passes a tap rather than hiding directly: on a bubble still typing, this only finishes the
    /// text, and the bubble stays up until it is tapped again. currentBubble is cleared either way,
    /// so a second call does nothing.
    /// </summary>
    public static void hideCurrentStep()
    {
        if (currentBubble != null)
        {
            currentBubble.Tapped();
            currentBubble = null;
        }
    }

    public static void DisableAllMenusExceptThoseAllowedForTutorial(Step tStep = Step.NONE)
    {
    }
}
