/// <summary>
/// A gold pack sold in the gold shop for gems; Id is the purchase id the server is sent.
/// </summary>
public class GoldMarketItem
{
	private int _id, _goldReward, _gemsPrice;
	private string _name;

	public GoldMarketItem(int id, string name, int goldReward, int gemsPrice)
	{
		this._id = id;
		this._name = name;
		this._goldReward = goldReward;
		this._gemsPrice = gemsPrice;
	}

	public int Id { get { return this._id; } }
	public string Name { get { return this._name; } }
	public int GoldReward { get { return this._goldReward; } }
	public int GemsPrice { get { return this._gemsPrice; } }
}
