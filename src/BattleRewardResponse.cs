/*
 * Immutable pair of a win reward object and an integer lose reward, both set once by the
 * constructor and exposed read-only.
 */
using UnityEngine;

public class BattleRewardResponse
{
	private BattleWinReward userWinReward;
	private int userLoseReward;

	public BattleRewardResponse(BattleWinReward userWinReward, int userLoseReward)
	{
		this.userWinReward = userWinReward;
		this.userLoseReward = userLoseReward;
	}

	public BattleWinReward UserWinReward
	{
		get { return userWinReward; }
	}

	public int UserLoseReward
	{
		get { return userLoseReward; }
	}
}
