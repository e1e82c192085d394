/// <summary>
/// The guild rules from the static database (GuildSettings): name and description lengths, what
/// creating costs and needs, and how many members a guild holds.
/// </summary>
public class GuildSettings
{
	public int CreationCost { get; private set; }
	public int RequiredTrophies { get; private set; }
	public int NameLengthMin { get; private set; }
	public int NameLengthMax { get; private set; }
	public int DescLength { get; private set; }
	public int MembersMaxLimit { get; private set; }

	public GuildSettings(int creationCost, int requiredTrophies, int nameLengthMin, int nameLengthMax, int descLength, int membersMaxLimit)
	{
		CreationCost = creationCost;
		RequiredTrophies = requiredTrophies;
		NameLengthMin = nameLengthMin;
		NameLengthMax = nameLengthMax;
		DescLength = descLength;
		MembersMaxLimit = membersMaxLimit;
	}
}
