/*
 * A defense-type skill that adds a modifier to the owning player's defense modifier for a number
 * of turns. It reports isDefenseSkill and is fired through TryProcDefenseSkill rather than the
 * attack path. Its cost, readiness and execution otherwise mirror the attack boost, including the
 * leader-card animation on every path.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionDecreaseAttack : SkillFunctionBase
{
    float modifierFactor;
	int numberOfTurns;


	public SkillFunctionDecreaseAttack ()
	{

	}


	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionDecreaseAttack;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Defense;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 2) {
            // The first value is truncated to an integer before dividing, so "30,3" gives 0.3 for
            // 3 turns and "30.9,3" also gives 0.3.
            modifierFactor = (int)float.Parse(sParams[0], CultureInfo.InvariantCulture) / 100.0f;
			numberOfTurns = (int)float.Parse(sParams [1], CultureInfo.InvariantCulture);
		} else {
			Debug.LogError ("SkillFunctionDecreaseAttack Insufficient Params");
            modifierFactor = 0.3f;
			numberOfTurns = 3;
		}

		if(ownerCard.metaHero.IsLeader)
		{
			manaRequired = player.MaxLeaderJewelCount;
		}
	}

	public override bool isDefenseSkill ()
	{
		return true;
	}

	public override bool  isReady()
	{
		if (card.metaHero.IsLeader) {
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana (this.manaType, manaRequired);
		}
	}
	
	public override void  OnUserUpdate (object sender, System.EventArgs e)
	{
		if (isReady ()) {
			card.SkillReadyToFire ();
		}
	}
	/// <summary>
	/// Pays the cost the same way as the attack skills: a leader resets the jewel count, and other
	/// heroes raise ManaUseEvent.
	/// </summary>
	public override bool TryProcDefenseSkill ()
	{
		bool skillFired = isReady();
		if (skillFired) {
			if (card.metaHero.IsLeader) {
				player.resetLeaderJewelCount ();
			} else {
				Events.EventManager.Instance.ManaUseEvent (this.manaType, this.manaRequired, this.player);
			}
		}
		return skillFired;
	}

	public override void execSkill (bool isLocal_or_AI_Player)
	{
		card.brigade.leaderCard.heroView.playBoostAnimation ();
        base.execSkill(true);

        // The defense modifier changes only on the local or AI side; the other side sees just the
        // animation and message.
        if (isLocal_or_AI_Player) {
            card.brigade.player.defenseModifier.addModifier(modifierFactor, numberOfTurns);
		}
	}

}
