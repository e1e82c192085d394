/*
 * An attack boost that adds a modifier to the owning player's attack modifier for a set number of
 * turns. Readiness and payment follow the shared leader-or-mana pattern. On execution, the leader
 * card's boost animation and the base message run on every path, while the modifier itself changes
 * only on the local or AI path.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionBoostAttack : SkillFunctionBase
{
	float boostPercentage;
	int numberOfTurns;

	public SkillFunctionBoostAttack (){
	}

	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionBoostAttack;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 2) {
			// The percentage goes through int.Parse with no float step, so "20,3" gives 0.2 for 3
			// turns, but "20.0" throws. The fallback factor 1.2 is stored as given, not divided by
			// 100.
			boostPercentage = int.Parse(sParams[0])/100.0f ;
			numberOfTurns = (int)float.Parse(sParams[1], CultureInfo.InvariantCulture);
		} else {
			Debug.LogError ("SkillFunctionBoostAttack Insufficient Params");
			boostPercentage = 1.2f;
			numberOfTurns = 3;
		}

		if(ownerCard.metaHero.IsLeader)
		{
			manaRequired = player.MaxLeaderJewelCount;
		}
	}
	public override bool  isAttackSkill ()
	{
		return true;
	}
	public override void  OnUserUpdate (object sender, System.EventArgs e)
	{
		if (isReady ()) {
			card.SkillReadyToFire ();
		}
	}

	public override bool  isReady ()
	{
		if (card.metaHero.IsLeader) {
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana (this.manaType, manaRequired);
		}
	}
	public override bool TryProcAttackSkill ()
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
		// The animation always plays on the brigade's leader card, whichever card fired the skill.
		card.brigade.leaderCard.heroView.playBoostAnimation ();
        base.execSkill(true);

        // Only the local or AI side changes the modifier; the other side sees just the animation
        // and message.
        if (isLocal_or_AI_Player) {
			card.brigade.player.attackModifier.addModifier(boostPercentage, numberOfTurns);
		}
	}

}
