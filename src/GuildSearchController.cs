using UnityEngine;

/// <summary>
/// Searches guilds by the typed name and lists them; a clicked row opens that guild's info.
/// </summary>
public class GuildSearchController : MonoBehaviour, IGuildsListController
{
	public GuildSearchReference reference;
	public GuildSearchScroll scroll;
	public GuildController guildController;

	public void SearchGuild()
	{
		GuildAPI.SearchGuild(reference.searchText.text.Trim(), guilds =>
		{
			reference.noSearchResults.gameObject.SetActive(guilds.Count == 0);
			scroll.SetData(guilds, GuildController.GetGuildSettings(), this);
		});
	}

	public void GuildCellClicked(int guildId)
	{
		GuildInfoController.ShowGuildInfo(guildId, guildController);
	}
}
