using System.Collections.Generic;

/// <summary>
/// The guild's keys, kinds and roles as the server sends them, and the answers of the create check.
/// A player's role number is also the guild screen's mode (GuildUICreation).
/// </summary>
public static class GuildConstants
{
	public const string KEY_GUILD = "guild";
	public const string KEY_GUILDS = "guilds";

	public enum Validation { OK, NotEnoughGems, NotEnoughLevel, AlreadyInGuild }

	/// <summary>Open: anyone with the trophies joins; Close: a join request the leader accepts; Invite: neither.</summary>
	public enum GuildType { Open = 1, Close = 2, Invite = 3 }

	public enum Role { None = 0, Member = 1, Leader = 2 }

	/// <summary>How the guild page is shown: the player's own guild as member or leader, or another guild's info.</summary>
	public enum GuildUICreation { NoGuild = 0, Member = 1, Leader = 2, GuildInfo = 3 }

	public static readonly Dictionary<Role, string> RoleNames = new Dictionary<Role, string>
	{
		{ Role.Member, "Member" },
		{ Role.Leader, "Leader" },
	};
}
