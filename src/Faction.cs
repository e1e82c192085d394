/// <summary>
/// A hero's faction. The numbers are the faction jewels' JewelType values, because HeroBrigade and
/// CardHero cast a faction straight to JewelType.
/// </summary>
public enum Faction
{
	None = 0,
	Fire = 4,
	Water = 8,
	Earth = 16
}
