/// <summary>
/// One hero card on offer in the card shop: the hero, the player's level and owned count for it,
/// the shop's price settings for its rarity and how many the player bought of the daily limit.
/// The first card of the day costs Cost and each card bought raises the next one's price by
/// Multiplier; a bought card gives experience by its rarity (Common 1 ... Legendary 5).
/// </summary>
public class StoreHero
{
	private int _heroId;
	private int _storeId;
	private int _purchaseLimit;
	private int _cost;
	private int _multiplier;

	public MetaHero metaHero;

	public StoreHero(int heroId, int storeId, MetaHero metaHero, int level, int ownedCount, int cost, int multiplier,
		int purchased, int purchaseLimit, int nextLevelRequiredCards, string nextLevelRequiredCardsFormatted)
	{
		this._heroId = heroId;
		this._storeId = storeId;
		this.metaHero = metaHero;
		this.Level = level;
		this.OwnedCount = ownedCount;
		this.Purchased = purchased;
		this._purchaseLimit = purchaseLimit;
		this._cost = cost;
		this._multiplier = multiplier;
		this.NextLevelRequiredCards = nextLevelRequiredCards;
		this.NextLevelRequiredCardsFormatted = nextLevelRequiredCardsFormatted;
	}

	public int HeroId { get { return this._heroId; } }
	public int StoreId { get { return this._storeId; } }
	public string HeroName { get { return this.metaHero.Name; } }
	public CardRarity Rarity { get { return this.metaHero.cardRarity; } }
	public int Level { get; set; }
	public int OwnedCount { get; set; }
	public int Purchased { get; set; }
	public int NextLevelRequiredCards { get; set; }
	public string NextLevelRequiredCardsFormatted { get; set; }

	/// <summary>
	/// Cards still on sale today: the daily limit less those bought.
	/// </summary>
	public int GetCardsLeft()
	{
		return this._purchaseLimit - this.Purchased;
	}

	public int GetNextCardPrice()
	{
		return this._cost + this._multiplier * this.Purchased;
	}

	/// <summary>
	/// The price of all cards left, each at the price it would have bought one by one.
	/// </summary>
	public int GetMultiCardPrice()
	{
		int price = 0;
		for (int bought = this.Purchased; bought < this._purchaseLimit; bought++)
			price += this._cost + this._multiplier * bought;
		return price;
	}

	public int GetNextCardExperience()
	{
		return (int)this.Rarity;
	}

	public int GetMultiCardExperience()
	{
		return (int)this.Rarity * this.GetCardsLeft();
	}
}
