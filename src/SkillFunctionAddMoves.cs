/*
 * A skill that grants extra board moves to its owner. initSkill reads the move count from the
 * first comma-separated parameter and, for a leader, ties the cost to the leader jewel count.
 * isReady and TryProcAttackSkill then check and spend that cost, and execSkill adds the moves
 * through the battle field.
 */
using UnityEngine;
using System.Globalization;

public class SkillFunctionAddMoves : SkillFunctionBase 
{
	public int amount;

	override public void initSkill(MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		SkillFunctionType = global::SkillFunctionType.SkillFunctionAddMoves;
		base.initSkill(metaHero, ownerCard, skillParams);
		skillType = global::SkillType.Attack;

		// The value is parsed as a float in invariant culture and then truncated, so "2.7" grants
		// 2 moves.
		string[] arr = skillParams.Split(',');
		if (arr.Length >= 1)
			amount = (int) float.Parse(arr[0], CultureInfo.InvariantCulture);
		else
		{
			Debug.LogError("SkillFunctionHealPercentage Insufficient Params");
			amount = 1;
		}

		if (ownerCard.metaHero.IsLeader) manaRequired = player.MaxLeaderJewelCount;
	}

	public override bool isAttackSkill()
	{
		return true;
	}

	override public bool isReady()
	{
		if (card.metaHero.IsLeader) return isLeaderSkillReady();
		return player.hasEnoughMana(manaType, manaRequired);
	}

	public override void OnUserUpdate(object sender, System.EventArgs e)
	{
		if (isReady())
		{
			card.SkillReadyToFire();
		}
	}

	public override bool TryProcAttackSkill()
	{
		bool isReady = this.isReady();

		if (isReady)
		{
			// Leaders pay by resetting their jewel count, while other heroes raise a mana use
			// event.
			if (card.metaHero.IsLeader)
				player.resetLeaderJewelCount();
			else
				Events.EventManager.Instance.ManaUseEvent(manaType, manaRequired, player);
		}

		return isReady;
	}

	override public void execSkill(bool isLocal_or_AI_Player)
	{
		base.execSkill(true);

		if (isLocal_or_AI_Player)
		{
			if (isLocal_or_AI_Player)
				card.battleField.AddMoves(amount, card.brigade.player);
		}

	}
}
