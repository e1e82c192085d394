/*
 * Scene-side anchor for the main menu tutorial. In Awake it checks the tutorial checkpoints,
 * registers itself as the static Instance when the tutorial still runs, hides every bubble and
 * arrow, and starts the first pending part. It holds the inspector-set bubbles and arrows that
 * MainMenuTutorial reads, and offers the scene actions that the tutorial's bubble callbacks call:
 * open a chest, switch menu panels, press upgrade, start a battle. Once the tutorial is over it
 * turns itself off and deactivates its object without setting Instance.
 */
using UnityEngine;

public class MainMenuTutorialReference : BaseTutorialReference
{
    /// <summary>
    /// Both are looked up in Awake only while the tutorial runs, so they stay null otherwise; the
    /// methods that use them check for null first.
    /// </summary>
    BattlePanel battlePanel;
    ChestsManager chestManager;
    public MainMenuSceneManager mainMenu;
    public TutorialBubbleData tapOnChest;
    public TutorialArrow tapOnChestArrow;
    public TutorialBubbleData welcomeToHeroView;
    public TutorialBubbleData tapOnUpgrade;
    public TutorialArrow tapOnUpgradeArrow;
    public TutorialBubbleData tapOnUpgrade2;
    public TutorialArrow tapOnUpgrade2Arrow;
    public TutorialBubbleData NoteMessage;
    public TutorialBubbleData tapOnSecondBattle;
    public TutorialArrow tapOnSecondBattleArrow;         
    static MainMenuTutorialReference _instance;
    
    /// <summary>
    /// Assigned only in the enabled branch of Awake.
    /// </summary>
    public static MainMenuTutorialReference Instance { get { return _instance; } }

    /// <summary>
    /// True while the TutorialEnd checkpoint is still pending, with prerequisites ignored; it gates
    /// nextStep, showStep and DisableButtons.
    /// </summary>
    bool tutorialEnabled;

    void Awake()
    {
        tutorialEnabled = TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.TutorialEnd);
        // These checks pass false so prerequisites count, for example FirstChest is pending only
        // once FirstBattle is done.
        bool startFreeChestTutorial = TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChest, false);
        bool startCardLevelUpTutorial = TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1, false);
        bool startSecondBattleTutorial    = TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.GoForSecondBattle, false);
        bool startThirdBattleTutorial     = TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle, false);
        if (tutorialEnabled)
        {
            AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_110_Home_Scene);
            
            _instance = this;
            EnableBlocker();
            DisableDimmer();
            // Without the true flag only active bubbles are found, and their parents are
            // deactivated.
            var bubbles = gameObject.GetComponentsInChildren<BaseTutorialView>();
            foreach (var bubble in bubbles)
            {
                // Deactivate tutorial bubbles and arrow
                bubble.gameObject.transform.parent.gameObject.SetActive(false);
            }

            // The true flag also reaches arrows under the bubble parents that were just
            // deactivated.
            var arrows = gameObject.GetComponentsInChildren<TutorialArrow>(true);
            foreach (var arrow in arrows)
            {
                arrow.Hide();
            }

            chestManager = FindObjectOfType<ChestsManager>();
            battlePanel = FindObjectOfType<BattlePanel>();

            // The first pending part wins, in the order chest, card level-up, second battle, third
            // battle.
            if (startFreeChestTutorial)
            {
                EnableBlocker();
                EnableDimmer();                
                MainMenuTutorial.showStep(MainMenuTutorial.Step.TapToUnlockAndOpen);
            }
            else if(startCardLevelUpTutorial)
            {
                EnableBlocker();
                EnableDimmer();
                // Delayed by 1 s through Invoke by name, so the string must match
                // OnStartLevelUpTutorial.
                Invoke("OnStartLevelUpTutorial", 1.0f);
            }
            else if (startSecondBattleTutorial)
            {
                EnableBlocker();
                EnableDimmer();
                Invoke("OnStartSecondBattleTutorial", 1.0f);
            }
            else if (startThirdBattleTutorial == true)
            {
                DisableBlocker();
            }
            else if(TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle, false) == true)
            {

            }
            else
            {
                DisableBlocker();
            }
        }
        else
        {
            // FindObjectOfType returns an active MainMenuTutorialReference, which can be this one,
            // and deactivates its object.
            enabled = false;
            DisableBlocker();
            DisableDimmer();
            var tut = FindObjectOfType<MainMenuTutorialReference>();
            if (tut != null) tut.gameObject.SetActive(false);
        }
    }

    void Start()
    {
            if (tutorialEnabled && (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle) ||
                                    TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle) ||
                                    TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle)))
            {
                DisableButtons();
            }
    }

    private void DisableButtons()
    {
        if (tutorialEnabled)
        {
        }
    }

    public void nextStep()
    {
        // Lets UI events call this safely when the tutorial is off; it then does nothing.
        if (tutorialEnabled)
        {
            MainMenuTutorial.nextStep();
        }
    }

    public void showStep()
    {
        if (tutorialEnabled)
        {
            MainMenuTutorial.showStep();
        }
    }

    public void OnTapOnBattleButton1()
    {
        if (battlePanel != null)
        {
            battlePanel.onBattlePressed();
        }
    }

    public void OnTapOpenChestForTutorial()
    {
        if (chestManager != null)
        {
            // The tutorial always opens the first chest slot.
            chestManager.ChestClicked(ChestSlotType.ONE);
        }
    }

    public void OnSlideToBattle()
    {
        if (mainMenu != null)
        {
            mainMenu.OnBattlePressed(null);
        }
    }

    public void OnSlideToDeck()
    {
        if (mainMenu != null)
        {
            mainMenu.OnDeckPressed(null);
        }
    }

    public void OnStartLevelUpTutorial()
    {
        MainMenuTutorial.showStep(MainMenuTutorial.Step.WelcomeToHero);
    }

    public void OnStartSecondBattleTutorial()
    {
        MainMenuTutorial.showStep(MainMenuTutorial.Step.NoteMessage);
    }

    public void OnTapOnUpgradeHero()
    {
        // GameObject.Find needs an active object named FireHero with a UserCard, or this throws a
        // NullReferenceException.
        GameObject.Find("FireHero").GetComponent<UserCard>().OnUpgradePressed();
    }

    /// <summary>
    /// Assumes the card detail popup opened by the previous upgrade tap is in the scene. Its
    /// upgrade, once the server takes it, marks the tutorial's checkpoint.
    /// </summary>
    public void OnTapOnUpgradeHero2()
    {
        FindObjectOfType<CardDetailPopup>().OnUpgradePressed();
    }

    public void OnTapOnSecondBattle()
    {
        if (battlePanel != null)
        {
            battlePanel.onStartPressed();
        }
    }

    void hideCurrentStep()
    {
        MainMenuTutorial.hideCurrentStep();
    }
}
