/// <summary>
/// A chest sold in the chest shop for gems: its store id, name, price and the chest type it gives.
/// </summary>
public class ChestMarketItem
{
	private int _storeId, _gemsPrice, _rewardChestType;
	private string _name;

	public ChestMarketItem(int storeId, string name, int gemsPrice, int rewardChestType)
	{
		this._storeId = storeId;
		this._name = name;
		this._gemsPrice = gemsPrice;
		this._rewardChestType = rewardChestType;
	}

	public int StoreId { get { return this._storeId; } }
	public string Name { get { return this._name; } }
	public int GemsPrice { get { return this._gemsPrice; } }
	/// <summary>
	/// A ChestType value as an int.
	/// </summary>
	public int RewardChestType { get { return this._rewardChestType; } }
}
