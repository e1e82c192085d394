/*
 * Runs the guild create and edit popup. It checks the typed name, then either charges the creation
 * cost and sends a create request or sends an update request, and it rebuilds the guild screen
 * from the server reply. Buttons reach it through GuildCreateEvent, and the form values come from
 * GuildCreateView and its three pickers. Create first asks the profile whether a guild may be made
 * and shows an alert for each refusal. Both request paths close the popup and hide the guild panel
 * at once; the success callbacks rebuild that panel, and the failure callbacks show it again.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuildCreateController : BasePopup 
{
	public GuildCreateView view = null;

    /// <summary>
    /// Filled in Start; it supplies the name limits, the creation cost and the trophy requirement
    /// used by the checks and alerts.
    /// </summary>
    private GuildSettings guildSettings = null;
    private MainMenuSceneManager mainMenuSceneManager = null;
    /// <summary>
    /// Set by the Show methods right after the popup is created; every request path and callback
    /// calls into it.
    /// </summary>
    private GuildController guildController = null;

    // Use this for initialization
    void Start ()
	{
        guildSettings = GuildController.GetGuildSettings();
        mainMenuSceneManager = GameObject.FindObjectOfType<MainMenuSceneManager>();

        view.Init();
    }

    public static void ShowCreateGuildDialog(GuildController guildController)
    {
        // Both Show methods build the same prefab; GuildCreateView.Init picks create or update
        // mode by whether the profile already has a guild.
        GuildCreateController controller = (GuildCreateController)BasePopup.Create("GuildCreate", M3Utils.Instance.GetMainCanvasContainer());
        controller.SetGuildController(guildController);
    }

    public static void ShowUpdateGuildDialog(GuildController guildController)
    {
        GuildCreateController controller = (GuildCreateController)BasePopup.Create("GuildCreate", M3Utils.Instance.GetMainCanvasContainer());
        controller.SetGuildController(guildController);
    }

    public void SetGuildController(GuildController guildController)
    {
        this.guildController = guildController;
    }

    /*******************
     * Button Events
     * ******************/

    // Yes Button 
    public void UpdateGuild()
    {
        SendCreateOrUpdateGuildCall(false);
    }

    // Yes Button 
    public void Create()
    {        
        UserProfile userProfile = UserProfile.GetUserProfile();
        // A result not named in these cases leaves the popup open with nothing shown.
        switch (userProfile.CanCreateGuild(guildSettings))
        {
            case GuildConstants.Validation.OK:
                SendCreateOrUpdateGuildCall(true);
                break;
            case GuildConstants.Validation.NotEnoughGems:
                NotEnoughGems(mainMenuSceneManager);
                break;
            case GuildConstants.Validation.NotEnoughLevel:
                ShowNotEnoughLevel(guildSettings);
                break;
            case GuildConstants.Validation.AlreadyInGuild:
                AlreadyInAGuild();
                break;
        }        
    }

    private void SendCreateOrUpdateGuildCall(bool isCreate)
    {
        string guildName = view.GetName();
        string desc = view.GetDescription();
        GuildConstants.GuildType guildType = view.GetGuildType();
        int emblemId = view.GetEmblemId();
        int requiredTrophies = view.GetRequiredTrophies();

        // The trimmed name is what gets checked and sent, so leading or trailing spaces never
        // count toward the length. Both bounds are inclusive: with a minimum of 3 and a maximum of
        // 15, "ab" fails and a 15-character name passes.
        guildName = guildName.Trim();
        if (guildName.Length < guildSettings.NameLengthMin || guildName.Length > guildSettings.NameLengthMax)
        {
            InvalideNameLength();
            return;
        }

        // Runs only after the length check, so an over-long name gets the length alert rather than
        // the format alert.
        if (!guildName.IsAlphaNumericIncludingSpace())
        {
            InvalideName();
            return;
        }

        if (isCreate)
        {
            // Gems are taken on the client before the reply arrives, and the top bar is redrawn so
            // the new balance shows at once.
            UserProfile.GetUserProfile().AddGems(-guildSettings.CreationCost);
            TopCurrencyBar.UpdateBar();
            GuildAPI.CreateGuild(guildName, desc, guildType, emblemId, requiredTrophies, CreateGuildComplete, CreateGuildFail);
        }
        else
        {
            GuildAPI.UpdateGuild(guildName, desc, guildType, emblemId, requiredTrophies, UpdateGuildComplete, UpdateGuildFail);
        }
        // The popup is destroyed before the callbacks run; they touch only the profile, the top bar
        // and the guild controller, never this view.
        Cancel();
        // Hides the guild panel while the request is pending; each callback shows it again or
        // rebuilds it.
        guildController.TurnOff_My_OR_NoGuild();
    }

    private void CreateGuildComplete(Dictionary<string, object> response)
    {
        // The reply must hold the guild under KEY_GUILD as a dictionary; it replaces the guild
        // stored on the profile.
        Dictionary<string, object> gDic = (Dictionary<string, object>)response[GuildConstants.KEY_GUILD];
        UserProfile.GetUserProfile().SetGuild(new GuildData(gDic));

        // The player's role, read back from the profile after SetGuild, picks which guild layout
        // is built.
        guildController.CreateMyGuildAfterJoinOrCreate((GuildConstants.GuildUICreation)UserProfile.GetUserProfile().GetRole());
    }

    private void CreateGuildFail()
    {
        // The gems taken before the request are given back, as no guild was made.
        UserProfile.GetUserProfile().AddGems(guildSettings.CreationCost);
        TopCurrencyBar.UpdateBar();
        guildController.TurnON_My_OR_NoGuild();
    }

    private void UpdateGuildComplete(Dictionary<string, object> response)
    {
		// Sends the guild refresh event before the local copy of the guild is replaced.
		M3FriendlyBattleController.SendGuildRefreshEventOverFizzRoom();
        Dictionary<string, object> gDic = (Dictionary<string, object>)response[GuildConstants.KEY_GUILD];
        UserProfile.GetUserProfile().SetGuild(new GuildData(gDic));

        guildController.CreateMyGuildAfterJoinOrCreate((GuildConstants.GuildUICreation)UserProfile.GetUserProfile().GetRole());
    }

    private void UpdateGuildFail()
    {
        // The update path takes no gems, so only the hidden panel is shown again.
        guildController.TurnON_My_OR_NoGuild();
    }

    private void NotEnoughGems(MainMenuSceneManager mainMenu)
    {
        AlertPopup popup = null;
        string title = LocalizationManager.Instance.GetString("notEnoughGemsTitle");
        string message = LocalizationManager.Instance.GetString("notEnoughGemsDescription");
        string okText = LocalizationManager.Instance.GetString("goToShop");
        // The callback reads popup, which is assigned here before Show, so it is set by the time a
        // tap can run it.
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, okText, () =>
        {
            // Opens the shop scrolled to gems, then closes both the alert and this create popup.
            mainMenu.animateTo(MainMenuSceneManager.BottomSelectionType.Store, true, StoreScrollManager.ScrollItem.Gems);
            popup.HideAndDestroy();
            Cancel();
        });
        popup.Show();
    }

    private void InvalideNameLength()
    {
        AlertPopup popup = null;
        string okText = LocalizationManager.Instance.GetString("ok");
        string title = LocalizationManager.Instance.GetString("invalidName");
        // The minimum and maximum are passed as the first and second format arguments of the
        // localized text.
        string message = string.Format(LocalizationManager.Instance.GetString("guildNameLength"), guildSettings.NameLengthMin, guildSettings.NameLengthMax);
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, okText, () =>
        {
            // Only the alert closes; the create popup stays open so the name can be edited.
            popup.HideAndDestroy();
        });
        popup.Show();
    }

    private void InvalideName()
    {
        AlertPopup popup = null;
        string okText = LocalizationManager.Instance.GetString("ok");
        string title = LocalizationManager.Instance.GetString("invalidName");
        string message = LocalizationManager.Instance.GetString("guildNameFormat");
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, okText, () =>
        {
            popup.HideAndDestroy();
        });
        popup.Show();
    }

    /// <summary>
    /// Static and handed the settings, so it can be shown without an open create popup.
    /// </summary>
    public static void ShowNotEnoughLevel(GuildSettings guildSettings)
    {
        string title = LocalizationManager.Instance.GetString("wait");
        string yesText = LocalizationManager.Instance.GetString("ok");
        string message = string.Format(LocalizationManager.Instance.GetString("requiredLvlToUnlockGuild"), guildSettings.RequiredTrophies);
        AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(),
            title, message, yesText, null).Show();
    }

    private void AlreadyInAGuild()
    {
        string title = LocalizationManager.Instance.GetString("wait");
        string yesText = LocalizationManager.Instance.GetString("ok");
        string message = LocalizationManager.Instance.GetString("leaveCurrentGuild");
        AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(),
            title, message, yesText, null).Show();
    }

    /// <summary>
    /// The six arrow handlers each move one step in the matching picker of the view.
    /// </summary>
    public void EmblemRight()
    {
        view.emblem.RightClicked();
    }

    public void EmblemLeft()
    {
        view.emblem.LeftClicked();
    }

    public void TrophiesRight()
    {
        view.trophies.RightClicked();
    }

    public void TrophiesLeft()
    {
        view.trophies.LeftClicked();
    }

    public void ClanTypeRight()
    {
        view.guildType.RightClicked();
    }

    public void ClanTypeLeft()
    {
        view.guildType.LeftClicked();
    }

    /// <summary>
    /// Only destroys the popup; no guild request is made on this path.
    /// </summary>
    public void Cancel()
    {
        DestroyPopup();
    }

}
