using UnityEngine;

/// <summary>
/// Lists the guilds with the most trophies, the first three with medals; a clicked row opens that
/// guild's info.
/// </summary>
public class TopGuildsController : MonoBehaviour, IGuildsListController
{
	public GuildSearchScroll scroll;
	public GuildController guildController;

	public void Load()
	{
		GuildAPI.GetTopGuilds(guilds => scroll.SetData(guilds, GuildController.GetGuildSettings(), this));
	}

	public void GuildCellClicked(int guildId)
	{
		GuildInfoController.ShowGuildInfo(guildId, guildController);
	}
}
