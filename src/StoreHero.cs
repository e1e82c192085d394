using System;

/// <summary>
/// One hero card on offer in the card shop: the hero, the player's level and owned count for it,
/// the shop's price settings for its rarity and how many the player bought of the daily limit.
/// </summary>
public class StoreHero
{
	private int _heroId;
	private int _storeId;
	private int _purchaseLimit;
	private string _nextLevelRequiredCardsFormatted;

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
		this.NextLevelRequiredCards = nextLevelRequiredCards;
		this._nextLevelRequiredCardsFormatted = nextLevelRequiredCardsFormatted;
	}

	public int HeroId { get { return this._heroId; } }
	public int StoreId { get { return this._storeId; } }
	public string HeroName { get { return this.metaHero.Name; } }
	public CardRarity Rarity { get { return this.metaHero.cardRarity; } }
	public int Level { get; set; }
	public int OwnedCount { get; set; }
	public int Purchased { get; set; }
	public int NextLevelRequiredCards { get; set; }
	public string NextLevelRequiredCardsFormatted { get { return this._nextLevelRequiredCardsFormatted; } }

	/// <summary>
	/// Cards still on sale today: the daily limit less those bought.
	/// </summary>
	public int GetCardsLeft()
	{
		return this._purchaseLimit - this.Purchased;
	}

	public int GetNextCardPrice()
	{
		throw new NotImplementedException("issue H");
	}

	public int GetMultiCardPrice()
	{
		throw new NotImplementedException("issue H");
	}

	public int GetNextCardExperience()
	{
		throw new NotImplementedException("issue H");
	}

	public int GetMultiCardExperience()
	{
		throw new NotImplementedException("issue H");
	}
}
