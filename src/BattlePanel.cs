/*
 * Drives the main menu battle panel: it fills the nickname, trophy and profile picture labels,
 * opens the profile, settings, help and leaderboard popups, and starts battles through
 * onBattleCallback. Labels are filled on Start and again when the Facebook login or deck leader
 * events fire; OnEnable hooks both events and OnDisable releases them. When a profile backup
 * exists, the trophy label first shows the backed up count and then animates to the current one.
 * The battle button sets deckState Up, and onBackPressed sets it back Down; the scene manager
 * calls onBackPressed on a battle deck reset.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.UI.Extensions;

public class BattlePanel : MonoBehaviour {
    public enum DeckState {
        Up,
        Down
    }

    public Text userNameLbl;
    public Text leaderNameLbl;
    public Text trophiesLbl;
    public Text starChestCountLbl;
    public Text freeChestTimeLbl;
    public Image profilePicture;
    public ChestsManager betSubPanel;

    /// <summary>
    /// Invoked by onStartPressed and, during the first battle tutorial step, by onBattlePressed, so
    /// it must be assigned before either button is used.
    /// </summary>
    public Action onBattleCallback;
    private LeaderboardPopup _leaderboardPopup;

    /// <summary>
    /// Starts Down, becomes Up when the battle button is pressed, and returns to Down in
    /// onBackPressed.
    /// </summary>
    DeckState deckState = DeckState.Down;
    ChestOpenAnimation dummyChest;

    /// <summary>
    /// Chest type shown by testChestOpening; it only changes when it equals MAX, which turns it
    /// into WOODEN.
    /// </summary>
    ChestType ct = ChestType.FREE;

    public void Awake() {
        this.gameObject.SetActive(true);
    }

    void OnEnable() {
        // Both handlers are removed in OnDisable, so each enable adds them once.
        FacebookManager.Instance.UserLoggedInEvent += UserLoggedInFacebook;
        FindObjectOfType<DeckPanel>().LeaderUpdatedEvent += UpdateProfileImage;
    }

    void OnDisable() {
        FacebookManager.Instance.UserLoggedInEvent -= UserLoggedInFacebook;
        DeckPanel deckPanel = FindObjectOfType<DeckPanel>();
        // The DeckPanel may already be gone when this panel is disabled, so the lookup is
        // null-checked here.
        if (deckPanel != null) deckPanel.LeaderUpdatedEvent -= UpdateProfileImage;
    }

    // Use this for initialization
    void Start() {
        // Registers onBackPressed with the scene manager, so a battle deck reset sets deckState
        // back Down and removes any chest opening animation.
        FindObjectOfType<MainMenuSceneManager>().onBattleDeckResetCallback = onBackPressed;
        UpdateNameAndProfilePicture();
    }

    public void UserLoggedInFacebook(object sender, EventArgs eventArgs) {
        UpdateNameAndProfilePicture();
    }

    public void UpdateNameAndProfilePicture() {
        SetLables();
        updateProfileImage();
    }

    public void UpdateProfileImage(object sender, EventArgs eventArgs) {
        updateProfileImage();
    }

    /// <summary>
    /// Sets the leader hero's sprite first; if the user is logged in to Facebook, it then loads the
    /// profile picture into the same image and passes the hero thumbnail path under
    /// Heroes/Images/Thumbs as the placeholder.
    /// </summary>
    void updateProfileImage() {
        string leaderAnimationId = M3GameCache.GetDefaultBattleDeck().LeaderMeta.AnimationId;
        M3Utils.Instance.SetHeroImageSprite(profilePicture, leaderAnimationId);
        if (UserPreferenceManager.IsUserFacebookLoggedIn()) {
            string url = UserPreferenceManager.GetUserFacebookProfilePictureURL();
            M3Utils.Instance.SetImageWithPlaceholder("fb_profile_picture", profilePicture, url, "Heroes/Images/Thumbs/" + leaderAnimationId);
        }
    }

    public void SetConflictScroll() {
        if (_leaderboardPopup != null) {
            // Only acts while a leaderboard popup is open, since the popup's close callback sets
            // _leaderboardPopup back to null.
            ScrollConflictManager.SetConflictedScroll(_leaderboardPopup.leaderboardPopupReferences.scrollRect);
        }
    }

    void SetLables() {
        UpdateTrophies();
        UserProfile userProfile = UserProfile.GetUserProfile();
        userNameLbl.text = userProfile.Nick;
    }

    void UpdateTrophies() {
        // ChestsAPI backs up the profile before it opens a chest; getting the backup also removes
        // it, so the delayed animation below runs once per backup.
        UserProfile userProfile = M3GameCache.GetBackupUserProfileAndRemoveIt();

        if (userProfile == null) {
            userProfile = UserProfile.GetUserProfile();
            trophiesLbl.text = userProfile.Trophies.ToString();
        } else {
            trophiesLbl.text = userProfile.Trophies.ToString();
            // The label shows the backed up count first and half a second later animates to the
            // current profile's trophies. Example: backup 120 and current 150 show 120, then
            // animate to 150.
            Invoke("UpdateAndAnimaterTrophies", 0.5f);
        }
    }

    void UpdateAndAnimaterTrophies() {
        UserProfile userProfile = UserProfile.GetUserProfile();

        AmountIncrementAnimation amountTrophyInc = trophiesLbl.gameObject.GetComponent<AmountIncrementAnimation>();
        amountTrophyInc.StartAnimation(userProfile.Trophies);
    }

    public void UpdateUserName(string newName) {
        userNameLbl.text = newName;
    }

    public void testChestOpening() {
        GameObject canvasContainer = GameObject.FindGameObjectWithTag("MessagesCanvas");
        dummyChest = ChestOpenAnimation.CreateChestAnimationForMainMenuScene(ct);
        if (ct == ChestType.MAX) {
            ct = ChestType.WOODEN;
        }

        int mainCanvasSiblingIndex = canvasContainer.transform.GetSiblingIndex();
        dummyChest.transform.SetSiblingIndex(mainCanvasSiblingIndex - 2);
        dummyChest.PlayAnimation();
        // Random rewards are attached to the chest three seconds after its animation starts.
        Invoke("setdummychestrewards", 3.0f);
    }

    void setdummychestrewards() {
        List<UserHero> heroes = new List<UserHero>();
        for (int i = 0; i < UnityEngine.Random.Range(0, 5); i++) {
            heroes.Add(new UserHero(string.Empty, UnityEngine.Random.Range(1, 23), 1, UnityEngine.Random.Range(1, 4), 911));
        }
        ChestReward cr = new ChestReward(UnityEngine.Random.Range(0, 386), UnityEngine.Random.Range(0, 6), heroes);
        dummyChest.SetChestRewards(cr);
    }

    public void onBattlePressed() {

        // During the first battle tutorial step this button starts the battle itself, and during
        // the third battle step it only logs a design churn event. The tap sound plays in every
        // case.
        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle)) {
            onBattleCallback();
            SoundManager.PlaySoundUI("Start_Battle");
        } else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle, false)) {
            AnalyticsUtil.LogDesignChurn(AnalyticsDesignChurns.DC_240_Home_Training_Match_3_By_3_Is_Tapped);
        }

        SoundManager.PlaySoundUI("General_Taps");
        if (deckState == DeckState.Down) {
            deckState = DeckState.Up;
        }
    }

    public void OnProfilePressed() {
        SoundManager.PlaySoundUI("General_Taps");
        UserProfile userProfile = UserProfile.GetUserProfile();
        ProfilePopup.GetProfilePopup(M3Utils.Instance.GetMainCanvasContainer(), userProfile).Show();
    }

    public void OnSettingPressed() {
        SoundManager.PlaySoundUI("General_Taps");
        SettingsPopup.GetSettingsPopup(M3Utils.Instance.GetMainCanvasContainer()).Show();
    }

    public void OnHelpPressed() {
        WebViewPopup.GetWebViewPopup(M3Utils.Instance.GetMainCanvasContainer(), ServerConfigurableValues.Instance.NewsUrl).Show();
    }

    public void OnLeaderboardPressed() {
        SoundManager.PlaySoundUI("General_Taps");
        _leaderboardPopup = LeaderboardPopup.GetLeaderboardPopup(this.gameObject);
        _leaderboardPopup.SetOnCloseCallback((status) => {
            _leaderboardPopup = null;
        });
        _leaderboardPopup.Show();
        // Runs after _leaderboardPopup is assigned, so SetConflictScroll finds the popup and
        // registers its scroll rect.
        SetConflictScroll();
    }

    public void onStartPressed() {
        // While maintenance is on, only the feature-off dialog is shown and the battle callback is
        // skipped.
        if (UpdateManager.IsMaintenanceAvailable()) {
            UpdateManager.ShowTemporaryFeatureOffDialog();
            return;
        }
        onBattleCallback();
        SoundManager.PlaySoundUI("Start_Battle");
    }

    public void onBackPressed() {

        if (deckState == DeckState.Up) {
            deckState = DeckState.Down;
        }

        // Removes a chest opening animation that is still in the scene, found by its tag; if there
        // is none, nothing is destroyed.
        GameObject chestAnimGameObject = GameObject.FindGameObjectWithTag("ChestOpeningAnimationPrefab");

        if (chestAnimGameObject != null) {
            Destroy(chestAnimGameObject);
        }

    }
}
