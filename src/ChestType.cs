/// <summary>
/// Chest kinds; the numbers are the chest table's row ids and the server's chest_type values.
/// MAX only marks the end.
/// </summary>
public enum ChestType
{
	NONE = 0,
	FREE = 1,
	STAR = 2,
	WOODEN = 3,
	SILVER = 4,
	GOLD = 5,
	EMERALD = 6,
	SUPER = 7,
	MEGA = 8,
	DREAM = 9,
	MAX = 10
}
