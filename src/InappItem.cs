/// <summary>
/// A gem pack bought in app, keyed by its store product id: its description and the gems it gives.
/// </summary>
public class InappItem
{
	private int _rewardGems;
	private string _desc;

	public InappItem(string desc, int rewardGems)
	{
		this._desc = desc;
		this._rewardGems = rewardGems;
	}

	public string Desc { get { return this._desc; } }
	public int RewardGems { get { return this._rewardGems; } }
}
