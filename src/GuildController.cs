using System.Collections.Generic;
using Events;
using UnityEngine;

/// <summary>
/// The guild part of the chat screen: the player's own guild (MyGuildController) when in one,
/// else the no-guild view with search, top guilds and create. It fetches the player's guild again
/// whenever it is shown and when a guild refresh comes over chat.
/// </summary>
public class GuildController : MonoBehaviour
{
	public GameObject noGuild;
	public GameObject myGuildContainer;
	public TopGuildsController topGuildsController;

	private MyGuildController myGuildController = null;

	/// <summary>The guild rules from the static database.</summary>
	public static GuildSettings GetGuildSettings()
	{
		return DBManager.GetGuildSettings();
	}

	void OnEnable()
	{
		EventManager.Instance.GuildListRefreshCommandEventHandler += OnGuildRefreshCommand;
		Refresh();
	}

	void OnDisable()
	{
		EventManager.Instance.GuildListRefreshCommandEventHandler -= OnGuildRefreshCommand;
	}

	void OnGuildRefreshCommand(object sender, GuildEventArguments args)
	{
		Refresh();
	}

	/// <summary>Fetches the profile, and with it the player's guild, then shows it.</summary>
	public void Refresh()
	{
		WebAPIManager.GetUserProfile(delegate(Dictionary<string, object> response)
		{
			if (this == null)
				return;
			if (APIResponseManager.IsValidResponse(response))
				UserProfile.SetUserProfile(APIResponseManager.ParseUserProfileResponse(response));
			TurnON_My_OR_NoGuild();
		});
	}

	/// <summary>Hides both views while a guild request is pending.</summary>
	public void TurnOff_My_OR_NoGuild()
	{
		noGuild.SetActive(false);
		myGuildContainer.SetActive(false);
	}

	/// <summary>Shows the player's guild, or the no-guild view with the top guilds.</summary>
	public void TurnON_My_OR_NoGuild()
	{
		UserProfile profile = UserProfile.GetUserProfile();
		if (profile.Guild != null)
		{
			CreateMyGuildAfterJoinOrCreate((GuildConstants.GuildUICreation)profile.GetRole());
			return;
		}
		if (myGuildController != null)
			Destroy(myGuildController.gameObject);
		myGuildController = null;
		myGuildContainer.SetActive(false);
		noGuild.SetActive(true);
		topGuildsController.Load();
	}

	/// <summary>Builds the player's guild page anew in the given role; the friendly battle
	/// controller takes the guild's room as the player's own. A page already built for the same
	/// guild and role is brought up to date instead, so an open join requests popup stays tied to it.</summary>
	public void CreateMyGuildAfterJoinOrCreate(GuildConstants.GuildUICreation creation)
	{
		noGuild.SetActive(false);
		myGuildContainer.SetActive(true);
		if (myGuildController != null && myGuildController.Shows(UserProfile.GetUserProfile().Guild, creation))
		{
			myGuildController.Refresh();
			myGuildController.SetScroll(creation);
			return;
		}
		if (myGuildController != null)
			Destroy(myGuildController.gameObject);
		myGuildController = MyGuildController.Create();
		myGuildController.transform.SetParent(myGuildContainer.transform, false);
		myGuildController.Init(creation, UserProfile.GetUserProfile().Guild, this, null);
		myGuildController.SetScroll(creation);

		M3FriendlyBattleController friendlyBattle = FindObjectOfType<M3FriendlyBattleController>();
		if (friendlyBattle != null && friendlyBattle.fizzConnected)
			friendlyBattle.initialize();
	}

	public void ShowCreateGuild()
	{
		GuildCreateController.ShowCreateGuildDialog(this);
	}
}
