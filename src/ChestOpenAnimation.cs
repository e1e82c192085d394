using System;
using UnityEngine;

/// <summary>
/// The chest opening shown over the main menu: the chest plays while the server answers, then
/// shows the rewards it is given; it can be aborted when the request fails.
/// animationCompleteCallback runs when the player has seen the rewards.
/// </summary>
public class ChestOpenAnimation : MonoBehaviour
{
	public Action<ChestOpenAnimation> animationCompleteCallback;

	public static ChestOpenAnimation CreateChestAnimationForMainMenuScene(ChestType chestType)
	{
		throw new NotImplementedException("issue G");
	}

	public void PlayAnimation()
	{
		throw new NotImplementedException("issue G");
	}

	public void SetChestRewards(ChestReward chestReward)
	{
		throw new NotImplementedException("issue G");
	}

	public void AbortChestAnim(float delay = 0f)
	{
		throw new NotImplementedException("issue G");
	}
}
