using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector links for one guild row: rank, name, members, trophies, description, the three
/// medals and the emblem.
/// </summary>
public class GuildCellReference : MonoBehaviour
{
	public Text guildRank;
	public Text guildName;
	public Text membersCount;
	public Text trophies;
	public Text description;
	public Image rankIcon1;
	public Image rankIcon2;
	public Image rankIcon3;
	public Image emblem;
	public Image emblemOuter;
	public Image emblemInner;
}
