using System;
using System.Collections.Generic;

/// <summary>
/// A player in a guild: its ids (game, Facebook, chat), name, role, trophies and the leader hero its avatar shows.
/// </summary>
public class GuildMember
{
	public string UserId { get; private set; }
	public string Name { get; private set; }
	public GuildConstants.Role Role { get; private set; }
	public int Trophies { get; private set; }
	public string FbId { get; private set; }
	public int LeaderIdForAvatar { get; private set; }
	public string FizzId { get; private set; }

	public GuildMember(string userId, string name, GuildConstants.Role role, int trophies, string fbId, int leaderIdForAvatar, string fizzId)
	{
		UserId = userId;
		Name = name;
		Role = role;
		Trophies = trophies;
		FbId = fbId;
		LeaderIdForAvatar = leaderIdForAvatar;
		FizzId = fizzId;
	}

	public GuildMember(Dictionary<string, object> d)
		: this(Convert.ToString(d["user_id"]), Convert.ToString(d["name"]), (GuildConstants.Role)Convert.ToInt32(d["role"]), Convert.ToInt32(d["trophies"]),
			Convert.ToString(d["fb_id"]), Convert.ToInt32(d["leader_id"]), Convert.ToString(d["fizz_id"]))
	{
	}
}
