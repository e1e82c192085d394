using System.Collections.Generic;
using System.Linq;
using PELRERO;
using PELRERO.Events;
using UnityEngine;

/// <summary>
/// A guild's page (prefab "Prefabs/MyGuild"): its details and members, and the buttons the mode
/// allows. Another guild's info (GuildInfo) offers join for an open guild or a join request for a
/// closed one to a player in no guild; the player's own guild offers leave, its chat and a friendly
/// battle challenge to the guild (or, from the member list, to one member), and to its leader also
/// edit, delete and the join requests.
/// </summary>
public class MyGuildController : MonoBehaviour
{
	public MyGuildReferences references;

	private GuildConstants.GuildUICreation creation;
	private GuildData guild;
	private GuildController guildController;
	private GuildInfoController infoPopup;
	private GuildChatController guildChat;
	private JoinRequestController joinRequestController;

	public static MyGuildController Create()
	{
		GameObject page = Instantiate(Resources.Load("Prefabs/MyGuild")) as GameObject;
		return page.GetComponent<MyGuildController>();
	}

	public void Init(GuildConstants.GuildUICreation creation, GuildData guild, GuildController guildController, GuildInfoController infoPopup)
	{
		this.creation = creation;
		this.guildController = guildController;
		this.infoPopup = infoPopup;
		SetGuild(guild);

		bool info = creation == GuildConstants.GuildUICreation.GuildInfo;
		bool leader = creation == GuildConstants.GuildUICreation.Leader;
		bool inNoGuild = UserProfile.GetUserProfile().Guild == null;
		references.join.SetActive(info && inNoGuild && guild.GuildType == GuildConstants.GuildType.Open);
		references.request.SetActive(info && inNoGuild && guild.GuildType == GuildConstants.GuildType.Close);
		references.leave.SetActive(!info);
		references.delete.SetActive(leader);
		references.settingsBtn.SetActive(leader);
		references.joindRequestsBtn.SetActive(leader);
		references.friendlyBattleGuild.SetActive(!info);

		if (leader)
		{
			joinRequestController = references.joindRequestsBtn.GetComponent<JoinRequestController>();
			joinRequestController.Init(this);
		}
		if (!info)
		{
			guildChat = GuildChatController.Create(transform, guild.FizzRoomId);
			FIZZEvents.OnRoomJoined += OnRoomJoined;
		}
	}

	void OnDestroy()
	{
		FIZZEvents.OnRoomJoined -= OnRoomJoined;
	}

	/// <summary>The guild's room may reach the chat after the page is built.</summary>
	void OnRoomJoined(FIZZRoom room)
	{
		if (guildChat != null && room.RoomId == guild.FizzRoomId)
			guildChat.Populate();
	}

	/// <summary>The page's details, and the join requests badge, from the guild.</summary>
	public void SetGuild(GuildData guild)
	{
		this.guild = guild;
		references.guildName.text = guild.Name;
		references.membersCount.text = guild.MembersCount + "/" + GuildController.GetGuildSettings().MembersMaxLimit;
		references.trophies.text = guild.Trophies.ToString();
		references.guildType.text = guild.GuildType.ToString();
		references.description.text = guild.Desc;
		references.guildTag.text = "#" + guild.Id;
		references.requiredTophies.text = guild.RequiredTrophies.ToString();
		GuildUtils.SetEmblem(references.emblemOuter, references.emblemInner, references.emblem, guild.EmblemId);
		if (joinRequestController != null)
			joinRequestController.Refresh();
	}

	/// <summary>Whether the page is the given guild's, built in the given role.</summary>
	public bool Shows(GuildData guild, GuildConstants.GuildUICreation creation)
	{
		return this.guild.Id == guild.Id && this.creation == creation;
	}

	public void SetScroll(GuildConstants.GuildUICreation creation)
	{
		references.scroll.SetData(guild.Members, creation, this);
	}

	/// <summary>The page and the join requests badge from the profile's guild.</summary>
	public void Refresh()
	{
		SetGuild(UserProfile.GetUserProfile().Guild ?? guild);
	}

	/*******************
	 * Button Events
	 * ******************/

	/// <summary>Joins an open guild; for a closed one the request waits for the leader, who is told over chat.</summary>
	public void Join()
	{
		GuildAPI.JoinGuild(guild.Id, JoinComplete, null);
	}

	public void Request()
	{
		Join();
	}

	void JoinComplete(Dictionary<string, object> response)
	{
		if (response.ContainsKey(GuildConstants.KEY_GUILD) && response[GuildConstants.KEY_GUILD] != null)
		{
			UserProfile profile = UserProfile.GetUserProfile();
			profile.SetGuild(new GuildData((Dictionary<string, object>)response[GuildConstants.KEY_GUILD]));
			M3FriendlyBattleController.SendMessageViaFizz(M3FriendlyBattleController.COMMAND_GUILD_LIST_REFRESH, profile.Guild.FizzRoomId);
			if (infoPopup != null)
				infoPopup.Close();
			guildController.CreateMyGuildAfterJoinOrCreate((GuildConstants.GuildUICreation)profile.GetRole());
			return;
		}
		references.request.SetActive(false);
		MessageFlyBy.create("Join request sent", M3Utils.Instance.GetMainCanvasContainer().transform, new Vector2(0, 500));
		GuildMember leader = guild.Members.Values.FirstOrDefault(m => m.Role == GuildConstants.Role.Leader);
		if (leader != null)
			M3FriendlyBattleController.SendMessageToUser(leader.FizzId, M3FriendlyBattleController.COMMAND_GUILD_REQUEST_REFRESH);
	}

	/// <summary>The other members are told before the player goes, while it can still write to the room.</summary>
	public void Leave()
	{
		M3FriendlyBattleController.SendMessageViaFizz(M3FriendlyBattleController.COMMAND_GUILD_LIST_REFRESH, guild.FizzRoomId);
		GuildAPI.LeaveGuild(GuildGone, null);
	}

	public void Delete()
	{
		M3FriendlyBattleController.SendMessageViaFizz(M3FriendlyBattleController.COMMAND_GUILD_LIST_REFRESH, guild.FizzRoomId);
		GuildAPI.DeleteGuild(GuildGone, null);
	}

	void GuildGone(Dictionary<string, object> response)
	{
		UserProfile.GetUserProfile().SetGuild(null);
		guildController.TurnON_My_OR_NoGuild();
	}

	/// <summary>Challenges the player's guild: the first member to accept plays the friendly battle.</summary>
	public void FriendlyBattleGuild()
	{
		M3FriendlyBattleController friendlyBattle = FindObjectOfType<M3FriendlyBattleController>();
		if (friendlyBattle != null)
			friendlyBattle.ChallengeOwnGuild();
	}

	public void EditGuild()
	{
		GuildCreateController.ShowUpdateGuildDialog(guildController);
	}
}
