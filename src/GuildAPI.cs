using System;
using System.Collections.Generic;
using PELRERO;
using UnityEngine;

/// <summary>
/// The guild calls to the server. A valid reply's payload goes to the completion callback; a
/// refused one shows the server's reason and calls the fail callback.
/// </summary>
public static class GuildAPI
{
	static Action<Dictionary<string, object>> Handle(Action<Dictionary<string, object>> complete, Action fail)
	{
		return delegate(Dictionary<string, object> response)
		{
			if (APIResponseManager.IsValidResponse(response))
			{
				if (complete != null)
					complete((Dictionary<string, object>)response[M3Constants.SERVER_RESPONSE]);
				return;
			}
			string error = APIResponseManager.ParseErrorResponse(response);
			Debug.Log("Guild call refused: " + error);
			GameObject container = M3Utils.Instance.GetMainCanvasContainer();
			if (container != null)
				MessageFlyBy.create(error, container.transform, new Vector2(0, 500));
			if (fail != null)
				fail();
		};
	}

	/// <summary>The player's chat user, empty while chat is not connected.</summary>
	static string MyFizzId()
	{
		return FIZZ.IsConnected() && FIZZ.GetUserProfile() != null ? FIZZ.GetUserProfile().FizzId : string.Empty;
	}

	static List<GuildData> ParseGuilds(Dictionary<string, object> payload)
	{
		List<GuildData> guilds = new List<GuildData>();
		foreach (object g in (object[])payload[GuildConstants.KEY_GUILDS])
			guilds.Add(new GuildData((Dictionary<string, object>)g));
		return guilds;
	}

	public static void CreateGuild(string name, string desc, GuildConstants.GuildType guildType, int emblemId, int requiredTrophies, Action<Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.CreateGuild(name, desc, (int)guildType, emblemId, requiredTrophies, MyFizzId(), Handle(complete, fail));
	}

	public static void UpdateGuild(string name, string desc, GuildConstants.GuildType guildType, int emblemId, int requiredTrophies, Action<Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.UpdateGuild(name, desc, (int)guildType, emblemId, requiredTrophies, Handle(complete, fail));
	}

	/// <summary>Guilds whose name holds the text.</summary>
	public static void SearchGuild(string name, Action<List<GuildData>> complete)
	{
		WebAPIManager.SearchGuild(name, Handle(payload => complete(ParseGuilds(payload)), null));
	}

	/// <summary>The guilds with the most trophies, best first.</summary>
	public static void GetTopGuilds(Action<List<GuildData>> complete)
	{
		WebAPIManager.GetTopGuilds(Handle(payload => complete(ParseGuilds(payload)), null));
	}

	public static void GetGuildInfo(int guildId, Action<Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.GetGuildInfo(guildId, Handle(complete, fail));
	}

	/// <summary>The payload holds the joined guild under KEY_GUILD, or, for a closed guild, no guild: the request waits for its leader.</summary>
	public static void JoinGuild(int guildId, Action<Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.JoinGuild(guildId, MyFizzId(), Handle(complete, fail));
	}

	public static void LeaveGuild(Action<Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.LeaveGuild(Handle(complete, fail));
	}

	public static void DeleteGuild(Action<Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.DeleteGuild(Handle(complete, fail));
	}

	/// <summary>The accepted member comes back to the completion callback with the payload.</summary>
	public static void AcceptGuild(GuildMember member, int[] requestIds, Action<GuildMember, Dictionary<string, object>> complete, Action fail)
	{
		WebAPIManager.AcceptGuild(requestIds, Handle(payload => complete(member, payload), fail));
	}

	public static void RejectGuild(int[] requestIds, Action<Dictionary<string, object>> complete)
	{
		WebAPIManager.RejectGuild(requestIds, Handle(complete, null));
	}
}
