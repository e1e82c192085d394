using System;
using System.Collections.Generic;

/// <summary>
/// One row of a leaderboard: a player's place, name, trophies and arena.
/// </summary>
public class LeaderboardResponse
{
	int _rank;
	string _userId;
	string _nick;
	int _trophies;
	int _arenaLevel;
	int _leaderId;

	public LeaderboardResponse(int rank, string userId, string nick, int trophies, int arenaLevel, int leaderId)
	{
		_rank = rank;
		_userId = userId;
		_nick = nick;
		_trophies = trophies;
		_arenaLevel = arenaLevel;
		_leaderId = leaderId;
	}

	public int Rank
	{
		get { return _rank; }
	}

	public string UserId
	{
		get { return _userId; }
	}

	public string Nick
	{
		get { return _nick; }
	}

	public int Trophies
	{
		get { return _trophies; }
	}

	public int ArenaLevel
	{
		get { return _arenaLevel; }
	}

	/// <summary>
	/// Hero id of the player's leader, 0 when none is chosen.
	/// </summary>
	public int LeaderId
	{
		get { return _leaderId; }
	}

	/// <summary>
	/// Absent keys keep 0 or an empty string.
	/// </summary>
	public static LeaderboardResponse Parse(Dictionary<string, object> dict)
	{
		int rank = dict.ContainsKey("rank") ? Convert.ToInt32(dict["rank"]) : 0;
		string userId = dict.ContainsKey("user_id") ? Convert.ToString(dict["user_id"]) : string.Empty;
		string nick = dict.ContainsKey("nick") ? Convert.ToString(dict["nick"]) : string.Empty;
		int trophies = dict.ContainsKey("trophies") ? Convert.ToInt32(dict["trophies"]) : 0;
		int arenaLevel = dict.ContainsKey("arena_level") ? Convert.ToInt32(dict["arena_level"]) : 0;
		int leaderId = dict.ContainsKey("leader_id") ? Convert.ToInt32(dict["leader_id"]) : 0;
		return new LeaderboardResponse(rank, userId, nick, trophies, arenaLevel, leaderId);
	}
}
