/// <summary>
/// Card shop prices for one card rarity: the store id, the cost of a card, the price multiplier and
/// the daily purchase limit.
/// </summary>
public class CardShopSettings
{
	private int _storeId, _cost, _multiplier, _purchaseLimit;

	public CardShopSettings(int storeId, int cost, int multiplier, int purchaseLimit)
	{
		this._storeId = storeId;
		this._cost = cost;
		this._multiplier = multiplier;
		this._purchaseLimit = purchaseLimit;
	}

	public int StoreId { get { return this._storeId; } }
	public int Cost { get { return this._cost; } }
	public int Multiplier { get { return this._multiplier; } }
	public int PurchaseLimit { get { return this._purchaseLimit; } }
}
