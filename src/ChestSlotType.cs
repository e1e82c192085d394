/// <summary>
/// Where a chest sits: the four battle chest slots numbered from 1 in panel order, then the free
/// and star chests' own places. The numbers are the server's slot values.
/// </summary>
public enum ChestSlotType
{
	NONE = 0,
	ONE = 1,
	TWO = 2,
	THREE = 3,
	FOUR = 4,
	FREE = 5,
	STAR = 6
}
