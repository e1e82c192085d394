/// <summary>
/// The boards M3Utils.GetLeaderboardName names: everyone, the player's country, Facebook friends.
/// </summary>
public enum LeaderboardType
{
	Global,
	Local,
	Friends
}
