/*
 * An attack that adds the same flat amount both to damage delivered and to the owner's Heal,
 * changing those values only on the local or AI path. The hit animation on every opposing hero
 * runs on both paths. Readiness and payment follow the shared leader-or-mana pattern.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionStealHP : SkillFunctionBase
{
	int amount;
	
	public SkillFunctionStealHP (){
	}
	
	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionStealHP;
		base.initSkill (metaHero, ownerCard, skillParams);
		
		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 1) {
			// The value is parsed as a float and then truncated, so "150.0" gives 150. A missing
			// value falls back to 150.
			amount = (int)float.Parse(sParams[0], CultureInfo.InvariantCulture);
		} else {
			Debug.LogError ("SkillFunctionAttack Insufficient Params");
			amount = 150;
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
		base.execSkill (true);
		// Unlike SkillFunctionAttack, this amount is not scaled by the attack modifier. For
		// example, 150 adds 150 to damage and 150 to Heal.
		if (isLocal_or_AI_Player) {
			player.AttackDelivered += amount;
			player.Heal += amount;
		}
		
		// Plays on both paths, so the remote side sees the hit too.
		foreach (CardHero cardHero in card.brigade.opponentBrigade.heros) {
			cardHero.heroView.playGettingHitAnimation ();
		}		
	}
	
}
