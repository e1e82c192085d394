/// <summary>
/// Card rarity, as stored in MetaHero.card_rarity and keyed by its number in the card level-up and
/// card shop tables.
/// </summary>
public enum CardRarity
{
	Common = 1,
	Uncommon = 2,
	Rare = 3,
	Epic = 4,
	Legendary = 5
}
