using System;
using System.Collections.Generic;

/// <summary>
/// One row of a leaderboard: a player's place, name and trophies.
/// </summary>
public class LeaderboardResponse
{
	int _rank;
	string _nick;
	int _trophies;

	public LeaderboardResponse(int rank, string nick, int trophies)
	{
		_rank = rank;
		_nick = nick;
		_trophies = trophies;
	}

	public int Rank
	{
		get { return _rank; }
	}

	public string Nick
	{
		get { return _nick; }
	}

	public int Trophies
	{
		get { return _trophies; }
	}

	/// <summary>
	/// Absent keys keep 0 or an empty string.
	/// </summary>
	public static LeaderboardResponse Parse(Dictionary<string, object> dict)
	{
		int rank = dict.ContainsKey("rank") ? Convert.ToInt32(dict["rank"]) : 0;
		string nick = dict.ContainsKey("nick") ? Convert.ToString(dict["nick"]) : string.Empty;
		int trophies = dict.ContainsKey("trophies") ? Convert.ToInt32(dict["trophies"]) : 0;
		return new LeaderboardResponse(rank, nick, trophies);
	}
}
