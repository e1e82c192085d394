/*
 * Reads one join request from a server reply dictionary. Every one of the seven keys must be
 * present, since the indexer throws on a missing one.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A player's request to join a closed guild, as its leader sees it.
/// </summary>
public class JoinRequest
{
	public int RequestId { get; private set; }
	public string UserId { get; private set; }
	public string Name { get; private set; }
	public int Trophies { get; private set; }
	public string FbId { get; private set; }
	public int LeaderIdForAvatar { get; private set; }
	public string FizzId { get; private set; }

	public JoinRequest(Dictionary<string, object> d)
	{
		// This id is the key GuildData files the request under.
		RequestId = Convert.ToInt32(d["request_id"]);
		UserId = Convert.ToString(d["user_id"]);
		Name = Convert.ToString(d["name"]);
		Trophies = Convert.ToInt32(d["trophies"]);
		FbId = Convert.ToString(d["fb_id"]);
		LeaderIdForAvatar = Convert.ToInt32(d["leader_id"]);
		FizzId = Convert.ToString(d["fizz_id"]);
	}
}
