/// <summary>
/// A screen listing guilds (search results, top guilds): told which guild's row was clicked.
/// </summary>
public interface IGuildsListController
{
	void GuildCellClicked(int guildId);
}
