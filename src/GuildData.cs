/*
 * Builds a guild from a server reply dictionary. Most keys are read by indexer and throw when
 * absent; only the chat room, members and join requests are optional. Members are keyed by user id
 * and join requests by request id, so a duplicate id in the reply keeps the last entry read.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A guild as the server sends it: its details, its chat room, and (for a full guild reply) its
/// members by user id and its pending join requests by request id.
/// </summary>
public class GuildData
{
	public int Id { get; private set; }
	public string Name { get; private set; }
	public string Desc { get; private set; }
	public GuildConstants.GuildType GuildType { get; private set; }
	public int EmblemId { get; private set; }
	public int RequiredTrophies { get; private set; }
	public int Trophies { get; private set; }
	/// <summary>
	/// With no members parsed, the server's members_count is used: a search reply with
	/// members_count 12 and no list gives 12. After one AddMember call, it gives 1.
	/// </summary>
	public int MembersCount { get { return Members.Count > 0 ? Members.Count : membersCount; } }
	public string FizzRoomId { get; private set; }
	public Dictionary<string, GuildMember> Members { get; private set; }
	public Dictionary<int, JoinRequest> JoinRequests { get; private set; }

	int membersCount;

	public GuildData(Dictionary<string, object> d)
	{
		Id = Convert.ToInt32(d["id"]);
		Name = Convert.ToString(d["name"]);
		Desc = Convert.ToString(d["desc"]);
		GuildType = (GuildConstants.GuildType)Convert.ToInt32(d["guild_type"]);
		EmblemId = Convert.ToInt32(d["emblem_id"]);
		RequiredTrophies = Convert.ToInt32(d["required_trophies"]);
		Trophies = Convert.ToInt32(d["trophies"]);
		membersCount = Convert.ToInt32(d["members_count"]);
		// The chat room id stays null when the reply has none.
		FizzRoomId = d.ContainsKey("fizz_room_id") ? Convert.ToString(d["fizz_room_id"]) : null;
		Members = new Dictionary<string, GuildMember>();
		if (d.ContainsKey("members"))
		{
			// The members value must be an array of dictionaries, or the casts throw.
			foreach (object m in (object[])d["members"])
			{
				GuildMember member = new GuildMember((Dictionary<string, object>)m);
				Members[member.UserId] = member;
			}
		}
		JoinRequests = new Dictionary<int, JoinRequest>();
		if (d.ContainsKey("join_requests"))
		{
			foreach (object r in (object[])d["join_requests"])
			{
				JoinRequest request = new JoinRequest((Dictionary<string, object>)r);
				JoinRequests[request.RequestId] = request;
			}
		}
	}

	public void AddMember(GuildMember member)
	{
		// A member with the same user id is replaced, not duplicated.
		Members[member.UserId] = member;
	}
}
